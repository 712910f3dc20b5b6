using UnityEngine;
using System.Collections;

[System.Serializable]
public class kontrolaEkrana : MonoBehaviour
{
    #region public Fields
    public GameObject[] ekraniSvi;
    public kontrolaMajmuni glavnaKontrola;
    public kontrolaZvukaMajmuni pustiZvuk;
    public GameObject shakeEfekat;
    public GameObject dimGoreEfekat;
    public GameObject dimDoleEfekat;
    #endregion

    #region private Fields
    private bool podesiEkran;
    #endregion

    #region AwakeStartFuncion
    void Awake()
    {
        // The time scale is restored in case a previous scene left the game slowed or paused.
        Time.timeScale = 1.0f;
        Screen.orientation = ScreenOrientation.Portrait;
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PodesiOrjentaciju("portret");
        }
    }

    void Start()
    {
		if (PlayerPrefs.GetInt("MuzikaOn", 1) == 1) 				//MUZIKA 12.05.2017
		{
            AudioListener.volume = 1.0f;                            // Podesimo game da muzika svira
			Konstante.muzika = true;								//MUZIKA 12.05.2017
		}
		else                                                        // Ukoliko na Settingsu nismo ukljucili muziku za ostale igre, nema je ni za ove igre
		{
			AudioListener.volume = 0.0f;                            // Podesimo game da muzika ne svira
			Konstante.muzika = false;								//MUZIKA 12.05.2017
		}

        // Reklame za 2 boolean u konstantama koji je podrazumevano na false
        // Nije pustio reklamu na početku Mini-Games
        Konstante.odgledaoVideoMiniIgre = false;
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame", "minigames");
        }

        // Static flags survive a level load, so every one is reset here before the screens are
        // chosen.
        kontrolaMajmuni.pauza = false;
        kontrolaMajmuni.krajIgre = false;
        kontrolaMajmuni.gamePlay = false;
        kontrolaMajmuni.aktivnaBomba = false;
        kontrolaMajmuni.blokirajPucanje = false;
        kontrolaMajmuni.aktivnoSmanjivanje = false;
        kontrolaMajmuni.scoreBroj = 0;
        kontrolaMajmuni.coinsBroj = 0;
        kontrolaMajmuni.prviUdario = false;
        kontrolaMajmuni.zastaniStartStop = false;
        kontrolaMajmuni.KretanjeMajmuna = false;
        kontrolaMajmuni.animacijaZaKrajIgre = false;


        podesiEkran = false;
        // izbaci sve zvukove sta su bili u loop-ovima ako ih ima
        if(pustiZvuk != null)
            pustiZvuk.ZaustaviZvuk(4);

        if (pustiZvuk != null)
            pustiZvuk.Zvuci[0].GetComponent<AudioSource>().pitch = 1.0f;	// postavi da zvuk na klik bude podrazumevan
        if (pustiZvuk != null)
            pustiZvuk.Zvuci[0].GetComponent<AudioSource>().volume = 1.0f;   // postavi da zvuk na klik bude podrazumevan
        if (pustiZvuk != null)
            pustiZvuk.PustiLoop(0);                                         // zvuk u petlji

        // A restart from the pause or game-over screen goes straight to gameplay (screen 3);
        // otherwise screen 0 opens.
        if (!kontrolaMajmuni.restart)
        {
            UpaliEkran(0);
        }
        else
        {
            // sve se iskljuci prvo
            kontrolaMajmuni.restart = false;
            kontrolaMajmuni.pauza = false;
            kontrolaMajmuni.krajIgre = false;
            kontrolaMajmuni.tutorijal = false;
            kontrolaMajmuni.gamePlay = true;
            UpaliEkran(3);  // pokreni game
        }
    }
    #endregion

    #region Preko ovih se pale novi ekrani
    public void UpaliNoviEkran(int arg)
    {
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame", "minigames");
        }
        // If a video is available and the game has not been bought, screen 4 is offered instead of
        // the game over. The wait is 1.5 s while a bomb is active and 0.1 s otherwise.
        if (Konstante.imaVideoReklame && !PlayerPrefs.HasKey("KupioIgru"))     //ovde se uvodi da video reklame da jednom diplayuje
        {
            kontrolaMajmuni.blokirajPucanje = true;
            if (pustiZvuk != null)
                pustiZvuk.Zvuci[0].GetComponent<AudioSource>().pitch = 1.0f;	// postavi da zvuk na klik bude podrazumevan
            if (pustiZvuk != null)
                pustiZvuk.PustiZvuk(4);
            
            if (kontrolaMajmuni.aktivnaBomba)
            {
                StartCoroutine(UpaliEkranSaKasnjenjem(1.5f, 4));
            }
            else
            {
                StartCoroutine(UpaliEkranSaKasnjenjem(0.1f, 4));
            }
                
        }
        else
        {
            // Only arg 1 triggers game over, and podesiEkran makes this run once per scene load.
            if (arg == 1 && !podesiEkran)
            {
                glavnaKontrola.Promasen();
                podesiEkran = true;
                Debug.Log("******** Kraj Igre ******** ");
                kontrolaMajmuni.krajIgre = true;
                glavnaKontrola.KretanjeMajmunaAnim(false);
                glavnaKontrola.KrajIgreAnimacija();
                StartCoroutine(UpaliEkranSaKasnjenjem(2.0f, 1));            //ovaj deo pokrece kraj igre i ide na ekran sa kajnjem
                if (pustiZvuk != null)
                    pustiZvuk.Zvuci[0].GetComponent<AudioSource>().pitch = 1.0f;	// postavi da zvuk na klik bude podrazumevan
                if (pustiZvuk != null)
                    pustiZvuk.PustiZvuk(4);
                
            }
        }
    }
    #endregion

    #region Kraj Igre

    // Prvobitna funkcija za kraj igre
    public void KrajIgreMajmuni()
    {
        // podesiEkran is shared with UpaliNoviEkran, so the game over runs only once whichever
        // path gets there first.
        if (!podesiEkran)
        {
            // Activating screen 3 first hides the revive screen before the 2 s game-over delay.
            UpaliEkran(3);  // Ugasi i ovdje i pusti game
            glavnaKontrola.Promasen();
            podesiEkran = true;
            Debug.Log("******** Kraj Igre ******** ");
            kontrolaMajmuni.krajIgre = true;
            glavnaKontrola.KretanjeMajmunaAnim(false);
            glavnaKontrola.KrajIgreAnimacija();
            StartCoroutine(UpaliEkranSaKasnjenjem(2.0f, 1));
        }
    }
    #endregion
    #region Settings/Rad ekrana
    private IEnumerator UpaliEkranSaKasnjenjem(float arg, int kojiEkran)
    {
        yield return new WaitForSeconds(arg);
        // Both dim effects are turned off just before the delayed screen appears.
        dimGoreEfekat.SetActive(false);
        dimDoleEfekat.SetActive(false);
        UpaliEkran(kojiEkran);
    }

    // Ugasi sve ekrane i pusti onaj koji treba da bude
    public void UpaliEkran(int arg)
    {
        for (int i = 0; i < ekraniSvi.Length; i++)
        {
            // Index 0 is switched on without hiding the others; any other index shows only that
            // screen. An index outside the array turns every screen off.
            if (i == arg)
            {
                ekraniSvi[i].SetActive(true);
            }
            else if (arg != 0)
            {
                ekraniSvi[i].SetActive(false);
            }
        }
    }
    #endregion

    #region Odgledao video Desavanja
    public void OdgledaoVideoMajmuni()
    {
        // After a watched video, the game still goes to game over; only the flag marks that the
        // video was watched.
        Konstante.odgledaoVideoMiniIgre = true;
        KrajIgreMajmuni();  // Ovaj je biti obavljen posle reklame
        // Pozivano u Komunikacija gde se nalazi video reklama
    }
    #endregion
}
