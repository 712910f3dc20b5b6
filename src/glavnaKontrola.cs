/*
 * Runs a portrait zombie-tapping mini-game and switches between the start, gameplay, pause, revive
 * and end screens. Each frame, touches are raycast: the name of a hit zombie picks its child
 * index, its sound and its coin reward, while mouse press and release drive the UI buttons. Misses
 * arrive from outside through PodesiBrojPromasaja and cost hearts. Five misses, or a tapped
 * ZombiPropus, lead to UpaliKraj, which can offer the revive screen first; the end-of-run work
 * saves the best score and the coin total to PlayerPrefs and reports achievements. Static flags
 * carry state across the scene reload used for restart.
 */
using UnityEngine;
using System.Collections;

public class glavnaKontrola : MonoBehaviour {

	public KontrolaZvukaSmash pustiZvuk;
	public GameObject[] srca;
	/// <summary>
	/// Static; while true, touches on zombies are ignored.
	/// </summary>
	public static bool KrajIgre = false;
	public Transform holderZombija;
	public GameObject gameplayEkran,pauzaEkran,pocetniEkran,krajEkran,hudEkran;
	
	
	// HUD
	private int brojaUbistva = 0;
	private int brojaPromasaja = 0;
	private int resetVrednost = 0;
	private int brojNovcica = 0;
	public TextMesh brojUbistvaTXT, brojCoinaTXT, vrednostScoreTXT,trenutnavrednostScoreTXT,BrojSakupljenihNovcicaTXT;
	
	// Globali
	public static bool upaljenaPauza = false;
	public static bool aktivanPocetniEkran = false;
	public static bool aktivanKrajEkran = false;
	/// <summary>
	/// Static, so it survives Application.LoadLevel and tells the reloaded scene to skip the start
	/// screen.
	/// </summary>
	private static bool restartujem = false;
	
	// Broj igrice u nizu kakva je igra
	public int KojaIgrica = 0;

	// Touch Rejestracija
	private string rez = string.Empty;
	// Ostalo
	private string pom = string.Empty;

	//Loader
	public GameObject Loader;

	public GameObject revievEkran;

	/// <summary>
	/// Set by the first end-of-run pass, so scores and coins are saved at most once per scene.
	/// </summary>
	private bool upalioKraj;
	
	/// <summary>
	/// Time.timeScale is global and persists across scene loads, so it is reset here in case the
	/// last scene was left paused.
	/// </summary>
	void Awake () {
		Time.timeScale = 1;
		Screen.orientation = ScreenOrientation.Portrait;
		
		if(GameObject.Find("Komunikacija") != null){
			GameObject.Find("Komunikacija").GetComponent<Komunikacija>().PodesiOrjentaciju("portret");
		}
	}
	void Start () {
		
		Konstante.odgledaoVideoMiniIgre = false;
		
		if(GameObject.Find("Komunikacija") != null){
			GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame","minigames");
		}
		
		// MuzikaOn defaults to 1, so audio stays on unless the player turned it off.
		if(PlayerPrefs.GetInt("MuzikaOn",1) == 1)
		{
			AudioListener.volume = 1;
			Konstante.muzika = true;
		}
		else
		{
			AudioListener.volume = 0;
			Konstante.muzika = false;
		}
		
		gameplayEkran.SetActive(false);
		pauzaEkran.SetActive(false);
		pocetniEkran.SetActive(false);
		krajEkran.SetActive(false);
		
		PodesiNaPocetku();
		upalioKraj = false;
	}
	
