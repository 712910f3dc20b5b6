/*
 * Connects the Unity game to its Android host activity and keeps one object alive across scenes
 * for that purpose. Start sets up saved values, the session counter and sound or notification
 * flags, then sends a series of requests to the activity. It also schedules a 3-second fallback
 * that opens the game if PodesiJezik and UpaliIgru have not already run. Outgoing calls go through
 * PozoviEclipse or RazneFunkcije, which invoke a Java method by name on the current activity. The
 * public single-string methods store what they receive in Konstante static fields or PlayerPrefs
 * keys, or pass rewards to scene objects that GameObject.Find locates by name.
 */
using UnityEngine;
using System.Collections;


public class Komunikacija : MonoBehaviour {

    /// <summary>
    /// Set by both PodesiJezik and UpaliIgru. Once either has run, UcitajGlavnuScenuIzUnity does
    /// nothing, so the scheduled fallback cannot activate the objects a second time.
    /// </summary>
    private bool poceoUcitavanjeScene;
    /// <summary>
    /// Static, so it keeps its value across scene loads and across instances. The level-2 block in
    /// OnLevelWasLoaded therefore runs at most once per process.
    /// </summary>
    public static bool inicijalnoProsao = false;

    void Start() 
    {
        // Runs before every other PlayerPrefs read or write in Start, and later steps depend on
        // saved keys.
        PlayerPrefs.UcitajListu();
        // Keeps this object through scene loads, so OnLevelWasLoaded, OnApplicationPause and the
        // coroutines keep working after other scenes open.
        DontDestroyOnLoad(gameObject);
        OtkaziNotifikacije();
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // pauza must be true for OnApplicationPause to do anything. pozvanInApp starts false, so
        // the first long absence can still request a resume ad.
        pauza = true;
        pozvanInApp = false;
        // On first launch this writes TrenutniLevel, MuzikaOn, NotificationOn and the starting
        // currency before ProveraDozvola reads the sound and notification keys.
        PodesiNaPocetku();
        ProveriNet();
        ProveraDozvola();
        PodesiShopInstalirane();

		// Invoked by name after 3 seconds. It only acts if neither PodesiJezik nor UpaliIgru has
		// run yet. It passes "Engleski" and an argument other than "pali", so upaliVolumeEkran
		// ends up false.
		Invoke("UcitajGlavnuScenuIzUnity", 3.0f);
        PozoviEclipse("PokrenutUnityZaPaljenjeIgre", "ssss");
        // Writes the two native-ad image files and sends their paths to the activity.
        PodesiPutanjeZaNativeAd();

    }

    /// <summary>
    /// Activated by PodesiJezik, while loader is activated by UpaliIgru. Both must be assigned in
    /// the Inspector, or SetActive throws a NullReferenceException.
    /// </summary>
    public GameObject xmlObjekat;
    public GameObject loader;

    /// <summary>
    /// level is the build index. Index 2 is the scene whose reward dialog OdgledaoVideoReklame also
    /// uses. The video-ad check and the "PokrenutUnity" call happen only on the first load of that
    /// scene.
    /// </summary>
    void OnLevelWasLoaded(int level)
    {
        if ((level == 2) && (!inicijalnoProsao)){
            ProveriVideoReklame("sss");
            inicijalnoProsao = true;
            Debug.LogWarning("OtvorioGlavnuScenu");
            PozoviEclipse("PokrenutUnity", "ssss");
        }
    }

    /// <summary>
    /// Only the exact string "atest" turns the flag on. Any other value, including null, turns it
    /// off.
    /// </summary>
    public void PodesavamABTest(string arg){
        if (arg == "atest")
        {
            Konstante.ATest = true;
        }else
        {
            Konstante.ATest = false;
        }

    }

	void UcitajGlavnuScenuIzUnity()
	{
        if(!poceoUcitavanjeScene)
        {
            Debug.Log("***************** UcitajGlavnuScenuIzUnity *************** ");
            PodesiJezik ("Engleski");
            UpaliIgru ("sadsa");
        }
	}
    
    /// <summary>
    /// The language is saved only when no "jezik" key exists, so later calls with a different value
    /// leave the first saved language unchanged. RazneFunkcije and TwitterShareSlike read this key,
    /// falling back to "Engleski".
    /// </summary>
    public void PodesiJezik(string jezik)
    {
        poceoUcitavanjeScene = true;
        Debug.Log("***************** PODESSAVAM JEZIK IZ ECLIPSA *************** " +  jezik);

        //KONACNO PODESAVANJE JEZIKA IZ IGRICE
        if (!PlayerPrefs.HasKey("jezik"))
        {
            PlayerPrefs.SetString("jezik", jezik);
        }

        xmlObjekat.SetActive(true);
    }

