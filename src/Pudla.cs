/*
 * Controls the player character of a vertical jumping game in Unity. Each physics step it steers
 * the body sideways from the device's tilt, wraps it across the screen edges, and reports every 5
 * units of climb to Kontrola. OnTriggerEnter2D decides by the other collider's name whether to
 * bounce off a platform, collect a coin, bone or power-up, stomp or die to a monster, or end the
 * run. Power-ups set public flags and start coroutines or Invoke calls that clear them later. A
 * death goes through PoginuoSiSkroz, which either shows a revive screen that PotvrdioSmrt later
 * closes or finalizes at once by saving coins, high score and lifetime stats to PlayerPrefs. The
 * public static fields PoeniBroj, Mrtav and ZmajKoske are readable from other scripts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;

public class Pudla : MonoBehaviour {


    public AudioSource sakupljenNovcic, pozadinskaMuzika;
    /// <summary>
    /// Run score. Start resets it and PovecajPoene adds to it. FixedUpdate copies it to PoeniText
    /// at most every 0.3 s, and on death it is compared with the "PoeniBroj" key in PlayerPrefs.
    /// </summary>
    public static float PoeniBroj = 0;
    public TextMesh ScoreText;
    public TextMesh HighScoreText;

    /// <summary>
    /// True while the propeller loop sound (Zvuci[0]) is running. Odpauziraj reads it to restart
    /// the loop that Pauziraj stopped; RaketaZvukTraje does the same for Zvuci[2].
    /// </summary>
    private bool ElisaZvukTraje = false;
    private bool RaketaZvukTraje = false;


    public GameObject HoverManja;

    public bool Ozivljavanje = false;

    public GameObject HUD;

    /// <summary>
    /// Velocity saved by Pauziraj and written back by Odpauziraj. Pauziraj also disables the
    /// collider, and this field carries the motion across the pause.
    /// </summary>
    private Vector2 BrzinaVel;
    private bool MishDole = false;
    private float pommm;
    private string rez = "";
    private float PocetnaMis;
    private float PocetnoVreme, KrajnjeVreme;    

    /// <summary>
    /// SpringsInRow counts consecutive Feder bounces. It grows only while PrethodniJeSpring is
    /// still true, and any other bounce or boost pickup sets PrethodniJeSpring back to false.
    /// </summary>
    private int SpringsInRow = 0;
    private bool PrethodniJeSpring = false;

    /// <summary>
    /// Highest y reached so far, sampled only in the 0.3 s throttled block of FixedUpdate.
    /// </summary>
    float maxVisina = 0f;

    public GameObject PauzaEkran;
    public GameObject GameOverEkran;
    public GameObject ManjaPudla;
    public GameObject Stit;

    public bool PokupljenStit = false;

    public GameObject MagnetEff;
    public bool Magnet;
    public GameObject MagnetColl;

    public bool Dupli = false;

    public bool ElisaUkljucena = false;
    public GameObject ElisaGame;

    public bool RaketaAktivna = false;
    public GameObject Zmaj1;

    public bool FederAktivan = false;
    public bool OdskocnaAktivna = false;

    public TextMesh PoeniText;
    private float PoeniPom = 0;
    private float vreme;

    /// <summary>
    /// True while the rocket or the propeller is carrying the player. Raketa and Elisa set it back
    /// to false when their flight time ends.
    /// </summary>
    public static bool ZmajKoske = false;
    /// <summary>
    /// Set on death and also while paused. FixedUpdate skips steering while it is true, and Update
    /// and OnApplicationPause will not pause a second time.
    /// </summary>
    public static bool Mrtav = false;
    /// <summary>
    /// World x of the screen's left edge, taken in Start. FixedUpdate uses -Granica as the right
    /// edge, so the wrap is symmetric around x = 0.
    /// </summary>
    private float Granica;
    /// <summary>
    /// Tilt smoothed toward the current input. It is used only to decide when to flip the sprites,
    /// not to move the body.
    /// </summary>
    private float Direction;

    /// <summary>
    /// Starts true and is set false only by the KrajIgre trigger. SacuvajVrednosti uses it to
    /// choose which death counter to increment, so every other death counts as a monster death.
    /// </summary>
    private bool UbioGaMonster = true;
    private int brojSkokaNaGore = 0;

    /// <summary>
    /// Height of the last 5-unit mark reported to Kontrola. It starts at 0.
    /// </summary>
    private float PozicijaZaPravljenje;
    public KontrolaPlatformi Kontrola;
    public static int BrojkaZaAnimator;
    /// <summary>
    /// Copied from PlayerPrefs "OdabranaPudla" in OnEnable. The value 2 makes monster contact
    /// harmless, the same as an active shield.
    /// </summary>
    private int BrojkaPudlica;
    //Trajanja
    private float DuzinaMega = 5.0f;
    private float DuzinaStit = 5.0f;
    private float DuzinaMagnet = 5.0f;
    private float DuzinaDupli = 5.0f;
    private float DuzinaElisa = 5.0f;
    private float DuzinaRaketa = 5.0f;

    /// <summary>
    /// Duration tables indexed by upgrade level, from 0 to 4. For example, level 3 gives 8 s.
    /// </summary>
    private float[] DuzineMEGE = new float[5] { 5.0f, 6.0f, 7.0f, 8.0f, 9.0f };
    private float[] DuzineSTITOVI = new float[5] { 5.0f, 6.0f, 7.0f, 8.0f, 9.0f };
    private float[] DuzineMAGNETI = new float[5] { 5.0f, 6.0f, 7.0f, 8.0f, 9.0f };
    private float[] DuzineDUPLI = new float[5] { 5.0f, 6.0f, 7.0f, 8.0f, 9.0f };
    private float[] DuzineELISE = new float[5] { 5.0f, 6.0f, 7.0f, 8.0f, 9.0f };
    private float[] DuzineRAKETE = new float[5] { 5.0f, 6.0f, 7.0f, 8.0f, 9.0f };

    private int BrojSmrtiPartija;

    private int brojSkupljenihKoina;
    public TextMesh brojCoina;
    public TextMesh brojCoinaFinal;

    private bool Levo = true;

    /// <summary>
    /// y of the last platform that gave landing points. Its start value of -10 lets the first
    /// landing score.
    /// </summary>
    private float PozicijaPrethodnaPlatforma = -10.0f;

    private Komunikacija kom = null;


    private int brojSkokaStaticnePlatforme = 0;
    /// <summary>
    /// Per-run counters. Each is compared with an exact value (15 or 20), so its achievement is
    /// reported only once per run.
    /// </summary>
    private int brojLaznePlatforme = 0;
    private int brojUnsteadyPlatforme = 0;

    public Animator animatorZaSkakanje;
    


    private void OnEnable()
    {
        // The selected character index is stored in both the static field and the instance field,
        // then the first child is shown. Komunikacija is cached only when such an object exists in
        // the scene.
        BrojkaPudlica = BrojkaZaAnimator = PlayerPrefs.GetInt("OdabranaPudla");
        this.transform.GetChild(0).gameObject.SetActive(true);
        if (GameObject.Find("Komunikacija") != null)
        {
            kom = GameObject.Find("Komunikacija").GetComponent<Komunikacija>();
        }
    }

    private void UcitajTrajanja()
    {
        // GetInt returns 0 for a missing key, so a level that was never set gives the 5 s entry.
        // Stored levels must stay within 0–4 to index the five-entry tables.
        int MegaLVL = PlayerPrefs.GetInt("NivoMega");
        int StitLVL = PlayerPrefs.GetInt("NivoStit");
        int MagnetLVL = PlayerPrefs.GetInt("NivoMagnet");
        int DupliLVL = PlayerPrefs.GetInt("NivoDupli");
        int EliseLVL = PlayerPrefs.GetInt("NivoElisa");
        int RaketeLVL = PlayerPrefs.GetInt("NivoRaketa");

        DuzinaMega = DuzineMEGE[MegaLVL];
        DuzinaStit = DuzineSTITOVI[StitLVL];
        DuzinaMagnet = DuzineMAGNETI[MagnetLVL];
        DuzinaDupli = DuzineDUPLI[DupliLVL];
        DuzinaElisa = DuzineELISE[EliseLVL];
        DuzinaRaketa = DuzineRAKETE[RaketeLVL];
    }

    private void PustiPozadinsku(int Poz)
    {
        // Needs an object named ZvuciSve in the scene, because Find's result is used directly.
        GameObject.Find("ZvuciSve").SendMessage("PromeniPozadinsku", Poz);
    }

    // Use this for initialization
    void Start()
    {
        // The static fields keep their values between scene loads, so score, death flag and
        // ZmajKoske are reset here. Gravity is set to -20 for both 2D and 3D physics, and the
        // durations are loaded before any pickup can use them.
        Konstante.odgledaoVideoMiniIgre = false;
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame", "minigames");
        }

        pozadinskaMuzika.Play();

        Physics2D.gravity = new Vector2(0, -20f);
        Physics.gravity = new Vector3(0, -20f, 0);
        UcitajTrajanja();
        Mrtav = false;
        BrzinaVel = new Vector2(0, 0);
        PoeniBroj = 0.0f;
        ZmajKoske = false;

        Granica = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0)).x;

        // Start time of the run. SacuvajVrednosti later subtracts it from Time.time to get the run
        // length.
        PocetnoVreme = Time.time;
        // Music defaults to on when "MuzikaOn" was never saved. The global AudioListener volume
        // mutes or unmutes all sound, not only the music.
        if(PlayerPrefs.GetInt("MuzikaOn", 1) == 1)
        {
            AudioListener.volume = 1;
            Konstante.muzika = true;
        }
        else
        {
            AudioListener.volume = 0;
            Konstante.muzika = false;
        }
    }

    IEnumerator PonistiSkok()
    {
        // Only waits 0.1 s. OnTriggerEnter2D stops it and restarts it by name on each contact.
        yield return new WaitForSeconds(0.1f);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // A landing is accepted only when the player is falling, the platform's centre is more
        // than 0.2 below the player, and the horizontal gap is under 0.6. For example, player
        // (1.0, 3.0) and platform (1.4, 2.7): 2.7 < 2.8 and 0.4 < 0.6, so the player bounces.
        StopCoroutine("PonistiSkok");
        // Every solid platform variant shares the same landing test and 13.7 upward bounce. Only
        // the follow-up actions below differ.
        if (other.name == "PlatformaDete" || other.name == "PlatformaDetePomeranje" || other.name == "PlatformaPrekidac" || other.name == "PlatformaPojavljivanje" || other.name == "PlatformaDetePomeranje2" || other.name == "PlatformaDeteLevo" || other.name == "PlatformaDeteGore" || other.name == "PlatformaDeteNestaje" || other.name == "PlatformaKadSkocis")
        {
            StartCoroutine("PonistiSkok");
            if (this.GetComponent<Rigidbody2D>().velocity.y < 0)
            {
                if(other.name == "PlatformaDete")
                {
                    if (GameObject.Find("AchCounter") != null)
                    {
                        GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(28, 1, 28);
                    }
                }
                if (other.transform.position.y < this.transform.position.y - 0.2f)
                {
                    if (Mathf.Abs(other.transform.position.x - transform.position.x) < 0.6f)
                    {
                        PrethodniJeSpring = false;
                        // Landing points are given only when this platform sits more than 2 units
                        // above the last scored one. With a previous value of 4.0, a platform at
                        // 6.5 gives +20 and becomes the new reference; one at 5.5 only bounces and
                        // resets brojSkokaNaGore.
                        if (other.transform.position.y - 2f > PozicijaPrethodnaPlatforma)
                        {
                            // Replaces only the vertical speed and keeps the current sideways
                            // speed.
                            this.GetComponent<Rigidbody2D>().velocity = new Vector2(this.GetComponent<Rigidbody2D>().velocity.x, 13.7f);
                            PozicijaPrethodnaPlatforma = other.transform.position.y;
                            PovecajPoene(20);
                            PustiZvuk(3);
                                
                        }
                        else
                        {
                            PrethodniJeSpring = false;
                            this.GetComponent<Rigidbody2D>().velocity = new Vector2(this.GetComponent<Rigidbody2D>().velocity.x, 13.7f);
                            brojSkokaNaGore = 0;
                            PustiZvuk(3);
                        }

                        // These bonuses are added whether or not the height bonus above was paid.
                        if (other.name == "PlatformaPrekidac")
                        {
                            PovecajPoene(21);
                            // The platform's handler lives on the parent object, so the message
                            // goes to the parent.
                            other.transform.parent.gameObject.SendMessage("PromeniStanje");
                        }
                        else if (other.name == "PlatformaPojavljivanje")
                        {
                            PovecajPoene(52);
                            other.transform.parent.gameObject.SendMessage("SkocioNaMene");
                        }
                        else if (other.name == "PlatformaDetePomeranje")
                        {
                            PovecajPoene(100);
                            other.transform.parent.gameObject.SendMessage("SkocioNaMene");
                        }
                        else if (other.name == "PlatformaDeteLevo" || other.name == "PlatformaDeteGore")
                        {
                            brojUnsteadyPlatforme++;
                            if (brojUnsteadyPlatforme == 20)
                            {
                                if (GameObject.Find("AchCounter") != null)
                                {
                                    GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(52, 1, 52);
                                }
                            }
                        }
                        else if(other.name == "PlatformaDeteNestaje")
                        {
                            other.transform.parent.SendMessage("UgasiSeSkocio");
                        }
                        else if(other.name == "PlatformaKadSkocis")
                        {
                            // This platform disappears as soon as it is landed on, after giving
                            // its bounce.
                            other.transform.parent.gameObject.SetActive(false);
                        }
                    }
                }
            }
        }
        else if(other.name == "PlatformaLazna")
        {
            // A fake platform breaks and plays its sound but gives no bounce. Any exception in
            // this block, for example from a missing Animator, is logged instead of stopping the
            // trigger handler.
            try
            {
                if (this.GetComponent<Rigidbody2D>().velocity.y < 0)
                {
                    if (other.transform.position.y < this.transform.position.y - 0.2f)
                    {
                        if (Mathf.Abs(other.transform.position.x - transform.position.x) < 0.6f)
                        {
                            other.GetComponent<Animator>().SetTrigger("Pukni");
                            PustiZvuk(7);
                            brojLaznePlatforme++;
                            if(brojLaznePlatforme == 15)
                            {
                                if (GameObject.Find("AchCounter") != null)
                                {
                                    GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(35, 1, 35);
                                }
                            }
                            // Achievement 44 is reported on every break, while 35 is reported only
                            // on the 15th.
                            if (GameObject.Find("AchCounter") != null)
                            {
                                GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(44, 1, 44);
                            }
                        }
                    }
                }
            }
            catch (System.Exception bu)
            {
                Debug.Log(bu);
            }
        }
        else if (other.name == "Feder" && RaketaAktivna == false && ElisaUkljucena == false && FederAktivan == false && OdskocnaAktivna == false)
        {
            if (this.GetComponent<Rigidbody2D>().velocity.y < 0)
            {
                if (other.transform.position.y < this.transform.position.y - 0.2f)
                {
                    if (Mathf.Abs(other.transform.position.x - transform.position.x) < 0.6f)
                    {
                        // Counts consecutive springs: 1 after any other kind of bounce, then 2, 3
                        // and so on.
                        if (PrethodniJeSpring == true)
                        {
                            SpringsInRow++;
                            if(SpringsInRow == 3)
                            {

                            }
                        }
                        else
                        {
                            SpringsInRow = 1;
                        }
                        PrethodniJeSpring = true;
                        PovecajPoene(34);
                        FederAktivan = true;
                        other.GetComponent<Animator>().SetTrigger("Skocio");
                        // 21 upward, compared with 13.7 for a normal platform.
                        this.GetComponent<Rigidbody2D>().velocity = new Vector2(this.GetComponent<Rigidbody2D>().velocity.x, 21f);
                        StartCoroutine(Feder());
                        PustiZvuk(1);
                    }
                }
            }
        }
        else if (other.name == "Odskocna" && RaketaAktivna == false && ElisaUkljucena == false && FederAktivan == false && OdskocnaAktivna == false)
        {
            if (this.GetComponent<Rigidbody2D>().velocity.y < 0)
            {
                if (other.transform.position.y < this.transform.position.y - 0.2f)
                {
                    if (Mathf.Abs(other.transform.position.x - transform.position.x) < 0.6f)
                    {
                        PrethodniJeSpring = false;
                        PovecajPoene(60);
                        OdskocnaAktivna = true;
                        other.GetComponent<Animator>().SetTrigger("Skocio");
                        this.GetComponent<Rigidbody2D>().velocity = new Vector2(this.GetComponent<Rigidbody2D>().velocity.x, 30f);
                        StartCoroutine(Odskocna());
                        PustiZvuk(4);
                    }
                }
            }
        }
        else if (other.name == "CoinJedan")
        {
            // Both coin labels are updated together. The coin is only deactivated, not destroyed.
            sakupljenNovcic.Play();
            brojSkupljenihKoina++;
            // The exact match makes achievement 73 fire once, at the 30th coin of the run.
            if(brojSkupljenihKoina == 30)
            {
                if (GameObject.Find("AchCounter") != null)
                {
                    GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak (73, 1, 1);
                }
            }
            brojCoina.text = brojSkupljenihKoina.ToString();
            brojCoinaFinal.text = brojSkupljenihKoina.ToString();
            other.transform.gameObject.SetActive(false);
        }
        else if (other.name == "Raketa" && RaketaAktivna == false && ElisaUkljucena == false )
        {
            PrethodniJeSpring = false;
            RaketaAktivna = true;
            ZmajKoske = true;
            Zmaj1.SetActive(true);
            other.gameObject.SetActive(false);
            StartCoroutine(Raketa());
            PustiLoop(2);
            RaketaZvukTraje = true;
        }
        else if (other.name == "Elisa" && RaketaAktivna == false && ElisaUkljucena == false)
        {
            PrethodniJeSpring = false;
            ElisaUkljucena = true;
            ZmajKoske = true;
            other.gameObject.SetActive(false);
            StartCoroutine(Elisa());
            PustiLoop(0);
            ElisaZvukTraje = true;
        }
        else if (other.name == "KrajIgre")
        {
            // UbioGaMonster is cleared before PoginuoSiSkroz, so SacuvajVrednosti records this
            // death as a missed platform. The trigger object is then moved 5 units down.
            PustiZvuk(6);
            UbioGaMonster = false;
            PoginuoSiSkroz();
            other.transform.Translate(0, -5f, 0);
        }
        else if (other.name == "Koska")
        {
            // A bone always gives 2 points. If it is within 1 unit of the player on either axis it
            // gets PokupioTeBezMagnet; otherwise the player's transform is passed to its PokupioTe
            // handler.
            PovecajPoene(2);
            if (Mathf.Abs(other.transform.position.y - transform.position.y) < 1f || Mathf.Abs(other.transform.position.x - transform.position.x) < 1f)
            {
                other.SendMessage("PokupioTeBezMagnet");
            }
            else
            {
                other.SendMessage("PokupioTe", this.transform);
            }
        }
        else if (other.name == "Monster")
        {
            // Monsters are ignored entirely while any boost is active. A stomp needs the player
            // falling, the monster more than 0.05 below, and a horizontal gap under 0.7. It
            // bounces the player at 13.7, gives 24 points and deactivates the monster's parent.
            if (RaketaAktivna == false && OdskocnaAktivna == false && FederAktivan == false && ElisaUkljucena == false)
            {
                if (this.GetComponent<Rigidbody2D>().velocity.y < 0)
                {
                    if (other.transform.position.y < this.transform.position.y-0.05f)
                    {
                        if (Mathf.Abs(other.transform.position.x - transform.position.x) < 0.7f)
                        {
                            PrethodniJeSpring = false;
                            this.GetComponent<Rigidbody2D>().velocity = new Vector2(this.GetComponent<Rigidbody2D>().velocity.x, 13.7f);
                            PovecajPoene(24);
                            other.transform.parent.gameObject.SetActive(false);

                        }
                        else if (PokupljenStit == true || BrojkaPudlica == 2)
                        {
                            Debug.Log("UbijMonstera");
                            PovecajPoene(11);
                        }
                        else
                        {
                            Debug.Log("KrajIgre");
                            PoginuoSiSkroz();
                            PustiZvuk(6);
                        }
                    }
                    else
                    {
                        if (PokupljenStit == true || BrojkaPudlica == 2)
                        {
                            PovecajPoene(11);
                        }
                        else
                        {
                            Debug.Log("KrajIgre");
                            PoginuoSiSkroz();
                            PustiZvuk(6);
                        }
                    }
                }
                else
                {
                    if (PokupljenStit == true || BrojkaPudlica == 2)
                    {
                        PovecajPoene(11);
                    }
                    else
                    {
                        Debug.Log("KrajIgre");
                        PoginuoSiSkroz();
                        PustiZvuk(6);
                    }
                }
            }
        }
        else if(other.name == "MegaSize" && RaketaAktivna == false && ElisaUkljucena == false && FederAktivan == false && OdskocnaAktivna == false)
        {
            // MegaPokupljen has an empty body, so only the points and the removal of the pickup
            // take effect.
            PovecajPoene(15);
            other.gameObject.SetActive(false);
            MegaPokupljen();
            
        }
        else if(other.name == "Stit")
        {
            // Shield, magnet and doubler pickups are collected even during a boost. Their 15
            // points are added before the new state is set, so they are doubled only if a doubler
            // was already running.
            PovecajPoene(15);
            other.gameObject.SetActive(false);
            StitPokupljen();
        }
        else if (other.name == "Magnet")
        {
            PovecajPoene(15);
            other.gameObject.SetActive(false);
            MagnetPokupljen();
        }
        else if(other.name == "DupliPoeni")
        {
            PovecajPoene(15);
            other.gameObject.SetActive(false);
            DupliPokupljen();
        }
    }
    IEnumerator Odskocna()
    {
        yield return new WaitForSeconds(1.5f);
        // Clears the trampoline lockout 1.5 s after the bounce.
        OdskocnaAktivna = false;
    }

    IEnumerator Feder()
    {
        yield return new WaitForSeconds(1.1f);
        // Clears the spring lockout 1.1 s after the bounce.
        FederAktivan = false;
    }
    private void DupliPokupljen()
    {
        Dupli = true;
        // PrekiniDupli runs by name after the loaded doubler duration.
        Invoke("PrekiniDupli", DuzinaDupli);
    }

    private void PrekiniDupli()
    {
        Dupli = false;
    }

    private void MagnetPokupljen()
    {
        // Picking up a magnet while one is active cancels the pending end and the blink, so the
        // full duration starts again from this pickup.
        if(Magnet == true)
        {
            CancelInvoke("PrekiniMagnet");
            StopCoroutine("PrekidajMagnet");
        }
        Magnet = true;
        MagnetEff.SetActive(true);
        MagnetColl.SetActive(true);
        // Started by name so that StopCoroutine("PrekidajMagnet") can find it. The blink begins 1
        // s before the end: with 7 s it starts at 6 s and its steps (0.1+0.1+0.2+0.2+0.2 = 0.8 s)
        // finish at 6.8 s, before PrekiniMagnet hides the effect at 7 s.
        StartCoroutine("PrekidajMagnet", DuzinaMagnet - 1f);
        Invoke("PrekiniMagnet", DuzinaMagnet);
    }
    private IEnumerator PrekidajMagnet(float cekanje)
    {
        // Toggles the effect to warn that the magnet is ending. It leaves the effect visible, and
        // PrekiniMagnet then turns it off.
        yield return new WaitForSeconds(cekanje);
        MagnetEff.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        MagnetEff.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        MagnetEff.SetActive(false);
        yield return new WaitForSeconds(0.2f);
        MagnetEff.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        MagnetEff.SetActive(false);
        yield return new WaitForSeconds(0.2f);
        MagnetEff.SetActive(true);
    }

    private void PrekiniMagnet()
    {
        // Turns off both the pickup collider and the visual, ending the pull as well as the look.
        Magnet = false;
        MagnetColl.SetActive(false);
        MagnetEff.SetActive(false);
    }

    private void StitPokupljen()
    {
        // Same restart pattern as the magnet: a second shield cancels the pending end and blink,
        // then schedules both again.
        if(PokupljenStit == true)
        {
            CancelInvoke("PrekiniStit");
            StopCoroutine("PrekidajStit");
        }
        PokupljenStit = true;
        Stit.SetActive(true);
        StartCoroutine("PrekidajStit", DuzinaStit-1f);
        Invoke("PrekiniStit", DuzinaStit);
    }
    private IEnumerator PrekidajStit(float cekanje)
    {
        // Same warning blink timing as PrekidajMagnet, applied to the shield object.
        yield return new WaitForSeconds(cekanje);
        Stit.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        Stit.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        Stit.SetActive(false);
        yield return new WaitForSeconds(0.2f);
        Stit.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        Stit.SetActive(false);
        yield return new WaitForSeconds(0.2f);
        Stit.SetActive(true);
    }

    private void PrekiniStit()
    {
        // Clearing this flag makes non-stomp monster contact deadly again, unless the character
        // index is 2.
        PokupljenStit = false;
        Stit.SetActive(false);
    }

    private void MegaPokupljen()
    {
        
    }

    private IEnumerator PrekidajMega(float cekanje)
    {
        yield return new WaitForSeconds(cekanje);
    }

    private void PrekiniMega()
    {
        
    }
    
    private IEnumerator Elisa()
    {
        // Gravity is turned off so the player rises at a steady 15 for the whole flight. The
        // warning blink starts 1 s before the end.
        ElisaGame.SetActive(true);
        this.GetComponent<Rigidbody2D>().gravityScale = 0;
        this.GetComponent<Rigidbody2D>().velocity = new Vector2(this.GetComponent<Rigidbody2D>().velocity.x, 15f);
        StartCoroutine("PrekidajElisu", DuzinaElisa - 1f);
        yield return new WaitForSeconds(DuzinaElisa);
        ElisaGame.SetActive(false);
        ZmajKoske = false;
        // Gravity comes back and the loop sound stops, but ElisaUkljucena stays true 0.5 s longer.
        // During that time the checks that test it (boost pickups, springs, monsters) stay locked
        // out.
        this.GetComponent<Rigidbody2D>().gravityScale = 1;
        ZaustaviLoop(0);
        ElisaZvukTraje = false;
        yield return new WaitForSeconds(0.5f);
        ElisaUkljucena = false;
    }
    private IEnumerator PrekidajElisu(float cekanje)
    {
        yield return new WaitForSeconds(cekanje);
        ElisaGame.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        ElisaGame.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        ElisaGame.SetActive(false);
        yield return new WaitForSeconds(0.2f);
        ElisaGame.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        ElisaGame.SetActive(false);
        yield return new WaitForSeconds(0.2f);
        ElisaGame.SetActive(true);
    }

    

    private IEnumerator Raketa()
    {
        // Like Elisa, but at 25 upward with gravity off. After the flight, Zmaj1 blinks at 0.1 s
        // steps and RaketaAktivna clears about 0.4 s later.
        this.GetComponent<Rigidbody2D>().gravityScale = 0;
        this.GetComponent<Rigidbody2D>().velocity = new Vector2(this.GetComponent<Rigidbody2D>().velocity.x, 25f);
        yield return new WaitForSeconds(DuzinaRaketa);
        ZmajKoske = false;
        this.GetComponent<Rigidbody2D>().gravityScale = 1;
        ZaustaviLoop(2);
        RaketaZvukTraje = false;
        Zmaj1.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        Zmaj1.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        Zmaj1.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        Zmaj1.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        RaketaAktivna = false;
        Zmaj1.SetActive(false);
    }

    public void PovecajPoene(int brojka)
    {
        // An active doubler doubles every award, so a 20-point landing adds 40.
        if(Dupli == false)
        {
            PoeniBroj += brojka;
        }
        else
        {
            PoeniBroj += 2 * brojka;
        }        
    }

    void OnApplicationPause(bool paused)
    {
        // Going to the background pauses the game unless it is already dead or paused. Mrtav
        // covers both cases.
        if (paused && !Mrtav)
        {
            Pauziraj();
        }
    }

    private void Update()
    {
        // Escape, which is also the Android back key, opens the pause screen under the same guard.
        if (Input.GetKeyUp(KeyCode.Escape) && !Mrtav)
        {
            Pauziraj();
        }
    }

    private void FixedUpdate()
    {
        if(!Mrtav)
        {
            // Throttles the score label and the max-height sample to once every 0.3 s of game
            // time.
            if (Time.time > vreme + 0.3f)
            {
                vreme = Time.time;
                if (maxVisina < transform.position.y)
                {
                    maxVisina = transform.position.y;
                }
                PoeniText.text = PoeniBroj.ToString();
            }

            
            Vector3 ulaz = Vector3.zero;

            // Only the accelerometer's x is used. Normalizing a vector with one non-zero component
            // clamps it to ±1.
            ulaz.z = Input.acceleration.x;
            if (ulaz.sqrMagnitude > 1)
                ulaz.Normalize();

            // Tilt is divided by 6 and clamped to ±0.8 units per physics step. A tilt of 0.3 moves
            // the player 0.05 units each step.
            float preDir = Mathf.Clamp(ulaz.z / 6, -0.8f, 0.8f);

            pommm = preDir;
            Direction = Mathf.Lerp(Direction, pommm, 0.2f);
            // Movement uses the raw value, while the lerped Direction only drives the flip below.
            transform.Translate(pommm, 0, 0);


            // The ±0.005 dead zone stops tiny tilts from flipping the sprite back and forth. Both
            // child visuals turn 180° together, and Levo tracks which way they face.
            if (Direction < -0.005f && Levo == false)
            {
                Levo = true;
                transform.GetChild(0).Rotate(0, 180.0f, 0);
                transform.GetChild(1).Rotate(0, 180.0f, 0);
            }
            else if (Direction > 0.005f && Levo == true)
            {
                Levo = false;
                transform.GetChild(0).Rotate(0, 180.0f, 0);
                transform.GetChild(1).Rotate(0, 180.0f, 0);
            }

            // Wraps to the opposite edge. With Granica = -2.8, x = -2.9 becomes 2.8 and x = 2.9
            // becomes -2.8.
            if (transform.position.x < Granica)
            {
                transform.position = new Vector3(-Granica, transform.position.y, transform.position.z);
            }
            else if (transform.position.x > -Granica)
            {
                transform.position = new Vector3(Granica, transform.position.y, transform.position.z);
            }
            ManjaPudla.GetComponent<Animator>().SetFloat("Brzina", this.GetComponent<Rigidbody2D>().velocity.y);
        }
        // Runs even after death. Each time the player climbs more than 5 above the last mark,
        // Kontrola gets the previous mark and 8 points are added. From mark 0, reaching y = 5.3
        // calls Presao5Metra(0) and sets the mark to 5.3.
        if(transform.position.y > PozicijaZaPravljenje + 5f)
        {
            float pret = PozicijaZaPravljenje;
            PozicijaZaPravljenje = transform.position.y;
            Kontrola.Presao5Metra(pret);
            PovecajPoene(8);
        }

    }

    string RaycastFunct(Vector3 tach)
    {
        // Uses 3D physics. It returns the name of the first collider within 30 units along the
        // screen ray, or an empty string when nothing is hit.
        Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, 30f))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }


    public void PoginuoSi()
    {
    }

    /// <summary>
    /// Shown by PoginuoSiSkroz when a video revive is offered and hidden again by PotvrdioSmrt.
    /// </summary>
    public GameObject revievEkran;
    public AudioSource kadOzivi;
    /// <summary>
    /// Indices used in this class: 0 and 2 are the propeller and rocket loops, 1 spring, 3 landing,
    /// 4 trampoline, 6 death and 7 breaking platform. The array therefore needs at least 8 entries.
    /// </summary>
    public AudioSource[] Zvuci;

    public void PotvrdioSmrt()
    {
        // Finishes a death that was held at the revive screen. It adds this run's coins to the
        // saved total, freezes and disables the body, and sets Mrtav.
        revievEkran.SetActive(false);
        int a = PlayerPrefs.GetInt("brojKoina");
        int b = a + brojSkupljenihKoina;
        PlayerPrefs.SetInt("brojKoina", b);
        int c = SveKoske.BrojKoske;
        this.GetComponent<Rigidbody2D>().isKinematic = true;
        Debug.Log("Poginuo");
        this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
        this.GetComponent<Rigidbody2D>().gravityScale = 0;
        Mrtav = true;
        // The float score is compared with the saved int high score. A new best is stored
        // truncated to int and also sent to Komunikacija when that object exists.
        if (PoeniBroj > PlayerPrefs.GetInt("PoeniBroj"))
        {
            if (GameObject.Find("Komunikacija") != null)
            {
                GameObject.Find("Komunikacija").SendMessage("ScoreZaJump", (int)PoeniBroj);
            }
            PlayerPrefs.SetInt("PoeniBroj", (int)PoeniBroj);
            HighScoreText.text = PoeniBroj.ToString();
        }
        else
        {
            HighScoreText.text = PlayerPrefs.GetInt("PoeniBroj").ToString();
            var pom = PlayerPrefs.GetInt("PoeniBroj");
        }
        // Stats are saved before the game-over screen appears. The achievements below get the coin
        // count or the truncated score as their progress value.
        SacuvajVrednosti();
        ScoreText.text = PoeniBroj.ToString();

        GameOverEkran.SetActive(true);

        brojCoinaFinal.text = brojSkupljenihKoina.ToString();
        if (GameObject.Find("AchCounter") != null)
        {
            GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(76, 1, 76);
            
        }
        if (GameObject.Find("AchCounter") != null)
        {
            GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(24, brojSkupljenihKoina, 24);
        }
        if (GameObject.Find("AchCounter") != null)
        {
            GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(21, (int)PoeniBroj, 21);
        }
        if (GameObject.Find("AchCounter") != null)
        {
            GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(37, (int)PoeniBroj, 37);
        }
        if (GameObject.Find("AchCounter") != null)
        {
            GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(51, (int)PoeniBroj, 51);
        }
        if (GameObject.Find("AchCounter") != null)
        {
            GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(69, (int)PoeniBroj, 69);
        }
        if (GameObject.Find("AchCounter") != null)
        {
            GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(92, (int)PoeniBroj, 92);
        }
    }

    public void PoginuoSiSkroz()
    {
        // First step of any death: hide the HUD, ask Komunikacija to check for video ads, and stop
        // the music.
        HUD.SetActive(false);
        Debug.Log("poginuo si jump");

        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame", "minigames");
        }

        pozadinskaMuzika.Stop();
        // A revive is offered only when Konstante reports a video ad and the "KupioIgru" key is
        // absent. In that case the body is frozen, coins and stats are left for PotvrdioSmrt, and
        // the revive screen opens.
        if (Konstante.imaVideoReklame && !PlayerPrefs.HasKey("KupioIgru"))
        {
            this.GetComponent<Rigidbody2D>().isKinematic = true;
            this.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            this.GetComponent<Rigidbody2D>().gravityScale = 0;
            Mrtav = true;

            revievEkran.SetActive(true);
        }
        else
        {
            // With no revive offer, the same finalization as PotvrdioSmrt runs here. It also
            // zeroes the velocity before freezing the body.
            int a = PlayerPrefs.GetInt("brojKoina");
            int b = a + brojSkupljenihKoina;
            PlayerPrefs.SetInt("brojKoina", b);
            int c = SveKoske.BrojKoske;
            this.GetComponent<Rigidbody2D>().isKinematic = true;
            this.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            Debug.Log("Poginuo");
            this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            this.GetComponent<Rigidbody2D>().gravityScale = 0;
            Mrtav = true;
            if (PoeniBroj > PlayerPrefs.GetInt("PoeniBroj"))
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("ScoreZaJump", (int)PoeniBroj);
                }
                PlayerPrefs.SetInt("PoeniBroj", (int)PoeniBroj);
                HighScoreText.text = PoeniBroj.ToString();
            }
            else
            {
                HighScoreText.text = PlayerPrefs.GetInt("PoeniBroj").ToString();
                var pom = PlayerPrefs.GetInt("PoeniBroj");
            }
            SacuvajVrednosti();
            ScoreText.text = PoeniBroj.ToString();

            GameOverEkran.SetActive(true);

            brojCoinaFinal.text = brojSkupljenihKoina.ToString();
            if (GameObject.Find("AchCounter") != null)
            {
                GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(76, 1, 76);
            }
            if (GameObject.Find("AchCounter") != null)
            {
                GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(24, brojSkupljenihKoina, 24);
            }
            if (GameObject.Find("AchCounter") != null)
            {
                GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(21, (int)PoeniBroj, 21);
            }
            if (GameObject.Find("AchCounter") != null)
            {
                GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(37, (int)PoeniBroj, 37);
            }
            if (GameObject.Find("AchCounter") != null)
            {
                GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(51, (int)PoeniBroj, 51);
            }
            if (GameObject.Find("AchCounter") != null)
            {
                GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(69, (int)PoeniBroj, 69);
            }
            if (GameObject.Find("AchCounter") != null)
            {
                GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(92, (int)PoeniBroj, 92);
            }
        }
    }

    public void SacuvajVrednosti()
    {
        KrajnjeVreme = Time.time;
        // Run length is measured from Start's PocetnoVreme to now, and Time.time includes time
        // spent paused.
        float TrajanjePartije = KrajnjeVreme - PocetnoVreme;
        float najdostanjePartija = PlayerPrefs.GetFloat("LongestPlayTime");
        if (TrajanjePartije > najdostanjePartija)
        {
            PlayerPrefs.SetFloat("LongestPlayTime", TrajanjePartije);
        }
        int UkupnoIgara = PlayerPrefs.GetInt("TotalGamesPlayed");
        UkupnoIgara++;
        PlayerPrefs.SetInt("TotalGamesPlayed", UkupnoIgara);
        float UkupnoVremeIgranja = PlayerPrefs.GetFloat("TotalPlayTime");
        UkupnoVremeIgranja = UkupnoVremeIgranja + TrajanjePartije;
        PlayerPrefs.SetFloat("TotalPlayTime", UkupnoVremeIgranja);
        PlayerPrefs.SetFloat("LastPlayTime", TrajanjePartije);
        float ProsecanScore = PlayerPrefs.GetFloat("AverageScore");
        // Running average: the old average times the previous game count, plus this score, divided
        // by the new count. An average of 100 over 3 games and a score of 200 gives (300 + 200) /
        // 4 = 125.
        float pom = ProsecanScore * (UkupnoIgara - 1);
        pom += PoeniBroj;
        PlayerPrefs.SetFloat("AverageScore", pom / UkupnoIgara);
        if (UbioGaMonster == true)
        {
            int Monster = PlayerPrefs.GetInt("JumpedInMonster");
            Monster++;
            PlayerPrefs.SetInt("JumpedInMonster", Monster);
        }
        else
        {
            int Platforma = PlayerPrefs.GetInt("MissedPlatform");
            Platforma++;
            PlayerPrefs.SetInt("MissedPlatform", Platforma);
        }
    }

    public void Pauziraj()
    {
        // Stops both flight loops and saves the velocity before the clock stops. Setting Mrtav
        // blocks steering and a second pause, and timeScale 0 freezes physics and any
        // WaitForSeconds in progress.
        pozadinskaMuzika.Pause();
        Zvuci[0].Stop();
        Zvuci[2].Stop();
        HUD.SetActive(false);
        BrzinaVel = new Vector2(this.GetComponent<Rigidbody2D>().velocity.x, this.GetComponent<Rigidbody2D>().velocity.y);
        Debug.Log("Pauzirano");
        GetComponent<BoxCollider2D>().enabled = false;
        Mrtav = true;
        this.PauzaEkran.SetActive(true);
        Time.timeScale = 0;
    }

    public void Odpauziraj()
    {
        // Restarts only the flight loops whose flags say the flight is still running, then
        // restores time, HUD, collider and the saved velocity.
        pozadinskaMuzika.Play();
        if(ElisaZvukTraje == true)
        {
            PustiLoop(0);
        }
        if(RaketaZvukTraje == true)
        {
            PustiLoop(2);
        }
        Time.timeScale = 1;
        HUD.SetActive(true);
        this.PauzaEkran.SetActive(false);
        Mrtav = false;
        GetComponent<BoxCollider2D>().enabled = true;
        this.GetComponent<Rigidbody2D>().velocity = BrzinaVel;
    }

    public void Ozivi()
    {
        // Marks the video as watched, then goes through PotvrdioSmrt's game-over path, and reports
        // achievement 66.
        Konstante.odgledaoVideoMiniIgre = true;
        PotvrdioSmrt();
        if (GameObject.Find("AchCounter") != null)
        {
            GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(66, 1, 66);
        }
    }
    

    public void MegaStart()
    {
        
    }

    private IEnumerator KrajMegaStart()
    {
        yield return new WaitForSeconds(2f);

    }
    private IEnumerator KrajOzivljavanje()
    {
        // After 2 s it hides HoverManja and clears the Ozivljavanje flag and the shield flag.
        yield return new WaitForSeconds(2);
        HoverManja.SetActive(false);
        Ozivljavanje = false;
        PokupljenStit = false;
    }

    private void PustiZvuk(int Zvuk)
    {
        // PustiZvuk and PustiLoop both just call Play on the indexed source. Whether a sound loops
        // depends on that AudioSource's own settings.
        Zvuci[Zvuk].Play();
    }

    private void PustiLoop(int loop)
    {
        Zvuci[loop].Play();
    }

    private void ZaustaviLoop(int loop)
    {
        // Stops the indexed source. Pauziraj, Elisa and Raketa use it on loops 0 and 2.
        Zvuci[loop].Stop();
    }
    
}
