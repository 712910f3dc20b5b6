/*
 * Shows an offer for one of four premium packages. PodesiDijalog must run with a package index
 * from 0 to 3 and its diamond price before Buy is used. It sets the title, shows one package
 * object, prints the counts and pre-rolls the coins to be granted. Buy checks the diamonds through
 * kontrolaNovcica; on success it records the package, grants the chest reward and coins, logs the
 * event and closes with "kupovina". Without enough diamonds it closes with "vracaUshop", which
 * opens the diamond shop. zatvoriDijalog chooses what follows the close animation from its
 * argument.
 */
using System.Collections;
using UnityEngine;

public class PremiumKupovinaDijalog : MonoBehaviour {
    public Camera HudCamera;
    private string rez2dKamera;
    public KontrolaZvuka kojiZvuk;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    public CoinsKontroler kontrolaNovcica;
    public KontrolaDnevnihNagrada kontrolaNagrada;
    public ShopZaPremiumEkran shopPremium;

    public xmlParserText xml;

    public GameObject podesavanjeEkran;
    public Animator animator;
    public AnimationClip clip;
    private bool blokirajKlik;

    public GameObject[] paketi;
    public TextMesh novcici, novcici1, brojItema, brojItema1, brojDecora, brojDecora1, cenaTxt, cenaTxt1;
    private int cenaPaketa;
    private int kojiPaket;
    /// <summary>
    /// Rolled in PodesiDijalog, so the amount granted is fixed when the dialog is set up, not when
    /// Buy is clicked.
    /// </summary>
    private int randNovcici = 0;
    /// <summary>
    /// The chest id is 30 plus the package index; for example, package 2 gives 32. The value stays
    /// from the last purchase between openings.
    /// </summary>
    private int kojiKovceg = 30;
    /// <summary>
    /// Indexed by package 0 to 3, like brojDecoraPaketi and brojkeTekstovi. An index outside that
    /// range throws at brojkeTekstovi before anything else changes.
    /// </summary>
    private int[] brojItemaPaketi = new int[] { 4, 12, 26, 50 };
    private int[] brojDecoraPaketi = new int[] { 3, 9, 36, 72 };
    public TextMesh naslov;
    /// <summary>
    /// Text ids passed to xml.VratiMiTekst for each package's title.
    /// </summary>
    private int[] brojkeTekstovi= new int[]{272,273,274,275};

