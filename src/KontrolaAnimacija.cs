/*
 * Drives an avatar's Animator from an array of configured entries, each picked by index and
 * applied by writing its animator number to one integer parameter. Public action methods stop
 * pending coroutines, reset the idle counters and request an entry through PustiAnimacijuBre.
 * PustiPravuAnimaciju then sets the click lock in Konstante, schedules any delayed sound and, for
 * entries that return to idle, starts the Cekaj timer. When Cekaj expires it lifts the lock and
 * calls PustiIdle, whose entry starts Cekaj again, so idle playback cycles through per-flag
 * counter patterns until an action interrupts it. Coroutines are started and stopped by string
 * name, and several chain one entry to the next after the first clip's scaled length.
 */
using UnityEngine;
using System.Collections;

public class KontrolaAnimacija : MonoBehaviour {
    /// <summary>
    /// Entries are addressed by the indices hard-coded in the methods below, so reordering the
    /// array changes which clip each action plays.
    /// </summary>
    public Animacija[] niz_animacija;
    [System.Serializable]
    public class Animacija{
        public string ime_animacije;
        public AnimationClip clip;
        /// <summary>
        /// Value written to the animator integer named by imePromenljiveAnimatora; it is separate
        /// from the entry's array index.
        /// </summary>
        public int brojka_animacije;
        /// <summary>
        /// Divides the clip length to get real playback time, e.g. a 2 s clip with 2 gives 1 s;
        /// used for the idle timer and for the chained follow-up coroutines.
        /// </summary>
        public float ubrzanje_animacije;
        public bool zaustaviSveZvuke;
        public bool ima_zvuk;
        public int broj_zvuka;
        /// <summary>
        /// Seconds to wait before broj_zvuka is played through KontrolaZvuka.
        /// </summary>
        public float kashnjenje_zvuka;
        /// <summary>
        /// When true, requesting the entry already playing first drops the animator parameter to 0,
        /// so the value written next is an actual change.
        /// </summary>
        public bool istaAnimacijaVisePuta = true;
        /// <summary>
        /// Copied into Konstante.zabranaKlika when the entry starts; KlikNaStomak, SamoUdaracUGlavu
        /// and KlikNaGlavu check that flag before playing their entries.
        /// </summary>
        public bool blokirajKlik = true;
        /// <summary>
        /// Only entries with this set start the Cekaj timer that lifts the click lock and falls
        /// back to idle; other entries leave the lock as they set it.
        /// </summary>
        public bool vraca_se_u_idle = true;

    }

    public Animator avatarAnimator;
    public KontrolaZvuka pustiZvuk;

    /// <summary>
    /// Name of the single Animator integer parameter that selects the playing state.
    /// </summary>
    private string imePromenljiveAnimatora = "BrojAnimacije";
    /// <summary>
    /// Scaled length of the latest returning entry, handed to Cekaj.
    /// </summary>
    private float duzina_animacije;

    //Idle paterns
    private int brojIdleStandardan;
    /// <summary>
    /// Each counter steps through one flag's idle pattern in PustiIdle; ResetujIdleBrojace zeroes
    /// all of them, so any action restarts the patterns from their first step.
    /// </summary>
    private int brojIdlePiski;
    private int brojIdleGladan;
    private int brojIdleUmoran;
    private int brojIdlePrljav;
    private int brojIdlePrljaviZubi;
    private int brojIdleSlusanje;

    /// <summary>
    /// Index of the last requested entry, compared in PustiAnimaciju to detect repeats; starts at
    /// 0.
    /// </summary>
    private int trenutnaAnimacija;
    /// <summary>
    /// Set by ZaustaviCekanje and BlokirajSlusanjeZbogZvuka to keep UpaliSlusanje from showing the
    /// listening object; cleared after 0.2 s by OdblokirajSlusanje and at the end of each
    /// PustiIdle.
    /// </summary>
    private bool blokirajSlusanje;
    public GameObject svetleceDugmeKupatilo;

