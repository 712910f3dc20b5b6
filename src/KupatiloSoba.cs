/*
 * Runs one room screen of a Unity scene, handling its avatar, buttons, tap and swipe input and a
 * timed avatar sequence. OnEnable resets the avatar, the options buttons and the window
 * background, then picks one avatar animation from static Konstante flags. Update raycasts each
 * press and release through the HUD camera and then the main camera, and sends the result to
 * button press animations, KlikNa2DObjekat, KlikNa3DObjekat or the swipe checks. While the pointer
 * is held on empty space, Update feeds head-tracking floats to the Animator. The Pisanje coroutine
 * moves the avatar away and back, and its pisaTrenutno flag blocks object clicks while it runs.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class KupatiloSoba : MonoBehaviour
{
    // *********** AVATAR
    public Transform Model;
    /// <summary>
    /// World point used as the origin for the head-tracking offsets in Update. Only its x and y are
    /// read.
    /// </summary>
    public Transform pozicijaUsta;
    public KontrolaAnimacija animacije;
    public Animator avatarAnim;

    // *********** KAMERE
    public Camera HudCamera;
    /// <summary>
    /// Camera for raycasts against scene objects. Its hit is only used when the HUD camera hit
    /// nothing, or hit an object whose name contains "BlokerSve".
    /// </summary>
    public Camera MainCamera;

    // *********** OBJEKTI
    public DecorKupatilo logicKupatilo;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    public ScreenShotKontroler screenShootKontroler;
    public KontrolaEnergija energije;
    public KontrolaZvuka zvuci;
    public DugmeSoba stanjeDugmeta;
    public EfektiLavaboi efekti;

    //	***** SWIPE
    private string rez2dKamera;
    /// <summary>
    /// Names of the objects the HUD and main cameras hit at press time. They are kept until
    /// release, so Update can check that press and release landed on the same object before
    /// treating it as a click.
    /// </summary>
    private string rez3dKamera;
    private Vector3 PozicijaMisPocetna;
    private Vector3 PozicijaMisKrajnja;
    /// <summary>
    /// True only from a press on empty space until the next release. It drives head tracking in
    /// Update, and KlikNa3DObjekat ignores most targets while it is set.
    /// </summary>
    private bool drziPristisnuto;
    /// <summary>
    /// Set by a press on "StomakKol" or "GlavaKol" and cleared on release, which then classifies
    /// the drag as a swipe or a click.
    /// </summary>
    private bool PoceoStomak;
    private bool PoceoGlava;
    /// <summary>
    /// Set by ProveriSwipePrazno after a 0.3 s hold on empty space. The release then only returns
    /// the avatar to idle.
    /// </summary>
    private bool pratiGlavom;
    /// <summary>
    /// Marks a press on empty space that has not yet turned into a hold. If the release comes
    /// first, ZavrsiSwipePrazno handles it as a swipe.
    /// </summary>
    private bool PoceoSwipePrazno;

    public GameObject AktivnoDugmeZaSobu;
    public GameObject Muve;
    public GameObject breakDoorEffect;
    public GameObject breakDoorEffect2;
    public GameObject rukaTutVrata;
    /// <summary>
    /// True from 0.05 s into Pisanje until the sequence ends. Update suppresses 2D and 3D clicks
    /// while it is set, but swipes still pass.
    /// </summary>
    private bool pisaTrenutno;

    //	***** VREMENSKI POZADINE
    public GameObject[] pozProzora;

    //	***** Dugme Options
    public GameObject OptionsDugme;
    public GameObject OptionsDugme2;
    /// <summary>
    /// Whether the options panel is open. It flips on each OptionsDugme click and is forced false
    /// whenever the panel is collapsed.
    /// </summary>
    private bool spusteneOptions;
    /// <summary>
    /// Name of the 2D object pressed last. It is stored at press time so the release clears the
    /// same object's Animator bool, even if the pointer has moved.
    /// </summary>
    private string pom = string.Empty;

    /// <summary>
    /// Runs each time the room is activated. It resets per-visit state, then chooses exactly one
    /// avatar animation.
    /// </summary>
    private void OnEnable()
    {
        RukaTutPisanje();
        energije.UsaoUKupatilo();
        stanjeDugmeta.PodesiStanjeDugmeta(true);
        OtvoriZatvoriOptionsDugme(false);
        PodesiProzor();

        // ************** POSTAVLJANJE AVATAR U DEFAULT
        Model.GetChild(0).transform.position = Konstante.PozAvataraKupatiloSoba;
        Model.GetChild(0).GetChild(0).transform.localScale = Konstante.ScaleAvataraDefault;
        Model.GetChild(0).GetChild(0).GetChild(0).transform.eulerAngles = Konstante.RotAvataraDefault;

        logicKupatilo.SetNewElementsBadgeMainInterface();
        RenderSettings.ambientLight = Color.white; 
        pisaTrenutno = false;

        if (AktivnoDugmeZaSobu != null)
        {
            AktivnoDugmeZaSobu.SetActive(true);
        }

        // Only the first true flag is handled and cleared. If both promenioOutFit and
        // promenioDecorSobe are set, only the outfit branch runs, and the decor flag stays set for
        // a later enable.
        if (Konstante.promenioOutFit)
        {
            Konstante.promenioOutFit = false;
            this.animacije.PromenioOutFit();
        }
        else if (Konstante.promenioDecorSobe)
        {
            Konstante.promenioDecorSobe = false;
            this.animacije.PromenioDekorSobe();
        }
        else if (!Konstante.posleLevelUp)
        {
            this.animacije.PustiIdle("promenaSobe");
        }
        else
        {
            Konstante.posleLevelUp = false;
            this.animacije.PosleLevelUpAnim();
        }

        // All effects are turned off first, so the sink effect comes back only when pishkiMuSe is
        // false and prljaviZubi is true.
        efekti.UgasiSveEfekte();

        if ((!Konstante.pishkiMuSe) && (Konstante.prljaviZubi))
            efekti.UpaliEfeketNaLavabou();
    }

    /// <summary>
    /// Undoes room state when it is left. Stopping Pisanje by name works because it is always
    /// started by name. The rotation reset and the deactivation of both effects cover a sequence
    /// that is cut off midway, and OnEnable restores the avatar position on the next visit.
    /// </summary>
    private void OnDisable()
    {
        stanjeDugmeta.PodesiStanjeDugmeta(false);
        Model.GetChild(0).GetChild(0).GetChild(0).transform.eulerAngles = Konstante.RotAvataraDefault;
        pisaTrenutno = false;
        StopCoroutine("Pisanje");
        breakDoorEffect.SetActive(false);
        breakDoorEffect2.SetActive(false);

        if (AktivnoDugmeZaSobu != null && AktivnoDugmeZaSobu.activeInHierarchy)
        {
            AktivnoDugmeZaSobu.SetActive(false);
        }
    }

    /// <summary>
    /// Runs once, after the first OnEnable, so the room data is requested only on the first
    /// activation.
    /// </summary>
    private void Start()
    {
        logicKupatilo.GetActiveData();
    }

    private void RukaTutPisanje()
    {
        // The hint object is shown only when pishkiMuSe is set and no tutorial is running. During
        // a tutorial it is left as it is.
        if (Konstante.pishkiMuSe)
        {
            if (!TutorijalGlavnaScena.tutorijalAktivan)
            {
                rukaTutVrata.SetActive(true);
            }
        }
        else
        {
            rukaTutVrata.SetActive(false);
        }
    }

    /// <summary>
    /// Starts the sequence only when pishkiMuSe is set. The PisanjeDugme button starts Pisanje
    /// directly, without this check.
    /// </summary>
    private void ProveriWC()
    {
        if (Konstante.pishkiMuSe)
        {
            if (Muve != null)
            {
                Muve.SetActive(false);
            }

            rukaTutVrata.SetActive(false);
            StartCoroutine("Pisanje");
        }
    }

    /// <summary>
    /// Timed sequence of about 11.09 s in total (0.05 + 2.8 + 0.2 + 5.04 + 0.2 + 2.8). The avatar
    /// plays its leave clip, is snapped to PozAvataraDokPisa while energije.Pishkio runs, then
    /// plays its return clip and is reset to the room pose.
    /// </summary>
    private IEnumerator Pisanje()
    {
        Debug.Log("********** Poceo PISANJE ************* ");

        yield return new WaitForSeconds(0.05f);
        // Set only after the first short wait, so for 0.05 s after the start, clicks are not yet
        // blocked.
        pisaTrenutno = true;
        
        animacije.UgasiSlushanje();
        animacije.ZaustaviCekanje(1);
        Model.GetChild(0).GetComponent<Animation>().Play("AvatarOdlaziNaPisanje");
        animacije.HodanjeAnim();
        zvuci.ZaustaviJedanZvuk(3);
        zvuci.ZaustaviJedanZvuk(4);

        yield return new WaitForSeconds(2.8f);

        breakDoorEffect.SetActive(true);
        zvuci.ZaustaviJedanZvuk(31);
        zvuci.PustiZvuk(11);

        yield return new WaitForSeconds(0.2f);

        // The leave clip is stopped before the position is set, so the animation does not
        // overwrite the snapped position.
        Model.GetChild(0).GetComponent<Animation>().Stop("AvatarOdlaziNaPisanje");
        Model.GetChild(0).transform.position = Konstante.PozAvataraDokPisa;

        zvuci.PustiZvuk(40);
        energije.Pishkio();

        yield return new WaitForSeconds(5.04f);

        zvuci.PustiZvuk(11);
        breakDoorEffect2.SetActive(true);

        yield return new WaitForSeconds(0.2f);

        Model.GetChild(0).GetComponent<Animation>().Play("AvatarSeVracaSaPisanja");
        animacije.HodanjeAnim();

        yield return new WaitForSeconds(2.8f);

        Model.GetChild(0).GetComponent<Animation>().Stop("AvatarSeVracaSaPisanja");
        // Restores the same position, scale and rotation that OnEnable applies, so the avatar ends
        // in the room's default pose.
        Model.GetChild(0).transform.position = Konstante.PozAvataraKupatiloSoba;
        Model.GetChild(0).GetChild(0).transform.localScale = Konstante.ScaleAvataraDefault;
        Model.GetChild(0).GetChild(0).GetChild(0).transform.eulerAngles = Konstante.RotAvataraDefault;

        // The Muve object hidden at the start is shown again only if prljavJe is set.
        if ((Konstante.prljavJe) && (Muve != null))
        {
            Muve.SetActive(true);
        }

        breakDoorEffect.SetActive(false);
        breakDoorEffect2.SetActive(false);

        pisaTrenutno = false;
        
        animacije.VracaSeSaSolje();

        // During the tutorial, this reports that the step is complete so the tutorial can move on.
        if (TutorijalGlavnaScena.tutorijalAktivan)
        {
            TutorijalGlavnaScena.tutorijalGlavnaSkripta.ZavrshioWCTutorijal();
        }

        // Each achievement call looks up "AchCounter" again and is skipped if that object is not
        // active in the scene.
        if (GameObject.Find("AchCounter") != null)
        {
            GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(54, 1, 3);
        }

        if (GameObject.Find("AchCounter") != null)
        {
            GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(95, 1, 95);
        }
    }

    private void Update()
    {
        // Escape does nothing during the tutorial. If Konstante.Chartboost is set, it sends
        // SkloniChartboost to the Komunikacija object. Otherwise, it opens the quit dialog unless
        // a dialog is already active.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (TutorijalGlavnaScena.tutorijalAktivan)
            {
                return;
            }
			
            if(Konstante.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else if(!Konstante.dialogActive)
            {
                Debug.Log("ugasi igricu iz Kuhinje");
                kontrolaProtoka.UpaliQuitDijalog();
            }
        }

        if (Input.GetMouseButtonDown(0))
        {
            animacije.UgasiSlushanje();

            PozicijaMisPocetna = Input.mousePosition;

            // Both raycasts run on every press. The HUD result takes priority, and the 3D result
            // is kept for comparison at release.
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);

            // A HUD hit whose name contains "BlokerSve" counts as no HUD hit, so the 3D result
            // decides what the press means.
            if (rez2dKamera == string.Empty || rez2dKamera.Contains("BlokerSve"))
            {
                if (rez3dKamera == "StomakKol")
                {
                    PoceoStomak = true;
                }
                else if (rez3dKamera == "GlavaKol")
                {
                    PoceoGlava = true;
                }
                else if (rez3dKamera == string.Empty)
                {
                    PoceoSwipePrazno = true;
                    drziPristisnuto = true;
                    StartCoroutine("ProveriSwipePrazno");
                }
            }
            else
            {
                // The second argument 0 marks the pressed state. The matching release call with 1
                // clears it.
                AnimacijaDugmeta(rez2dKamera,0);
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            PozicijaMisKrajnja = Input.mousePosition;

            string rez2dK = RaycastFunct2DCamera(Input.mousePosition);
            string rez3dK = RaycastFunct3DCamera(Input.mousePosition);

            // Cleared before the release handlers run, so the click fallback in
            // ProveriSwipeStomakaIliGlave reaches KlikNa3DObjekat without being blocked.
            drziPristisnuto = false;
            
            // The path is chosen from the press-time HUD result. For example, pressing on a button
            // and releasing on empty space still takes the 2D branch.
            if (rez2dKamera == string.Empty || rez2dKamera.Contains("BlokerSve"))
            {
                if (PoceoStomak) 
                { 
                    PoceoStomak = false;
                    ProveriSwipeStomakaIliGlave(true);
                }
                else if (PoceoGlava) 
                { 
                    PoceoGlava = false;
                    ProveriSwipeStomakaIliGlave(false);
                }
                else if (PoceoSwipePrazno)
                {
                    PoceoSwipePrazno = false;
                    ZavrsiSwipePrazno();
                }
                else if (pratiGlavom)
                {
                    pratiGlavom = false;
                    animacije.PustiIdle("PratioGlavom");
                }
                else if (rez3dKamera == rez3dK)
                {
                    if (!pisaTrenutno)
                    {
                        KlikNa3DObjekat(rez3dK);
                    }
                }
            }
            else
            {
                if (rez2dKamera == rez2dK)
                {
                    if (!pisaTrenutno)
                    {
                        KlikNa2DObjekat(rez2dK);
                    }
                }
                // The pressed animation is released even when the click was rejected because the
                // pointer moved off or Pisanje was running.
                AnimacijaDugmeta(rez2dKamera, 1);
            }
        }

        // Head tracking uses the pointer's HUD-world offset from pozicijaUsta divided by 1.5. For
        // example, a pointer 3 units right and 1.5 units below gives 2 horizontal and -1 vertical.
        if (drziPristisnuto)
        {
            Vector2 uspravnaLinijaU = new Vector2(this.pozicijaUsta.position.x, this.pozicijaUsta.position.y);
            Vector3 tuMis = HudCamera.ScreenToWorldPoint(Input.mousePosition);
            Vector2 mis = new Vector2(tuMis.x, tuMis.y);
            float veliX = (mis.x - uspravnaLinijaU.x);
            float veliY = (mis.y - uspravnaLinijaU.y);
          
            avatarAnim.SetFloat("PozicijaGlaveVodoravno", (veliX) / 1.5f);
            avatarAnim.SetFloat("PozicijaGlaveUspravno", (veliY) / 1.5f);
        }
    }

    /// <summary>
    /// Classifies the drag from a stomach or head press; arg true means stomach. A direction counts
    /// as vertical when the normalized x is within ±0.5, or horizontal when y is within ±0.5. Up
    /// and down give Rastezanje(18), left gives 16 and right gives 17.
    /// </summary>
    private void ProveriSwipeStomakaIliGlave(bool arg)
    {
        PozicijaMisKrajnja = Input.mousePosition;
        
        Vector3 smer = (Vector2)new Vector2(PozicijaMisKrajnja.x - PozicijaMisPocetna.x, PozicijaMisKrajnja.y - PozicijaMisPocetna.y);
        // A drag of (30, 100) normalizes to about (0.29, 0.96) and counts as up. A diagonal (100,
        // 100) gives about (0.71, 0.71), matches no branch and becomes a click. No movement
        // normalizes to zero and also becomes a click.
        smer.Normalize();

        if ((smer.y > 0) && (smer.x > -0.5f) && (smer.x < 0.5f))
        {
            // GORE
            if (!Konstante.zabranaKlika)
            {
                this.animacije.Rastezanje(18);
            }
        }
        else if ((smer.y < 0) && (smer.x > -0.5f) && (smer.x < 0.5f))
        {
            if (!Konstante.zabranaKlika)
            {
                this.animacije.Rastezanje(18);
            }
        }
        else if ((smer.x < 0) && (smer.y > -0.5f) && (smer.y < 0.5f))
        {
            if (!Konstante.zabranaKlika)
            {
                this.animacije.Rastezanje(16);
            }
        }
        else if ((smer.x > 0) && (smer.y > -0.5f) && (smer.y < 0.5f))
        {
            if (!Konstante.zabranaKlika)
            {
                this.animacije.Rastezanje(17);
            }
        }
        else
        {
            if (arg)
            {
                KlikNa3DObjekat("StomakKol");
            }
            else
            {
                KlikNa3DObjekat("GlavaKol");
            }
        }
    }
    
    /// <summary>
    /// Waits 0.3 s after a press on empty space. If the pointer is still held and not yet released,
    /// it switches to head following and picks the Animator state from the first true flag:
    /// gladanJe 13, umoranJe 14, smorenJe 15, otherwise 12.
    /// </summary>
    private IEnumerator ProveriSwipePrazno()
    {
        yield return new WaitForSeconds(0.3f);
        Debug.Log("ProveriSwipePrazno");
        
        PozicijaMisKrajnja = Input.mousePosition;
        
        if (drziPristisnuto && PoceoSwipePrazno)
        {
            PoceoSwipePrazno = false;
            pratiGlavom = true;
            animacije.ZaustaviCekanje(0);
            if (Konstante.gladanJe)
            {
                avatarAnim.SetInteger("BrojAnimacije", 13);
            }
            else if (Konstante.umoranJe)
            {
                avatarAnim.SetInteger("BrojAnimacije", 14); 
            }
            else if(Konstante.smorenJe)
            {
                avatarAnim.SetInteger("BrojAnimacije", 15); 
            }
            else
            {
                avatarAnim.SetInteger("BrojAnimacije", 12); 
            }

            Debug.Log("Drzi Pritisnuto na Prazno");
        }
    }

    /// <summary>
    /// Handles a release on empty space within 0.3 s. It cancels the pending hold check and uses
    /// the same direction rules as the stomach and head swipe, but a tap or diagonal matches no
    /// branch and does nothing.
    /// </summary>
    private void ZavrsiSwipePrazno()
    {
        Debug.Log("ZavrsiSwipePrazno");
        this.StopCoroutine("ProveriSwipePrazno");
        pratiGlavom = false;
        PozicijaMisKrajnja = Input.mousePosition;

        Vector3 smer = (Vector2)new Vector2(PozicijaMisKrajnja.x - PozicijaMisPocetna.x, PozicijaMisKrajnja.y - PozicijaMisPocetna.y);
        smer.Normalize();

        if ((smer.y > 0) && (smer.x > -0.5f) && (smer.x < 0.5f))
        {
            // GORE
            Debug.Log("Swipe Prazno Gore");
            if (!Konstante.zabranaKlika)
            {
                this.animacije.Rastezanje(18);
            }
        }
        else if ((smer.y < 0) && (smer.x > -0.5f) && (smer.x < 0.5f))
        {
            Debug.Log("Swipe Prazno Dole");
            if (!Konstante.zabranaKlika)
            {
                this.animacije.Rastezanje(18);
            }
        }
        else if ((smer.x < 0) && (smer.y > -0.5f) && (smer.y < 0.5f))
        {
            Debug.Log("Swipe Prazno LEVO");
            if (!Konstante.zabranaKlika)
            {
                this.animacije.Rastezanje(16);
            }
        }
        else if ((smer.x > 0) && (smer.y > -0.5f) && (smer.y < 0.5f))
        {
            Debug.Log("Swipe Prazno DESNO");
            if (!Konstante.zabranaKlika)
            {
                this.animacije.Rastezanje(17);
            }
        }
    }

    /// <summary>
    /// Every target is ignored while Konstante.zabranaKlika is set, and names not listed here do
    /// nothing. Each action also requires drziPristisnuto to be false.
    /// </summary>
    private void KlikNa3DObjekat(string imeObjekta)
    {  
        Debug.Log("Klika na 3D Kupatilo: " + imeObjekta);
        
        if (!Konstante.zabranaKlika)
        {
            if (imeObjekta == "GlavaKol")
            {
                if (!drziPristisnuto)
                {
                    this.animacije.KlikNaGlavu();
                }
            }
            else if (imeObjekta == "StomakKol")
            {
                if (!drziPristisnuto)
                {
                    this.animacije.KlikNaStomak();
                }
            }
            else if (imeObjekta == "DesnoOkoKol")
            { 
                if (!drziPristisnuto)
                {
                    this.animacije.KlikNaOKo(19);
                }
            }
            else if (imeObjekta == "LevoOkoKol")
            {
                if (!drziPristisnuto)
                {
                    this.animacije.KlikNaOKo(20);
                }
            }

            else if (imeObjekta == "SapunCeo")
            {
                if (!drziPristisnuto)
                {
                    kontrolaProtoka.UpaliKupanjeSobu();
                }
            }
            else if (imeObjekta == "Vrata")
            {
                // The tutorial steps for "Vrata" run even when drziPristisnuto blocks the call to
                // ProveriWC.
                if (TutorijalGlavnaScena.tutorijalAktivan)
                {
                    kontrolaProtoka.UgasiSveBubblove();
                    TutorijalGlavnaScena.tutorijalGlavnaSkripta.UsaoUWCTutorijal();
                }
                if (!drziPristisnuto)
                {
                    ProveriWC();
                }
            }
            else if (imeObjekta == "PLANE_Lavaboi Ogledala")
            {    
                if (!drziPristisnuto)
                {
                    kontrolaProtoka.PranjeZubaSoba(); 
                }
            }
        }
    }

    /// <summary>
    /// HUD buttons are not checked against zabranaKlika. Every click first stops all sounds, then
    /// plays sound 81 for the screenshot button and sound 0 for any other button.
    /// </summary>
    private void KlikNa2DObjekat(string imeObjekta)
    {
        zvuci.ZaustaviSveZvuke();


        if (imeObjekta == "ScreenshotDugme")
        {
            zvuci.PustiZvuk(81);
        }
        else
        {
            zvuci.PustiZvuk(0);
        }

        // Any button other than the options button collapses the options panel, so it never stays
        // open behind another action.
        if (imeObjekta != "OptionsDugme")
        {
            OtvoriZatvoriOptionsDugme(false);
        }

        if (imeObjekta == "PranjeZubaDugme")
        {
            kontrolaProtoka.PranjeZubaSoba();
        }
        else if (imeObjekta == "DnevnaSobaDugme")
        {
            kontrolaProtoka.UpaliSobuDnevnu();
        }
        else if (imeObjekta == "KuhinjaSobaDugme")
        {
            kontrolaProtoka.UpaliSobuKuhinju();
        }
        else if (imeObjekta == "SpavacaSobaDugme")
        {
            if (TutorijalGlavnaScena.tutorijalAktivan)
            {
                kontrolaProtoka.UgasiSveBubblove();
                TutorijalGlavnaScena.tutorijalGlavnaSkripta.PresaoUSpavacuTutorijal();
            }
            kontrolaProtoka.UpaliSobuSpavacu();
        }
        else if (imeObjekta == "SalonDugme")
        {
            kontrolaProtoka.SalonSoba();
        }
        else if (imeObjekta == "LevelDugme")
        {
            kontrolaProtoka.UpaliLevelInfo();
        }
        else if (imeObjekta == "ScreenshotDugme")
        {
            screenShootKontroler.Slikaj();
        }
        else if (imeObjekta == "SlikanjeKameromDugme")
        {
            kontrolaProtoka.UpaliSlikanjeKameromSobu();
        }
        else if (imeObjekta == "CoinsHolderDugme")
        {
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "ShopZaCoinsIzKupatilaSobe");
            }
            kontrolaProtoka.UpaliShopZaCoins();
        }
        else if (imeObjekta == "DijamantHolderDugme")
        {
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "ShopZaDijamanteIzKupatilaSobe");
            }
            kontrolaProtoka.UpaliShopZaDijamante();
        }
        else if (imeObjekta == "SettingsDugme")
        {
            kontrolaProtoka.UpaliSettings();
        }
        else if (imeObjekta == "DressUpDugme")
        {
            if (TutorijalGlavnaScena.tutorijalAktivan)
            {
                kontrolaProtoka.UgasiSveBubblove();
                TutorijalGlavnaScena.tutorijalGlavnaSkripta.PresaoUDressUpSobuTutorijal();
            }
            kontrolaProtoka.UpaliDressUpSobu();
        }
        else if (imeObjekta == "DecorDugme")
        {
            rukaTutVrata.SetActive(false);
            kontrolaProtoka.UpaliDecorSobuKupatilo();
        }
        else if (imeObjekta == "PisanjeDugme")
        {
            // Starts the sequence directly, without the pishkiMuSe check that ProveriWC applies.
            StartCoroutine("Pisanje");
        }
        else if (imeObjekta == "KupanjeDugme")
        {
            kontrolaProtoka.UpaliKupanjeSobu();
        }
        else if (imeObjekta == "OptionsDugme")
        {   
            OtvoriZatvoriOptionsDugme(true);
        }
        else if (imeObjekta == "DnevnaNagradaDugme")
        {
            kontrolaProtoka.UpaliDnevneNagradeEkran();
        }
        else if (imeObjekta == "MisijeDugme")
        {
            kontrolaProtoka.UpaliMisijeEkran();
        }
        else if (imeObjekta == "ShopCoinsDugme")
        {
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "PremiumShopIzKupatilaSobe");
            }
            kontrolaProtoka.UpaliShopZaPremium();
        }
    }

    /// <summary>
    /// Chooses which options object to show from treceDugmeUSettings and drives the Animation on
    /// its first child's first child. With arg true it toggles the panel open or closed. With arg
    /// false it snaps the panel to its idle clip and marks it closed.
    /// </summary>
    private void OtvoriZatvoriOptionsDugme(bool arg)
    {
        Animation optionsTreceDugme;

        if (Konstante.treceDugmeUSettings)
        {
            OptionsDugme.SetActive(true);
            OptionsDugme2.SetActive(false);
            optionsTreceDugme = OptionsDugme.transform.GetChild(0).GetChild(0).GetComponent<Animation>();
        }
        else
        {
            OptionsDugme.SetActive(false);
            OptionsDugme2.SetActive(true);
            optionsTreceDugme = OptionsDugme2.transform.GetChild(0).GetChild(0).GetComponent<Animation>();
        }

        if (arg)
        {
            if (!spusteneOptions)
            {
                spusteneOptions = true;

                if (Konstante.treceDugmeUSettings)
                {
                    optionsTreceDugme["optionsDugme"].speed = 1;
                    optionsTreceDugme.Play("optionsDugme");
                }
                else
                {
                    optionsTreceDugme["optionsDugmeDvaDugmeta"].speed = 1;
                    optionsTreceDugme.Play("optionsDugmeDvaDugmeta");
                }
            }
            else
            {
                spusteneOptions = false;
                if (Konstante.treceDugmeUSettings)
                {
                    // Closing replays the opening clip backwards: speed -1 with normalizedTime 1
                    // starts it from its last frame.
                    optionsTreceDugme["optionsDugme"].speed = -1;
                    optionsTreceDugme["optionsDugme"].normalizedTime = 1;
                    optionsTreceDugme.Play("optionsDugme");
                }
                else
                {
                    optionsTreceDugme["optionsDugmeDvaDugmeta"].speed = -1;
                    optionsTreceDugme["optionsDugmeDvaDugmeta"].normalizedTime = 1;
                    optionsTreceDugme.Play("optionsDugmeDvaDugmeta");
                }
            }
        }
        else
        {
            spusteneOptions = false;

            if (Konstante.treceDugmeUSettings)
            {
                optionsTreceDugme.Play("optionsDugmeIdle");
            }
            else
            {
                optionsTreceDugme.Play("optionsDugmeIdleDvaDugmeta");
            }
        }
    }

    private void PodesiProzor()
    {
        // Hours 20 to 23 and 0 to 6 select pozProzora[1], and hours 7 to 19 select pozProzora[0].
        // For example, 19:59 gives hour 19 and entry 0, while 20:00 gives entry 1. The array needs
        // at least two entries.
        int sat = System.DateTime.Now.Hour;
		
		if ((sat > 19) || (sat < 7))
        {
            pozProzora[0].SetActive(false);
            pozProzora[1].SetActive(true);
        }
        else
        {
            pozProzora[0].SetActive(true);
            pozProzora[1].SetActive(false);
        }
    }

    //****** ANIMACIJA DUGMETA ZA SOBU
    private void AnimacijaDugmeta(string arg, int on)
    {
        // GameObject.Find only finds active objects, so a button that becomes inactive between
        // press and release keeps its Animator bool set.
        if (on == 0)
        {
            pom = arg;

            if (GameObject.Find(pom) != null)
            { 
                if ((GameObject.Find(pom).GetComponent<Animator>() != null))
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
                }
            }
        }
        else
        {
            if (GameObject.Find(pom) != null)
            { 
                if ((GameObject.Find(pom).GetComponent<Animator>() != null))
                {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
                }
            }
        }
    }

    //****** RAYCAST - 2D kamera za UI
    private string RaycastFunct2DCamera(Vector3 tach)
    {
        // Casts up to 30 units with the default layer mask and returns the hit transform's name.
        // That is the Rigidbody's transform if the hit collider has one. Returns an empty string
        // when nothing is hit.
        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay((tach + (Vector3.forward * 4.71f)));
        
        if (Physics.Raycast(ray, out hit, 30f))
        {
            return hit.transform.name;
        }
        
        return string.Empty;
    }

    //****** RAYCAST - 3D kamera
    private string RaycastFunct3DCamera(Vector3 tach)
    {
        // Same cast through the main camera. Both casts test the same physics scene, so the two
        // cameras are told apart only by their projection.
        RaycastHit hit;
        Ray ray = MainCamera.ScreenPointToRay((tach + (Vector3.forward * 4.71f)));
        
        if (Physics.Raycast(ray, out hit, 30f))
        {
            return hit.transform.name;
        }
        
        return string.Empty;
    }
}
