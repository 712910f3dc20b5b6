/*
 * Navigation hub for the main scene that resets shared static flags in Konstante on start, then
 * picks the starting room or screen, at most one startup popup and an optional update dialog.
 * After that it moves the game between 3D rooms, full-screen screens and dialogs on request. Room
 * switches pass the same room index to the 3D and HUD controllers, and some also record it in
 * Konstante.kojaSoba, which UpaliPrethodnuSobu later reads. Screen methods first tear the rooms
 * down through UgasiSobe. Most dialog methods only quiet the room through
 * PodesiPrePaljenjaDialoga, so the room stays visible behind the dialog.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class KontrolaProtokaKrozEkrane : MonoBehaviour {
	
	public KontrolaEkrana3D ekrani3d;
	public KontrolaEkranaHUD hudEkrani;
	
	public KontrolaFullScreenEkrana fullscreenEkrani;
	public KontrolaDijaloga dijalozi;
	public KontrolaAnimacija animacije;
	
	
	public KontrolaBubbles kontrolaBubbles;
	public KontrolaZvuka kojiZvuk;
	
	public LevelKontroler lvlKontroler;
	public CoinsKontroler coinsKontroler;
	public KontrolaDnevnihNagrada kontrolaNagrada;
	
	public KontrolaZadataka kontrolaMisija;
	
	public GameObject ZajednickoZaSobe;
	
	public GameObject Tutorijal;
	
	public GameObject loaderZaBojanke;
	
	public TextMesh rewardText;
	public TextMesh rewardText2;
	public GameObject[] rewardObjekti;


	public GameObject SpavacaSobaObjekat;
	
	
	/// <summary>
	/// Seeds StaroVremeIzlaz with the current time once per install, guarded by the marker key, so
	/// Start has a stored time to compare against.
	/// </summary>
	private void Awake(){
		if(!PlayerPrefs.HasKey ("PrvuiPutPodesiVreme")){
			PlayerPrefs.SetString ("PrvuiPutPodesiVreme", "sss");
			PlayerPrefs.SetString("StaroVremeIzlaz", System.DateTime.Now.ToBinary().ToString());
		}
	}
	

	void Start () {
		// Restores normal time so the one-second WaitForSeconds in PodesiOstaleStvari, which uses
		// scaled time, can elapse even if an earlier scene left the game paused.
		Time.timeScale = 1.0f;
		Konstante.mozeDisable = true;

		Konstante.RasteSad = false;
		Konstante.aktivanBubble = false;
		Konstante.toTiredIzMiniGames = false;
		
		Konstante.odgledaoVideoMiniIgre = false;
		Konstante.pustioVideoMiniIgre = false;
		
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		
		if(GameObject.Find ("Komunikacija") != null){
			GameObject.Find ("Komunikacija").GetComponent <Komunikacija>().PodesiOrjentaciju ("land");
		}
		
		
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Konstante.moguNotifikacije = true;
		
		Konstante.prethodnaSoba = 0;
		

		System.DateTime danasnjeVreme = System.DateTime.Now;
		// Reads the stored exit time as a binary DateTime; if the key is missing the default is
		// now, giving a difference of zero days.
		long staroVreme = System.Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz", System.DateTime.Now.ToBinary().ToString()));
		
		System.DateTime vremeNaIzlazu = System.DateTime.FromBinary(staroVreme);
		System.TimeSpan razlika = danasnjeVreme.Subtract(vremeNaIzlazu);
		// The cast truncates toward zero, so 6.9 days counts as 6 and does not reach the 7-day
		// reward below.
		int ukupnoDana = (int)razlika.TotalDays;
		
		Debug.Log ("_______________________Sesija je _______________________" + PlayerPrefs.GetInt ("Sesija"));
		Debug.Log("_______________________Da li treba volume ekran_______________________ " + Konstante.upaliVolumeEkran);

		Debug.Log("_______________________Razlika u danima je_______________________ " + ukupnoDana);
		Debug.Log("_______________________Vracam se iz mini igrica_______________________ " +Konstante.izMiniIgrica);
		

		// Exactly one starting view is chosen: returning from mini games reopens that screen, a
		// saved sleeping state opens room 3 with the avatar marked asleep, and otherwise room 0
		// opens.
		if(Konstante.izMiniIgrica){
			Resources.UnloadUnusedAssets ();
			Konstante.izMiniIgrica = false;
			UpaliMiniGames ();
		}else if(PlayerPrefs.GetString("OstavljenDaSpava") == "da"){
			Konstante.spavaAvatar = true;
			UpaliSobuSpavacu();
		}else{	
			
			UpaliSobuDnevnu();
			
			
			// The chain is ordered by priority, so at most one of these popups opens per start;
			// e.g. with the tutorial active, a 7-day absence grants no reward this time.
			if(TutorijalGlavnaScena.tutorijalAktivan){
				Tutorijal.SetActive(true);
			}else if(Konstante.upaliShopIzBojanke){
				UpaliShopZaCoins();
			}else if(Konstante.prikaziSpecial){
				UpaliSpecialOfferDijalog();
			}else if(ukupnoDana >= 7){
				PodesiRewardDijalog(true,200);
			}else if(PlayerPrefs.GetInt ("Sesija") == 4){
				UpaliNoviRateDijalog();
				// Moving the session counter past 4 keeps this branch from firing again on later
				// starts.
				PlayerPrefs.SetInt ("Sesija",5);
			}else if(Konstante.upaliVolumeEkran && !PlayerPrefs.HasKey ("PrikazaoVolumeDijalog")){
				PlayerPrefs.SetString("PrikazaoVolumeDijalog","ssss");
				UpaliVolumeDijalog();
			}
			
			// Checked outside the priority chain, so the update dialog can open on top of
			// whichever popup was chosen above.
			if(Konstante.imaUpdate){
				Konstante.imaUpdate = false;
				UpaliUpdateDostupanDialog();
			}
		}
		StartCoroutine ("PodesiOstaleStvari");
		// Cleared whether or not the dialog was shown, so the request only applies to this start.
		Konstante.upaliVolumeEkran = false;
	}
	
	IEnumerator PodesiOstaleStvari(){
		yield return new WaitForSeconds(1.0f);
		kontrolaMisija.PodesiMisije();
	}
	

	
	/*****************Funkcije koje se zovu**********************/
	
	public void UgasiSve2di3DSobe(){
		hudEkrani.UgasiSve();
		ekrani3d.UgasiSve();
	}
	
	/// <summary>
	/// Room 4, like rooms 6 to 12, leaves Konstante.kojaSoba unchanged, so UpaliPrethodnuSobu later
	/// returns to the room that was recorded before it.
	/// </summary>
	public void PranjeZubaSoba(){
		animacije.UgasiSlushanje();
		
		fullscreenEkrani.UgasiSveEkrane();
		
		ZajednickoZaSobe.SetActive (false);
		ekrani3d.PromeniSobu(4);
		hudEkrani.PromeniSobu(4);
	}
	
	public void SalonSoba(){
		animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje (1);
		
		fullscreenEkrani.UgasiSveEkrane();
		
		ZajednickoZaSobe.SetActive (true);
		// Rooms 0, 1, 2, 3 and 5 record themselves as the current room and keep the shared object
		// visible; the old value moves to prethodnaSoba.
		Konstante.prethodnaSoba = Konstante.kojaSoba;
		Konstante.kojaSoba = 5;
		ekrani3d.PromeniSobu(5);
		hudEkrani.PromeniSobu(5);
	}
	
	public void UpaliSobuDnevnu(){
		fullscreenEkrani.UgasiSveEkrane();
		ZajednickoZaSobe.SetActive (true);
		Konstante.prethodnaSoba = Konstante.kojaSoba;
		Konstante.kojaSoba = 0;
		ekrani3d.PromeniSobu(0);
		hudEkrani.PromeniSobu(0);
		// Opening room 0 also refreshes the daily rewards, so Start and OsveziPosleKupovine get
		// that refresh through this call.
		kontrolaNagrada.PodesiDnevneNagrade();
	}
	
	
	public void UpaliSobuKuhinju(){
		fullscreenEkrani.UgasiSveEkrane();
		ZajednickoZaSobe.SetActive (true);
		Konstante.prethodnaSoba = Konstante.kojaSoba;
		Konstante.kojaSoba = 1;
		ekrani3d.PromeniSobu(1);
		hudEkrani.PromeniSobu(1);
	}
	
	public void UpaliSobuKupatilo(){
		fullscreenEkrani.UgasiSveEkrane();
		ZajednickoZaSobe.SetActive (true);
		Konstante.prethodnaSoba = Konstante.kojaSoba;
		Konstante.kojaSoba = 2;
		ekrani3d.PromeniSobu(2);
		hudEkrani.PromeniSobu(2);
	}
	
	public void UpaliSobuSpavacu(){
		fullscreenEkrani.UgasiSveEkrane();
		ZajednickoZaSobe.SetActive (true);
		Konstante.prethodnaSoba = Konstante.kojaSoba;
		Konstante.kojaSoba = 3;
		ekrani3d.PromeniSobu(3);
		hudEkrani.PromeniSobu(3);
	}
	
	/// <summary>
	/// The decor, dress-up, camera and bath rooms stop the listening and waiting animations and
	/// hide the shared object before switching.
	/// </summary>
	public void UpaliDecorSobuDnevnu(){
		fullscreenEkrani.UgasiSveEkrane();
		animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje (1);
		ZajednickoZaSobe.SetActive (false);
		ekrani3d.PromeniSobu(7);
		hudEkrani.PromeniSobu(7);
	}
	
	public void UpaliDecorSobuKuhinju(){
		fullscreenEkrani.UgasiSveEkrane();
		animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje (1);
		ZajednickoZaSobe.SetActive (false);
		ekrani3d.PromeniSobu(8);
		hudEkrani.PromeniSobu(8);
	}
	
	public void UpaliDecorSobuKupatilo(){
		fullscreenEkrani.UgasiSveEkrane();
		animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje (1);
		ZajednickoZaSobe.SetActive (false);
		ekrani3d.PromeniSobu(9);
		hudEkrani.PromeniSobu(9);
	}
	
	public void UpaliDecorSobuSpavacu(){
		fullscreenEkrani.UgasiSveEkrane();
		animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje (1);
		ZajednickoZaSobe.SetActive (false);
		ekrani3d.PromeniSobu(10);
		hudEkrani.PromeniSobu(10);
	}
	
	public void UpaliDressUpSobu(){
		fullscreenEkrani.UgasiSveEkrane();
		animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje (1);
		ZajednickoZaSobe.SetActive (false);
		ekrani3d.PromeniSobu(6);
		hudEkrani.PromeniSobu(6);
	}
	
	public void UpaliSlikanjeKameromSobu(){
		animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje (1);
		
		fullscreenEkrani.UgasiSveEkrane();
		ZajednickoZaSobe.SetActive (false);
		ekrani3d.PromeniSobu(11);
		hudEkrani.PromeniSobu(11);
	}
	
	
	public void UpaliKupanjeSobu(){
		fullscreenEkrani.UgasiSveEkrane();
		animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje (1);
		ZajednickoZaSobe.SetActive (false);
		ekrani3d.PromeniSobu(12);
		hudEkrani.PromeniSobu(12);
	}
	
	/// <summary>
	/// Tears down everything room-related before a full-screen screen opens; the flag decides
	/// whether running sounds stop too, which callers such as UpaliSettings skip.
	/// </summary>
	private void UgasiSobe(bool ugasiSveZvuke){
		if(ugasiSveZvuke){
			kojiZvuk.ZaustaviSveZvuke();
		}
		animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje (1);
		UgasiSveBubblove();
		ZajednickoZaSobe.SetActive (false);
		ekrani3d.UgasiSve();
		hudEkrani.UgasiSve();
	}
	
	
	public void UpaliPrethodnuSobu(){
		fullscreenEkrani.UgasiSveEkrane();

		// The shared object is shown only for the indices that show it when entered directly
		// (below 4, or 5); e.g. returning from dress-up with kojaSoba 1 reopens room 1 with the
		// shared object on.
		if(Konstante.kojaSoba < 4 || Konstante.kojaSoba == 5){
			ZajednickoZaSobe.SetActive(true);
		}
		
		Debug.Log (" Prethodna SOBA JE  " + Konstante.kojaSoba);
		
		// Relies on kojaSoba still holding the last recorded room, since the rooms and screens
		// opened in between do not overwrite it.
		ekrani3d.PromeniSobu(Konstante.kojaSoba);
		hudEkrani.PromeniSobu(Konstante.kojaSoba);
	}
	
	
	/// <summary>
	/// Each screen method here follows the same two steps: the UgasiSobe flag picks whether sounds
	/// stop, and the index passed to UkljuciEkran picks the screen.
	/// </summary>
	public void UpaliSaveGameEkran() {
		UgasiSobe(true);
		fullscreenEkrani.UkljuciEkran(14);
	}
	
	public void UpaliLoadGameEkran(){
		UgasiSobe(true);
		fullscreenEkrani.UkljuciEkran(13);
	}
	
	public void UpaliSettings(){
		UgasiSobe(false);
		fullscreenEkrani.UkljuciEkran(0);
	}
	
	public void UpaliHowToPlay(){
		UgasiSobe(true);
		fullscreenEkrani.UkljuciEkran(1);
	}
	
	public void UpaliLeagalandSupport(){
		UgasiSobe(false);
		fullscreenEkrani.UkljuciEkran(5);
	}
	
	public void UpaliPrivacy(){
		UgasiSobe(true);
		fullscreenEkrani.UkljuciEkran(10);
	}
	
	public void UpaliCredits(){
		UgasiSobe(true);
		fullscreenEkrani.UkljuciEkran(11);
	}
	

	public void UpaliShare(){
		UgasiSobe(false);
		fullscreenEkrani.UkljuciEkran(7);
	}
	
	public void UpaliSubscribeEkran(){
		UgasiSobe(false);
		fullscreenEkrani.UkljuciEkran(19);
	}
	
	public void UpaliLevelUp(){
		UgasiSobe(true);
		fullscreenEkrani.UkljuciEkran(2);
	}
	
	public void UpaliLevelUpNovi(){
		UgasiSobe(true);
		fullscreenEkrani.UkljuciEkran(12);
	}
	
	public void UpaliLevelInfo(){
		UgasiSobe(false);
		fullscreenEkrani.UkljuciEkran(3);
	}
	

	
	

	public void UpaliMiniGames(){
		UgasiSobe(false);
		fullscreenEkrani.UkljuciEkran (4);
	}
	
	
	/// <summary>
	/// The caller supplies the screen index directly, with no range check here.
	/// </summary>
	public void UpaliFrizider(int arg){
		UgasiSobe(false);
		fullscreenEkrani.UkljuciEkran (arg);
	}

	public void UpaliShopZaCoins(){
		UgasiSobe(false);
		fullscreenEkrani.UkljuciEkran (22);
	}

	public void UpaliShopZaDijamante(){
		UgasiSobe(false);
		fullscreenEkrani.UkljuciEkran (6);
	}

	public void UpaliShopZaPremium(){
		UgasiSobe(false);
		fullscreenEkrani.UkljuciEkran (24);
	}

	public void UpaliBuyFullGame(){
		UgasiSobe(true);
		fullscreenEkrani.UkljuciEkran (15);
	}

	public void UpaliOdabirJezika(){
		UgasiSobe(false);
		fullscreenEkrani.UkljuciEkran (8);
	}

	public void UpaliSpecialOffer(){
		UgasiSobe(false);
		fullscreenEkrani.UkljuciEkran (18);
	}

	public void UpaliMisijeEkran(){
		UgasiSobe(false);
		fullscreenEkrani.UkljuciEkran (20);
	}

	public void UpaliDnevneNagradeEkran(){
		UgasiSobe(false);
		fullscreenEkrani.UkljuciEkran (23);
	}

	/// <summary>
	/// The time and played flag are kept in static Konstante fields, which survive the load of the
	/// scene at build index 13.
	/// </summary>
	public void UpaliBojanku(){
		Konstante.vremePaljenjaBojankice = Time.time;
		Konstante.igraoBojankice = true;
		SceneManager.LoadScene (13);
	}
	
	/// <summary>
	/// Quiets the room for a dialog without hiding it, unlike UgasiSobe; bubbles and animations
	/// always stop, sounds only when asked.
	/// </summary>
	private void PodesiPrePaljenjaDialoga(bool ugasiSveZvuke){

		animacije.UgasiSlushanje();
		animacije.ZaustaviCekanje (1);
		UgasiSveBubblove();
		if(ugasiSveZvuke){
			kojiZvuk.ZaustaviSveZvuke();
		}
	}
	
	public void GreskaUSnimanjuNaClaud(){
		PodesiPrePaljenjaDialoga(true);
		dijalozi.PrikaziDijalog(14);
	}
	
	
	public void ProveriNetIliClaud(){
		PodesiPrePaljenjaDialoga(true);
		dijalozi.PrikaziDijalog(15);
	}
	
	public void UspesnoSnimljenoNaClaud(){
		PodesiPrePaljenjaDialoga(true);
		dijalozi.PrikaziDijalog(16);
	}
	
	public void UpaliTryThese(){
		PodesiPrePaljenjaDialoga(true);
		dijalozi.PrikaziDijalog(10);
	}
	
	public void UpaliRate1Dijalog(){
		PodesiPrePaljenjaDialoga(true);
		dijalozi.PrikaziDijalog(0);
	}

	public void UpaliRate2Dijalog(){
		PodesiPrePaljenjaDialoga(true);
		dijalozi.PrikaziDijalog(1);
	}
	
	public void UpaliNoviRateDijalog(){
		PodesiPrePaljenjaDialoga(true);
		dijalozi.PrikaziDijalog(32);
	}
	
	public void UpaliToTiredDijalog(){
		PodesiPrePaljenjaDialoga(true);
		dijalozi.PrikaziDijalog(2);
	}
	
	public void UpaliNotEnoughCoinsDijalog(){
		PodesiPrePaljenjaDialoga(false); //zbog sleep tajmera
		dijalozi.PrikaziDijalog(3);
	}
		
	public void UpaliLockedUntilLevelDijalog(){
		PodesiPrePaljenjaDialoga(true);
		dijalozi.PrikaziDijalog(4);
	}
	
	public void UpaliWatchVideoDijalog(){
		PodesiPrePaljenjaDialoga(true);
		dijalozi.PrikaziDijalog(5);
	}
	
	public void UpaliMikrofonEkranIOS(){
		PodesiPrePaljenjaDialoga(true);
		dijalozi.PrikaziDijalog(9);
	}
	
	public void UpaliVolumeDijalog(){
		PodesiPrePaljenjaDialoga(true);
		dijalozi.PrikaziDijalog(8);
	}
	
	public void UpaliSubscribeDijalog(){
		PodesiPrePaljenjaDialoga(true);
		dijalozi.PrikaziDijalog(20);
	}
	
	public void UpaliQuitDijalog(){
		PodesiPrePaljenjaDialoga(true);
		dijalozi.PrikaziDijalog(23);
	}

	public void UpaliUpdateDostupanDialog(){
		PodesiPrePaljenjaDialoga(true);
		dijalozi.PrikaziDijalog(30);
	}
	
	public void UpaliSleepTajmerDijalogNormal(){
		PodesiPrePaljenjaDialoga(false);
		dijalozi.PrikaziDijalog(24);
	}
	
	public void UpaliSleepTajmerDijalogBezDijamanta(){
		PodesiPrePaljenjaDialoga(false);
		dijalozi.PrikaziDijalog(25);
	}

	public void UpaliFollowPonude(){
		PodesiPrePaljenjaDialoga(false);
		dijalozi.PrikaziDijalog(26);
	}

	public void UpaliSharePonude(){
		PodesiPrePaljenjaDialoga(false);
		dijalozi.PrikaziDijalog(27);
	}

	/// <summary>
	/// Closes any full-screen screen and credits 500 coins before the dialog shows, so the balance
	/// is already updated when it appears.
	/// </summary>
	public void UpaliBonusDijalog(){
		fullscreenEkrani.UgasiSveEkrane();
		PodesiPrePaljenjaDialoga(true);
		coinsKontroler.PovecajBrojKoina(500);
		dijalozi.PrikaziDijalog(28);
	}

	public void UpaliKupovinaFarbeDijalog(){
		PodesiPrePaljenjaDialoga(false);
		dijalozi.PrikaziDijalog(29);
	}
	
	public void UpaliSpecialOfferDijalog(){
		PodesiPrePaljenjaDialoga(true);
		dijalozi.PrikaziDijalog(33);
	}

	public void UgasiSveDijaloge(){
		dijalozi.UgasiDijaloge();
	}
	
	public void UgasiSveDijalogeIzKrpelja(){
		dijalozi.UgasiDijalogeIzKrpelja();
	}
	
	/*******************************Reward *****************************/
	
	public void UpaliRewardDijalog(){
		PodesiPrePaljenjaDialoga(true);
		dijalozi.PrikaziDijalog(6);
	}
	
	/// <summary>
	/// Expects rewardObjekti to hold at least two objects: index 0 is shown for a coin reward,
	/// index 1 otherwise. E.g. PodesiRewardDijalog(true, 200) from Start shows "+200" in both
	/// texts, adds 200 coins and then opens the reward dialog.
	/// </summary>
	public void PodesiRewardDijalog(bool coin, int vrednost){
		
		rewardObjekti[0].SetActive (coin);
		rewardObjekti[1].SetActive (!coin);
		
		rewardText.text = "+" + vrednost.ToString();
		rewardText2.text = "+" + vrednost.ToString();
		
		if(coin){
			coinsKontroler.PovecajBrojKoina(vrednost);

		}else{
			coinsKontroler.PovecajBrojDijamanata(vrednost);
		}
		
		UpaliRewardDijalog();
	}
	
	public void UpaliRewardDijalogGames(){
		PodesiPrePaljenjaDialoga(true);
		dijalozi.PrikaziDijalog(11);
	}
	
	/*******************************Push notifikacija *****************************/
	
	public void UpaliPermisujuNotifikacijeDijalog(){
		// Sounds and animations stop even when the dialog is then skipped because the marker key
		// already exists; this method does not set that key, and the coroutine delays the dialog
		// by one second.
		PodesiPrePaljenjaDialoga(true);
		
		if(!PlayerPrefs.HasKey ("NotifDijalogPrikazan")){
			StartCoroutine ("UpaliDijalog");
		}
	}
	
	IEnumerator UpaliDijalog(){
		yield return new WaitForSeconds (1.0f);
		dijalozi.PrikaziDijalog(17);
	}
	
	public void UpaliBolestanDijalog(){
		PodesiPrePaljenjaDialoga(true);
		dijalozi.PrikaziDijalog(18);
	}
	
	public void UpaliPosleKupovineDijalog(){
		PodesiPrePaljenjaDialoga(true);
		dijalozi.PrikaziDijalog(19);
	}
	
	public void UpaliKupovinaPremiumDijalog(){
		PodesiPrePaljenjaDialoga(false);
		dijalozi.PrikaziDijalog(31);
	}
	
	public void UpaliSkidanjeKrpelja(){
		PodesiPrePaljenjaDialoga(false);
		dijalozi.PrikaziDijalog(21);
	}
	
	public void UpaliLavirintIgru(){
		PodesiPrePaljenjaDialoga(false);
		dijalozi.PrikaziDijalog(22);
	}
	
	public void UgasiSveBubblove(){
		kontrolaBubbles.UgasiSveBubbles();
	}
	
	public void UpaliBubble(int arg){
		kontrolaBubbles.UpaliBubble (arg);
	}
	
	public void UpaliZvukReward(){
		kojiZvuk.PustiZvuk (24);
	}
	
	/// <summary>
	/// Always returns to room 0, which hides full-screen screens and refreshes daily rewards; the
	/// after-purchase dialog only follows for a full-game purchase.
	/// </summary>
	public void OsveziPosleKupovine(bool fullGame){

		UpaliSobuDnevnu();
		if(fullGame){
			UpaliPosleKupovineDijalog();
		}
	}
}