    /// <summary>
    /// Delay for the next PustiZvukSaKashnjenjem, stored in a field because a coroutine started by
    /// name takes only one argument.
    /// </summary>
    float kashnjenje;

    //Objekat za slusanje
    public GameObject objekatZaSlushanje;
    public GameObject trideSve;

    /// <summary>
    /// Head clicks counted within a 5 s window that restarts on each click.
    /// </summary>
    int brojUdaracaGlava;

    //Animacija udarac u glavu
    int glava; //0 ide nazad na 1 ide napred
    public GameObject zvezdice;

    void Awake() {
    }
    /// <summary>
    /// Lets the first standard idle step skip UpaliSlusanje; set false the first time that step
    /// runs.
    /// </summary>
    bool prviPutNemojDaSlusas = true;
	void Start () {
        // Starts with clicks allowed and the stars hidden; the stars are turned on after a fall in
        // PadanjePesleUdaracaUGlavu.
        Konstante.zabranaKlika = false;
        zvezdice.SetActive(false);

    }


    /// <summary>
    /// Started by name, so the coroutine runs at once up to its first yield: a different entry is
    /// applied within this call, while a repeated one is delayed by the short wait.
    /// </summary>
    public void PustiAnimacijuBre(int anim) {

        StartCoroutine("PustiAnimaciju", anim);
    }

    private IEnumerator PustiAnimaciju(int anim)
    {


        // Example: entry 0 playing, 0 requested again with istaAnimacijaVisePuta set: the
        // parameter goes to 0, then after the wait (at least one frame) it is set to entry 0's
        // number.
        if (anim == trenutnaAnimacija&&niz_animacija[trenutnaAnimacija].istaAnimacijaVisePuta) {
            avatarAnimator.SetInteger(imePromenljiveAnimatora, 0);
            yield return new WaitForSeconds(0.001f);
        }


        // Recorded before playing so the next request can detect a repeat.
        trenutnaAnimacija = anim;

        PustiPravuAnimaciju(anim);
    }

    /// <summary>
    /// Applies an entry: computes its scaled length, sets the click lock, writes the animator
    /// number, restarts the idle timer for returning entries and replaces any pending delayed
    /// sound.
    /// </summary>
    void PustiPravuAnimaciju(int anim)
    {
        if (niz_animacija[anim].vraca_se_u_idle)
        {
            duzina_animacije = niz_animacija[anim].clip.length / niz_animacija[anim].ubrzanje_animacije;

        }
        else
        {
            duzina_animacije = 1;
        }

        //ako je blokiraj anim - sprecava da doslo do preklapanja iz razlicitih indeksa
        Konstante.zabranaKlika = niz_animacija[anim].blokirajKlik;
        Debug.Log("pusta animaciju: " + anim + " Zabrana Klika: " + Konstante.zabranaKlika);


        avatarAnimator.SetInteger(imePromenljiveAnimatora, niz_animacija[anim].brojka_animacije);

        if (niz_animacija[anim].vraca_se_u_idle)
        {
            // Stopping first keeps a single pending Cekaj, so only the newest entry's length
            // decides when idle resumes.
            StopCoroutine("Cekaj");
            StartCoroutine("Cekaj", duzina_animacije);
        }


        // A delayed sound from the previous entry is cancelled even when the new entry has none,
        // so it cannot play over the new clip.
        StopCoroutine("PustiZvukSaKashnjenjem");
        if (niz_animacija[anim].ima_zvuk) {

            kashnjenje = niz_animacija[anim].kashnjenje_zvuka;
            StartCoroutine("PustiZvukSaKashnjenjem", niz_animacija[anim].broj_zvuka);
        }
    }