    /// <summary>
    /// upaliVolumeEkran is true only when pom is "pali" and Sesija is not 1. Because the first
    /// launch stores Sesija as 1, the volume screen never appears in the first session but can
    /// appear from the second on.
    /// </summary>
    public void UpaliIgru(string pom)
    {
        poceoUcitavanjeScene = true;
        Konstante.moguNotifikacije = true;
        if(pom == "pali")
        {
                if(PlayerPrefs.GetInt("Sesija") != 1){
                    Konstante.upaliVolumeEkran = true;
                }else{
                    Konstante.upaliVolumeEkran = false;
                }
        }else{
            Konstante.upaliVolumeEkran = false;
        }
        Debug.Log("***************** PALIM LOADER IZ ECLIPSA***************");
        loader.SetActive(true);
    }

    // PODESAVANSJE NA POCETKU IGRICE ***********************************
    void PodesiNaPocetku()
    {
       Debug.Log("***************** PODESSAVAM NA POCETKU ***************");
        
        // The session counter counts up and stops at 4. Starting from a missing key it goes 0→1,
        // then 2, 3, 4, and stays at 4 after that.
        int sesija = PlayerPrefs.GetInt("Sesija", 0);
        int sesijaNova = sesija;
        if (sesija != 4) { sesijaNova = sesija + 1; }
        PlayerPrefs.SetInt("Sesija", sesijaNova);
        // The PrviPut key marks that first-run setup is done. Its presence alone matters, so this
        // block runs once for each set of saved data.
        if(!PlayerPrefs.HasKey("PrviPut")){

            TutorijalGlavnaScena.tutorijalAktivan = true;
            PlayerPrefs.SetString("PrviPut", "sad");

            //novaa korekcija da se uvek pali Music i notifikacije na startu
            PlayerPrefs.SetInt("TrenutniLevel", 1);

            PlayerPrefs.SetInt("MuzikaOn", 1);
            PlayerPrefs.SetInt("NotificationOn", 1);

            // ToShortDateString formats with the current culture, so the stored text follows the
            // device's date format.
            System.DateTime ObjDate = System.DateTime.Now;
            string datum = ObjDate.ToShortDateString();
            PlayerPrefs.SetString("datumRodjenja", datum);

            // In test mode both currencies start at 100000 instead of 100 coins and 2 diamonds.
            if(!Konstante.testMode){
                PlayerPrefs.SetInt("brojKoina", 100);
                PlayerPrefs.SetInt("brojDijamanata", 2);
            }else{
                PlayerPrefs.SetInt("brojKoina", 100000);
                PlayerPrefs.SetInt("brojDijamanata", 100000);
            }

            PlayerPrefs.SetString ("OstavljenDaSpava", "ne");
        }else
        {
            TutorijalGlavnaScena.tutorijalAktivan = false;
        }
       
    }

    // PROVERAVA DOZVOLE IGRICE
    void ProveraDozvola()
    {
        // A missing key counts as on because of the default 1. Any stored value other than 1
        // counts as off.
        if (PlayerPrefs.GetInt("NotificationOn", 1) == 1) { Konstante.notifDozvojene = true; }
        else{ Konstante.notifDozvojene = false; }


        // AudioListener.volume is global, so 0 mutes all game audio, not just music.
        if (PlayerPrefs.GetInt("MuzikaOn", 1) == 1) 
        {
            AudioListener.volume = 1;
            Konstante.muzika = true;
        }
        else{ 
        
            AudioListener.volume = 0;
            Konstante.muzika = false;
        }
    }
        
    //CHARTBOOST FUNKCIJE ************************************************************

    public void Prikazan_Chartboost(string pom){
        // Only the exact string "prikazan" sets the flag.
        if (pom == "prikazan") {
            Konstante.Chartboost = true;
        } else{
            Konstante.Chartboost = false;
        }

    }

    public void SkloniChartboost(){
        PozoviEclipse("SkloniChartboost", "sss");
    }

    // REKLAME INTERSTITIAL I CHARTBOOST ***************************************************

    public void Reklame(string arg){

        Debug.Log ("Reklame iz Unitija sa arg: " + arg);
        // Once BlokirajReklame exists, which KupioInApp writes, no ad request is sent.
        // moguNotifikacije is cleared only when a request actually goes out.
        if (!PlayerPrefs.HasKey ("BlokirajReklame")) {
			Debug.Log ("Reklame iz Unitija sa arg: " + arg);
			Konstante.moguNotifikacije = false;
			PozoviEclipse ("Reklame", arg);
		}
        
    }

    public void ProveriVideoReklame(string arg){
        PozoviEclipse("ProveraVideoReklama", arg);
    }

    /// <summary>
    /// Only the exact string "ima" counts as video available.
    /// </summary>
    public void ProverioVideoReklame(string arg){
        if(arg == "ima")
        {
            Konstante.imaVideoReklame = true;
        }else{
            Konstante.imaVideoReklame = false;
        }
    }

    /// <summary>
    /// Remembers whether the last PustiVideoReklame call used "kutija". OdgledaoVideoReklame reads
    /// it to pick the alternating reward path.
    /// </summary>
    private bool videoIzKutije;

