/*
 * Simulates a virtual pet's needs: fun, hunger, bladder, sleep, cleanliness, teeth, fur length,
 * fleas and ticks. Awake loads saved values from PlayerPrefs. A once-per-second Tajmer lowers or
 * raises each value after its own interval, and Update eases each room button's progress bar
 * toward the real value. On exit, pause or disable, the values and the current time are saved. On
 * start or resume, ProveriPosleVremenskePauze applies the time spent away, then re-derives the
 * shared Konstante status flags that other components read.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;

public class KontrolaEnergija : MonoBehaviour {


    public Material strokaMat;
    public Material avatarMat;
    /// <summary>
    /// Per-stat second counters. Tajmer raises them every second and resets each one to 0 when it
    /// reaches its interval, so one interval applies exactly one step.
    /// </summary>
    int brojacSekundiDnevna = 0;
    int brojacSekundiKuhinja = 0;
    int brojacSekundiKupatilo = 0;
    int brojacSekundiSpavaca = 0;
    int brojacSekundiKrzna = 0;
    bool pauza = false;
    /// <summary>
    /// Stat values, each kept in 0–100 by the add and subtract methods below. Bladder refills to
    /// 50, and cleanliness and teeth reset to 25, so the bathroom bar (bladder plus cleanliness
    /// plus teeth) reaches about 100 when all three are restored.
    /// </summary>
    int energijaDnevnaSoba = 100;
    int energijaKuhinjaSoba = 100;
    int energijaKupatiloSoba = 50;
    float energijaSpavacaSoba = 100;
    int energijaKrznoSoba = 100;
    /// <summary>
    /// Flea and tick values reset to 50 each, so the fur button's bar, which is their sum, tops out
    /// at 100. A value below 5 marks an infestation.
    /// </summary>
    int trenutnaVrednostCistoce = 25;
    int trenutnaVrednostCistoceZuba = 25;
    int trenutnaVrednostBuve = 25;
    int trenutnaVrednostKrpelji = 25;


    /// <summary>
    /// Displayed bar values used only by Update. They start at -1 so that the first frame always
    /// differs from the real value and pushes a progress update.
    /// </summary>
    float trenutnaVrednostDnevna = -1;
    float trenutnaVrednostKuhinja = -1;
    float trenutnaVrednostKupatilo = -1;
    float trenutnaVrednostSpavaca = -1;
    float trenutnaVrednostKrzna = -1;
    float trenutnaVrednostSalona = -1;

    /// <summary>
    /// While true, SmanjiKupatiloZa1 freezes bladder and cleanliness decay. KrecePranje sets it,
    /// and StaoPranje or Opran clears it.
    /// </summary>
    bool pranjeAktivno = false;

    /// <summary>
    /// Seconds per one-point step for each timed stat. The sleep increase interval is overwritten
    /// in Awake.
    /// </summary>
    [Range(1, 500)]
    public int sekundeZaSmanjenjeDnevna = 20;
    [Range(1, 500)]
    public int sekundeZaPovecanjeDnevna = 20;
    [Range(1, 500)]
    public int sekundeZaSmanjenjeKuhinja = 20;
    [Range(1, 500)]
    public int sekundeZaSmanjenjeKupatilo = 20;
    [Range(1, 500)]
    public int sekundeZaSmanjenjeSpavaca = 20;
    [Range(1, 500)]
    public int sekundeZaPovecanjeSpavaca = 20;
    [Range(1, 500)]
    public int sekundeZaPovecanjeKrzna = 20;

    /// <summary>
    /// Fraction of the remaining gap the bars close each frame. For example, a bar showing 50 with
    /// a target of 60 shows 51 on the next frame.
    /// </summary>
    float brzinaLerpa = 0.1f;

    public GameObject healthEfekat;
    public GameObject sizeEfekat;
    public GameObject sleepEfekat;
    public GameObject hungryEfekat;
    public DugmeSoba dnevnaDugme;
    public DugmeSoba kuhinjaDugme;
    public DugmeSoba kupatiloDugme;
    public DugmeSoba spavacaDugme;
    public DugmeSoba krznoDugme;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    public LevelKontroler levelKontroler;
    public SpavacaSoba spavacaSoba;
    public KontrolaNotifikacija kontrolaNotif;
    public GameObject muve;

    public GameObject buve;
    public GameObject krpelji;
    /// <summary>
    /// Stores the exit time as DateTime.ToBinary text under StaroVremeIzlaz, plus every stat. The
    /// Proveri* methods read that time back to work out how long the app was away. Fur length is
    /// saved under the key trenutnaVrednostKrzna.
    /// </summary>
    public void SacuvajEnergijeIvremeIzlaz() {
        PlayerPrefs.SetString("StaroVremeIzlaz", DateTime.Now.ToBinary().ToString());
        Debug.Log("sacuvao energije ");
        PlayerPrefs.SetInt("EnergijaSobaIgra", energijaDnevnaSoba);
        PlayerPrefs.SetInt("EnergijaKuhinja", energijaKuhinjaSoba);
        PlayerPrefs.SetInt("EnergijaKupatilo", energijaKupatiloSoba);
        PlayerPrefs.SetFloat("EnergijaSpavacaSoba", energijaSpavacaSoba);
        PlayerPrefs.SetInt("trenutnaVrednostCistoce", trenutnaVrednostCistoce);
        PlayerPrefs.SetInt("trenutnaVrednostCistoceZuba", trenutnaVrednostCistoceZuba);
        PlayerPrefs.SetInt("trenutnaVrednostKrzna", energijaKrznoSoba);
        PlayerPrefs.SetInt("trenutnaVrednostBuve", trenutnaVrednostBuve);
        PlayerPrefs.SetInt("trenutnaVrednostKrpelji", trenutnaVrednostKrpelji);

    }
    /// <summary>
    /// Full quit path: saves stats, records whether the pet was left asleep (ProveriSpavacu needs
    /// this), adds this session's run time to the stored total, schedules notifications, flushes
    /// PlayerPrefs, then quits.
    /// </summary>
    public void IzlaziIzIgreSigurno() {

        SacuvajEnergijeIvremeIzlaz();
        Debug.Log(" *************************   Izlazim iz Igre ************************* " + Konstante.spavaAvatar + Konstante.moguNotifikacije + Konstante.notifDozvojene);
        if (Konstante.spavaAvatar) {
            PlayerPrefs.SetString("OstavljenDaSpava", "da");
        } else {
            PlayerPrefs.SetString("OstavljenDaSpava", "ne");
        }
        // Time.realtimeSinceStartup counts from app launch, so each quit adds the whole session
        // length to the running total.
        float ukupnoVremeUIgri = PlayerPrefs.GetFloat("ukupnoVremeUApplikaciji", 0.0f);
        ukupnoVremeUIgri = ukupnoVremeUIgri + Time.realtimeSinceStartup;
        PlayerPrefs.SetFloat("ukupnoVremeUApplikaciji", ukupnoVremeUIgri);
        kontrolaNotif.ZakaziSveNotifikacije();
        PlayerPrefs.Save();
        Application.Quit();
    }
    /// <summary>
    /// Saves on disable as well, so the values persist even when the object goes away without the
    /// quit or pause paths running.
    /// </summary>
    void OnDisable() {
        SacuvajEnergijeIvremeIzlaz();
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Picks the sleep-gain interval. In test mode it uses the level's entry in nizVremeSpavanja: 1
    /// selects the first timing, 4 the second, anything else the third. Past the array's end, or
    /// outside test mode, it uses the first timing. The result is published to
    /// Konstante.konacnoVremePovecanjaSpavanja.
    /// </summary>
    void Awake() {
        if (Konstante.ATest) {
            if (Konstante.level < Konstante.nizVremeSpavanja.Length) {
                if (Konstante.nizVremeSpavanja[Konstante.level] == 1) {
                    sekundeZaPovecanjeSpavaca = Konstante.vremePovecanjaSpavanja1;
                } else if (Konstante.nizVremeSpavanja[Konstante.level] == 4) {
                    sekundeZaPovecanjeSpavaca = Konstante.vremePovecanjaSpavanja2;
                } else {
                    sekundeZaPovecanjeSpavaca = Konstante.vremePovecanjaSpavanja3;
                }
            } else {
                sekundeZaPovecanjeSpavaca = Konstante.vremePovecanjaSpavanja1;
            }
        } else {
            sekundeZaPovecanjeSpavaca = Konstante.vremePovecanjaSpavanja1;
        }
        Konstante.konacnoVremePovecanjaSpavanja = sekundeZaPovecanjeSpavaca;
        // Loads saved stats. The second argument of each GetInt or GetFloat is the value used on a
        // first run, when nothing has been saved yet.
        int dnevna = PlayerPrefs.GetInt("EnergijaSobaIgra", 90);
        energijaDnevnaSoba = dnevna;
        int kuhinja = PlayerPrefs.GetInt("EnergijaKuhinja", 85);
        energijaKuhinjaSoba = kuhinja;
        int kupatilo = PlayerPrefs.GetInt("EnergijaKupatilo", 49);
        energijaKupatiloSoba = kupatilo;
        float spavanje = PlayerPrefs.GetFloat("EnergijaSpavacaSoba", 10);
        energijaSpavacaSoba = spavanje;
        int cistoca = PlayerPrefs.GetInt("trenutnaVrednostCistoce", 25);
        trenutnaVrednostCistoce = cistoca;
        int cistocaZuba = PlayerPrefs.GetInt("trenutnaVrednostCistoceZuba", 25);
        trenutnaVrednostCistoceZuba = cistocaZuba;
        int krzno = PlayerPrefs.GetInt("trenutnaVrednostKrzna", 100);
        energijaKrznoSoba = krzno;
        int buveSacuvane = PlayerPrefs.GetInt("trenutnaVrednostBuve", 50);
        trenutnaVrednostBuve = buveSacuvane;
        int krpeljiSacuvani = PlayerPrefs.GetInt("trenutnaVrednostKrpelji", 50);
        trenutnaVrednostKrpelji = krpeljiSacuvani;
        // Fills the buttons immediately with the combined values, the same sums Update uses, so
        // the bars are correct before the first frame.
        dnevnaDugme.PodesiProgress(energijaDnevnaSoba);
        kuhinjaDugme.PodesiProgress(energijaKuhinjaSoba);
        kupatiloDugme.PodesiProgress(energijaKupatiloSoba + trenutnaVrednostCistoce + trenutnaVrednostCistoceZuba);
        spavacaDugme.PodesiProgress(energijaSpavacaSoba);
        krznoDugme.PodesiProgress(trenutnaVrednostBuve + trenutnaVrednostKrpelji);
    }

    // Use this for initialization
    void Start() {
        // pauza stays false until Start runs, so OnApplicationPause does nothing before the timer
        // and the offline catch-up have been set up.
        pauza = true;
        pranjeAktivno = false;
        //Brojimo sekunde i nakon odredjenog vremena smanjujemo energije za sve sobe
        InvokeRepeating("Tajmer", 1.0f, 1.0f);
        ProveriPosleVremenskePauze();


    }

    /// <summary>
    /// Records the entry time for notifications, applies every offline decay or gain, then
    /// re-evaluates all status flags. ProveriKuhinju must run before ProveriDnevnuSobu, because the
    /// latter clears the mini-game and coloring flags that this check reads. Hunger is skipped
    /// after a mini-game or coloring because ProveriDnevnuSobu already lowered it by the play time.
    /// </summary>
    void ProveriPosleVremenskePauze() {
        PlayerPrefs.SetString("VremeUlazaNotifikacije", DateTime.Now.ToBinary().ToString());

        if (!Konstante.odigraoMiniIgricu && !Konstante.igraoBojankice) {
            ProveriKuhinju();
        }

        ProveriDnevnuSobu();

        ProveriKupatilo();

        ProveriSpavacu();

        ProveriCistocu();

        ProveriCistocuZuba();

        ProveriVelicniuKrzna();

        ProveriBuve();

        ProveriKrpelje();

        ProveriEnergijuDnevna();
        ProveriEnergijuKuhinja();
        ProveriEnergijuKupatilo();
        ProveriEnergijuCistoce();
        ProveriEnergijuSpavanje();
        ProveriEnergijuCistoceZuba();
        ProveriEnergijuBuve();
        ProveriEnergijuKrpelji();
    }

    /// <summary>
    /// Each ProveriEnergiju* method turns a stat into a Konstante flag. Fun, hunger, bladder, sleep
    /// and teeth use a threshold of 10, and cleanliness, fleas and ticks use 5.
    /// </summary>
    void ProveriEnergijuDnevna() {
        if (energijaDnevnaSoba < 10) {
            Konstante.smorenJe = true;
        } else {
            Konstante.smorenJe = false;
        }
    }
    void ProveriEnergijuKuhinja() {
        if (energijaKuhinjaSoba < 10) {
            Konstante.gladanJe = true;
        } else {
            Konstante.gladanJe = false;
        }
    }
    void ProveriEnergijuKupatilo() {
        if (energijaKupatiloSoba < 10) {
            Konstante.pishkiMuSe = true;
        } else {
            Konstante.pishkiMuSe = false;
        }
    }
    void ProveriEnergijuSpavanje() {
        if (energijaSpavacaSoba < 10) {
            Konstante.umoranJe = true;
        } else {
            Konstante.umoranJe = false;
        }

        // When the pet is asleep and sleep is full, it wakes the pet and records that it was not
        // left sleeping, so the next launch adds no offline sleep.
        if (energijaSpavacaSoba >= 100 && Konstante.spavaAvatar) {
            Debug.Log("Probudi Avatara kad je energija puna");
            PlayerPrefs.SetString("OstavljenDaSpava", "ne");
            spavacaSoba.ProbudiAvataraKadJeEnergijaPuna();
        }
    }
    void ProveriEnergijuCistoce() {
        if (trenutnaVrednostCistoce < 5) {
            Konstante.prljavJe = true;
        } else {
            Konstante.prljavJe = false;
        }

        // Flies are shown only while the pet is dirty and salon mode is off.
        if (Konstante.prljavJe && !Konstante.aktivanModZaSalon) {
            muve.SetActive(true);
        } else {
            muve.SetActive(false);
        }
    }

    public void ProveriEnergijuBuve() {
        // Below 5 only the flag is set. At 5 or more the object is also hidden.
        if (trenutnaVrednostBuve < 5) {
            Konstante.imaBuve = true;
        } else {
            buve.SetActive(false);
            Konstante.imaBuve = false;
        }
    }
    public void ProveriEnergijuKrpelji() {
        if (trenutnaVrednostKrpelji < 5) {
            Konstante.imaKrpelje = true;
        } else {
            krpelji.SetActive(false);
            Konstante.imaKrpelje = false;
        }
    }
    void ProveriEnergijuCistoceZuba() {
        if (trenutnaVrednostCistoceZuba < 10) {
            Konstante.prljaviZubi = true;

        } else {
            Konstante.prljaviZubi = false;
        }
        // Writes teeth cleanliness to PlayerPrefs on every check, not only on save.
        PlayerPrefs.SetInt("trenutnaVrednostCistoceZuba", trenutnaVrednostCistoceZuba);
    }
    /// <summary>
    /// Fun after returning: a mini-game gives one point per 10 seconds played and coloring one per
    /// 20, with a matching loss of hunger and sleep. Otherwise fun decays by the time away, so 3600
    /// seconds at a 20-second interval lowers it by 180, which is clamped to 0.
    /// </summary>
    void ProveriDnevnuSobu() {
        if (Konstante.odigraoMiniIgricu) {
            float vremeIgranja = Time.time - Konstante.vremePaljenjaMiniIgrice;

            // Rounded to the nearest whole point. For example, 94 seconds of play gives 9.4, which
            // rounds to 9 points.
            int brojMinuta = Mathf.RoundToInt(vremeIgranja / 10.0f);
            DodajEnergijuDnevna(brojMinuta);
            SmanjiEnergijuKuhinja(brojMinuta);
            SmanjiEnergijuSpavanje(brojMinuta);
        } else if (Konstante.igraoBojankice) {
            float vremeIgranja = Time.time - Konstante.vremePaljenjaBojankice;

            int brojMinuta = Mathf.RoundToInt(vremeIgranja / 20.0f);
            DodajEnergijuDnevna(brojMinuta);
            SmanjiEnergijuKuhinja(brojMinuta);
            SmanjiEnergijuSpavanje(brojMinuta);
        } else {
            DateTime za = DateTime.Now;

            long temp = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz"));

            DateTime zaSTareVreme = DateTime.FromBinary(temp);

            TimeSpan razlikaVreme = za.Subtract(zaSTareVreme);
            int brojMinuta = (int)((int)razlikaVreme.TotalSeconds / sekundeZaSmanjenjeDnevna);
            SmanjiEnergijuDnevna(brojMinuta);
        }

        // Clears the return-from-game state so a later pause and resume falls back to wall-clock
        // decay.
        Konstante.igraoBojankice = false;
        Konstante.poceoMiniIgricu = false;
        Konstante.odigraoMiniIgricu = false;
        Konstante.brojacPartijaMiniGames = 0;
    }

    void ProveriKuhinju() {
        DateTime za = DateTime.Now;
        long temp = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz"));
        DateTime zaSTareVreme = DateTime.FromBinary(temp);
        TimeSpan razlikaVreme = za.Subtract(zaSTareVreme);
        // Whole intervals only. With a 20-second interval, 59 seconds away costs 2 points.
        int brojMinuta = (int)((int)razlikaVreme.TotalSeconds / sekundeZaSmanjenjeKuhinja);
        SmanjiEnergijuKuhinja(brojMinuta);
    }

    void ProveriKupatilo() {
        DateTime za = DateTime.Now;
        long temp = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz"));
        DateTime zaSTareVreme = DateTime.FromBinary(temp);
        TimeSpan razlikaVreme = za.Subtract(zaSTareVreme);
        int brojMinuta = (int)((int)razlikaVreme.TotalSeconds / sekundeZaSmanjenjeKupatilo);
        SmanjiEnergijuKupatilo(brojMinuta);
    }

    void ProveriSpavacu() {
        DateTime za = DateTime.Now;
        long temp = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz"));
        DateTime zaSTareVreme = DateTime.FromBinary(temp);

        TimeSpan razlikaVreme = za.Subtract(zaSTareVreme);
        // Sleep is restored offline only when the pet was left asleep. Any other stored text, or a
        // missing key, skips the gain.
        string jelSpava = PlayerPrefs.GetString("OstavljenDaSpava", "ne");

        if (jelSpava == "ne") {
            return;
        }
        // Float division keeps partial points. For example, 90 seconds at a 20-second interval
        // adds 4.5.
        float brojMinuta = (float)razlikaVreme.TotalSeconds / (float)sekundeZaPovecanjeSpavaca;
        DodajEnergijuSpavanje(brojMinuta);
    }
    void ProveriBuve() {
        DateTime za = DateTime.Now;
        long temp = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz"));
        DateTime zaSTareVreme = DateTime.FromBinary(temp);
        TimeSpan razlikaVreme = za.Subtract(zaSTareVreme);
        // Fleas and ticks fall at twice the fur rate. With sekundeZaPovecanjeKrzna at 20, the
        // divisor is 10, so 100 seconds away removes 10 points.
        int brojMinuta = (int)((int)razlikaVreme.TotalSeconds / (sekundeZaPovecanjeKrzna / 2));
        SmanjiEnergijuBuve(brojMinuta);
    }
    void ProveriKrpelje() {
        DateTime za = DateTime.Now;
        long temp = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz"));
        DateTime zaSTareVreme = DateTime.FromBinary(temp);
        TimeSpan razlikaVreme = za.Subtract(zaSTareVreme);
        int brojMinuta = (int)((int)razlikaVreme.TotalSeconds / (sekundeZaPovecanjeKrzna / 2));
        SmanjiEnergijuKrpelji(brojMinuta);
    }
    void ProveriCistocu() {
        DateTime za = DateTime.Now;
        long temp = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz"));
        DateTime zaSTareVreme = DateTime.FromBinary(temp);
        TimeSpan razlikaVreme = za.Subtract(zaSTareVreme);
        // Cleanliness loses half of the fur-interval count. For example, 100 seconds at 20 gives
        // 5, which halves to 2 in integer division.
        int brojMinuta = (int)((int)razlikaVreme.TotalSeconds / sekundeZaPovecanjeKrzna);
        SmanjiEnergijuCistoce(brojMinuta / 2);
    }
    void ProveriCistocuZuba() {
        DateTime za = DateTime.Now;
        long temp = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz"));
        DateTime zaSTareVreme = DateTime.FromBinary(temp);
        TimeSpan razlikaVreme = za.Subtract(zaSTareVreme);
        // Teeth lose one point per full hour away, and any remainder is dropped.
        int brojMinuta = (int)razlikaVreme.TotalHours;
        SmanjiEnergijuCistoceZuba(brojMinuta);
    }

    void ProveriVelicniuKrzna() {
        DateTime za = DateTime.Now;
        long temp = Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz"));
        DateTime zaSTareVreme = DateTime.FromBinary(temp);
        TimeSpan razlikaVreme = za.Subtract(zaSTareVreme);
        // Fur keeps growing by one point per fur interval spent away. The fur length shown on the
        // material stops growing past 100.
        int brojMinuta = (int)((int)razlikaVreme.TotalSeconds / sekundeZaPovecanjeKrzna);
        PovecajEnergijuKrzna(brojMinuta);
    }

    /// <summary>
    /// Exposes and resets the sleep counter, which Tajmer shares between gaining and losing sleep,
    /// so other code can restart the interval.
    /// </summary>
    public int VratiVrednostBrojacaDokSpava() {
        return brojacSekundiSpavaca;
    }
    public void ResetujBrojacZaSpavanje() {
        brojacSekundiSpavaca = 0;
    }

    /// <summary>
    /// Runs once per second through InvokeRepeating. Each counter runs independently, so stats with
    /// different intervals step on different ticks.
    /// </summary>
    void Tajmer() {
        brojacSekundiDnevna++;
        brojacSekundiKuhinja++;
        brojacSekundiKupatilo++;
        brojacSekundiSpavaca++;
        brojacSekundiKrzna++;

        // While the pet is being petted, the fun counter awards 3 points per interval when fun is
        // below 100 and raises fun, instead of lowering it.
        if (Konstante.mazisAvatara) {
            if (brojacSekundiDnevna >= sekundeZaPovecanjeDnevna) {
                brojacSekundiDnevna = 0;
                if (energijaDnevnaSoba < 100) {
                    levelKontroler.PovecajPoene(3);
                }
                PovecajDnevnuZa1();
            }
        } else {
            if (brojacSekundiDnevna >= sekundeZaSmanjenjeDnevna) {
                brojacSekundiDnevna = 0;
                SmanjiDnevnuZa1();
            }
        }

        if (brojacSekundiKuhinja >= sekundeZaSmanjenjeKuhinja) {
            brojacSekundiKuhinja = 0;
            SmanjiKuhinjuZa1();
        }
        if (brojacSekundiKupatilo >= sekundeZaSmanjenjeKupatilo) {
            brojacSekundiKupatilo = 0;
            SmanjiKupatiloZa1();
        }
        // Fur growth is paused in salon mode, and its counter keeps running until salon mode ends.
        if (brojacSekundiKrzna >= sekundeZaPovecanjeKrzna && !Konstante.aktivanModZaSalon) {
            brojacSekundiKrzna = 0;
            PovecajKrznoZa1ISmanjiBuveIKrpelje();
        }

        // The sleep counter either gains or loses sleep, depending on whether the pet is asleep.
        // Switching states keeps the count already built up.
        if (Konstante.spavaAvatar) {
            if (brojacSekundiSpavaca >= sekundeZaPovecanjeSpavaca) {
                brojacSekundiSpavaca = 0;
                PovecajSpavacuZa1();
            }
        } else {
            if (brojacSekundiSpavaca >= sekundeZaSmanjenjeSpavaca) {
                brojacSekundiSpavaca = 0;
                SmanjiSpavacuZa1();
            }
        }

    }

    /// <summary>
    /// One fur tick: fur grows by 1 up to 100 and fleas and ticks each drop by 1 down to 0. The
    /// material's fur length is fur divided by 3333.3333, so 100 gives the 0.03 cap and 0 turns
    /// hair shading off.
    /// </summary>
    void PovecajKrznoZa1ISmanjiBuveIKrpelje() {
        if (energijaKrznoSoba < 100) {
            energijaKrznoSoba = energijaKrznoSoba + 1;
        }
        float en = (float)(energijaKrznoSoba) / 3333.3333f;
        if (en > 0.03f) {
            en = 0.03f;
        }
        avatarMat.SetFloat("_FurLength", en);
        if (en > 0) {
            avatarMat.SetFloat("_HairShading", 0.1f);
        } else {
            avatarMat.SetFloat("_HairShading", 0);
        }
        if (trenutnaVrednostBuve > 0) {
            trenutnaVrednostBuve = trenutnaVrednostBuve - 1;
        }
        if (trenutnaVrednostKrpelji > 0) {
            trenutnaVrednostKrpelji = trenutnaVrednostKrpelji - 1;
        }

    }

    void SmanjiDnevnuZa1() {
        if (energijaDnevnaSoba > 0) {
            energijaDnevnaSoba = energijaDnevnaSoba - 1;
        }

        ProveriEnergijuDnevna();
    }

    /// <summary>
    /// Adds 3 per step despite the name, then caps the result. For example, 98 becomes 101, which
    /// is stored as 100.
    /// </summary>
    void PovecajDnevnuZa1() {
        if (energijaDnevnaSoba < 100) {
            energijaDnevnaSoba = energijaDnevnaSoba + 3;
        }

        if (energijaDnevnaSoba >= 100) {
            energijaDnevnaSoba = 100;
        }
        ProveriEnergijuDnevna();
    }

    void SmanjiKuhinjuZa1() {
        if (energijaKuhinjaSoba > 0) {
            energijaKuhinjaSoba = energijaKuhinjaSoba - 1;
        }
        ProveriEnergijuKuhinja();
    }

    /// <summary>
    /// Bladder and cleanliness both drop on the bathroom interval unless washing is in progress.
    /// The bounds after that keep bladder within 0–100.
    /// </summary>
    void SmanjiKupatiloZa1() {
        if (energijaKupatiloSoba > 0 && !pranjeAktivno) {
            energijaKupatiloSoba = energijaKupatiloSoba - 1;
        }
        if (trenutnaVrednostCistoce > 0 && !pranjeAktivno) {
            trenutnaVrednostCistoce = trenutnaVrednostCistoce - 1;
        }

        if (energijaKupatiloSoba < 0) {
            energijaKupatiloSoba = 0;
        }

        if (energijaKupatiloSoba >= 100) {
            energijaKupatiloSoba = 100;
        }
        ProveriEnergijuKupatilo();
        ProveriEnergijuCistoce();
    }

    void SmanjiSpavacuZa1() {
        if (energijaSpavacaSoba > 0) {
            energijaSpavacaSoba = energijaSpavacaSoba - 1;
        }
        ProveriEnergijuSpavanje();
    }
    /// <summary>
    /// Each sleep point gained while asleep also awards 1 point, but only below full.
    /// </summary>
    void PovecajSpavacuZa1() {
        if (energijaSpavacaSoba < 100) {
            energijaSpavacaSoba = energijaSpavacaSoba + 1;
            levelKontroler.PovecajPoene(1);
        }
        ProveriEnergijuSpavanje();
    }
    public void UsaoUDnevnu() {
    }
    public void UsaoUKuhinju() {
    }
    public void UsaoUKupatilo() {
    }
    public void UsaoUSpavacu() {
    }
    public void UsaoUSalon() {
    }
    // Update is called once per frame
    void Update() {

        // Each bar eases toward its target and updates the button only while the gap exceeds 0.01,
        // so settled bars stop calling PodesiProgress.
        if (Mathf.Abs(trenutnaVrednostDnevna - energijaDnevnaSoba) > 0.01f) {
            trenutnaVrednostDnevna = Mathf.Lerp(trenutnaVrednostDnevna, energijaDnevnaSoba, brzinaLerpa);
            dnevnaDugme.PodesiProgress(trenutnaVrednostDnevna);
        }

        if (Mathf.Abs(trenutnaVrednostKuhinja - energijaKuhinjaSoba) > 0.01f) {
            trenutnaVrednostKuhinja = Mathf.Lerp(trenutnaVrednostKuhinja, energijaKuhinjaSoba, brzinaLerpa);
            kuhinjaDugme.PodesiProgress(trenutnaVrednostKuhinja);
        }

        if (Mathf.Abs(trenutnaVrednostKupatilo - (energijaKupatiloSoba + trenutnaVrednostCistoce + trenutnaVrednostCistoceZuba)) > 0.01f) {
            trenutnaVrednostKupatilo = Mathf.Lerp(trenutnaVrednostKupatilo, energijaKupatiloSoba + trenutnaVrednostCistoce + trenutnaVrednostCistoceZuba, brzinaLerpa);
            kupatiloDugme.PodesiProgress(trenutnaVrednostKupatilo);
        }

        if (Mathf.Abs(trenutnaVrednostSpavaca - energijaSpavacaSoba) > 0.01f) {
            trenutnaVrednostSpavaca = Mathf.Lerp(trenutnaVrednostSpavaca, energijaSpavacaSoba, brzinaLerpa);
            spavacaDugme.PodesiProgress(trenutnaVrednostSpavaca);
        }

        if (Mathf.Abs(trenutnaVrednostSalona - (trenutnaVrednostBuve + trenutnaVrednostKrpelji)) > 0.01f) {
            trenutnaVrednostSalona = Mathf.Lerp(trenutnaVrednostSalona, trenutnaVrednostBuve + trenutnaVrednostKrpelji, brzinaLerpa);
            krznoDugme.PodesiProgress(trenutnaVrednostSalona);
        }

        // Keyboard shortcuts for fun, hunger, washing and sleep. Only one key is handled per frame
        // because of the else-if chain.
        if (Input.GetKeyUp(KeyCode.A)) {
            DodajEnergijuDnevna(5);
        } else if (Input.GetKeyUp(KeyCode.L)) {

        } else if (Input.GetKeyUp(KeyCode.S)) {
            DodajEnergijuKuhinja(5);
        } else if (Input.GetKeyUp(KeyCode.D)) {
            Opran();
        } else if (Input.GetKeyUp(KeyCode.F)) {
            DodajEnergijuSpavanje(5);
        }
    }

    /// <summary>
    /// Converts a fur length back to the 0–100 fur value, the inverse of the material scale. For
    /// example, 0.03 gives 100, and any result above 99 is forced to 100.
    /// </summary>
    public void SisaAvatara(float en) {
        float temp = en * 3333.3333f;
        if (temp > 99) {
            temp = 100;
        }
        energijaKrznoSoba = (int)temp;
    }

    public void ZavrsioSisanje(float en) {
        float temp = en * 3333.3333f;
        if (temp > 99) {
            temp = 100;
        }
        energijaKrznoSoba = (int)temp;
    }

    /// <summary>
    /// Caps fun at 100 and awards points equal to en clamped to 0–101, whether or not all of it
    /// fit. For example, 95 plus 10 stores 100 and awards 10.
    /// </summary>
    public void DodajEnergijuDnevna(int en) {
        energijaDnevnaSoba = energijaDnevnaSoba + en;
        if (energijaDnevnaSoba > 100) {
            energijaDnevnaSoba = 100;
        }
        if (energijaDnevnaSoba <= 100) {
            levelKontroler.PovecajPoene(Mathf.Clamp(en, 0, 101));
        }
        ProveriEnergijuDnevna();
    }

    public void SmanjiEnergijuDnevna(int en) {
        energijaDnevnaSoba = energijaDnevnaSoba - en;
        if (energijaDnevnaSoba < 0) {
            energijaDnevnaSoba = 0;
        }
        ProveriEnergijuDnevna();
    }

    public void DodajEnergijuKuhinja(int en) {
        energijaKuhinjaSoba = energijaKuhinjaSoba + en;
        if (energijaKuhinjaSoba > 100) {
            energijaKuhinjaSoba = 100;
        }
        if (energijaKuhinjaSoba <= 100) {
            levelKontroler.PovecajPoene(Mathf.Clamp(en, 0, 101));
        }
        ProveriEnergijuKuhinja();

        // A full stomach reports achievement 59, but only when an AchCounter object exists in the
        // scene.
        if (energijaKuhinjaSoba == 100 && GameObject.Find("AchCounter") != null) {
            AchCounter ach = GameObject.Find("AchCounter").GetComponent<AchCounter>();
            ach.IspunjenZadatak(59, 1, 59);
        }
    }

    public void SmanjiEnergijuKuhinja(int en) {
        energijaKuhinjaSoba = energijaKuhinjaSoba - en;
        if (energijaKuhinjaSoba < 0) {
            energijaKuhinjaSoba = 0;
        }
        ProveriEnergijuKuhinja();
    }
    /// <summary>
    /// Starts and stops the coroutine by name so PrekiniNuzdu can cancel it. If it is cancelled
    /// midway, the partial refill stays and no points are awarded.
    /// </summary>
    public void Pishkio() {
        StartCoroutine("Nuzda");
    }
    public void PrekiniNuzdu() {
        StopCoroutine("Nuzda");
    }
    /// <summary>
    /// After a 0.5-second delay, bladder moves toward 50 in ten half-second steps of razlika/10,
    /// then snaps to exactly 50 and awards razlika points. For example, 13 gives steps of 3 up to
    /// 43, then 50 and 37 points.
    /// </summary>
    IEnumerator Nuzda() {
        yield return new WaitForSeconds(.5f);
        int razlika = 50 - energijaKupatiloSoba;
        for (int i = 0; i < 10; i++) {
            yield return new WaitForSeconds(.5f);
            energijaKupatiloSoba = energijaKupatiloSoba + (razlika / 10);
            ProveriEnergijuKupatilo();
        }
        energijaKupatiloSoba = 50;
        levelKontroler.PovecajPoene(razlika);
        ProveriEnergijuKupatilo();
    }
    /// <summary>
    /// Awards 20 points only when ticks had reached infestation level, then resets them to 50.
    /// SkinuoBuve does the same for fleas.
    /// </summary>
    public void SkinuoKrpelje() {
        if (trenutnaVrednostKrpelji < 5) {
            levelKontroler.PovecajPoene(20);
        }
        trenutnaVrednostKrpelji = 50;
        ProveriEnergijuKrpelji();
    }

    public void SkinuoBuve() {
        if (trenutnaVrednostBuve < 5) {
            levelKontroler.PovecajPoene(20);
        }
        trenutnaVrednostBuve = 50;
        ProveriEnergijuBuve();
    }
    public void KrecePranje() {
        pranjeAktivno = true;
    }
    public void StaoPranje() {
        pranjeAktivno = false;
    }


    /// <summary>
    /// Finishing a wash also ends the washing freeze. Points are awarded only when cleanliness was
    /// below its full 25.
    /// </summary>
    public void Opran() {
        pranjeAktivno = false;
        if (trenutnaVrednostCistoce < 25) {
            levelKontroler.PovecajPoene(25);
        }
        trenutnaVrednostCistoce = 25;
        ProveriEnergijuCistoce();
    }

    /// <summary>
    /// Teeth earn points only below 22, so brushing nearly clean teeth resets them to 25 without a
    /// reward.
    /// </summary>
    public void OpraniZubi() {
        if (trenutnaVrednostCistoceZuba < 22) {
            levelKontroler.PovecajPoene(25);
        }
        trenutnaVrednostCistoceZuba = 25;
        ProveriEnergijuCistoceZuba();
        Debug.Log("Oprani Zubi" + trenutnaVrednostCistoceZuba);
    }

    public void SmanjiEnergijuKupatilo(int en) {
        energijaKupatiloSoba = energijaKupatiloSoba - en;
        if (energijaKupatiloSoba < 0) {
            energijaKupatiloSoba = 0;
        }
        ProveriEnergijuKupatilo();
        ProveriEnergijuCistoce();
    }
    public void SmanjiEnergijuBuve(int en) {
        trenutnaVrednostBuve = trenutnaVrednostBuve - en;
        if (trenutnaVrednostBuve < 0) {
            trenutnaVrednostBuve = 0;
        }
        ProveriEnergijuBuve();
    }
    public void SmanjiEnergijuKrpelji(int en) {
        trenutnaVrednostKrpelji = trenutnaVrednostKrpelji - en;
        if (trenutnaVrednostKrpelji < 0) {
            trenutnaVrednostKrpelji = 0;
        }
        ProveriEnergijuKrpelji();
    }

    public void SmanjiEnergijuCistoce(int en) {
        trenutnaVrednostCistoce = trenutnaVrednostCistoce - en;
        if (trenutnaVrednostCistoce < 0) {
            trenutnaVrednostCistoce = 0;
        }
        ProveriEnergijuCistoce();
    }
    public void SmanjiEnergijuCistoceZuba(int en) {
        trenutnaVrednostCistoceZuba = trenutnaVrednostCistoceZuba - en;
        if (trenutnaVrednostCistoceZuba < 0) {
            trenutnaVrednostCistoceZuba = 0;
        }
        ProveriEnergijuCistoceZuba();
    }

    /// <summary>
    /// Sleep is a float, so the points are the truncated gain. For example, 4.5 awards 4.
    /// </summary>
    public void DodajEnergijuSpavanje(float en) {
        energijaSpavacaSoba = energijaSpavacaSoba + en;
        if (energijaSpavacaSoba > 100) {
            energijaSpavacaSoba = 100;
        }
        if (energijaSpavacaSoba <= 100) {
            levelKontroler.PovecajPoene(Mathf.Clamp((int)en, 0, 101));
        }
        ProveriEnergijuSpavanje();
    }
    public void SmanjiEnergijuSpavanje(int en) {
        energijaSpavacaSoba = energijaSpavacaSoba - en;
        if (energijaSpavacaSoba < 0) {
            energijaSpavacaSoba = 0;
        }
        ProveriEnergijuSpavanje();
    }
    /// <summary>
    /// Adds without capping the fur value, but the material's fur length still stops at 0.03.
    /// </summary>
    public void PovecajEnergijuKrzna(int arg) {
        energijaKrznoSoba = energijaKrznoSoba + arg;
        float en = (float)(energijaKrznoSoba) / 3333.3333f;
        if (en > 0.03f) {
            en = 0.03f;
        }
        avatarMat.SetFloat("_FurLength", en);
        if (en > 0) {
            avatarMat.SetFloat("_HairShading", 0.1f);
        } else {
            avatarMat.SetFloat("_HairShading", 0);
        }
    }
    /// <summary>
    /// The sleep potion fills sleep to 100 and awards 20 points only when sleep was not already
    /// full. The effect object is optional.
    /// </summary>
    public void PopioPotionEnergijaSpavanje() {
        if (sleepEfekat != null) {
            sleepEfekat.SetActive(true);
        }
        if (energijaSpavacaSoba < 100) {
            levelKontroler.PovecajPoene(20);
        }
        energijaSpavacaSoba = 100;
        ProveriEnergijuSpavanje();

    }
    /// <summary>
    /// The hunger potion empties the stomach stat to 0 and always awards 20 points.
    /// </summary>
    public void PopioPotionHungry() {
        if (hungryEfekat != null) {
            hungryEfekat.SetActive(true);
        }

        energijaKuhinjaSoba = 0;
        levelKontroler.PovecajPoene(20);
        ProveriEnergijuKuhinja();


    }
    public void PopioPotionSize() {
        if (sizeEfekat != null) {
            sizeEfekat.SetActive(true);
        }
    }

    /// <summary>
    /// Going to background saves stats, the sleep state and notifications. Coming back applies the
    /// time away and clears old notifications. This works only after Start has set pauza.
    /// </summary>
    void OnApplicationPause(bool paused) {
        if (pauza) {
            if (paused) {
                SacuvajEnergijeIvremeIzlaz();
                if (Konstante.spavaAvatar) {
                    PlayerPrefs.SetString("OstavljenDaSpava", "da");
                } else {
                    PlayerPrefs.SetString("OstavljenDaSpava", "ne");
                }
                PlayerPrefs.Save();
                kontrolaNotif.ZakaziSveNotifikacije();
            } else {
                ProveriPosleVremenskePauze();
                Konstante.poceoMiniIgricu = false;
                Konstante.odigraoMiniIgricu = false;
                Konstante.moguNotifikacije = true;
                kontrolaNotif.ObrishiStareNotifikacije();
            }
        }
    }

    /// <summary>
    /// Read-only accessors for other components. The Sekunde* ones return the step intervals,
    /// including the sleep interval chosen in Awake.
    /// </summary>
    public int VratiEnergijuCistoceZuba() {
        return trenutnaVrednostCistoceZuba;
    }
    public int VratiEnergijuCistoce() {
        return trenutnaVrednostCistoce;
    }
    public int VratiEnergijuDnevna() {
        return energijaDnevnaSoba;
    }
    public int VratiEnergijuKuhinja() {
        return energijaKuhinjaSoba;
    }
    public int VratiEnergijuKupatilo() {
        return energijaKupatiloSoba;
    }
    public float VratiEnergijuSpavaca() {
        return energijaSpavacaSoba;
    }
    public int VratiEnergijuSalonSoba() {
        return energijaKrznoSoba;
    }
    public int VratiEnergijuKrpelja() {
        return trenutnaVrednostKrpelji;
    }
    public int VratiEnergijuBuve() {
        return trenutnaVrednostBuve;
    }
    public int VratiSekundeSmanjenjeDnevna() {
        return sekundeZaSmanjenjeDnevna;
    }
    public int VratiSekundeSmanjenjeKuhinja() {
        return sekundeZaSmanjenjeKuhinja;
    }

    public int VratiSekundeSmanjenjeKupatilo() {
        return sekundeZaSmanjenjeKupatilo;
    }

    public int VratiSekundeSmanjenjeSpavaca() {
        return sekundeZaSmanjenjeSpavaca;
    }
    public int VratiSekundePovecanjeSpavaca() {
        return sekundeZaPovecanjeSpavaca;
    }

    public int VratiSekundePovecanjeKrzna() {
        return sekundeZaPovecanjeKrzna;
    }
}