    /// <summary>
    /// Timer ending a returning entry: lifts the click lock, then plays the next idle step; idle
    /// entries that also return to idle restart Cekaj, so this loops until an action stops it.
    /// </summary>
    IEnumerator Cekaj(float duzina) {
        yield return new WaitForSeconds(duzina);

        Konstante.zabranaKlika = false;
        // In any of these three modes a single idle entry (0) is used instead of the flag
        // patterns.
        if (!Konstante.aktivanModZaSalon && !Konstante.aktivanModZaDressUp && !Konstante.aktivanModZaKupanje)
        {
            PustiIdle("cekaj");
        }
        else
        {
            PustiIdleSalon();
        }

    }

    void ResetujIdleBrojace() {
        brojIdleSlusanje = 0;
        brojIdleGladan = 0;
        brojIdlePiski = 0;
        brojIdlePrljav = 0;
        brojIdlePrljaviZubi = 0;
        brojIdleStandardan = 0;
        brojIdleUmoran = 0;


    }
    //OBRADA SLUSANJA
    void UpaliSlusanje(string odakle, bool svakiPutSlusa) {

        // Shows the listening object on every second call, or on each call when svakiPutSlusa is
        // true (counter 1 skips, 2 shows); it also needs the avatar awake, trideSve active,
        // listening not blocked, a caller other than "izslushanje" or "everyPlayRecord", and no
        // video block.
        brojIdleSlusanje++;
        if (brojIdleSlusanje % 2 == 0|| svakiPutSlusa)
        {
            if (!Konstante.spavaAvatar)
            {
                if (trideSve.activeInHierarchy)
                {
                    if (!blokirajSlusanje && odakle != ("izslushanje")&& odakle != ("everyPlayRecord"))
                    {
                        if (Konstante.blokirajSlusanjeZbogVidea == false)
                        {
                            objekatZaSlushanje.SetActive(true);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Stops the chained action coroutines as well as hiding the listening object.
    /// </summary>
    public void UgasiSlushanje() {
        StopirajKorutineZaAnimacije();
        objekatZaSlushanje.SetActive(false);
    }

    #region slusanje
    /// <summary>
    /// Blocks listening and restarts the idle patterns; the block is lifted later by PustiIdle or
    /// OdblokirajSlusanje.
    /// </summary>
    public void BlokirajSlusanjeZbogZvuka() {

        blokirajSlusanje = true;
        ResetujIdleBrojace();
    }

    /// <summary>
    /// Stops the idle timer and any pending delayed sound, blocks listening for 0.2 s, and with a
    /// nonzero arg also stops the animation sounds after 0.05 s.
    /// </summary>
    public void ZaustaviCekanje(int arg) {
        blokirajSlusanje = true;
        StopCoroutine("Cekaj");
        StopCoroutine("PustiZvukSaKashnjenjem");

        if(arg != 0)
            StartCoroutine("ZaustaviAnimacijeCekanja");

        StartCoroutine("OdblokirajSlusanje");
    }

    /// <summary>
    /// Stops Cekaj again after the delay, catching one started by an entry played in the meantime.
    /// </summary>
    private IEnumerator ZaustaviAnimacijeCekanja() {
        yield return new WaitForSeconds(0.05f);
        ZaustaviZvukeZaAnimacije();
        StopCoroutine("Cekaj");
    }

    IEnumerator OdblokirajSlusanje() {
        yield return new WaitForSeconds(0.2f);
        blokirajSlusanje = false;
    }
    void ZaustaviZvukeZaAnimacije() {
        pustiZvuk.ZaustaviZvukeZaAnimacije();
    }

    /// <summary>
    /// Reads the shared delay, then clears it; the sound is skipped if trideSve became inactive
    /// during the wait.
    /// </summary>
    private IEnumerator PustiZvukSaKashnjenjem(int zvuk) {
        yield return new WaitForSeconds(kashnjenje);
        kashnjenje = 0;
        if (trideSve.activeInHierarchy)
            pustiZvuk.PustiZvuk(zvuk);

    }

    /// <summary>
    /// Stops the coroutines that chain one entry to the next, so an interrupted sequence does not
    /// resume with its follow-up entry; Cekaj and the petting loop are stopped separately.
    /// </summary>
    void StopirajKorutineZaAnimacije() {
        StopCoroutine("RekacijeNakonJela");
        StopCoroutine("PlezUksteneOci");
        StopCoroutine("pustiZvezdice");
        StopCoroutine("Jedenje");
        StopCoroutine("PisanjeLoop");
        StopCoroutine("KadZavrsiWC");
        StopCoroutine("NastaviDaSpavas");
        StopCoroutine("NamignePoslePranja");
    }
    #endregion
    #region Idle Paterns
    /// <summary>
    /// Picks the next idle step from the first set flag in this order: aktivanModZaPranjeZuba,
    /// pishkiMuSe, gladanJe, prljaviZubi, umoranJe, smorenJe, then standard. Each branch hides the
    /// listening object, stops Cekaj and plays one entry, whose own Cekaj calls back here, so a
    /// counter advances once per idle clip.
    /// </summary>
    public void PustiIdle(string odakle) {
        Debug.Log("PustiIdle zove idle iz: " + odakle);
        if(objekatZaSlushanje != null)
            objekatZaSlushanje.SetActive(false);
        if (!Konstante.pishkiMuSe) {
            svetleceDugmeKupatilo.SetActive(false);
        }
        // Changing rooms also drops any chained action still pending.
        if (odakle== "promenaSobe")StopirajKorutineZaAnimacije();

        // Pattern 57, 56, repeat; this branch shares brojIdlePrljaviZubi with the prljaviZubi
        // branch.
        if (Konstante.aktivanModZaPranjeZuba)
        {

            objekatZaSlushanje.SetActive(false);
            brojIdleStandardan = 0;
            Debug.Log("zove idle prljavi zubi " + brojIdlePrljaviZubi);
            if (brojIdlePrljaviZubi == 1)
            {
                ExtendedPranjeZuba();
                brojIdlePrljaviZubi = 0;
            }
            else
            {
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(57);
                brojIdlePrljaviZubi++;
            }

        }
        else if (Konstante.pishkiMuSe) {//3,4

            // Pattern 3, 3, 4, repeat, with svetleceDugmeKupatilo shown and no listening attempt.
            objekatZaSlushanje.SetActive(false);
            svetleceDugmeKupatilo.SetActive(true);
            brojIdleStandardan = 0; // reset standardnog 

            if (brojIdlePiski == 2) {
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(4);
                brojIdlePiski = 0;
            }
            else{
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(3);
                brojIdlePiski++;

            }

        }
        else if (Konstante.gladanJe)//5,6
        {
            // Pattern 5, 6, 5, 7: counter 0 plays 5 and becomes 1, 1 plays 6 and becomes 2, 2
            // plays 5 and becomes 3, 3 plays 7 and resets; listening is attempted on each entry-5
            // step.
            objekatZaSlushanje.SetActive(false);
           
            brojIdleStandardan = 0; // reset standardnog 

            if (brojIdleGladan == 1)
            {
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(6);
                brojIdleGladan++;

            }
            else if (brojIdleGladan == 3)
            {
                brojIdleGladan = 0;
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(7);
            }
            else {
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(5);
                brojIdleGladan++;
                UpaliSlusanje(odakle, true);
            }

        }
        else if (Konstante.prljaviZubi)//8////predje u standardnu ali dugo ostane u prljavim zubima
        {
            // Pattern 0, 8, repeat; listening is attempted on the entry-0 step, every second time.
            objekatZaSlushanje.SetActive(false);

            brojIdleStandardan = 0; // reset standardnog 

            if (brojIdlePrljaviZubi == 1)
            {
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(8);
                brojIdlePrljaviZubi = 0;
            }
            else {
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(0);
                brojIdlePrljaviZubi++;

                UpaliSlusanje(odakle, false);
            }

        }
        else if (Konstante.umoranJe)
        {
            // Pattern 9, 9, 10; the counter resets only after entry 10.
            objekatZaSlushanje.SetActive(false);

            brojIdleStandardan = 0; // reset standardnog 
            if (brojIdleUmoran == 2)
            {
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(10);
                brojIdleUmoran = 0;

            }
            else
            {
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(9);
                brojIdleUmoran++;
                UpaliSlusanje(odakle, false);
            }


        }
        else if (Konstante.smorenJe)//pao na drugu stranu
        {
            // No counter: entry 11 plays on every idle step.
            objekatZaSlushanje.SetActive(false);

            brojIdleStandardan = 0; // reset standardnog 

            StopCoroutine("Cekaj");
            PustiAnimacijuBre(11);
            UpaliSlusanje(odakle, false);

        }

        else
        {
            // Standard pattern 0, 1, 0, 2, advanced the same way as the gladanJe branch; the very
            // first entry-0 step skips listening.
            objekatZaSlushanje.SetActive(false);
            if (brojIdleStandardan == 1)
            {
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(1);
                brojIdleStandardan++;

            }
            else if (brojIdleStandardan == 3)
            {

                brojIdleStandardan = 0;
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(2);
            }
            else
            {
                StopCoroutine("Cekaj");
                PustiAnimacijuBre(0);
                brojIdleStandardan++;

                if (prviPutNemojDaSlusas)
                {

                    prviPutNemojDaSlusas = false;

                }
                else
                {
                    UpaliSlusanje(odakle, true);
                }


            }

        }
        // Cleared after the branch runs, so a block set before this call still prevented listening
        // this time.
        blokirajSlusanje = false;
    }



    #endregion

    #region Animacije
    #region Animacije Suncane Soze
    /// <summary>
    /// Plays arg, then after that entry's scaled length PlezUksteneOci plays entry 29.
    /// </summary>
    public void Rastezanje(int arg) {
        ResetujIdleBrojace();
        PustiAnimacijuBre(arg);
        StartCoroutine("PlezUksteneOci", niz_animacija[arg].clip.length / niz_animacija[arg].ubrzanje_animacije);

        if (GameObject.Find("AchCounter") != null) {
            GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(0, 1,0);
        }
    }

    private IEnumerator PlezUksteneOci(float time) {
        yield return new WaitForSeconds(time);
        ResetujIdleBrojace();
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(29);

    }

    public void KlikNaOKo(int arg)
    {
        StopirajKorutineZaAnimacije();
        ResetujIdleBrojace();
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(arg);
    }


    /// <summary>
    /// Ignored while an entry holds the click lock.
    /// </summary>
    public void KlikNaStomak()
    {
        if(Konstante.zabranaKlika == false) { 
        StopirajKorutineZaAnimacije();
        ResetujIdleBrojace();
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(21);
        }
    }

    /// <summary>
    /// Stops chained coroutines and hides the listening object even when the lock prevents the hit
    /// entry.
    /// </summary>
    public void SamoUdaracUGlavu()
    {
        StopirajKorutineZaAnimacije();
        objekatZaSlushanje.SetActive(false);
        ResetujIdleBrojace();
        if (Konstante.zabranaKlika == false) {
            
            PustiAnimacijuBre(22);
        }


    }

    /// <summary>
    /// Counts hits and defers the reaction by 0.01 s; the Cancel/Invoke pairs fold clicks within
    /// that time into one reaction, and the 5 s counter reset restarts on every click.
    /// </summary>
    public void KlikNaGlavu() {
        objekatZaSlushanje.SetActive(false);
        ResetujIdleBrojace();
        StopirajKorutineZaAnimacije();
        if (Konstante.zabranaKlika == false) { 
            StopCoroutine("Cekaj");
            brojUdaracaGlava++;

            CancelInvoke("PustiPadanje");
            Invoke("PustiPadanje", .01f);

            CancelInvoke("VratiBrojUdarca");
            Invoke("VratiBrojUdarca", 5);

            if (GameObject.Find("AchCounter") != null) {
                GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(22, 1,22);
            }
            if (GameObject.Find("AchCounter") != null) {
                GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(42, 1,42);
            }
        }
    }
    /// <summary>
    /// The third counted hit within the window triggers a fall and resets the count; fewer hits
    /// replay entry 22.
    /// </summary>
    void PustiPadanje() {
        if (brojUdaracaGlava > 2)
        {
            brojUdaracaGlava = 0;
            PadanjePesleUdaracaUGlavu();
        }
        else {
            PustiAnimacijuBre(22);
        }
    }
    void VratiBrojUdarca() {
        brojUdaracaGlava = 0;
    }
    /// <summary>
    /// Alternates falls: glava 0 plays 23 and shows the stars after 2 s, glava 1 plays 24.
    /// </summary>
    public void PadanjePesleUdaracaUGlavu() {
        StopCoroutine("Cekaj");
        objekatZaSlushanje.SetActive(false);

        if (glava == 0) {
            glava++;
            PustiAnimacijuBre(23);
            StartCoroutine("pustiZvezdice");
        }
        else if (glava == 1) {
            glava = 0;
            PustiAnimacijuBre(24);
        }
        if (GameObject.Find("AchCounter") != null) {
            GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(98, 1,98);
        }
    }

    IEnumerator pustiZvezdice() {
        yield return new WaitForSeconds(2);
        zvezdice.SetActive(true);
    }


    #endregion

    #region SuncaneSoze - mazenje

    /// <summary>
    /// Stops the petting loop in both its waiting stages, then returns to idle from the first
    /// pattern step.
    /// </summary>
    public void PrekinuoMazenje() {
        StopCoroutine("Cekaj");
        CancelInvoke("PustiMazenjeEx1");
        StopCoroutine("MazenjeExtended1");
        ResetujIdleBrojace();
        PustiIdle("PrekinuoMazenje");
    }

    /// <summary>
    /// Starts the petting loop: 25, after 3 s entry 26 for 1 s, then 25 again, until
    /// PrekinuoMazenje or ZavrsioMazenjePosle8sek cancels both the Invoke and the coroutine.
    /// </summary>
    public void PoceoMazenje() {
        StopirajKorutineZaAnimacije();
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(25);
        Invoke("PustiMazenjeEx1", 3);

    }

    void PustiMazenjeEx1() {

        // Clears any duplicate pending call so a single loop runs.
        CancelInvoke("PustiMazenjeEx1");
        PustiAnimacijuBre(26);
        StartCoroutine("MazenjeExtended1");
    }
    IEnumerator MazenjeExtended1() {
        yield return new WaitForSeconds(1);
        PustiAnimacijuBre(25);
        Invoke("PustiMazenjeEx1", 3);
    }


    public void ZavrshioMazenjePosle8sek() {


        StopCoroutine("Cekaj");
        CancelInvoke("PustiMazenjeEx1");
        StopCoroutine("MazenjeExtended1");
        ResetujIdleBrojace();

        // The int overload of Random.Range excludes 100, so 0–49 plays 27 and 50–99 plays 28, an
        // even split.
        int randNum = Random.Range(0,100);
        if (randNum < 50)
        {
            PustiAnimacijuBre(27);
        }
        else {
            PustiAnimacijuBre(28);
        }

        if (GameObject.Find("AchCounter") != null) {
            GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(2, 1,2);
        }
    }
    #endregion

    #region SuncaneSoze - tutanje
    public void IgranjeAnim() {
        ResetujIdleBrojace();
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(30);

    }
    #endregion
    #region SuncaneSoze - hodanje
    public void HodanjeAnim() {
        StopirajKorutineZaAnimacije();
        ResetujIdleBrojace();
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(31);
    }
    public void ZavrsioHodanjeAnim() {
        ResetujIdleBrojace();
        StopCoroutine("Cekaj");
        PustiIdle("ZavrsioHodanjeAnim");
    }
    #endregion
    #region SuncaneSoze - hrana
    /// <summary>
    /// Stops the post-meal reactions so following the food replaces them.
    /// </summary>
    public void PratiHranu(int arg) {

        StopCoroutine("Cekaj");
        StopCoroutine("RekacijeNakonJela");
        PustiAnimacijuBre(arg);
    }
    public void PrekinuoHranu() {
        ResetujIdleBrojace();

        StopCoroutine("Cekaj");

        PustiIdle("PrekinuoHranu");
    }
    /// <summary>
    /// Eating chain: 33, then 34 after 33's scaled length, then a random reaction after 34's.
    /// </summary>
    public void JedeKrace() {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(33);
        StartCoroutine("Jedenje", niz_animacija[33].clip.length / niz_animacija[33].ubrzanje_animacije);

    }
    IEnumerator Jedenje(float arg) {
        yield return new WaitForSeconds(arg);

        PustiAnimacijuBre(34);
        ResetujIdleBrojace();
        StartCoroutine("RekacijeNakonJela", niz_animacija[34].clip.length / niz_animacija[34].ubrzanje_animacije);
    }
    IEnumerator RekacijeNakonJela(float arg) {
        yield return new WaitForSeconds(arg);
        StopCoroutine("Cekaj");
        // 0–32 plays 35, 33–65 plays 36, 66–99 plays 37.
        int randNum = Random.Range(0, 100);

        ResetujIdleBrojace();
        if (randNum < 33)
        {
            PustiAnimacijuBre(35);
        }
        else if (randNum < 66)
        {
            PustiAnimacijuBre(36);

        }
        else {
            PustiAnimacijuBre(37);
        }

    }
    #endregion

    #region SuncaneSoze - Toalet/kadaKupanje

    /// <summary>
    /// Plays 39, then 40 once 39's scaled length has passed.
    /// </summary>
    public void OdlaziNaPisanje() {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(39);
        StartCoroutine("PisanjeLoop", niz_animacija[39].clip.length / niz_animacija[39].ubrzanje_animacije);
    }

    IEnumerator PisanjeLoop(float time) {
        yield return new WaitForSeconds(time);
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(40);
    }

    /// <summary>
    /// Plays 41, then 42 after its scaled length.
    /// </summary>
    public void VracaSeSaSolje() {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(41);
        StartCoroutine("KadZavrsiWC", niz_animacija[41].clip.length / niz_animacija[41].ubrzanje_animacije);
    }

    IEnumerator KadZavrsiWC(float time) {
        yield return new WaitForSeconds(time);
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(42);
        ResetujIdleBrojace();
    }

    public void TrljaSapunom() {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(43);
        ResetujIdleBrojace();
    }
    public void TusiraSe() {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(44);
        ResetujIdleBrojace();
    }
    public void KadSeOkupa() {

        StopCoroutine("Cekaj");
        PustiAnimacijuBre(45);
        ResetujIdleBrojace();
    }

    /// <summary>
    /// Returns to entry 0 directly instead of going through PustiIdle.
    /// </summary>
    public void PrekinuoTusiranjeIliSapunjanje() {

        StopCoroutine("Cekaj");
        PustiAnimacijuBre(0);
        ResetujIdleBrojace();
    }

    #endregion

    #region SuncaneSoze - promenaSobe
    public void PromenaSobeSvePuno() {


    }
    #endregion

    #region SuncaneSoze - Spavanje
    public void PripremaSpavanja() {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(46);
        ResetujIdleBrojace();
    }

    /// <summary>
    /// Loops sounds 47 and 73 alongside the sleep entry; PrekidSpavanja returns here after entry
    /// 48.
    /// </summary>
    public void SpavaLoop() {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(47);
        ResetujIdleBrojace();
        pustiZvuk.PustiLoop(47);
        pustiZvuk.PustiLoop(73);
    }

    public void PrekidSpavanja() {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(48);
        StartCoroutine("NastaviDaSpavas", niz_animacija[48].clip.length / niz_animacija[48].ubrzanje_animacije);
    }

    /// <summary>
    /// Cancels the return to SpavaLoop scheduled by PrekidSpavanja.
    /// </summary>
    public void StopirajKoritinuKodPrekidaSpavanja() {
        if (gameObject != null)
        StopCoroutine("NastaviDaSpavas");
    }

    IEnumerator NastaviDaSpavas(float arg) {
        yield return new WaitForSeconds(arg);
        SpavaLoop();
    }

    public void NaspavaoSe() {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(49);
        ResetujIdleBrojace();

    }
    public void NijeSeNaspavao() {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(50);
        ResetujIdleBrojace();
    }

    #endregion

    #region SuncaneSoze - Pranje Zuba
    /// <summary>
    /// Restarts the brushing idle so the next PustiIdle in that mode plays 57 first.
    /// </summary>
    public void PodesiIdlePranjeZuba() {
        brojIdlePrljaviZubi = 0;
    }

    public void ExtendedPranjeZuba() {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(56);
    }

    public void LevoOkoPranjeZuba() {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(51);
        ResetujIdleBrojace();

    }
    public void DesnoOkoPranjeZuba() {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(52);
        ResetujIdleBrojace();

    }
    public void UstaPranjeZuba() {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(53);
        ResetujIdleBrojace();

    }
    /// <summary>
    /// Plays 54, then 55 after its scaled length via NamignePoslePranja.
    /// </summary>
    public void ZavrsioPranje() {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(54);
        StartCoroutine("NamignePoslePranja", niz_animacija[54].clip.length / niz_animacija[54].ubrzanje_animacije);

    }
    IEnumerator NamignePoslePranja(float time) {
        yield return new WaitForSeconds(time);

        StopCoroutine("Cekaj");
        PustiAnimacijuBre(55);
        ResetujIdleBrojace();
    }
    public void PereZube() {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(58);

        ResetujIdleBrojace();
    }
    public void KadNeZeliNestoDaRadi() {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(59);
        ResetujIdleBrojace();

    }

    #endregion

    #region SuncaneSoze - kucanje

    public void LetenjePoSobi() {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(60);
        ResetujIdleBrojace();
    }


    #endregion


    #region SuncaneSoze - Salon
    /// <summary>
    /// Idle used by Cekaj in the three modes it checks: entry 0 with the counters reset.
    /// </summary>
    public void PustiIdleSalon() {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(0);
        ResetujIdleBrojace();
    }
    public void FarbanjeLoop() {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(61);
        ResetujIdleBrojace();
    }
    public void SisanjeLoop() {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(62);
        ResetujIdleBrojace();
    }
    public void SapunSalonLoop() {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(63);
        ResetujIdleBrojace();
    }
    public void IspiranjeSalonLoop() {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(64);
        ResetujIdleBrojace();
    }

    public void SusenjeFenomLoop() {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(65);
        ResetujIdleBrojace();
    }
    public void PosleLevelUpAnim()
    {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(66);
        ResetujIdleBrojace();
    }

    #endregion

    #region Suncane Soze - DressUp
    /// <summary>
    /// Dress-up reactions each play one entry (67, 68 or 69) and restart the idle patterns.
    /// </summary>
    public void MenjaStajling() {
        StopCoroutine("Cekaj");
            PustiAnimacijuBre(67);
        ResetujIdleBrojace();
    }
    public void PromenioOutFit() {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(68);
        ResetujIdleBrojace();
    }
    public void PromenioDekorSobe() {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(69);
        ResetujIdleBrojace();
    }
    #endregion

    #region UnutrasnjaRekvizita..


    /// <summary>
    /// Plays entry 70 the same way as the other one-shot actions.
    /// </summary>
    public void NadujeSe() {
        StopCoroutine("Cekaj");
        PustiAnimacijuBre(70);
        ResetujIdleBrojace();
    }
#endregion

    #endregion
}
