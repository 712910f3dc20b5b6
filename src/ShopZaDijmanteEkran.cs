/*
 * Runs the diamond shop screen: it fills price and reward labels, lays out the scrolling offer row
 * for the current aspect ratio, and turns taps into navigation, in-app purchase requests or video
 * ads. OnEnable finds the Komunikacija object, starts a two-second poll that chooses which video
 * button is shown, and calls PodesiCeneInnAppsDijamnti. That method writes the labels and stores
 * two PlayerPrefs flags, then calls PodesiDugmice, which reads those flags back to size the row
 * and show or hide the share and follow buttons. Update raycasts from HudCamera on press and
 * release and acts only when both hit the same object name. The static flags in Konstante choose
 * which screen the close button or Escape returns to.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopZaDijmanteEkran : MonoBehaviour {
    //camera
    public Camera HudCamera;

    /// <summary>
    /// Name of the object hit on mouse-down, kept until mouse-up so a click counts only if the
    /// release lands on the same object.
    /// </summary>
    private string rez2dKamera;
    //text
    private Komunikacija kom;
    /// <summary>
    /// Each price array, like the count and reward arrays below, is written at indices 0 and 1
    /// only, so each needs at least two Text elements.
    /// </summary>
    public UnityEngine.UI.Text[] ceneInapovaSpecialOffer;
    public UnityEngine.UI.Text[] ceneInapovaPaket1;
    public UnityEngine.UI.Text[] ceneInapovaPaket2;
    public UnityEngine.UI.Text[] ceneInapovaPaket3;
    public UnityEngine.UI.Text[] ceneInapovaPaket4;
    public UnityEngine.UI.Text[] ceneInapovaPaket5;
    public UnityEngine.UI.Text[] brojDijamantaSherovi;
    public UnityEngine.UI.Text[] brojDijamantaLajkovi;
    //kontroleri
    public KontrolaZvuka kojiZvuk;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    //sve levo
    public GameObject levoShop;
    public GameObject levoShopSpecial;

    //dugmici
    public GameObject[] videoDugmici;
    public GameObject specialOffer;
    public GameObject sherovi;
    public GameObject lajkovi;
    public ScrollRect rectScroll;
    public SharePonude sharePonude;
    public FollowPonude followPonude;
    //Dobitci 
    public UnityEngine.UI.Text[] dobitakSpecialOffer;
    /// <summary>
    /// Shows Konstante.dobitakDijmantiShop[1] normally, but a fixed "20" while the tutorial runs,
    /// which matches the 20 diamonds FreeDiamondsDugme adds.
    /// </summary>
    public UnityEngine.UI.Text[] dobitakVideo;
    public UnityEngine.UI.Text[] dobitakPaket1;
    public UnityEngine.UI.Text[] dobitakPaket2;
    public UnityEngine.UI.Text[] dobitakPaket3;
    public UnityEngine.UI.Text[] dobitakPaket4;
    public UnityEngine.UI.Text[] dobitakPaket5;
    /// <summary>
    /// Object name saved on press so the release can clear the pressed state on the same object,
    /// whatever the release raycast hits.
    /// </summary>
    string pom = string.Empty;

    // Use this for initialization
    void Start () {
	
	}
    
    /// <summary>
    /// Cancels the repeating check so the next OnEnable starts one fresh repetition instead of
    /// adding a second one.
    /// </summary>
    void OnDisable()
    {
        CancelInvoke("ProveravajVideoReklame");
    }
    void OnEnable()
    {
        kojiZvuk.PustiLoop(71);
        sharePonude.ProveriInstaliraneApp();
        followPonude.ProveriInstaliraneApp();
        //prilikom pokretanja, uzima komunikaciju od najavnog ekrana
        if (GameObject.Find("Komunikacija") != null)
        {
            kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
        }
        

        // Zero delay runs the first check right away, then once every two seconds while the screen
        // is enabled.
        InvokeRepeating("ProveravajVideoReklame", 0f, 2f);
        
        // Runs after kom is looked up; the labels and button layout are rebuilt on every enable.
        PodesiCeneInnAppsDijamnti();

    }
    /// <summary>
    /// videoDugmici is used by index: slot 2 only during the tutorial, otherwise slot 0 when
    /// Konstante.imaVideoReklame is true and slot 1 when it is false. The array needs at least
    /// three entries.
    /// </summary>
    void ProveravajVideoReklame() {
        
        if (kom != null)
        {
            kom.ProveriVideoReklame("Shop");
        }
        if (TutorijalGlavnaScena.tutorijalAktivan)
        {
            videoDugmici[0].SetActive(false);
            videoDugmici[1].SetActive(false);
            videoDugmici[2].SetActive(true);
        }
        else {
            videoDugmici[2].SetActive(false);
            if (Konstante.imaVideoReklame)
            {
                videoDugmici[0].SetActive(true);
                videoDugmici[1].SetActive(false);
            }
            else {
                videoDugmici[0].SetActive(false);
                videoDugmici[1].SetActive(true);
            }
        }
    }


    /// <summary>
    /// Chooses one of four layouts from Konstante.prikaziSpecial and the two PlayerPrefs flags
    /// written by PodesiCeneInnAppsDijamnti; the scroll content is first reset to its start, then
    /// its width and the left-side offsets are set from the screen aspect ratio.
    /// </summary>
    void PodesiDugmice() {
        //absolutno se krece na pocetnu poziciju scroll Rect-a
        rectScroll.content.GetComponent<RectTransform>().localPosition = Vector3.zero;

        if (Konstante.prikaziSpecial)
        {
            //ovde se upali SpecialOffer dugme
            //posto se prikazuje specialOffer dugme
 
            specialOffer.SetActive(true);
            // Width divided by height, so about 1.78 on a 16:9 landscape screen and about 1.33 on
            // 4:3.
            float ratio = (float)Screen.width / (float)Screen.height;
            // True when either flag is missing, meaning at least one of the share or follow offers
            // still has diamonds, so that button takes space in the row.
            if ((!PlayerPrefs.HasKey("iskoristioSherove")) || (!PlayerPrefs.HasKey("iskoristioLajkove"))) {//da sadrzi sva tri
                // The row gets narrower on wider screens; at ratio 1.78 this gives about -1185.2 +
                // 2186.7 = 1001.5.
                float duziContent = -666.6667f * ratio + 2186.6667f;
                rectScroll.content.GetComponent<RectTransform>().sizeDelta = new Vector2(duziContent, 300);
                levoShop.GetComponent<SveLevoZaShop>().ZalepiSveLevo(17.0f/5.0f);
                levoShopSpecial.GetComponent<SveLevoZaShop>().ZalepiSveLevo(0.0f);
            }
            else {
                // At ratio 1.78 this gives about -790.1 + 1691.1 = 901; at 1.33 it gives about
                // 1098.5. The same line is used in both branches where the special offer is
                // hidden.
                float duziContent = -444.44446f * ratio + 1691.1111f;
                rectScroll.content.GetComponent<RectTransform>().sizeDelta = new Vector2(duziContent, 300);
                // At ratio 1.78 the first offset is about 7.11 - 1.92 = 5.19, and the second one
                // below is about 7.11 - 5.32 = 1.79.
                float zavisnoOdSirine1 = 4.0f * ratio - 1.92f;//udaljenost svega levo od leve ivice
                levoShop.GetComponent<SveLevoZaShop>().ZalepiSveLevo(zavisnoOdSirine1);
                float zavisnoOdSirine2 = 4.0f * ratio - 5.32f;//udaljenost svega levo od leve ivice
                levoShopSpecial.GetComponent<SveLevoZaShop>().ZalepiSveLevo(zavisnoOdSirine2);
            }

        }
        else {
            //ovde se gasi specialOffer dugme
            //posto se specialOffer dugme ne prikazuje
            if ((!PlayerPrefs.HasKey("iskoristioSherove")) || (!PlayerPrefs.HasKey("iskoristioLajkove")))
            {
                specialOffer.SetActive(false);
                float ratio = (float)Screen.width / (float)Screen.height;
                float duziContent = -444.44446f * ratio + 1691.1111f;
                rectScroll.content.GetComponent<RectTransform>().sizeDelta = new Vector2(duziContent, 300);
                // At ratio 1.78 this offset is about 6.55 - 4.90 = 1.65.
                float zavisnoOdSirine = 3.6848636f * ratio - 4.9008684f;//udaljenost svega levo od leve ivice
                levoShop.GetComponent<SveLevoZaShop>().ZalepiSveLevo(zavisnoOdSirine);
            }
            else
            {
                specialOffer.SetActive(false);
                float ratio = (float)Screen.width / (float)Screen.height;
                float duziContent = -444.44446f * ratio + 1691.1111f;
                rectScroll.content.GetComponent<RectTransform>().sizeDelta = new Vector2(duziContent, 300);
                // At ratio 1.78 this offset is about 8.34 - 5.04 = 3.30.
                float zavisnoOdSirine = 4.6898265f * ratio - 5.037469f;//udaljenost svega levo od leve ivice
                levoShop.GetComponent<SveLevoZaShop>().ZalepiSveLevo(zavisnoOdSirine);
            }
        }

        //ako postoji nesto kao iskoristioSharovi(prvi put nakon ponude)
        if (!PlayerPrefs.HasKey("iskoristioSherove"))
        {
            sherovi.SetActive(true);
        }
        else {
            sherovi.SetActive(false);
        }
        //ako postoji nesto kao iskoristioLajkove(prvi put nakon ponude)
        if (!PlayerPrefs.HasKey("iskoristioLajkove"))
        {
            lajkovi.SetActive(true);
        }
        else {
            lajkovi.SetActive(false);
        }
        
    }

	// Update is called once per frame
	void Update () {
        // Escape does nothing while the tutorial is active; otherwise it uses the same return
        // order as xDugmeShop in KlikNa2DObjekat, without the tutorial call.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (TutorijalGlavnaScena.tutorijalAktivan) {
                return;
            }
            // When Konstante.Chartboost is set, Escape is passed to Komunikacija as the
            // SkloniChartboost message and the shop stays open.
            if (Konstante.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else
            {
                // Only the first set flag among upaliShopIzBojanke, shopIzFrizidera and
                // vratiMeNaDijalogSpavanja is used and cleared; any others stay set for a later
                // exit.
                if (Konstante.upaliShopIzBojanke)
                {
                    kojiZvuk.ZaustaviJedanZvuk(71);
                    Konstante.upaliShopIzBojanke = false;
                    kontrolaProtoka.UpaliBojanku();
                }
                else if (Konstante.shopIzFrizidera)
                {
                    kojiZvuk.ZaustaviJedanZvuk(71);
                    Konstante.shopIzFrizidera = false;
                    kontrolaProtoka.UpaliFrizider(21);
                }
                else if (Konstante.vratiMeNaDijalogSpavanja)
                {
                    kojiZvuk.ZaustaviJedanZvuk(71);
                    kontrolaProtoka.UpaliPrethodnuSobu();
                    Konstante.vratiMeNaDijalogSpavanja = false;
                    // After leaving, the sleep dialog variant depends on whether the diamond count
                    // has reached brojDijamanataZaBudjenje.
                    if (Konstante.brojDijamanata >= Konstante.brojDijamanataZaBudjenje)
                    {
                        kontrolaProtoka.UpaliSleepTajmerDijalogNormal();
                    }
                    else
                    {
                        kontrolaProtoka.UpaliSleepTajmerDijalogBezDijamanta();
                    }
                }
                else {
                    // The default return is blocked while Konstante.dialogActive is set, so Escape
                    // then leaves the shop open.
                    if (!Konstante.dialogActive) {
                        kojiZvuk.ZaustaviJedanZvuk(71);
                        kontrolaProtoka.UpaliPrethodnuSobu();
                    }
                }
            }
        }
        // A tap plays the press animation on the object hit at mouse-down and releases it on
        // mouse-up, even when the release misses.
        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rez2dKameraUp = RaycastFunct2DCamera(Input.mousePosition);
            // Matching names cancel a drag that starts on one button and ends on another; two
            // misses also match and are passed on, but no branch handles that name.
            if (rez2dKamera == rez2dKameraUp)
            {
                KlikNa2DObjekat(rez2dKameraUp);
            }
            AnimacijaDugmeta(rez2dKamera, 1);
        }
    }
    /// <summary>
    /// Dispatches on the GameObject name returned by the raycast, so renaming a button object in
    /// the scene stops its branch from running.
    /// </summary>
    void KlikNa2DObjekat(string imeObjekta) {

        //zvuk
        if (imeObjekta == "xDugmeShop")
        {
            kojiZvuk.ZaustaviJedanZvuk(71);
            kojiZvuk.PustiZvuk(0);
        }else{
            kojiZvuk.PustiZvuk(0);
        }

        //ostali dugmici
            if (imeObjekta == "xDugmeShop")// kad stane na prst
            {
                // Unlike the Escape path, this branch does not stop loop 71 here; that already
                // happened in the sound step above for xDugmeShop.
                if (Konstante.upaliShopIzBojanke)
                {
                    Konstante.upaliShopIzBojanke = false;
                    kontrolaProtoka.UpaliBojanku();
                }
                else if (Konstante.shopIzFrizidera)
                {
                    kojiZvuk.ZaustaviJedanZvuk(71);
                    Konstante.shopIzFrizidera = false;
                    kontrolaProtoka.UpaliFrizider(21);
                }
                else if (Konstante.vratiMeNaDijalogSpavanja)
                {
                    kontrolaProtoka.UpaliPrethodnuSobu();
                    Konstante.vratiMeNaDijalogSpavanja = false;
                    //ovo je tako jer je u slucaju da je iskljucen shop u scena dijalogu, dosao do shopa, ostao bez dijamanata
                    if (Konstante.brojDijamanata >= Konstante.brojDijamanataZaBudjenje)
                    {
                        // Reachable only through this button, because Escape returns early during
                        // the tutorial.
                        if (TutorijalGlavnaScena.tutorijalAktivan)
                        {
                            TutorijalGlavnaScena.tutorijalGlavnaSkripta.ZatvorioShopTutorijal();
                        }
                        kontrolaProtoka.UpaliSleepTajmerDijalogNormal();
                    }
                    else
                    {
                        kontrolaProtoka.UpaliSleepTajmerDijalogBezDijamanta();
                    }

                }
                else
                {
                    kontrolaProtoka.UpaliPrethodnuSobu();
                }
            }
            else if (imeObjekta == "DiamondsDugme")
            {
            }
            else if (imeObjekta == "PremiumDugme")
            {
                kontrolaProtoka.UpaliShopZaPremium();
            }
            else if (imeObjekta == "CoinsDugme")
            {
                kontrolaProtoka.UpaliShopZaCoins();
            }
            else if (imeObjekta == "SpecialOfferDugme")
            {
                if (kom != null)
                {
                    kom.InAppKupovina("SpecialOfferDijamanti");
                }
            }
            else if (imeObjekta == "WatchDugme")
            {
                // Clears Konstante.KoinPonuda before requesting the ad; the share and follow
                // branches below do the same before opening their screens.
                Konstante.KoinPonuda = false;
                //Prikazuje reklamu za besplatne dijamante
                if (kom != null)
                {
                    kom.PustiVideoReklame("dijamanti");
                }
            }
            else if (imeObjekta == "PaketDijamnti1Dugme")
            {
                if (kom != null)
                {
                    kom.InAppKupovina("PaketDijamtni1");
                }
            }
            else if (imeObjekta == "PaketDijamnti2Dugme")
            {
                if (kom != null)
                {
                    kom.InAppKupovina("PaketDijamtni2");
                }
            }
            else if (imeObjekta == "PaketDijamnti3Dugme")
            {
                if (kom != null)
                {
                    kom.InAppKupovina("PaketDijamtni3");
                }
            }
            else if (imeObjekta == "PaketDijamnti4Dugme")
            {
                if (kom != null)
                {
                    kom.InAppKupovina("PaketDijamtni4");
                }
            }
            else if (imeObjekta == "PaketDijamnti5Dugme")
            {
                if (kom != null)
                {
                    kom.InAppKupovina("PaketDijamtni5");
                }
            }
            else if (imeObjekta == "SheroviDugme")
            {
                Konstante.KoinPonuda = false;
                kontrolaProtoka.UpaliSharePonude();
                
                //ponudjeno instaliranje aplikacije i dobijanje par dijamanata
            }
            else if (imeObjekta == "LajkoviiDugme")
            {
                Konstante.KoinPonuda = false;
                kontrolaProtoka.UpaliFollowPonude();

                //ponudjena deomostracija aplikacije i dobijanje par dijamanata
            }
            else if (imeObjekta == "FreeDiamondsDugme")
            {
                // Adds 20 diamonds straight away with no purchase or ad, only if a CoinsKontroler
                // object is found.
                if (TutorijalGlavnaScena.tutorijalAktivan)
                {
                    TutorijalGlavnaScena.tutorijalGlavnaSkripta.KupioFreeDiamondsTutorijal();
                }
                kojiZvuk.PustiZvuk(5);
                if (GameObject.Find("CoinsKontroler") != null)
                {
                    GameObject.Find("CoinsKontroler").GetComponent<CoinsKontroler>().PovecajBrojDijamanata(20);
                }
            }
    }
    /// <summary>
    /// On resume only the layout is redone from the stored flags; the labels and flags themselves
    /// are not recalculated.
    /// </summary>
    void OnApplicationPause(bool paused) {
        if (!paused) {
            PodesiDugmice();
        }
    }
    /// <summary>
    /// Public, so other code can refresh the labels after prices or offers change; it always ends
    /// by rebuilding the layout.
    /// </summary>
    public void PodesiCeneInnAppsDijamnti() {
        // Every value is shown twice, at index 0 and index 1 of its array.
        ceneInapovaSpecialOffer[0].text = Konstante.cenaSpecialOfferD.ToString();
        ceneInapovaSpecialOffer[1].text = Konstante.cenaSpecialOfferD.ToString();

        ceneInapovaPaket1[0].text = Konstante.paketD1.ToString();
        ceneInapovaPaket1[1].text = Konstante.paketD1.ToString();

        ceneInapovaPaket2[0].text = Konstante.paketD2.ToString();
        ceneInapovaPaket2[1].text = Konstante.paketD2.ToString();

        ceneInapovaPaket3[0].text = Konstante.paketD3.ToString();
        ceneInapovaPaket3[1].text = Konstante.paketD3.ToString();

        ceneInapovaPaket4[0].text = Konstante.paketD4.ToString();
        ceneInapovaPaket4[1].text = Konstante.paketD4.ToString();

        ceneInapovaPaket5[0].text = Konstante.paketD5.ToString();
        ceneInapovaPaket5[1].text = Konstante.paketD5.ToString();

        // The follow and share totals come from calls with the argument false; each total is
        // requested once per label and twice more when the flags are set below.
        brojDijamantaLajkovi[0].text = (followPonude.VratiVrednostSvihDostupnihPonuda(false)).ToString();
        brojDijamantaLajkovi[1].text = (followPonude.VratiVrednostSvihDostupnihPonuda(false)).ToString();

        brojDijamantaSherovi[0].text = (sharePonude.VratiVrednostSvihDostupnihPonuda(false)).ToString();
        brojDijamantaSherovi[1].text = (sharePonude.VratiVrednostSvihDostupnihPonuda(false)).ToString();


        // Konstante.dobitakDijmantiShop is read at indices 0 to 6: 0 for the special offer, 1 for
        // video, and 2 to 6 for packets 1 to 5.
        dobitakSpecialOffer[0].text = Konstante.dobitakDijmantiShop[0].ToString();
        dobitakSpecialOffer[1].text = Konstante.dobitakDijmantiShop[0].ToString();

        if (TutorijalGlavnaScena.tutorijalAktivan)
        {
            dobitakVideo[0].text = "20";
            dobitakVideo[1].text = "20";
        }
        else {
            dobitakVideo[0].text = Konstante.dobitakDijmantiShop[1].ToString();
            dobitakVideo[1].text = Konstante.dobitakDijmantiShop[1].ToString();
        }
        

        dobitakPaket1[0].text = Konstante.dobitakDijmantiShop[2].ToString();
        dobitakPaket1[1].text = Konstante.dobitakDijmantiShop[2].ToString();

        dobitakPaket2[0].text = Konstante.dobitakDijmantiShop[3].ToString();
        dobitakPaket2[1].text = Konstante.dobitakDijmantiShop[3].ToString();

        dobitakPaket3[0].text = Konstante.dobitakDijmantiShop[4].ToString();
        dobitakPaket3[1].text = Konstante.dobitakDijmantiShop[4].ToString();

        dobitakPaket4[0].text = Konstante.dobitakDijmantiShop[5].ToString();
        dobitakPaket4[1].text = Konstante.dobitakDijmantiShop[5].ToString();

        dobitakPaket5[0].text = Konstante.dobitakDijmantiShop[6].ToString();
        dobitakPaket5[1].text = Konstante.dobitakDijmantiShop[6].ToString();


        // A total of zero stores the flag, which hides that button and picks the narrower layouts
        // in PodesiDugmice; any other total deletes it so the button returns.
        if (followPonude.VratiVrednostSvihDostupnihPonuda(false) == 0) {
            PlayerPrefs.SetString("iskoristioLajkove", "sss");
        }
        else
        {
            PlayerPrefs.DeleteKey("iskoristioLajkove");
        }
        if (sharePonude.VratiVrednostSvihDostupnihPonuda(false) == 0)
        {
            PlayerPrefs.SetString("iskoristioSherove", "sss");
        }
        else
        {
            PlayerPrefs.DeleteKey("iskoristioSherove");
        }
        // Must run after both flags are written, because PodesiDugmice reads them to choose the
        // layout.
        PodesiDugmice();

    }

    /// <summary>
    /// on equal to 0 means press and stores arg; any other value means release and ignores arg,
    /// using the stored name. Each step runs only if the object exists and has an Animator.
    /// </summary>
    void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;

            if (((GameObject.Find(pom) != null) && (GameObject.Find(pom).GetComponent<Animator>() != null)))
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        else
        {
            if (((GameObject.Find(pom) != null) && (GameObject.Find(pom).GetComponent<Animator>() != null)))
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }

    /// <summary>
    /// Button hits need 3D colliders, because this uses Physics.Raycast, with a maximum distance of
    /// 100 units from HudCamera.
    /// </summary>
    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 100))
        {
            // Returns the hit object's name, not a reference, and the callers compare and dispatch
            // on that name.
            return hit.transform.name;
        }
        return string.Empty;
    }
}