	private void PodesiNaPocetku()
	{	
		// After Restartuj, play starts at once. The flag is then cleared so that a later plain
		// load shows the start screen again.
		if(!restartujem)
		{
			hudEkran.SetActive(false);
			pocetniEkran.SetActive(true);
			aktivanPocetniEkran = true;
		}
		else
		{
			hudEkran.SetActive(true);
			restartujem = false;
			gameplayEkran.SetActive(true);
		}
		upaljenaPauza = false;
		KrajIgre = false;
		aktivanKrajEkran = false;
		brojaUbistva = resetVrednost;
		brojaPromasaja = resetVrednost;
		
		brojUbistvaTXT.text = resetVrednost.ToString();
		brojCoinaTXT.text = resetVrednost.ToString();
		vrednostScoreTXT.text = resetVrednost.ToString();
		trenutnavrednostScoreTXT.text = resetVrednost.ToString();
	}
	
	/// <summary>
	/// Called once per tapped zombie with its object name. The name picks the sound, the coin
	/// reward and, for ZombiPropus, the end of the run, and every call counts as a kill. For
	/// example, ZombiObican31 stops and replays sound 6, and adds 2 coins half a second later.
	/// </summary>
	private void PodesiBrojUbisva(string arg)
	{
		brojaUbistva++;
		brojUbistvaTXT.text = brojaUbistva.ToString();
		// Zvuk BUNE
		if(arg.Contains("ZombiPropus"))
		{
			StartCoroutine("upalikrajekran");
		}
		else if(arg.Contains("ZombiDuploJ"))
		{
			pustiZvuk.PustiZvuk(3);
		}
		else if(arg == "ZombiObican5" || arg == "ZombiCikCak16" || arg == "ZombiObican59" || arg == "ZombiObican70" || arg == "ZombiObican36" || arg == "ZombiObican31" || arg == "ZombiCikCak44" || arg == "ZombiObican65" || arg == "ZombiObican80" || arg == "ZombiObican72")
		{
			pustiZvuk.ZaustaviLoop(6);
			pustiZvuk.PustiZvuk(6);
		}
		else	
		{
			pustiZvuk.PustiZvuk(0);
		}
		
		if(arg == "ZombiObican5" || arg == "ZombiCikCak16" || arg == "ZombiObican59" || arg == "ZombiObican70" || arg == "ZombiObican36")
		{
			StartCoroutine(DodajNovcice(1));
		}
		else if(arg == "ZombiObican31" || arg == "ZombiCikCak44" || arg == "ZombiObican65")
		{
			StartCoroutine(DodajNovcice(2));
		}
		else if(arg == "ZombiObican80" || arg == "ZombiObican72")
		{
			StartCoroutine(DodajNovcice(3));
		}
		
		// Matches only the exact 20th kill, so this achievement is reported once per run.
		if(brojaUbistva == 20)
		{
			if(GameObject.Find("AchCounter") != null){
				GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(58,1,4);
			}				
		}
	}
	
	/// <summary>
	/// Uses a scaled delay, so while the game is paused (timeScale 0) the coins wait before being
	/// added.
	/// </summary>
	IEnumerator DodajNovcice(int arg)
	{
		yield return new WaitForSeconds(0.5f);
		brojNovcica +=arg;
		brojCoinaTXT.text = brojNovcica.ToString();
	}
	
	/// <summary>
	/// Called for each miss; only the first five have an effect. On the third miss, hearts 0 to 2
	/// play srca, and each loop pass starts UgasiPosleAnimacije with 3. srca needs at least five
	/// entries.
	/// </summary>
	public void PodesiBrojPromasaja()
	{
		brojaPromasaja++;
		if(brojaPromasaja<=5)
		{
			for(int i = 0; i < brojaPromasaja;i++)
			{
				srca[i].GetComponent<Animation>().Play("srca");
				StartCoroutine("UgasiPosleAnimacije",brojaPromasaja);
			}
			pustiZvuk.PustiZvuk(1);
		}
	}
	
	/// <summary>
	/// Hides the first arg hearts 0.35 s after their animation starts. After another 0.5 s, it ends
	/// the run once misses have reached five.
	/// </summary>
	IEnumerator UgasiPosleAnimacije(int arg)
	{
		yield return new WaitForSeconds(0.35f);
		int i = 0;
		while(i < arg)
		{
			srca[i].SetActive(false);
			i++;
		}
		yield return new WaitForSeconds(0.5f);
		
		if(brojaPromasaja >= 5)
		{
			UpaliKraj();
		}
	}
	
