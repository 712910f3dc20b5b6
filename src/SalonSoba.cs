/*
 * Runs one salon screen where the player drags grooming tools over an avatar and the results are
 * written straight into the shared avatar material. OnEnable captures each tool's rest pose and
 * resets the material and the per-visit flags; OnDisable puts all of it back. Update raycasts the
 * pointer on press and release: a press on a tool collider sets exactly one Uzeo flag, the frames
 * in between move that tool and change material properties, and the release undoes the pose and
 * pays coins or reports achievements. HUD hits go through the button animation and click dispatch
 * instead. A step counter (korakTut) limits which tool can be grabbed while the first-visit
 * tutorial runs.
 */
using System;
using System.Collections;
using UnityEngine;
using Random = UnityEngine.Random;

public class SalonSoba : MonoBehaviour {
    public Transform PozSkalaModela;
    public KontrolaAnimacija animacije;
    public DressCharacter logicScript;
    public Camera HudCamera;
    public Camera MainCamera;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    public ScreenShotKontroler screenShootKontroler;
    public KontrolaEnergija energije;
    public KontrolaZvuka zvuci;
    public DugmeSoba stanjeDugmeta;
    public CoinsKontroler kontrolaNovcica;
    public Material avatarMat;
    public Transform CetkicaFarbaTransform;
    public GameObject efekatSprej;
    public Transform MakazeTransform;
    public Transform CentarMakazeTransform;
    public GameObject efekatKosa;
    public Transform SapunTransform;
    public Transform drzacPene;
    public Transform TusTransform;
    /// <summary>
    /// Local Euler angles of the shower's first child, captured in OnEnable and restored on release
    /// and in OnDisable, because the child is tilted toward rotacijaTusaKodTusiranja while held.
    /// </summary>
    Vector3 pocetRotTusa;
    public Vector3 rotacijaTusaKodTusiranja;
    public GameObject vodaTus;
    public Transform FenTransform;
    public GameObject efekatFen;
    public Transform LupaTransform;
    public Transform PincetaTransform;
    public GameObject ustaKol;
    public GameObject dugmeNagrade;
    public GameObject[] dugmiciZaGasenje;
    public Color32[] bojeSpreja;
    private int BrojTekstureSkin = 1;
    /// <summary>
    /// Cleared while the scissors, brush, Lupa or Pinceta tool is held and set again on their
    /// release; release only dispatches a click on a 3D object while this is true.
    /// </summary>
    private bool dozvoliKlik = true;
    private Vector3 pocetnaPozMisa;
    private Vector3 pocetnaPozCetkicaFarba;
    private Vector3 pocetRotCetkicaFarba;
    public Vector3 rotacijaCetkeZaFarbanje;
    private Vector3 pocetnaPozMakaze;
    private Quaternion pocetRotMakaze;
    public Vector3 rotacijaMakazeSisanje;
    private Vector3 pocetnaPozSapun;
    private Quaternion pocetRotSapun;
    private Vector3 pocetnaPozTusa;
    private Vector3 pocetnaPozFen;
    private Quaternion pocetnaRotacijaFen;
    public Quaternion rotacijaZaSusenjeFen;
    private Vector3 pocetnaPozLupe;
    private Vector3 pocetnaPozPincete;
    /// <summary>
    /// Names of what the HUD camera and the main camera hit at press time. Release compares them
    /// with fresh hits, so a click counts only when press and release land on the same object.
    /// </summary>
    private string rez2dKamera;
    private string rez3dKamera;
    private Vector3 PozicijaMisPocetna;
    private Vector3 PozicijaMisKrajnja;
    private float Sirina;
    private bool drziPristisnuto;
    private bool UzeoCetkicuFarba;
    private bool UzeoMakaze;
    private bool UzeoSapun;
    private bool UzeoTus;
    private bool UzeoFen;
    private bool UzeoLupu;
    private bool UzeoPincetu;
    /// <summary>
    /// Set on any frame the soap is outside the foam box. It chooses the held rotation and is
    /// cleared again when foam spawns.
    /// </summary>
    private bool SundjerVan;
    bool zakljucajSamponITus;
    bool dajNovciceSapun;
    bool dajNovciceTus;
    bool dajNovciceSisanje;
    bool koristioSapun;
    bool koristioTus;
    private int izabranaTekstura;
    /// <summary>
    /// Frame counter for frames the soap spends inside the foam box; every fifth such frame may
    /// spawn foam.
    /// </summary>
    private float brojacPene = 0;
    float DlakaTusiranje;
    float DlakaTusiranje2;
    float DlakaFeniranje;
    float DlakaFeniranje2;
    /// <summary>
    /// Oscillation state shared by the dryer and the shower. t runs 0→1 each second, and minimum
    /// and maximum swap at the end, so Lerp(minimum, maximum, t) sweeps -1→1 and then 1→-1.
    /// OnEnable resets it.
    /// </summary>
    float t = 0.0f; float minimum = -1.0f; float maximum = 1.0f;
    /// <summary>
    /// Camera distances passed as the z of ScreenToWorldPoint, so each tool follows the pointer at
    /// its own depth from MainCamera.
    /// </summary>
    float makazeZosa = 0.7791566f;
    float pincetaZosa = 0.9116f;
    float lupaZosa = 0.9018039f;
    /// <summary>
    /// True from the moment a paint is set through PodesiKupljenuFarbu until a brush stroke commits
    /// it. Without it, grabbing the brush opens the purchase dialog.
    /// </summary>
    private bool imaKupljenuFarbu;
    /// <summary>
    /// Dryer sway state: lerpFen rises while the dryer is right of x = 0, lerpFen1 falls while it
    /// is left of it, and finalLerp (the last one written) goes into the w component of
    /// _ForceLocal.
    /// </summary>
    float lerpFen;
    float lerpFen1;
    float t2;
    float finalLerp;
    bool zaustaviLerpFen;
    bool zaustaviLerpFen2;
    public GameObject krpelji;
    public GameObject buve;
    public GameObject muve;
    /// <summary>
    /// Remembers whether muve was visible on entry, so UgasiKrpeljeIBuve restores it only in that
    /// case.
    /// </summary>
    bool bileMuve;
    /// <summary>
    /// One-shot guards: each stays true after the Pinceta or Lupa tool enters its trigger box, so
    /// the mini-screen opens once per grab. Release clears them.
    /// </summary>
    private bool jednomOtvoriLavirint;
    private bool jednomOvoriKrpelje;
    public GameObject novcicEfekat;
    public GameObject katanac;
    public Material krpeljiPozMat;
    /// <summary>
    /// Pointer position at the previous DaLiPomerasMisa call (or at press). delta is the movement
    /// between the two.
    /// </summary>
    Vector3 lastPos = Vector3.zero;
    Vector3 delta = Vector3.zero;
    /// <summary>
    /// Name of the HUD button pressed last, kept so release clears the animator of the same button
    /// even after the pointer has moved off it.
    /// </summary>
    string pom = string.Empty;
    /// <summary>
    /// Paint blend progress, 0 to 1, written to _BlendFactor. It rises only while the brush is
    /// moving over a Kol collider.
    /// </summary>
    private float farbanjeKorak;
    /// <summary>
    /// Current fur length, read from _FurLength on enable. Cutting lowers it toward 0.
    /// </summary>
    private float sisanjeKorak;