    public void PodesiDijalog(int paket, int cena) {
        naslov.text = xml.VratiMiTekst(brojkeTekstovi[paket]);
        PodesiPaket(paket);
        cenaPaketa = cena;
        kojiPaket = paket;
        cenaTxt.text = cena.ToString();
        cenaTxt1.text = cena.ToString();
        brojItema.text = "x" + brojItemaPaketi[paket].ToString();
        brojItema1.text = "x" + brojItemaPaketi[paket].ToString();
        if (paket == 0) {
            // The integer overload of Random.Range excludes its upper bound, so this yields 820 to
            // 1059. The label shows the two numbers as written.
            randNovcici = Random.Range(820, 1060);
            novcici.text = "820 - 1060";
            novcici1.text = "820 - 1060";
        } else if (paket == 1) {
            randNovcici = Random.Range(2400, 3000);
            novcici.text = "2400 - 3000";
            novcici1.text = "2400 - 3000";
        } else if (paket == 2) {
            randNovcici = Random.Range(5800, 7000);
            novcici.text = "5800 - 7000";
            novcici1.text = "5800 - 7000";
        } else if (paket == 3) {
            randNovcici = Random.Range(10600, 13000);
            novcici.text = "10600 - 13000";
            novcici1.text = "10600 - 13000";
        }

        brojDecora.text = "x" + brojDecoraPaketi[paket].ToString();
        brojDecora1.text = "x" + brojDecoraPaketi[paket].ToString();
    }
    void PodesiPaket(int arg) {
        for (int i = 0; i < paketi.Length; i++) {
            // Every package is hidden first so that only the chosen one is visible; arg must be a
            // valid index into paketi.
            paketi[i].SetActive(false);

        }
        paketi[arg].SetActive(true);
    }
    void Start() {
    }
    void OnEnable() {
        kojiZvuk.PustiZvuk(14);
        blokirajKlik = false;
        animator.SetBool("openDijalog", true);
        animator.SetBool("closeDijalog", false);
        Konstante.dialogActive = true;
        // The title is hidden when closing starts and shown again here.
        naslov.gameObject.SetActive(true);
    }
    IEnumerator zatvoriDijalog(string arg) {
        if (!blokirajKlik) {
            naslov.gameObject.SetActive(false);
            blokirajKlik = true;
            animator.SetBool("openDijalog", false);
            animator.SetBool("closeDijalog", true);
			kojiZvuk.PustiZvuk(15);
            // Half the clip passes before the next screen is chosen.
            yield return new WaitForSeconds(clip.length / 2);
            // "close" repositions the shop packages and hides dialogs. "vracaUshop" hides dialogs
            // and opens the diamond shop without repositioning. Any other value, here "kupovina",
            // also shows the extra screen and the chest for kojiPaket and kojiKovceg.
            if (arg == "close") {
                shopPremium.PodesiPozicijePaketa();
                kontrolaProtoka.UgasiSveDijalogeIzKrpelja();
            } else if (arg == "vracaUshop") {
                kontrolaProtoka.UgasiSveDijalogeIzKrpelja();
                kontrolaProtoka.UpaliShopZaDijamante();
            } else {
                shopPremium.PodesiPozicijePaketa();
                kontrolaProtoka.UgasiSveDijalogeIzKrpelja();
                shopPremium.UpaliDodatniEkranIKovceg(kojiPaket, kojiKovceg);
            }
        }
    }
    void OnDisable() {
        Konstante.dialogActive = false;
    }
    private string pom = string.Empty;
    void Update() {
        if (Input.GetKeyUp(KeyCode.Escape)) {
            if (Konstante.Chartboost) {
                if (GameObject.Find("Komunikacija") != null) {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            } else {
                StartCoroutine("zatvoriDijalog", "close");
            }
        }
        if (Input.GetMouseButtonDown(0)) {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);

        } else if (Input.GetMouseButtonUp(0)) {
            string pom1 = RaycastFunct2DCamera(Input.mousePosition);
            if (rez2dKamera == pom1)

                KlikNa2DObjekat(pom1);
            AnimacijaDugmeta(rez2dKamera, 1);

        }
    }

    void KlikNa2DObjekat(string imeObjekta) {
        // Sound 0 plays only for X; Buy plays sound 5 only when the purchase succeeds, and the
        // failure path plays no click sound.
        if (imeObjekta == "xDugmePremiumDijalog") {
            kojiZvuk.PustiZvuk(0);
            StartCoroutine("zatvoriDijalog", "close");
        } else if (imeObjekta == "KupiDugme") {
            if (kontrolaNovcica.ProveriDaLiImaDovoljnoDijamanata(cenaPaketa)) {
                kojiZvuk.PustiZvuk(5);
                // The key is "KupioPaket" plus the index, e.g. "KupioPaket2"; the stored value is
                // a fixed marker.
                PlayerPrefs.SetString("KupioPaket" + kojiPaket.ToString(), "sss");
                kojiKovceg = 30 + kojiPaket;
                // The reward and coins are granted before the close animation starts; kojiKovceg
                // is set first because the reward, the log entry and the follow-up screen all use
                // it.
                kontrolaNagrada.DodajNagraduIzShopa(kojiKovceg);
                kontrolaNovcica.PovecajBrojKoina(randNovcici);
                if (GameObject.Find("Komunikacija") != null) {
                    // For package 2 the event name is "KupioPremiumKovceg32".
                    GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "KupioPremiumKovceg" + kojiKovceg.ToString());
                }
                StartCoroutine("zatvoriDijalog", "kupovina");
            } else {

                StartCoroutine("zatvoriDijalog", "vracaUshop");
            }

        }

    }
    void AnimacijaDugmeta(string arg, int on) {
        if (on == 0) {
            pom = arg;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null) {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }

        } else {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null) {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }
    string RaycastFunct2DCamera(Vector3 tach) {
        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        // Returns the name of the first collider hit within 30 units, or an empty string when
        // nothing is hit.
        if (Physics.Raycast(ray, out hit, 30)) {
            return hit.transform.name;
        }
        return string.Empty;
    }



}