	/// <summary>
	/// Sets KrajIgre at once so touches stop, plays sound 2, and calls UpaliKraj 0.6 s later.
	/// </summary>
	IEnumerator upalikrajekran()
	{
		KrajIgre = true;
		pustiZvuk.PustiZvuk(2);
		yield return new WaitForSeconds(0.6f);
		
		UpaliKraj();
				
	}
	
	/// <summary>
	/// Reached after a rewarded video. It re-arms jednomUpaliKrajIgre, records the watched video
	/// and finishes the run. PoginuoSigurnoSmash skips its work if the end screen is already up,
	/// but achievement 89 is still reported.
	/// </summary>
	public void OdgledaoVideoSmash()
	{	
		jednomUpaliKrajIgre = true;
		Konstante.odgledaoVideoMiniIgre = true;
		PoginuoSigurnoSmash();
		
		if(GameObject.Find("AchCounter") != null){
			GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(89,1,89);
		}
	}
	
	private bool jednomUpaliKrajIgre = true;
	/// <summary>
	/// The first call while armed asks Komunikacija to check for video ads and disarms itself. If
	/// ads are available and KupioIgru is not saved, it shows the revive screen with the zombie
	/// holder off. Otherwise it does the end-of-run work, guarded by upalioKraj. Further calls do
	/// nothing until OdgledaoVideoSmash re-arms the flag.
	/// </summary>
	public void UpaliKraj()
	{
		if(jednomUpaliKrajIgre)
		{				
		
			if(GameObject.Find("Komunikacija") != null){
				GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame","minigames");
			}
			
		
		
		jednomUpaliKrajIgre = false;
		
		Debug.Log("Upali Kraj Ekran "+jednomUpaliKrajIgre);
				
		if(Konstante.imaVideoReklame && !PlayerPrefs.HasKey("KupioIgru")){
				
				blokirajKliknaSek = true;
				StartCoroutine("OdblokirajKlik");
				
				// ugasi spawner Zombija
				holderZombija.gameObject.SetActive(false);
					
				revievEkran.SetActive(true);		
				
		}else if(!upalioKraj){
			
			
				revievEkran.SetActive(false);
			
				blokirajKliknaSek = true;
				StartCoroutine("OdblokirajKlik");
				
				upalioKraj = true;
			
				KrajIgre = true;
				
				holderZombija.gameObject.SetActive(false);
				// The stored best changes only when beaten, and the text reads it back so it shows
				// what was saved.
				int CurrentHighest = PlayerPrefs.GetInt("Score");
				if(brojaUbistva > CurrentHighest)
				{
					PlayerPrefs.SetInt("Score",brojaUbistva);
				}
				
				BrojSakupljenihNovcicaTXT.text = brojNovcica.ToString();
				// Run coins are added to the stored total, which reads as 0 if it was never saved.
				int TotalCoins = PlayerPrefs.GetInt("brojKoina");
				int NewtotalCoins = TotalCoins +  brojNovcica;
				PlayerPrefs.SetInt("brojKoina",NewtotalCoins);
				
				int tmp = PlayerPrefs.GetInt("Score");
				
				vrednostScoreTXT.text = tmp.ToString();
				trenutnavrednostScoreTXT.text = brojaUbistva.ToString();
				krajEkran.SetActive(true);
				aktivanKrajEkran = true;
				pustiZvuk.PustiZvuk(4);
				
				Konstante.brojacPartijaMiniGames ++;
				
				if(GameObject.Find("Komunikacija") != null){
					GameObject.Find("Komunikacija").SendMessage("ScoreZaSmash",tmp);
				}
				
				Konstante.odigraoMiniIgricu = true;
				
				if(GameObject.Find("Komunikacija") != null){
					GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","KrajMiniIgre_"+Application.loadedLevelName.ToString());
				}
				
				// KrajIgrice.BrojSmrti counts ends across scenes. An ad is requested on every
				// second end unless pustioVideoMiniIgre is set, and that flag is then cleared for
				// the next end.
				KrajIgrice.BrojSmrti ++;
				if((KrajIgrice.BrojSmrti % 2 == 0) && (!Konstante.pustioVideoMiniIgre))
				{
					StartCoroutine("PustiReklame");
				}
				Konstante.pustioVideoMiniIgre = false;
				
				
				if(GameObject.Find("AchCounter") != null){
					GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(65,brojNovcica,65);
				}		
				if(GameObject.Find("AchCounter") != null){
					GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(9,brojaUbistva,9);
				}				
				if(GameObject.Find("AchCounter") != null){
					GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(36,brojaUbistva,36);
				}		
				if(GameObject.Find("AchCounter") != null){
					GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(60,brojaUbistva,60);
				}
				if(GameObject.Find("AchCounter") != null){
					GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(79,brojaUbistva,79);
				}	
				if(GameObject.Find("AchCounter") != null){
					GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(23,1,23);
				}
		}
		}
	}
	