    /// <summary>
    /// A "kutija" request leaves pustioVideoMiniIgre at its previous value. The Flurry event name
    /// joins the argument directly, for example "PustaVideoReklameminigames".
    /// </summary>
    public void PustiVideoReklame(string arg){
        videoIzKutije = false;
        if(arg == "minigames")
        {
            Konstante.pustioVideoMiniIgre = true;
        }else if(arg == "kutija")
        {
            videoIzKutije = true;
        }else
        {
            Konstante.pustioVideoMiniIgre = false;
        }
        Konstante.moguNotifikacije = false;
        PozoviEclipse("PustiVideoReklame", arg);
        LogujFlurryDogadjaj("PustaVideoReklame" + arg);
    }

    /// <summary>
    /// Sends the finished-video result based on the build index of the loaded scene. Index 2 opens
    /// the reward dialog, and the other listed indices send a named message to a named object. A
    /// scene not listed here gets no reward and no log entry.
    /// </summary>
    public void OdgledaoVideoReklame(string arg){

      if (Application.loadedLevel == 2)
        {
            if(videoIzKutije)
            {
                // For box videos the reward alternates by count. At count 0 the player gets coins
                // from dobitakCoinShop[1] and the count becomes 1. At count 1 the player gets
                // diamonds from dobitakDijmantiShop[1] and the count becomes 2. The count rises
                // even when the controller object is not found.
                if (Konstante.brojOdgledanihVideoPoSesiji%2 == 0)
                {
                //uzmi coine
                    if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
                    {
                        // The null check skips the reward when no KontrolaProtokaKrozEkrane object
                        // is in the scene. The result of GetComponent is used without a check.
                        GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>().PodesiRewardDijalog(true, Konstante.dobitakCoinShop[1]);
                    }
                }else
                {
                //uzmi dijamante
                    if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
                    {
                        GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>().PodesiRewardDijalog(false, Konstante.dobitakDijmantiShop[1]);
                    }
                }
                Konstante.brojOdgledanihVideoPoSesiji++;
            }else
            {
                // For videos not from the box, KoinPonuda chooses coins or diamonds. Both use
                // index 1 of the reward tables, the same index the box videos use.
                if(Konstante.KoinPonuda)
                {
                    if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
                    {
                        GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>().PodesiRewardDijalog(true, Konstante.dobitakCoinShop[1]);
                    }
                }else
                {
                    //uzmi dijamante
                    if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
                    {
                        GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>().PodesiRewardDijalog(false, Konstante.dobitakDijmantiShop[1]);
                    }
                }
            }


            // Logged only in scene 2, after the reward branch has run.
            LogujFlurryDogadjaj("OdgledaoVideo" + arg + " na nivou: " + Konstante.level);
        }
        else if (Application.loadedLevel == 9)
        {
            //SMASH CAKE
            LogujFlurryDogadjaj("OdgledaoVideo: " + arg + " CatchTheCake");
            if (GameObject.Find("EkraniMajmuni") != null)
            {
                // SendMessage calls the named method on that object's components. With the default
                // options, Unity logs an error if no component has that method.
                GameObject.Find("EkraniMajmuni").SendMessage("OdgledaoVideoMajmuni");
            }
        }else if (Application.loadedLevel == 5)
        {
            //SPIKES
            LogujFlurryDogadjaj("OdgledaoVideo: " + arg + " Spikes");
            if (GameObject.Find("SveRibe") != null)
            {
                GameObject.Find("SveRibe").SendMessage("OdgledaoVideoSpikes");
            }
        }
        else if (Application.loadedLevel == 3)
        {
            //Flappy
            LogujFlurryDogadjaj("OdgledaoVideo: " + arg + " Flappy");
            if (GameObject.Find("Kontrola") != null)
            {
                GameObject.Find("Kontrola").SendMessage("OdgledaoFlappyVideo");
            }
        }else if (Application.loadedLevel == 8)
        {
            //JumpingForFood
            LogujFlurryDogadjaj("OdgledaoVideo: " + arg + " Jumping");
            if (GameObject.Find("kobeGlavni") != null)
            {
                GameObject.Find("kobeGlavni").SendMessage("Ozivi");
            }
        }else if (Application.loadedLevel == 6)
        {
            //Snake
            LogujFlurryDogadjaj("OdgledaoVideo: " + arg + " Snake");
            if (GameObject.Find("KontrolaProtokaKrozEkraneZmija") != null)
            {
                GameObject.Find("KontrolaProtokaKrozEkraneZmija").SendMessage("Ozivi");
            }
        }else if(Application.loadedLevel == 12)
        {
            //CatchthePet chicken
            LogujFlurryDogadjaj("OdgledaoVideo: " + arg + " CatchThePet");
            if (GameObject.Find("3ReviveDialogChickenLevel") != null)
            {
                // This receiver is the only one that gets an argument with its message.
                GameObject.Find("3ReviveDialogChickenLevel").SendMessage("VideoCompleted", "sss");
            }
        }else if(Application.loadedLevel == 7)
        {
            //WatchOut
            LogujFlurryDogadjaj("OdgledaoVideo: " + arg + " WatchOut");
            if (GameObject.Find("Kontrola") != null)
            {
                GameObject.Find("Kontrola").SendMessage("OdgledaoVideoWatchOut");
            }
        }else if(Application.loadedLevel == 10)
        {
            //PuffPuff Smash
            LogujFlurryDogadjaj("OdgledaoVideo: " + arg + " Smash");
            if (GameObject.Find("GlavnaKontrola") != null)
            {
                GameObject.Find("GlavnaKontrola").SendMessage("OdgledaoVideoSmash");
            }
        }else if(Application.loadedLevel == 14)
        {
            //TapTheColor
            LogujFlurryDogadjaj("OdgledaoVideo: " + arg + " TapTheColor");
            if (GameObject.Find("HolderTapTheColor") != null)
            {
                GameObject.Find("HolderTapTheColor").SendMessage("OdgledaoTapTheColorVideo");
            }
        }
    }