    public GameObject OptionsDugme;
    public GameObject OptionsDugme2;
    /// <summary>
    /// True while the options menu is dropped down. It decides whether the next options click plays
    /// the animation forward or backward.
    /// </summary>
    private bool spusteneOptions;
    private int brojac;

    //TUTORIJAL
    bool aktivanTutorijal;
    /// <summary>
    /// Tutorial step: 0 means no tutorial, and 1 to 7 each allow only one tool. The order is
    /// Pinceta, Lupa, paint choice, brush, soap, shower, dryer.
    /// </summary>
    int korakTut;
    public GameObject P_efekatPinceta;
    public GameObject P_efekatLupa;
    public GameObject P_efekatFarba;
    public GameObject P_efekatCetka;
    public GameObject P_efekatSampon;
    public GameObject P_efekatTus;
    public GameObject P_efekatFen;
    public GameObject rukaPinceta;
    public GameObject rukaLupa;
    public GameObject rukaFarba;
    public GameObject rukaCetka;
    public GameObject rukaSampon;
    public GameObject rukaTus;
    public GameObject rukaFen;

    /// <summary>
    /// Prepares the screen on every activation: restores the saved paint, captures tool rest poses,
    /// places the avatar, resets the material and the per-visit flags, and starts the tutorial if
    /// it has not been finished.
    /// </summary>
    void OnEnable() {
        dugmeNagrade.SetActive(false);
        // The hair particle tint comes from the saved texture index (default 2), darkened by 0.2
        // per channel. For example, a spray color of (1.0, 0.5, 0.3) gives a tint of (0.8, 0.3,
        // 0.1).
        int ts = PlayerPrefs.GetInt("glavnatekstura", 2);
        Color boja = bojeSpreja[ts];
        boja.r -= 0.2f;
        boja.g -= 0.2f;
        boja.b -= 0.2f;
        efekatKosa.GetComponent<ParticleSystemRenderer>().material.SetColor("_TintColor", boja);

        // A paint bought earlier but not yet applied survives between visits through the
        // KupljenaFarba key, and is loaded back into the blend texture here.
        if(PlayerPrefs.HasKey("KupljenaFarba")) {
            imaKupljenuFarbu = true;
            PodesiKupljenuFarbu(PlayerPrefs.GetInt("KupljenaFarba"));
        }else
            imaKupljenuFarbu = false;

        energije.UsaoUSalon();

        PodesiKrpeljeIBuve();

        stanjeDugmeta.PodesiStanjeDugmeta(true);
        OtvoriZatvoriOptionsDugme(false);
        logicScript.DisableAllEllements();
        // Cutting coins are withheld only when the fur is not already at 0 on entry, so they are
        // paid only for cutting from a nonzero length down to 0.
        sisanjeKorak = avatarMat.GetFloat("_FurLength");
        if(sisanjeKorak != 0)
            dajNovciceSisanje = false;
        else
            dajNovciceSisanje = true;
        UzeoCetkicuFarba = false;
        UzeoMakaze = false;
        UzeoSapun = false;
        UzeoTus = false;
        UzeoFen = false;
        UzeoLupu = false;
        UzeoPincetu = false;
        dajNovciceTus = false;
        dajNovciceSapun = false;
        koristioSapun = false;
        koristioTus = false;
        jednomOtvoriLavirint = false;
        jednomOvoriKrpelje = false;
        Konstante.aktivanModZaSalon = true;
        dozvoliKlik = true;
        RenderSettings.ambientLight = Color.white;
        DlakaFeniranje = 0;
        DlakaFeniranje2 = 0;
        DlakaTusiranje = 0;
        DlakaTusiranje2 = 0;
        t = 0.0f;
        minimum = -1.0f;
        maximum = 1.0f;
        avatarMat.SetVector("_ForceLocal", new Vector4(0, 0, 0, 0));
        avatarMat.SetFloat("_BlendFactor", 0.0f);
        // The avatar's parents and model transform are forced into the salon pose each time.
        // OnDisable resets only the model's local position and scale.
        PozSkalaModela.parent.localScale = Konstante.ScaleAvataraDefault;
        PozSkalaModela.parent.parent.position = Konstante.PozAvataraDnevnaSoba;
        PozSkalaModela.position = new Vector3(0.0f, 0.7f, 0.1892217f);
        PozSkalaModela.eulerAngles = new Vector3(0.0f, 0.0f, -90.0f);
        PozSkalaModela.localScale = new Vector3(4, 4, 4);
        // Rest poses are captured on every enable and written back on each tool's release and in
        // OnDisable. Lupa and Pinceta use local positions because their trigger boxes in Update
        // are checked in local space.
        pocetnaPozCetkicaFarba = CetkicaFarbaTransform.position;
        pocetRotCetkicaFarba = CetkicaFarbaTransform.localEulerAngles;
        pocetnaPozMakaze = MakazeTransform.position;
        pocetRotMakaze = MakazeTransform.rotation;
        pocetnaPozSapun = SapunTransform.position;
        pocetRotSapun = SapunTransform.rotation;
        pocetnaPozTusa = TusTransform.position;
        pocetRotTusa = TusTransform.GetChild(0).localEulerAngles;
        pocetnaPozFen = FenTransform.position;
        pocetnaRotacijaFen = FenTransform.rotation;
        pocetnaPozLupe = LupaTransform.localPosition;
        pocetnaPozPincete = PincetaTransform.localPosition;
        animacije.PustiIdleSalon();

        ustaKol.SetActive(true);

        // Each object in dugmiciZaGasenje is hidden while the salon is active and shown again in
        // OnDisable.
        SrediDugmiceZaGasenje(false);
        PodesiTusiSampon(true);
        PodesiTutorijal();
        zvuci.PustiLoop(72);
        // When an object named Komunikacija exists, it receives an analytics event name by
        // SendMessage; without it, nothing is logged.
        if (GameObject.Find("Komunikacija") != null) {
            GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "UlazSalonSoba");
        }
        
    }

    /// <summary>
    /// Undoes OnEnable. Leaving in the middle of the tutorial marks it finished, so it does not
    /// restart on the next visit.
    /// </summary>
    void OnDisable() {
        if (aktivanTutorijal)
            ZavrsenTutorijalSalon(); 

        stanjeDugmeta.PodesiStanjeDugmeta(false);
        // Unpainted blend, zero force, rest poses for every tool, no foam, and the insects back in
        // their previous state. The paint itself stays on the main texture.
        PozSkalaModela.localPosition = Vector3.zero;
        PozSkalaModela.localScale = new Vector3(1, 1, 1);
        avatarMat.SetFloat("_BlendFactor", 0.0f);//farbanje = 0
        avatarMat.SetVector("_ForceLocal", new Vector4(0, 0, 0, 0));
        dozvoliKlik = true;
        jednomOtvoriLavirint = false;
        jednomOvoriKrpelje = false;
        PozSkalaModela.localScale = Vector3.one;
        CetkicaFarbaTransform.position = pocetnaPozCetkicaFarba;
        CetkicaFarbaTransform.localEulerAngles = pocetRotCetkicaFarba;
        MakazeTransform.position = pocetnaPozMakaze;
        MakazeTransform.rotation = pocetRotMakaze;
        SapunTransform.position = pocetnaPozSapun;
        SapunTransform.rotation = pocetRotSapun;
        TusTransform.position = pocetnaPozTusa;
        TusTransform.GetChild(0).localEulerAngles = pocetRotTusa;
        FenTransform.position = pocetnaPozFen;
        LupaTransform.localPosition = pocetnaPozLupe;
        PincetaTransform.localPosition = pocetnaPozPincete;
        UnistiPenu();

        ustaKol.SetActive(false);

        SrediDugmiceZaGasenje(true);
        if (novcicEfekat.activeSelf)
            novcicEfekat.SetActive(false);
        UgasiKrpeljeIBuve();
        // Hands control back to logicScript after the salon has cleaned up.
        logicScript.GetActiveData();
    }

    void Start() {
        Sirina = Screen.width;
    }

    /// <summary>
    /// Hides muve while in the salon and remembers it, then shows the flea and tick objects only
    /// when the Konstante flags for them are set.
    /// </summary>
    void PodesiKrpeljeIBuve() {
        bileMuve = false;
        if (muve.activeInHierarchy) {
            bileMuve = true;
            muve.SetActive(false);
        } else
            bileMuve = false;
        if (Konstante.imaBuve)
            buve.SetActive(true);
        if (Konstante.imaKrpelje)
            krpelji.SetActive(true);
    }

    /// <summary>
    /// Reverses PodesiKrpeljeIBuve: both insect objects are hidden, and muve comes back only if it
    /// was visible before.
    /// </summary>
    void UgasiKrpeljeIBuve() {
        krpelji.SetActive(false);
        buve.SetActive(false);
        if (bileMuve)
            muve.SetActive(true);
    }

    // Update is called once per frame 
    void Update() {
        // Escape first sends a dismiss message to Komunikacija when the Konstante flag checked
        // first is set. Only otherwise, and only when no dialog is open, does it open the quit
        // dialog.
        if (Input.GetKeyUp(KeyCode.Escape)) {
            if (Konstante.Chartboost) {
                if (GameObject.Find("Komunikacija") != null) {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else if (!Konstante.dialogActive) {
                Debug.Log("ugasi igricu iz salona");
                kontrolaProtoka.UpaliQuitDijalog();
            }
        }
        // On press the HUD camera has priority: a 3D tool is picked only when the HUD ray hit
        // nothing.
        if (Input.GetMouseButtonDown(0)) {
            animacije.UgasiSlushanje();
            PozicijaMisPocetna = Input.mousePosition;
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            rez3dKamera = RaycastFunct3DCamera(Input.mousePosition);
            lastPos = Input.mousePosition;

            // Each tool checks its tutorial step first. For example, at korakTut 2 only LupaKol
            // passes, and at 0 every tool passes. Each successful grab hides all tutorial hands
            // and effects.
            if (rez2dKamera == string.Empty) {
                if (rez3dKamera == "CetkicaKol" && !Konstante.zabranaKlika) {
                    // The brush is reachable at step 3 so that a player without paint is sent to
                    // the purchase dialog. At step 3 it then stops, because buying the paint moves
                    // the tutorial to step 4 through PodesiKupljenuFarbu.
                    if (korakTut != 3 && korakTut != 0 && korakTut != 4) return;
                    UgasiSveZaTut();
                    if (!imaKupljenuFarbu) {
                        kontrolaProtoka.UpaliKupovinaFarbeDijalog();
                        return;
                    } else if (korakTut != 4 && korakTut != 0) return;
                    efekatSprej.SetActive(true);
                    dozvoliKlik = false;
                    // The press point is stored in world space at the brush depth. Later frames
                    // place the brush directly under the pointer.
                    pocetnaPozMisa = MainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.7160791f));
                    UzeoCetkicuFarba = true;
                    animacije.FarbanjeLoop();
                    zvuci.PustiLoop(61);
                } else if (rez3dKamera == "MakazeKol" && !Konstante.zabranaKlika) {
                    // The scissors are never reachable during the tutorial, only when korakTut is
                    // 0.
                    if (korakTut != 0) return;
                    UgasiSveZaTut();
                    MakazeTransform.GetChild(0).GetComponent<Animator>().SetBool("MakazeSisanje", true);
                    dozvoliKlik = false;
                    pocetnaPozMisa = MainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, makazeZosa));
                    UzeoMakaze = true;
                    animacije.SisanjeLoop();
                    zvuci.PustiLoop(62);
                } else if (rez3dKamera == "SapunCeo" && !Konstante.zabranaKlika && !zakljucajSamponITus) {
                    if (korakTut != 5 && korakTut != 0) return;
                    UgasiSveZaTut();
                    UzeoSapun = true;
                    animacije.SapunSalonLoop();
                } else if (rez3dKamera == "TUSSS" && !Konstante.zabranaKlika && !zakljucajSamponITus) {
                    if (korakTut != 6 && korakTut != 0) return;
                    UgasiSveZaTut();
                    t = 0.0f;
                    pocetnaPozMisa = MainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.9566826f));
                    // Shower and dryer start from the material's current _ForceLocal.x, so
                    // repeated strokes continue from where the last one left off.
                    DlakaTusiranje = avatarMat.GetVector("_ForceLocal").x;
                    UzeoTus = true;
                    animacije.IspiranjeSalonLoop();
                    vodaTus.SetActive(true);
                } else if (rez3dKamera == "FenKol" && !Konstante.zabranaKlika) {
                    if (korakTut != 7 && korakTut != 0) return;
                    UgasiSveZaTut();
                    t = 0.0f;
                    t2 = 0.0f;
                    efekatFen.SetActive(true);
                    DlakaFeniranje = avatarMat.GetVector("_ForceLocal").x;
                    UzeoFen = true;
                    animacije.SusenjeFenomLoop();
                    zvuci.PustiLoop(65);
                } else if (rez3dKamera == "LupaKol" && !Konstante.zabranaKlika) {
                    if (korakTut != 2 && korakTut != 0) return;
                    UgasiSveZaTut();
                    dozvoliKlik = false;
                    pocetnaPozMisa = MainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, lupaZosa));
                    UzeoLupu = true;
                    animacije.SisanjeLoop();
                } else if (rez3dKamera == "PincetaKol" && !Konstante.zabranaKlika) {
                    if (korakTut != 1 && korakTut != 0) return;
                    UgasiSveZaTut();
                    dozvoliKlik = false;
                    pocetnaPozMisa = MainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, pincetaZosa));
                    UzeoPincetu = true;
                    animacije.SisanjeLoop();
                }
            }
            else {
                // Pressing a HUD object only starts its pressed animation. The click itself is
                // decided on release.
                AnimacijaDugmeta(rez2dKamera, 0);
            }
        } else if (Input.GetMouseButtonUp(0)) {
            PozicijaMisKrajnja = Input.mousePosition;
            string trenutniREZZ2dK = RaycastFunct2DCamera(Input.mousePosition);
            string trenutniREZZ3dK = RaycastFunct3DCamera(Input.mousePosition);

            if (rez2dKamera == string.Empty) {
                // Releasing the brush commits the paint. The blend is reset to 0 and the chosen
                // texture becomes the main texture, however far farbanjeKorak got.
                if (UzeoCetkicuFarba) {
                    if(!imaKupljenuFarbu) {
                        kontrolaProtoka.UpaliKupovinaFarbeDijalog();
                        return;
                    }
                    efekatSprej.SetActive(false);
                    UzeoCetkicuFarba = false;
                    dozvoliKlik = true;
                    zvuci.FadeOutZvuk(61);
                    CetkicaFarbaTransform.position = pocetnaPozCetkicaFarba;
                    CetkicaFarbaTransform.localEulerAngles = pocetRotCetkicaFarba;
                    animacije.PustiIdleSalon();
                    avatarMat.SetFloat("_BlendFactor", 0.0f);//farbanje = 0
                    PlayerPrefs.SetInt("glavnatekstura", izabranaTekstura);                                
                    // The saved index and the texture path both use izabranaTexture's number. For
                    // example, index 7 loads Skinovi/Textura7.
                    avatarMat.mainTexture = (Texture)(Resources.Load("Skinovi/Textura" + izabranaTekstura) as Texture2D);
                    Color boja = bojeSpreja[izabranaTekstura];
                    boja.r -= 0.2f;
                    boja.g -= 0.2f;
                    boja.b -= 0.2f;
                    efekatKosa.GetComponent<ParticleSystemRenderer>().material.SetColor("_TintColor", boja);
                    // The purchase is consumed: with KupljenaFarba deleted and imaKupljenuFarbu
                    // cleared, the next brush grab needs a new paint.
                    PlayerPrefs.DeleteKey("KupljenaFarba");
                    imaKupljenuFarbu = false;
                    Konstante.kadZavrsisSalon = true;
                    PodesiTusiSampon(false);
                    // Texture indexes 4, 8, 9 and 10 report achievement progress, but only when an
                    // AchCounter object exists.
                    if (izabranaTekstura == 4) {
                        if (GameObject.Find("AchCounter") != null) {
                            GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(16, 1, 16);
                        }
                    } else if (izabranaTekstura == 8) {
                        if (GameObject.Find("AchCounter") != null) {
                            GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(30, 1, 30);
                        }
                    } else if (izabranaTekstura == 9 || izabranaTekstura == 10) {
                        if (GameObject.Find("AchCounter") != null) {
                            GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(70, 1, 70);
                        }
                    }
                    // At step 4 a finished paint stroke advances the tutorial to the soap step.
                    if (aktivanTutorijal) {
                        if (korakTut == 4) {
                            TutSampon();
                        }
                    }
                } else if (UzeoMakaze) {
                    efekatKosa.SetActive(false);
                    MakazeTransform.GetChild(0).GetComponent<Animator>().SetBool("MakazeSisanje", false);
                    UzeoMakaze = false;
                    dozvoliKlik = true;
                    MakazeTransform.position = pocetnaPozMakaze;
                    MakazeTransform.rotation = pocetRotMakaze;
                    animacije.PustiIdleSalon();
                    if (sisanjeKorak < 0.01f) {                        
                        sisanjeKorak = 0;
                        avatarMat.SetFloat("_HairShading", sisanjeKorak);
                        avatarMat.SetFloat("_FurLength", sisanjeKorak);
                    }
                    if (sisanjeKorak == 0 && !dajNovciceSisanje) {
                        dajNovciceSisanje = true;
                        DodajNovcice(7);
                        if (GameObject.Find("AchCounter") != null) {
                            GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(96, 1, 96);
                        }
                    }
                    // energije receives the final fur length after every cut, including partial
                    // ones.
                    energije.ZavrsioSisanje(sisanjeKorak);
                    zvuci.FadeOutZvuk(62);
                    Konstante.kadZavrsisSalon = true;
                } else if (UzeoSapun) {
                    UzeoSapun = false;
                    SapunTransform.position = pocetnaPozSapun;
                    SapunTransform.rotation = pocetRotSapun;
                    zvuci.FadeOutZvuk(63);
                    zvuci.ZaustaviJedanZvuk(33);
                    animacije.PustiIdleSalon();
                    Konstante.kadZavrsisSalon = true;
                    // Soap and shower each pay five coins only on their first use in a visit. They
                    // also set koristioSapun and koristioTus for the dryer achievement.
                    if (!dajNovciceSapun) {
                        dajNovciceSapun = true;
                        DodajNovcice(5);
                    }
                    koristioSapun = true;
                    if (aktivanTutorijal) {
                        TutTus();
                    }
                } else if (UzeoTus) {
                    UzeoTus = false;
                    TusTransform.position = pocetnaPozTusa;
                    TusTransform.GetChild(0).localEulerAngles = pocetRotTusa;
                    vodaTus.SetActive(false);
                    zvuci.FadeOutZvuk(64);
                    animacije.PustiIdleSalon();
                    Konstante.kadZavrsisSalon = true;
                    DlakaTusiranje = 0;
                    DlakaTusiranje2 = 0;
                    if (!dajNovciceTus) {
                        dajNovciceTus = true;
                        DodajNovcice(5);
                    }
                    koristioTus = true;
                    if (aktivanTutorijal) {
                        TutFen();
                    }
                } else if (UzeoFen) {
                    efekatFen.SetActive(false);
                    UzeoFen = false;
                    FenTransform.position = pocetnaPozFen;
                    FenTransform.rotation = pocetnaRotacijaFen;
                    zvuci.FadeOutZvuk(65);
                    animacije.PustiIdleSalon();
                    DlakaFeniranje = 0;
                    DlakaFeniranje2 = 0;
                    Konstante.kadZavrsisSalon = true;
                    if(koristioSapun && koristioTus) {
                        if(GameObject.Find("AchCounter") != null) {
                            GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(39, 1, 39);
                        }
                    }
                    koristioSapun = false;
                    koristioTus = false;
                    if (aktivanTutorijal) {
                        ZavrsenTutorijalSalon();
                    }
                }
                else if (UzeoLupu) {
                    UzeoLupu = false;
                    dozvoliKlik = true;
                    // Clearing the one-shot guard lets the next Lupa grab open the tick screen
                    // again. The Pinceta branch does the same for its screen.
                    jednomOvoriKrpelje = false;
                    LupaTransform.localPosition = pocetnaPozLupe;
                    animacije.PustiIdleSalon();
                    Konstante.kadZavrsisSalon = true;
                    if (aktivanTutorijal) {
                        TutFarba();
                    }
                }
                else if (UzeoPincetu) {
                    UzeoPincetu = false;
                    dozvoliKlik = true;
                    jednomOtvoriLavirint = false;
                    PincetaTransform.localPosition = pocetnaPozPincete;
                    animacije.PustiIdleSalon();
                    Konstante.kadZavrsisSalon = true;
                    if (aktivanTutorijal) {
                        TutLupa();
                    }
                }else if(rez3dKamera == trenutniREZZ3dK && dozvoliKlik) {
                    KlikNa3DObjekat(trenutniREZZ3dK);
                }
            } else {
                // A HUD click needs the same button under press and release and no open dialog.
                // The pressed animation is cleared either way.
                if (rez2dKamera == trenutniREZZ2dK && !Konstante.dialogActive) {
                    KlikNa2DObjekat(trenutniREZZ2dK);
                }
                AnimacijaDugmeta(rez2dKamera, 1);                
            }
        }
        // While held, the dryer tracks the pointer and eases its rotation 10% per frame toward
        // rotacijaZaSusenjeFen. The fur force changes only on frames where DaLiPomerasMisa reports
        // movement over the avatar.
        if (UzeoFen) {
            Vector3 tachh = MainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.6870453f));
            float x2 = tachh.x;
            float y2 = tachh.y;
            FenTransform.position = new Vector3(x2, y2, FenTransform.position.z);
            FenTransform.rotation = Quaternion.Lerp(FenTransform.rotation, rotacijaZaSusenjeFen, 0.1f);
            if (!DaLiPomerasMisa())
                return;
            // x of the force drifts down by 0.5 per second and stops at -1. For example, starting
            // from 0 it reaches -1 after 2 seconds of active drying.
            DlakaFeniranje -= Time.deltaTime / 2;
            if (DlakaFeniranje < -1)
                DlakaFeniranje = -1;
            DlakaFeniranje2 = Mathf.Lerp(minimum, maximum, t);
            t += 1 * Time.deltaTime;
            if (t > 1) {
                float temp = maximum;
                maximum = minimum;
                minimum = temp;
                t = 0.0f;
            }
            // Right of x = 0, lerpFen1 grows by 0.1 per frame and lerpFen is lerped from it toward
            // 1 by t2. Once lerpFen reaches 0.99, zaustaviLerpFen freezes this side until the
            // dryer crosses to the left, and the left side mirrors this toward -1.
            if (FenTransform.position.x > 0 && zaustaviLerpFen == false) {
                zaustaviLerpFen2 = false;
                lerpFen1 = lerpFen1 + 0.1f;
                lerpFen = Mathf.Lerp(lerpFen1, 1, t2);
                finalLerp = lerpFen;
            }else if(FenTransform.position.x < 0 && zaustaviLerpFen2 == false) {
                zaustaviLerpFen = false;
                lerpFen = lerpFen - 0.1f;
                lerpFen1 = Mathf.Lerp(lerpFen, -1, t2);
                finalLerp = lerpFen1;
            }
            if (lerpFen >= 0.99f) {
                t2 = 0.0f;
                zaustaviLerpFen = true;
            }
            if (lerpFen1 <= -0.99f) {
                zaustaviLerpFen2 = true;
                t2 = 0.0f;
            }         
            t2 += 1 * Time.deltaTime;
            // _ForceLocal packs the downward drift (x), the ±1 oscillation (y) and the left/right
            // sway (w).
            avatarMat.SetVector("_ForceLocal", new Vector4(DlakaFeniranje, DlakaFeniranje2, 0, finalLerp));
        } else if (UzeoTus) {
            Vector3 tacha = MainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.9566826f));
            float x = tacha.x;
            float y = tacha.y;
            Vector3 delta = pocetnaPozMisa - new Vector3(x, y, 0.0f);
            TusTransform.position = new Vector3(pocetnaPozTusa.x - delta.x, pocetnaPozTusa.y - delta.y, TusTransform.position.z);
            TusTransform.GetChild(0).localEulerAngles = Vector3.Lerp(TusTransform.GetChild(0).localEulerAngles, rotacijaTusaKodTusiranja, 0.1f);
            // Water acts only while the shower's x is between -0.12 and 0.2. There, x of the force
            // rises by 1 per second up to 1, and w takes the shared oscillation.
            if (TusTransform.position.x > -0.12f) {
                if (TusTransform.position.x < 0.2f) {
                    DlakaTusiranje += Time.deltaTime;
                    if (DlakaTusiranje > 1)
                        DlakaTusiranje = 1;
                    DlakaTusiranje2 = Mathf.Lerp(minimum, maximum, t);
                    t += 1 * Time.deltaTime;
                    if (t > 1) {
                        float temp = maximum;
                        maximum = minimum;
                        minimum = temp;
                        t = 0.0f;
                    }
                    avatarMat.SetVector("_ForceLocal", new Vector4(DlakaTusiranje, 0f, 0, DlakaTusiranje2));
                }
            }
        } else if (UzeoSapun) {
            Vector3 staraPoz = SapunTransform.position;
            Vector3 tachaa = MainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.7180085f));
            float x = tachaa.x;
            float y = tachaa.y;           
            SapunTransform.position = new Vector3(x, y, SapunTransform.position.z);
            Quaternion q;
            if (SundjerVan)
                q = Quaternion.Euler(20f, -15f, 10f);
            else {
                if (SapunTransform.position.x < 0)
                    q = Quaternion.Euler(22f, 50f, 13f);
                else
                    q = Quaternion.Euler(22f, -15f, 13f);
            }
            SapunTransform.rotation = Quaternion.Lerp(SapunTransform.rotation, q, 0.1f);
            // v is proportional to how far the soap moved this frame, divided by the frame time.
            // Only v > 0 matters below, so a still soap spawns no foam.
            float v = 0.05f * Vector3.Distance(SapunTransform.position, staraPoz) / Time.deltaTime;
            if (SapunTransform.position.x > -0.12f) {
                if (SapunTransform.position.x < 0.2f) {
                    if (SapunTransform.position.y > -0.1f) {
                        if (SapunTransform.position.y < 0.33f) {
                            brojacPene++;
                            // Inside the box, at most one foam piece spawns every fifth frame, and
                            // only while fewer than 100 pieces hang under drzacPene.
                            if (brojacPene % 5 == 0f && v > 0.0f && drzacPene.childCount < 100) {
                                SundjerVan = false;
                                GameObject pp;
                                // Range with integer bounds excludes the upper one, so the prefab
                                // suffix is 0, 1 or 2.
                                int brojpene = UnityEngine.Random.Range(0, 3);
                                pp = (GameObject)Instantiate(Resources.Load("Pene/PenaMiljan" + brojpene), new Vector3(SapunTransform.position.x, SapunTransform.position.y, SapunTransform.position.z), q) as GameObject;
                                pp.transform.parent = drzacPene;
                                // Each piece is flattened onto the holder's z, so all foam lies in
                                // one plane. Its first child gets a random uniform scale between
                                // 1.8 and 2.2.
                                pp.transform.position = new Vector3(pp.transform.position.x, pp.transform.position.y, drzacPene.transform.position.z);
                                float scaleZaPenu = UnityEngine.Random.Range(1.8f, 2.2f);
                                pp.transform.GetChild(0).localScale = new Vector3(scaleZaPenu, scaleZaPenu, scaleZaPenu);
                                zvuci.PustiLoop(33);
                                return;
                            }
                            return;
                        }
                    }
                }
            }
            // Reached only on frames outside the foam box, because every path inside it returns
            // early. This stops the foam sound.
            SundjerVan = true;
            zvuci.ZaustaviJedanZvuk(33);
        } else if (UzeoMakaze) {
            Vector3 tacha = MainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, makazeZosa));
            float x = tacha.x;
            float y = tacha.y;
            MakazeTransform.position = new Vector3(x, y, MakazeTransform.position.z);
            // Cutting happens only while the pointer moves over the avatar. A ray goes forward
            // from CentarMakazeTransform: hitting a Kol collider shows the hair effect, and any
            // hit at all shortens the fur.
            if (DaLiPomerasMisa()) {
                RaycastHit hitcName;
                if (Physics.Raycast(CentarMakazeTransform.position, Vector3.forward, out hitcName)) {
                    if (hitcName.collider.name.Contains("Kol")) {
                        if (efekatKosa.activeSelf == false)
                            efekatKosa.SetActive(true);
                        
                    } else {
                        if (efekatKosa.activeSelf == true)
                            efekatKosa.SetActive(false);
                    }
                    // Fur shrinks by 0.01 per second of cutting. For example, a length of 0.5
                    // takes 50 seconds of movement to reach 0, at which point _HairShading is also
                    // zeroed.
                    sisanjeKorak -= Time.deltaTime / 100;
                    if (sisanjeKorak < 0) {
                        sisanjeKorak = 0;
                        avatarMat.SetFloat("_HairShading", sisanjeKorak);
                    }
                    energije.SisaAvatara(sisanjeKorak);
                    avatarMat.SetFloat("_FurLength", sisanjeKorak);
                    return;
                }
                // Reached when the pointer moves over the avatar but the scissors ray hits
                // nothing, so the hair effect is hidden.
                if (efekatKosa.activeSelf == true)
                    efekatKosa.SetActive(false);
            }            
        } else if (UzeoCetkicuFarba) {
            Vector3 tacha = MainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.7160791f));
            float x = tacha.x;
            float y = tacha.y;
            CetkicaFarbaTransform.position = new Vector3(x, y, CetkicaFarbaTransform.position.z);
            // The brush keeps a fixed painting rotation while held. Blend progress rises by 0.5
            // per second while a ray forward from the brush hits a Kol collider, so a full blend
            // takes 2 seconds.
            CetkicaFarbaTransform.localEulerAngles = rotacijaCetkeZaFarbanje;
            if (DaLiPomerasMisa()) {
                RaycastHit hitc;
                if (Physics.Raycast(CetkicaFarbaTransform.position, Vector3.forward, out hitc)) {
                    if (hitc.collider.name.Contains("Kol")) {
                        farbanjeKorak += Time.deltaTime / 2;
                        if (farbanjeKorak > 1f)
                            farbanjeKorak = 1;
                        avatarMat.SetFloat("_BlendFactor", farbanjeKorak);
                        return;
                    }
                }
            }
        } else if (UzeoLupu) {
            Vector3 tacha = MainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, lupaZosa));
            float x = tacha.x;
            float y = tacha.y;
            LupaTransform.position = new Vector3(x, y, LupaTransform.position.z);
            LupaTransform.localEulerAngles = new Vector3(-6, 0, -6);
            // The tick screen opens once per grab when the Lupa tool's local position enters x 0.3
            // to 0.45, y -0.85 to -0.7.
            if (!jednomOvoriKrpelje) {
                if (LupaTransform.localPosition.x > 0.3f && LupaTransform.localPosition.x < 0.45f) {
                    if (LupaTransform.localPosition.y > -0.85f && LupaTransform.localPosition.y < -0.7f) {
                        jednomOvoriKrpelje = true;
                        kontrolaProtoka.UpaliSkidanjeKrpelja();
                    }
                }
            }
        }
        else if (UzeoPincetu) {
            Vector3 tacha = MainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, pincetaZosa));
            float x = tacha.x;
            float y = tacha.y;
            PincetaTransform.position = new Vector3(x, y, PincetaTransform.position.z);
            // The maze screen opens once per grab when the Pinceta tool's local position enters x
            // 0.4 to 0.5, y -0.4 to -0.2.
            if (!jednomOtvoriLavirint) {
                if (PincetaTransform.localPosition.x > 0.4f && PincetaTransform.localPosition.x < 0.5f) {
                    if (PincetaTransform.localPosition.y > -0.4f && PincetaTransform.localPosition.y < -0.2f) {
                        jednomOtvoriLavirint = true;
                        kontrolaProtoka.UpaliLavirintIgru();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Shows the coin effect, adds the coins, and starts a coroutine that plays the coin sound four
    /// times, 0.3 seconds apart (about 0.9 seconds in all).
    /// </summary>
    void DodajNovcice(int arg) {
        novcicEfekat.SetActive(true);
        kontrolaNovcica.PovecajBrojKoina(arg);
        StartCoroutine("zvukNovcica");
    }

    IEnumerator zvukNovcica() {
        zvuci.PustiZvuk(80);
        yield return new WaitForSeconds(0.3f);
        zvuci.PustiZvuk(80);
        yield return new WaitForSeconds(0.3f);
        zvuci.PustiZvuk(80);
        yield return new WaitForSeconds(0.3f);
        zvuci.PustiZvuk(80);
    }

    void PodesiTusiSampon(bool arg) {
    }

    /// <summary>
    /// Loads a paint into the blend texture and spray color with the blend at 0, and saves the
    /// index under KupljenaFarba so it survives leaving the salon. During the tutorial this moves
    /// to the brush step.
    /// </summary>
    public void PodesiKupljenuFarbu(int arg) {
        imaKupljenuFarbu = true;
        izabranaTekstura = arg;
        farbanjeKorak = 0;
        avatarMat.SetFloat("_BlendFactor", farbanjeKorak);
        avatarMat.SetTexture("_BlendTex", (Texture)(Resources.Load("Skinovi/Textura" + arg) as Texture2D));
        efekatSprej.GetComponent<ParticleSystem>().startColor = bojeSpreja[arg];
        PlayerPrefs.SetInt("KupljenaFarba", izabranaTekstura);
        if (aktivanTutorijal) {
            TutCetka();
        }
    }

    /// <summary>
    /// Selects a paint swatch: the first child of each of the 13 swatches under this object's first
    /// child is hidden, and only the chosen swatch's one is shown. The index is saved as the main
    /// texture right away.
    /// </summary>
    void PodesiTeksturuNaKlik(int arg) {
        izabranaTekstura = arg;
        farbanjeKorak = 0;
        avatarMat.SetFloat("_BlendFactor", farbanjeKorak);
        for (int i = 0; i < 13; i++) {
            gameObject.transform.GetChild(0).GetChild(i).GetChild(0).gameObject.SetActive(false);
        }
        gameObject.transform.GetChild(0).GetChild(arg).GetChild(0).gameObject.SetActive(true);
        avatarMat.SetTexture("_BlendTex", (Texture)(Resources.Load("Skinovi/Textura" + arg) as Texture2D));
        efekatSprej.GetComponent<ParticleSystem>().startColor = bojeSpreja[arg];
        // The tick position material is also tinted with the chosen spray color.
        krpeljiPozMat.SetColor("_Color", bojeSpreja[arg]);
        PlayerPrefs.SetInt("glavnatekstura", arg);
    }

    /// <summary>
    /// Body-part clicks play a reaction animation unless drziPristisnuto is set and
    /// Konstante.zabranaKlika is clear.
    /// </summary>
    void KlikNa3DObjekat(string imeObjekta) {
        if (!Konstante.zabranaKlika) {
            if (imeObjekta == "GlavaKol") {
                if (!drziPristisnuto)
                    animacije.SamoUdaracUGlavu();
            } else if (imeObjekta == "UstaKol") {
                if (!drziPristisnuto)
                    animacije.UstaPranjeZuba();
            } else if (imeObjekta == "StomakKol") {
                if (!drziPristisnuto)
                    animacije.KlikNaStomak();
            } else if (imeObjekta == "DesnoOkoKol") {
                if (!drziPristisnuto)
                    animacije.DesnoOkoPranjeZuba();
            } else if (imeObjekta == "LevoOkoKol") {
                if (!drziPristisnuto)
                    animacije.LevoOkoPranjeZuba();
            }
        }
    }

    void KlikNa2DObjekat(string imeObjekta) {
        // Any button other than the options and salon buttons first closes the options menu and
        // stops all sounds. Every click then plays a click sound, and the screenshot button has
        // its own.
        if (imeObjekta != "OptionsDugme" && imeObjekta != "SalonDugme") {
            OtvoriZatvoriOptionsDugme(false);
            zvuci.ZaustaviSveZvuke();
        }
        if (imeObjekta == "ScreenshotDugme") {
            zvuci.PustiZvuk(81);
        } else {
            zvuci.PustiZvuk(0);
        }
        // The room buttons clear Konstante.aktivanModZaSalon before switching screens. CloseDugme
        // and DnevnaSobaDugme lead to the same room.
        if (imeObjekta == "CloseDugme") {
            Konstante.aktivanModZaSalon = false;
            kontrolaProtoka.UpaliSobuDnevnu();
        } else if (imeObjekta == "DnevnaSobaDugme") {
            Konstante.aktivanModZaSalon = false;
            kontrolaProtoka.UpaliSobuDnevnu();
        } else if (imeObjekta == "KuhinjaSobaDugme") {
            Konstante.aktivanModZaSalon = false;
            kontrolaProtoka.UpaliSobuKuhinju();
        } else if (imeObjekta == "KupatiloSobaDugme") {
            Konstante.aktivanModZaSalon = false;
            kontrolaProtoka.UpaliSobuKupatilo();
        } else if (imeObjekta == "SpavacaSobaDugme") {
            Konstante.aktivanModZaSalon = false;
            kontrolaProtoka.UpaliSobuSpavacu();
        } else if (imeObjekta == "LevelDugme") {
        } else if (imeObjekta == "ScreenshotDugme") {
            screenShootKontroler.Slikaj();
        } else if (imeObjekta == "SlikanjeKameromDugme") {
            kontrolaProtoka.UpaliSlikanjeKameromSobu();
        } else if (imeObjekta == "CoinsHolderDugme") {
            kontrolaProtoka.UpaliShopZaCoins();
        } else if (imeObjekta == "DijamantHolderDugme") {
            kontrolaProtoka.UpaliShopZaDijamante();
        } else if (imeObjekta == "SettingsDugme") {
            kontrolaProtoka.UpaliSettings();
        } else if (imeObjekta.Contains("BoxKol")) {
            // A swatch name is read as BoxKol followed by its index. For example,
            // "BoxKol7".Substring(6) is "7", which selects swatch 7 and Skinovi/Textura7.
            int temp = int.Parse(imeObjekta.Substring(6));
            PodesiTeksturuNaKlik(temp);
        } else if (imeObjekta == "OptionsDugme") {
            OtvoriZatvoriOptionsDugme(true);
        } else if (imeObjekta == "DnevnaNagradaDugme") {
            kontrolaProtoka.UpaliDnevneNagradeEkran();
        }
    }

    /// <summary>
    /// Konstante.treceDugmeUSettings chooses which of the two options buttons is shown and which
    /// clip names are used.
    /// </summary>
    void OtvoriZatvoriOptionsDugme(bool arg) {
        Animation a;
        if (Konstante.treceDugmeUSettings) {
            OptionsDugme.SetActive(true);
            OptionsDugme2.SetActive(false);
            a = OptionsDugme.transform.GetChild(0).GetChild(0).GetComponent<Animation>();
        } else {
            OptionsDugme.SetActive(false);
            OptionsDugme2.SetActive(true);
            a = OptionsDugme2.transform.GetChild(0).GetChild(0).GetComponent<Animation>();
        }
        if (arg) {
            
            // true toggles the menu: a closed menu plays its clip forward, and an open one plays
            // it backward from the end (speed -1, normalizedTime 1).
            if (!spusteneOptions) {
                spusteneOptions = true;
                if (Konstante.treceDugmeUSettings) {
                    a["optionsDugme"].speed = 1;
                    a.Play("optionsDugme");
                } else {
                    a["optionsDugmeDvaDugmeta"].speed = 1;
                    a.Play("optionsDugmeDvaDugmeta");
                }
            }
            else {
                spusteneOptions = false;
                if (Konstante.treceDugmeUSettings) {
                    a["optionsDugme"].speed = -1;
                    a["optionsDugme"].normalizedTime = 1;
                    a.Play("optionsDugme");
                } else {
                    a["optionsDugmeDvaDugmeta"].speed = -1;
                    a["optionsDugmeDvaDugmeta"].normalizedTime = 1;
                    a.Play("optionsDugmeDvaDugmeta");
                }
            }
        }
        else {
            // false snaps the menu closed by playing the idle clip, with no slide animation.
            spusteneOptions = false;
            if (Konstante.treceDugmeUSettings) {
                a.Play("optionsDugmeIdle");
            } else {
                a.Play("optionsDugmeIdleDvaDugmeta");
            }
        }
    }

    /// <summary>
    /// Destroys every foam piece under drzacPene. Destroy takes effect after the frame, so the
    /// children and childCount stay the same while the loop indexes them.
    /// </summary>
    void UnistiPenu() {
        if (drzacPene != null) {
            if (drzacPene.childCount > 0) {
                for (int i = 0; i < drzacPene.childCount; i++) {
                    if (drzacPene.GetChild(i) != null) {
                        Destroy(drzacPene.GetChild(i).gameObject);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns true when the pointer has moved at least one pixel since the previous call and is
    /// over a collider named with Kol, Crveni, Plavi, Zeleni or Zuti. Each call moves lastPos
    /// forward, so a second call in the same frame would see no movement.
    /// </summary>
    bool DaLiPomerasMisa() {
        delta = Input.mousePosition - lastPos;
        lastPos = Input.mousePosition;
        if (delta.sqrMagnitude >= 1) {
            RaycastHit Hitc;
            Ray tmpRayC2 = MainCamera.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(tmpRayC2, out Hitc)) {
                if (Hitc.collider.name.Contains("Kol") || Hitc.collider.name.Contains("Crveni") || Hitc.collider.name.Contains("Plavi") || Hitc.collider.name.Contains("Zeleni") || Hitc.collider.name.Contains("Zuti")) {
                    return true;
                } else {
                    return false;
                }
            } else {
                return false;
            }
        } else {
            return false;
        }
    }

    /// <summary>
    /// The tutorial runs until the tutorialSalon key exists. It starts at step 1 with the first
    /// hand and effect; otherwise every tutorial hint is hidden.
    /// </summary>
    void PodesiTutorijal() {
        if (!PlayerPrefs.HasKey("tutorijalSalon")) {
            aktivanTutorijal = true;
            TutPinceta();
            korakTut = 1;
        } else {
            korakTut = 0;
            aktivanTutorijal = false;
            UgasiSveZaTut();
        }
    }

    /// <summary>
    /// Writing the key is what prevents the tutorial from running again. The stored value itself is
    /// never read.
    /// </summary>
    void ZavrsenTutorijalSalon() {
        PlayerPrefs.SetString("tutorijalSalon", "sss");
        korakTut = 0;
        aktivanTutorijal = false;
    }

    /// <summary>
    /// Each Tut method sets its step and shows that step's hand and effect. The hint is hidden
    /// again by UgasiSveZaTut when the matching tool is grabbed.
    /// </summary>
    void TutPinceta() {
        korakTut = 1;
        rukaPinceta.SetActive(true);
        P_efekatPinceta.SetActive(true);
    }

    void TutLupa() {
        korakTut = 2;
        rukaLupa.SetActive(true);
        P_efekatLupa.SetActive(true);
    }

    void TutFarba() {
        korakTut = 3;
        rukaFarba.SetActive(true);
        P_efekatFarba.SetActive(true);
    }

    void TutCetka() {
        korakTut = 4;
        rukaCetka.SetActive(true);
        P_efekatCetka.SetActive(true);
    }

    void TutSampon() {
        korakTut = 5;
        rukaSampon.SetActive(true);
        P_efekatSampon.SetActive(true);
    }

    void TutTus() {
        korakTut = 6;
        rukaTus.SetActive(true);
        P_efekatTus.SetActive(true);
    }

    void TutFen() {
        korakTut = 7;
        rukaFen.SetActive(true);
        P_efekatFen.SetActive(true);
    }

    void UgasiSveZaTut() {
        rukaPinceta.SetActive(false);
        P_efekatPinceta.SetActive(false);
        rukaLupa.SetActive(false);
        P_efekatLupa.SetActive(false);
        rukaFarba.SetActive(false);
        P_efekatFarba.SetActive(false);
        rukaCetka.SetActive(false);
        P_efekatCetka.SetActive(false);
        rukaSampon.SetActive(false);
        P_efekatSampon.SetActive(false);
        rukaTus.SetActive(false);
        P_efekatTus.SetActive(false);
        rukaFen.SetActive(false);
        P_efekatFen.SetActive(false);
    }
    void SrediDugmiceZaGasenje(bool arg) {
        for(int i = 0; i < dugmiciZaGasenje.Length; i++)
            dugmiciZaGasenje[i].SetActive(arg);
    }

    /// <summary>
    /// on 0 stores the pressed name and sets dugmePritisnuto. Any other value clears it on the name
    /// stored at press, found by GameObject.Find, so nothing happens if no object has that name or
    /// it has no Animator.
    /// </summary>
    void AnimacijaDugmeta(string arg, int on) {
        if(on == 0) {
            pom = arg;
            if(GameObject.Find(pom) != null) {
                if(GameObject.Find(pom).GetComponent<Animator>() != null) {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
                }
            }
        }else {
            if(GameObject.Find(pom) != null) {
                if(GameObject.Find(pom).GetComponent<Animator>() != null) {
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
                }
            }
        }
    }

    /// <summary>
    /// Casts from the HUD camera up to 30 units and returns the name of the hit's transform, or an
    /// empty string on a miss. Update treats an empty result as "no HUD hit".
    /// </summary>
    private string RaycastFunct2DCamera(Vector3 tach) {
        RaycastHit hitcName;
        Ray tmpRay = HudCamera.ScreenPointToRay(tach + (Vector3.forward * 4.71f));
        if (Physics.Raycast(tmpRay, out hitcName, 30f)) {
            return hitcName.transform.name;
        }
        return string.Empty;
    }

    /// <summary>
    /// Same as the HUD cast, but from MainCamera, to pick the tools and body parts by name.
    /// </summary>
    private string RaycastFunct3DCamera(Vector3 tach) {
        RaycastHit hitcName;
        Ray tmpRay = MainCamera.ScreenPointToRay(tach + (Vector3.forward * 4.71f));
        if (Physics.Raycast(tmpRay, out hitcName, 30f)) {
            return hitcName.transform.name;
        }
        return string.Empty;
    }
}