	/// <summary>
	/// Ends the run without the revive offer, doing the same saving, reporting and end-screen work
	/// as the last branch of UpaliKraj, once per scene thanks to upalioKraj. Here, the ad on every
	/// second end ignores pustioVideoMiniIgre.
	/// </summary>
	public  void PoginuoSigurnoSmash(){
		
		
		if(!upalioKraj){
			
			
				revievEkran.SetActive(false);
			
				blokirajKliknaSek = true;
				StartCoroutine("OdblokirajKlik");
				
				upalioKraj = true;
			
				KrajIgre = true;
				
				holderZombija.gameObject.SetActive(false);
				int CurrentHighest = PlayerPrefs.GetInt("Score");
				if(brojaUbistva > CurrentHighest)
				{
					PlayerPrefs.SetInt("Score",brojaUbistva);
				}
				
				BrojSakupljenihNovcicaTXT.text = brojNovcica.ToString();
				int TotalCoins = PlayerPrefs.GetInt("brojKoina");
				int NewtotalCoins = TotalCoins +  brojNovcica;
				PlayerPrefs.SetInt("brojKoina",NewtotalCoins);
				
				int tmp = PlayerPrefs.GetInt("Score");
				
				vrednostScoreTXT.text = tmp.ToString();
				trenutnavrednostScoreTXT.text = brojaUbistva.ToString();
				krajEkran.SetActive(true);
				aktivanKrajEkran = true;
				pustiZvuk.PustiZvuk(4);
				
				Konstante.brojacPartijaMiniGames ++;
				
				if(GameObject.Find("Komunikacija") != null){
					GameObject.Find("Komunikacija").SendMessage("ScoreZaSmash",tmp);
				}
				
				Konstante.odigraoMiniIgricu = true;
				
				if(GameObject.Find("Komunikacija") != null){
					GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","KrajMiniIgre_"+Application.loadedLevelName.ToString());
				}
				
				KrajIgrice.BrojSmrti ++;
				if((KrajIgrice.BrojSmrti % 2 == 0))
				{
					StartCoroutine("PustiReklame");
				}
				
				if(GameObject.Find("AchCounter") != null){
					GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(65,brojNovcica,65);
				}		
				if(GameObject.Find("AchCounter") != null){
					GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(9,brojaUbistva,9);
				}				
				if(GameObject.Find("AchCounter") != null){
					GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(36,brojaUbistva,36);
				}		
				if(GameObject.Find("AchCounter") != null){
					GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(60,brojaUbistva,60);
				}
				if(GameObject.Find("AchCounter") != null){
					GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(79,brojaUbistva,79);
				}	
				if(GameObject.Find("AchCounter") != null){
					GameObject.Find("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(23,1,23);
				}
		}

	}
	
	
	/// <summary>
	/// Sends the ad request after a 0.01 s scaled delay, so it comes from a later frame than the
	/// one that opens the end screen.
	/// </summary>
	IEnumerator PustiReklame()
	{
		yield return new WaitForSeconds(0.01f);
		if(GameObject.Find("Komunikacija") != null){
			GameObject.Find("Komunikacija").SendMessage("Reklame","KrajMiniIgrice"+Application.loadedLevelName.ToString());
		}
	}
	
	private bool blokirajKliknaSek = false;
	/// <summary>
	/// Clears the block one scaled second later. Until then, Restart, Quit and Leaderboard ignore
	/// taps.
	/// </summary>
	IEnumerator OdblokirajKlik()
	{
		yield return new WaitForSeconds(1);
		blokirajKliknaSek = false;
	}
	
	/// <summary>
	/// Setting timeScale to 0 also stalls every WaitForSeconds coroutine here until UgasiPauzu
	/// restores it.
	/// </summary>
	private void UpaliPauzu()
	{
		upaljenaPauza = true;
		pauzaEkran.SetActive(true);
		pustiZvuk.PauzirajPozadinskuMuziku();
		Time.timeScale = 0;
	}
	
	private void UgasiPauzu()
	{
		Time.timeScale = 1;
		pustiZvuk.PustiPozadinskuMuziku();
		upaljenaPauza = false;
		pauzaEkran.SetActive(false);
	}
	
	
	private void UpaliGamePlay()
	{	
		pocetniEkran.SetActive(false);
		aktivanPocetniEkran = false;
		gameplayEkran.SetActive(true);
	}
	
	
	
	/// <summary>
	/// The scene reloads, and the static restartujem makes PodesiNaPocetku skip the start screen.
	/// </summary>
	private void Restartuj()
	{	
		aktivanKrajEkran = false;
		restartujem = true;
		Application.LoadLevel(Application.loadedLevel);
		
	}
	
	void Update () {
			
		// Provera Back Taster
		if(Input.GetKeyDown(KeyCode.Escape)){
			// On the start screen, Escape starts play. During play it toggles pause unless the
			// revive screen is open. With the start or end flag set, it stops sound and shows
			// Loader.
			if(pocetniEkran.activeInHierarchy)
			{
				pocetniEkran.SetActive(false);
				UpaliGamePlay();
			}else if(!aktivanPocetniEkran && !aktivanKrajEkran && !revievEkran.activeInHierarchy){
				if(!upaljenaPauza){
					UpaliPauzu();
				}else if(upaljenaPauza){
					UgasiPauzu();
				}
			}else if(aktivanPocetniEkran){
				pustiZvuk.ZaustaviZvuk();
				Loader.SetActive(true);
			}else if(aktivanKrajEkran){
				pustiZvuk.ZaustaviZvuk();
				Loader.SetActive(true);
			}
		}
		
		// Touches count only while the run is live and unpaused. Each new touch is raycast, and
		// any hit whose name contains Zombi is a kill.
		if(Input.touchCount>0 && !KrajIgre && !upaljenaPauza)
		{
			for(int i = 0; i < Input.touchCount;i++)
			{
				if(Input.touches[i].phase == TouchPhase.Began)
				{
					string rezz = RaycastFunct(Input.GetTouch(i).position);
					if(rezz.Contains("Zombi"))
					{
						string temp = rezz;
						
						// The number after the 11-character prefix is the child index in
						// holderZombija: ZombiObican5 gives 5 and ZombiCikCak16 gives 16.
						rezz = rezz.Substring(11);
						int pozicija = int.Parse(rezz);
						
						holderZombija.GetChild(pozicija).GetComponent<kretanjeZombija>().KlikNaZombija(temp);
						PodesiBrojUbisva(temp);
					}
				}
			}
		}
		// A button acts only when press and release hit the same object, and every release clears
		// the press animation.
		if(Input.GetMouseButtonDown(0))
		{
			rez = RaycastFunct(Input.mousePosition);
			AnimacijaDugmeta(rez,0);
		}
		else if(Input.GetMouseButtonUp(0))
		{
			if(rez != string.Empty)
			{
				string tmp = RaycastFunct(Input.mousePosition);
				if(rez == tmp)
				{
					if(tmp == "RestartDugme" && !blokirajKliknaSek)
					{
						pustiZvuk.PustiZvuk(7);
						Restartuj();
					}else if(tmp == "StartDugme"){
						pustiZvuk.PustiZvuk(7);
						UpaliGamePlay();
					}else if(tmp == "ResumeDugme"){
						pustiZvuk.PustiZvuk(7);
						UgasiPauzu();
					}else if(tmp == "ResumeDugme1"){
						pustiZvuk.PustiZvuk(7);
						UgasiPauzu();
					}else if(tmp == "QuitDugme" && !blokirajKliknaSek){
						pustiZvuk.PustiZvuk(7);
						
						// timeScale is restored before leaving, since it would otherwise carry a
						// pause into the next scene.
						Time.timeScale = 1;
						pustiZvuk.ZaustaviZvuk();
						Loader.SetActive(true);
					}else if(tmp == "PauzaDugme"){
						pustiZvuk.PustiZvuk(7);
						UpaliPauzu();
					}else if(tmp == "LeaderboardDugme" && !blokirajKliknaSek){
						
						pustiZvuk.PustiZvuk(7);
						if(GameObject.Find("Komunikacija") != null){
							GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OtvoriLeaderBoard(KojaIgrica);
						}
					}else if(tmp == "DoubleCoinsDugme"){
						pustiZvuk.PustiZvuk(7);
						if(GameObject.Find("Komunikacija") != null){
							GameObject.Find("Komunikacija").GetComponent<Komunikacija>().InAppKupovina("DoubleCoins");
						}
					}else if(tmp == "SoundOnOffDugme"){
						if(MiniGamesSoundButton.soundButtonInstance != null && MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton>() != null){
							MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton>().SoundButtonClicked();
						}
						
						pustiZvuk.PustiZvuk(7);
					}
				}
			}
			AnimacijaDugmeta(rez,1);
		}
	}
	
	// ANIMACIJA DUGMETA
	private void AnimacijaDugmeta(string arg,int on){
		// pom keeps the name of the last pressed object, so the release clears the same button's
		// dugmePritisnuto even if the pointer moved off it.
		if(on == 0){
			pom = arg;
			if(GameObject.Find(pom) != null){
				if(GameObject.Find(pom).GetComponent<Animator>() != null){
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
				}
			}
		}else{
			if(GameObject.Find(pom) != null){
				if(GameObject.Find(pom).GetComponent<Animator>() != null){
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
				}
			}
		}
	}
	
	/// <summary>
	/// Going to the background pauses only during live play. On return, the music pause is issued
	/// again while the pause screen is up.
	/// </summary>
	void OnApplicationPause(bool pause) {
        if (pause) {
			if(!aktivanPocetniEkran && !aktivanKrajEkran && !revievEkran.activeInHierarchy){
            	UpaliPauzu();
			}
        } else {
		   if(upaljenaPauza){
		   		pustiZvuk.PauzirajPozadinskuMuziku();
		   }
        }
    }
	
	/// <summary>
	/// Casts up to 30 units through Camera.main and returns the name of the hit object, or an empty
	/// string on a miss.
	/// </summary>
	private string RaycastFunct(Vector3 tach)
	{	
		RaycastHit hit;
		
		Ray ray = Camera.main.ScreenPointToRay(tach+Vector3.forward*4.71f);
		if (Physics.Raycast(ray, out hit, 30))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}