    /// <summary>
    /// Sound is changed only when music is enabled, so a player who muted the game stays muted
    /// before and after a video.
    /// </summary>
    public void UgasiZvukZaVideoReklame(string arg){
        if(Konstante.muzika){
            AudioListener.volume = 0;
        }
    }
    public void UpaliZvukZaVideoReklame(string arg){
        if(Konstante.muzika){
            AudioListener.volume = 1;
        }
        
    }

    /// <summary>
    /// Gates all of OnApplicationPause. It is set to true in Start.
    /// </summary>
    private bool pauza;


    //IN-APP KUPOVINA *****************************************************
    public void CenaSpecialOfferCoini(string arg)
    {
        // These setters store the received text as is, with no parsing.
        Konstante.cenaSpecialOfferC = arg;
    }

    public void PaketKoini1(string arg)
    {
        Konstante.paketC1 = arg;
    }

    public void PaketKoini2(string arg)
    {
        Konstante.paketC2 = arg;
    }


    public void PaketKoini3(string arg)
    {
        Konstante.paketC3 = arg;
    }


    public void PaketKoini4(string arg)
    {
        Konstante.paketC4 = arg;
    }


    public void PaketKoini5(string arg)
    {
        Konstante.paketC5 = arg;
    }


    public void CenaSpecialOfferDijmanti(string arg)
    {
        Konstante.cenaSpecialOfferD = arg;
    }


    public void PaketDijamtni1(string arg)
    {
        Konstante.paketD1 = arg;
    }


    public void PaketDijamtni2(string arg)
    {
        Konstante.paketD2 = arg;
    }


    public void PaketDijamtni3(string arg)
    {
        Konstante.paketD3 = arg;
    }

    public void PaketDijamtni4(string arg)
    {
        Konstante.paketD4 = arg;
    }

    public void PaketDijamtni5(string arg)
    {
        Konstante.paketD5 = arg;
    }


   
    /// <summary>
    /// Set when a purchase starts so that returning from the purchase flow does not trigger the
    /// resume ad. OnApplicationPause clears it on every resume.
    /// </summary>
    private bool pozvanInApp;

	public void InAppKupovina(string arg)
	{
        pozvanInApp = true;
		PozoviEclipse("KupiConsumableInApp", arg);
	}

	/// <summary>
	/// BlokirajReklame is written before the argument is checked, so any purchase callback, even
	/// one with an unmatched argument, turns off later Reklame requests.
	/// </summary>
	public void KupioInApp(string arg)
	{
		//BRISANJE REKLAMA STA MU TREBA
		PlayerPrefs.SetString ("BlokirajReklame", "sss");

		// Index mapping for purchases: special offers use [0] and packages 1 to 5 use [2] to [6].
		// Index 1 is used by video rewards. true in PodesiRewardDijalog means coins and false
		// means diamonds.
		if(arg == "SpecialOfferKoini"){
			//ovde dokodam koiner
			if (GameObject.Find("KontrolaProtokaKrozEkrane") != null) {
				GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>().PodesiRewardDijalog(true, Konstante.dobitakCoinShop[0]);
			}

		}else if(arg == "PaketKoini1"){
			//ovde dokodam koiner
			if (GameObject.Find("KontrolaProtokaKrozEkrane") != null) {
				GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>().PodesiRewardDijalog(true, Konstante.dobitakCoinShop[2]);
			}

		}else if(arg == "PaketKoini2"){
			//ovde dokodam coine
			if (GameObject.Find("KontrolaProtokaKrozEkrane") != null) {
				GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>().PodesiRewardDijalog(true, Konstante.dobitakCoinShop[3]);
			}
		}

		else if(arg == "PaketKoini3"){
			//ovde dokodam coini
			if (GameObject.Find("KontrolaProtokaKrozEkrane") != null) {
				GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>().PodesiRewardDijalog(true, Konstante.dobitakCoinShop[4]);
			}
		}

		else if(arg == "PaketKoini4"){
			//ovde dokodam coini
			if (GameObject.Find("KontrolaProtokaKrozEkrane") != null) {
				GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>().PodesiRewardDijalog(true, Konstante.dobitakCoinShop[5]);
			}
		}else if(arg == "PaketKoini5"){
			//ovde dokodam coini
			if (GameObject.Find("KontrolaProtokaKrozEkrane") != null) {
				GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>().PodesiRewardDijalog(true, Konstante.dobitakCoinShop[6]);
			}
		}else if(arg == "SpecialOfferDijamanti"){
			//ovde dokodam dijmanti
			if (GameObject.Find("KontrolaProtokaKrozEkrane") != null) {
				GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>().PodesiRewardDijalog(false, Konstante.dobitakDijmantiShop[0]);
			}

		}else if(arg == "PaketDijamtni1"){
			//ovde dokodam dijamante
			if (GameObject.Find("KontrolaProtokaKrozEkrane") != null) {
				GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>().PodesiRewardDijalog(false, Konstante.dobitakDijmantiShop[2]);
			}
		}else if(arg == "PaketDijamtni2"){
			//ovde dokodam dijamante
			if (GameObject.Find("KontrolaProtokaKrozEkrane") != null) {
				GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>().PodesiRewardDijalog(false, Konstante.dobitakDijmantiShop[3]);
			}
		}else if(arg == "PaketDijamtni3"){
			//ovde dokodam dijamante
			if (GameObject.Find("KontrolaProtokaKrozEkrane") != null) {
				GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>().PodesiRewardDijalog(false, Konstante.dobitakDijmantiShop[4]);
			}
		}else if(arg == "PaketDijamtni4"){
			//ovde dokodam dijamante
			if (GameObject.Find("KontrolaProtokaKrozEkrane") != null) {
				GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>().PodesiRewardDijalog(false, Konstante.dobitakDijmantiShop[5]);
			}
		}else if(arg == "PaketDijamtni5"){
			//ovde dokodam dijamante
			if (GameObject.Find("KontrolaProtokaKrozEkrane") != null) {
				GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>().PodesiRewardDijalog(false, Konstante.dobitakDijmantiShop[6]);
			}
		}

	}

    //ShareSlike na FB djabe ************************************************

    public Texture2D watermark;


    /*Reads the image at the given path, blends the watermark into its bottom right corner and writes it back.*/
    public void AddWatermark(string path, Texture2D watermark)
    {

    /*Here, we read the file at the specified location (path) and store it as a byte array in the 'data' variable.*/
        var data = System.IO.File.ReadAllBytes(path);

    /*Create a new texure and called it texture.*/
        Texture2D texture = new Texture2D(1, 1, TextureFormat.ARGB32, false);

    /*We then want to load the data we aquired from the 'path' variable as an image.*/
        texture.LoadImage(data);

    /*Here we cache the watermark x offset so that we can start writing the layer texture at the right point on the source texture.*/
        int offsetX = texture.width - watermark.width;
        
    /*The y offset is 0, so the watermark starts at the bottom edge. Each pixel of the source is blended with the watermark pixel by the watermark's alpha.*/
        int offsetY = 0;

        // Covers the columns from offsetX to the right edge and the rows from 0 to the watermark
        // height minus 1. For example, a 1080-wide image with a 200-wide watermark gives offsetX
        // 880, so x runs from 880 to 1079 and reads watermark columns 0 to 199.
        for(int x = offsetX; x < texture.width; x++)
            {
                for(int y = offsetY; y < watermark.height; y++)
                {
                    // GetPixel on the watermark requires the asset to be readable (Read/Write
                    // enabled). Otherwise this call throws.
                    Color bgColor = texture.GetPixel(x, y);
                    Color wmColor = watermark.GetPixel(x - offsetX, y - offsetY);

                    // The blend factor is the watermark alpha. At alpha 0 the background stays, at
                    // 1 the watermark pixel replaces it, and at 0.5 the two are averaged.
                    // Color.Lerp clamps the factor to the range 0 to 1.
                    Color finalColor = Color.Lerp(bgColor, wmColor, wmColor.a / 1.0f);

                    texture.SetPixel(x, y, finalColor);
                }
            }

        // Commits the SetPixel changes before the texture is encoded. The file is overwritten in
        // place, so running this twice on the same path blends the watermark in twice.
        texture.Apply();

    /*Encode the edited texture to PNG.*/
    byte[] bytes = texture.EncodeToPNG();
     
    /*We then overwrite the image file at 'path' with the new edited image we produced.*/
    System.IO.File.WriteAllBytes(path, bytes);
    }

    /// <summary>
    /// The watermark is written to the file before the activity receives the path, so the shared
    /// image already carries it.
    /// </summary>
    public void FaceShareSlike(string arg){
        Konstante.moguNotifikacije = false;
        AddWatermark(arg, watermark);
		PozoviEclipse("ShareSlikeFB", arg);
    }




    /// <summary>
    /// Calls ShareSlikeTW directly instead of through PozoviEclipse, because this Java method also
    /// takes the saved language, with "Engleski" as the default.
    /// </summary>
    public void TwitterShareSlike(string arg){
        AddWatermark(arg, watermark);
        Konstante.moguNotifikacije = false;
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				activity.Call("ShareSlikeTW", arg, PlayerPrefs.GetString("jezik", "Engleski"));
			}
		}
    }

    public void InstagramShareSlike(string arg){
        AddWatermark(arg, watermark);
        Konstante.moguNotifikacije = false;
		PozoviEclipse("ShareSlikeIN", arg);
    }

    public void TumbrlShareSlike(string arg){
        AddWatermark(arg, watermark);
        Konstante.moguNotifikacije = false;
		PozoviEclipse("ShareSlikeTU", arg);
    }

	public void DefaultShareSlike(string arg){
        AddWatermark(arg, watermark);
        Konstante.moguNotifikacije = false;
		PozoviEclipse("DefaultShareSlike", arg);
	}


    //ShareGalery
    public void PodesiTekstZaShare(string arg){
        // "bojanaka" selects ShareGalery0. Every other value, including null, selects
        // ShareGalery1.
        if (arg == "bojanaka")
        {
            RazneFunkcije("ShareGalery0");
        }else
        {
            RazneFunkcije("ShareGalery1");
        }
    }

    public void OsveziGaleriju(string arg){
        PozoviEclipse("OsveziGaleriju", arg);
    }
    

    /// <summary>
    /// Clears moguNotifikacije and tells the activity to turn off its resume behaviour.
    /// OtvoriExternuIgru calls this before it leaves the game.
    /// </summary>
    public void OnemoguciResume(){
        Konstante.moguNotifikacije = false;
        PozoviEclipse("OnemoguciResume", "sss");
    }
    

    //LeaderBoard*********************************************************
    public void OtvoriLeaderBoard(int arg){
        // gplaySkripta must be assigned in the Inspector, or this and every ScoreZa method throws
        // a NullReferenceException.
        gplaySkripta.ShowLeaderBoard(arg);
    }

   
    public GPlaySkripta gplaySkripta;

    //ScoreZa TO LEADER BOARD

    public void ScoreZaJump(int arg)
    {
        Konstante.brojacPartijaMiniGames++;
        Konstante.odigraoMiniIgricu = true;
        gplaySkripta.PublishScore(0, arg);
    }


    public void ScoreZaChicken(int arg)
    {
        Konstante.brojacPartijaMiniGames++;
        Konstante.odigraoMiniIgricu = true;
        gplaySkripta.PublishScore(7, arg);
    }

    public void ScoreZaSmash(int arg)
    {
        Konstante.brojacPartijaMiniGames++;
        Konstante.odigraoMiniIgricu = true;
        gplaySkripta.PublishScore(6, arg);
    }

    public void ScoreZaSpikes(int arg)
    {
        Konstante.brojacPartijaMiniGames++;
        Konstante.odigraoMiniIgricu = true;
        gplaySkripta.PublishScore(2, arg);
    }

    public void ScoreZaMajmune(int arg)
    {
        Konstante.brojacPartijaMiniGames++;
        Konstante.odigraoMiniIgricu = true;
        gplaySkripta.PublishScore(1, arg);
    }

    public void ScoreZaWatchOut(int arg)
    {
        Konstante.brojacPartijaMiniGames++;
        Konstante.odigraoMiniIgricu = true;
        gplaySkripta.PublishScore(5, arg);
    }

    public void ScoreZaSnakes(int arg)
    {
        Konstante.brojacPartijaMiniGames++;
        Konstante.odigraoMiniIgricu = true;
        gplaySkripta.PublishScore(4, arg);
    }

    public void ScoreZaFlappy(int arg)
    {
        Konstante.brojacPartijaMiniGames++;
        Konstante.odigraoMiniIgricu = true;
        gplaySkripta.PublishScore(3, arg);

    }
    public void ScoreZaTapTheColor(int arg)
    {
        Konstante.brojacPartijaMiniGames++;
        Konstante.odigraoMiniIgricu = true;
        gplaySkripta.PublishScore(8, arg);
    }


    //Google Invite

    public void PozoviGoogleInvite(){
        RazneFunkcije("CallGoogleInvite");
    }

    /// <summary>
    /// Passes the result to SharePonude on the object named "27.SharePonude", if that object is in
    /// the scene.
    /// </summary>
    public void UspesanGoogleInvite(string arg){
        if (GameObject.Find("27.SharePonude") != null)
        {
            GameObject.Find("27.SharePonude").GetComponent<SharePonude>().UspesanGoogleInvite();
        }
    }

	
    /// <summary>
    /// The banner toggles go through RazneFunkcije, so they also clear moguNotifikacije.
    /// </summary>
    public void UpaliBanerBojanke(){
		RazneFunkcije("PrikaziBanerBojanka");
	}

    public void UgasiBanerBojanke(){
		RazneFunkcije("SkloniBanerBojanka");
	}


    public void UpaliBaner(){
        RazneFunkcije("PrikaziBaner");
    }

    public void UgasiBaner(){
        RazneFunkcije("SkloniBaner");
    }


    /// <summary>
    /// Every command except "UcitajReklameMiniIgre" clears moguNotifikacije. "NemaNetToast" first
    /// refreshes Konstante.ImaNet. The activity's RazneFunkcije receives the command and the saved
    /// language, with "Engleski" as the default.
    /// </summary>
    public void RazneFunkcije(string arg)
    {
        if (arg != "UcitajReklameMiniIgre")
            Konstante.moguNotifikacije = false;
        if (arg == "NemaNetToast")
        {
            ProveriNet();
        }
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				activity.Call("RazneFunkcije", arg, PlayerPrefs.GetString("jezik", "Engleski"));
			}
		}
    }


    //FUNKCIJA BRISANJA NOTIFIKACIJA ****************************************
	public void OtkaziNotifikacije()
	{                

        PozoviEclipse("BrisiSveNotifikacije","sss");
            
	}

    //Fja za Toastujpoktu-ADS
    public void Toastuj(string arg)
    {
		PozoviEclipse("ToastujPoruku",arg);
    }

    //FLURRY ******************************************************************
    private float vremeIzlaska;
    private float vremeVracanja;


    public void LogujFlurryDogadjaj(string arg)
    {
        Debug.Log("flurry iz Unity: " + arg);
        PozoviEclipse("LogujFlurryDogadjaj", arg);

    }
        
    //SHOP FUNKCIJE
    public void PodesiShopInstalirane()
    {
        
        // The two methods below keep one "Ima…" PlayerPrefs key per app. Presence of the key means
        // installed, and the stored value does not matter.
        PozoviEclipse("ProveriInstaliraneAplikacije", "sss");
    }

    /// <summary>
    /// Argument matching is case-sensitive: "Facebook" and "Twitter" are capitalized and the rest
    /// are lowercase. Any other value changes nothing.
    /// </summary>
    public void PodesavamAkoNemaInstalirane(string arg)
    {
        if (arg == "Facebook")
        {
            PlayerPrefs.DeleteKey("ImaFacebook");
        }
        else if (arg == "Twitter")
        {
            PlayerPrefs.DeleteKey("ImaTwitter");
        }
        else if (arg == "vkontakte")
        {
            PlayerPrefs.DeleteKey("ImaVK");
        }
        else if (arg == "youtube")
        {
            PlayerPrefs.DeleteKey("ImaYoutube");
        }
        else if (arg == "instagram")
        {
            PlayerPrefs.DeleteKey("ImaInstagram");
        }
        else if (arg == "tumblr")
        {
            PlayerPrefs.DeleteKey("ImaTumblr");
        }
        else if (arg == "viber")
        {
            PlayerPrefs.DeleteKey("ImaViber");
        }
    }

    public void PodesavamAkoImaInstalirane(string arg)
    {
        if (arg == "Facebook")
        {
            PlayerPrefs.SetString("ImaFacebook", "sadsad");
        }
        else if (arg == "Twitter")
        {
            PlayerPrefs.SetString("ImaTwitter", "sadsad");
        }
        else if (arg == "vkontakte")
        {
            PlayerPrefs.SetString("ImaVK", "sadsad");
        }
        else if (arg == "youtube")
        {
            PlayerPrefs.SetString("ImaYoutube", "sadsad");
        }
        else if (arg == "instagram")
        {
            PlayerPrefs.SetString("ImaInstagram", "sadsad");
        }
        else if (arg == "tumblr")
        {
            PlayerPrefs.SetString("ImaTumblr", "sadsad");
        }
        else if (arg == "viber")
        {
            PlayerPrefs.SetString("ImaViber", "sadsad");
        }
    }

    public void ProveriDownload(string arg){
        PozoviEclipse("ProveriDownload", arg);
    }

    public void ProveriDownloadObican(string arg){
        PozoviEclipse("ProveriDownloadObican", arg);
    }

    public void VratiNakonProvere(string arg){
        PozoviEclipse("VratiNakonProvere", arg);
    }

    /// <summary>
    /// Passes the download-check result to MiniGamesEkran on the object named "4MiniGamesEkran", if
    /// that object is in the scene.
    /// </summary>
    public void VracaNakonProvere(string arg){
        if (GameObject.Find("4MiniGamesEkran") != null)
        {
            GameObject.Find("4MiniGamesEkran").GetComponent<MiniGamesEkran>().ProverioDonwload(arg);
        }
    }

    public void OtvoriExternuIgru(string arg){
        OnemoguciResume();
        PozoviEclipse("OtvoriExternuIgru", arg);
    }

	public void ProveriUpdate(){
	}

	/// <summary>
	/// Sets the update flag to true whatever the call context. Nothing in this class sets it back
	/// to false.
	/// </summary>
	public void ProverioUpdate(){
        Konstante.imaUpdate = true;
	}

    /// <summary>
    /// arg is ignored. The coroutine is started by name, so StopCoroutine with the same string can
    /// stop it.
    /// </summary>
    public void PodesiOrjentaciju(string arg){
        StartCoroutine("UcitajReklameMiniIgrice");
    }
    IEnumerator UcitajReklameMiniIgrice(){
        // WaitForSeconds uses scaled time, so while Time.timeScale is 0 the minigame-ad request is
        // held back.
        yield return new WaitForSeconds(1f);
        RazneFunkcije("UcitajReklameMiniIgre");
    }
    //Od pre
    public void ProveriNet()
    {
        // Both reachable states set ImaNet true, and every other state sets it false. This reports
        // only the kind of network available, without testing a connection.
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {

            Konstante.ImaNet = true;

        }
        else if(Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            Konstante.ImaNet = true;
        }else if(Application.internetReachability == NetworkReachability.NotReachable)
        {
            Konstante.ImaNet = false;
        }else{
            Debug.Log(" NEMA NET ");
            Konstante.ImaNet = false;
        }

    }

    /// <summary>
    /// Looks up the current activity on every call and invokes the Java method named imeFunkcije
    /// with a single string. The using blocks release the Java references afterwards.
    /// </summary>
    private void PozoviEclipse(string imeFunkcije, string parametar)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                activity.Call(imeFunkcije, parametar);
            }
        }
    }

    #region application

    /// <summary>
    /// Runs only while pauza is true. Pausing records the time. Resuming starts repeated network
    /// checks, asks for installed apps again, and requests a resume ad after more than 600 seconds
    /// away with no purchase in progress. For example, pausing at 100 s and resuming at 750 s gives
    /// 650 &gt; 600, so Reklame("Resume") is called. Finally sound is restored if music is on.
    /// </summary>
    void OnApplicationPause (bool paused) {
        if(pauza)
        {
            if (paused) {
                vremeIzlaska = Time.realtimeSinceStartup;
            }else if (!paused) {
                StartCoroutine("ProveriInternetVisePutaPoslePauze");
                PodesiShopInstalirane();
                vremeVracanja = Time.realtimeSinceStartup;
                float vreme = vremeVracanja - vremeIzlaska;
                // If a resume arrives without an earlier pause, vremeIzlaska is still 0, so the
                // measured absence is the whole time since startup.
                if(vreme > 600 && !pozvanInApp){
                Debug.Log("********* Reklame posle 10 min ************");
                Reklame("Resume");
                }
                pozvanInApp = false;
                UpaliZvukZaVideoReklame("asdas");
            }
        }

    }

    /// <summary>
    /// Re-checks the network eight times, at about 1, 3, 4, 6, 7, 9, 10 and 15 seconds after
    /// resume, so ImaNet catches up once the connection returns.
    /// </summary>
    IEnumerator ProveriInternetVisePutaPoslePauze(){
        yield return new WaitForSeconds(1f);
        ProveriNet();
        yield return new WaitForSeconds(2f);
        ProveriNet();
        yield return new WaitForSeconds(1f);
        ProveriNet();
        yield return new WaitForSeconds(2f);
        ProveriNet();
        yield return new WaitForSeconds(1f);
        ProveriNet();
        yield return new WaitForSeconds(2f);
        ProveriNet();
        yield return new WaitForSeconds(1f);
        ProveriNet();
        yield return new WaitForSeconds(5f);
        ProveriNet();
    }

    //NATIVE AD ***************************

 	public void OtvoriNativeAd()
    {
		RazneFunkcije("nativeAd");
        Debug.Log("PozoviNative Ad u UNity");
    }

    /// <summary>
    /// Creates the NativeAdImage folder under persistentDataPath, writes the same new 256x256 RGB
    /// texture as a PNG to both Konstante paths, then sends each path to the activity.
    /// WriteAllBytes needs the folder of each path to exist, or it throws
    /// DirectoryNotFoundException.
    /// </summary>
    private void PodesiPutanjeZaNativeAd()
    {

        //kreiranje dokumenta za slike u NativeAd
        if (!System.IO.Directory.Exists(Application.persistentDataPath+"/NativeAdImage"))
        {
            System.IO.Directory.CreateDirectory(Application.persistentDataPath+"/NativeAdImage");
        }
        var texture = new Texture2D(256, 256, TextureFormat.RGB24, false);

        byte[] bytes = texture.EncodeToPNG();
        System.IO.File.WriteAllBytes(Konstante.putanjaDoGlavneSlike, bytes);
        System.IO.File.WriteAllBytes(Konstante.putanjaDoLogoa, bytes);

        PozoviEclipse("Putanja1", Konstante.putanjaDoGlavneSlike);
        PozoviEclipse("Putanja2", Konstante.putanjaDoLogoa);
    }

    public void UcitanNativeAd(string arg)
    {
        // Only the exact string "ima" marks a native ad as loaded.
        if (arg == "ima")
        {
            Konstante.imaNativeAd = true;
        }else
        {
            Konstante.imaNativeAd = false;
        }
    }

    /// <summary>
    /// These setters keep the native-ad texts exactly as received.
    /// </summary>
    public void PodesiHeadLine(string arg)
    {
        Konstante.headLineTxt = arg;
    }

    public void PodesiBodyLine(string arg)
    {
        Konstante.bodyLineTxt = arg;
    }

    public void PodesiClickTxt(string arg)
    {
        Konstante.clickTxt = arg;
    }

    public void PodesiRejting(string arg)
    {
    }
    #endregion
}
