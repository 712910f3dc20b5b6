/*
 * Runs the premium shop screen: package prices and bought states, navigation back out, and the
 * chest card-reveal sequence. OnEnable starts loop sound 71, resets the reveal counters and sets
 * each chest to its bought or available look from the PlayerPrefs keys "KupioPaket0" to
 * "KupioPaket3". It also places the panel by screen aspect and shows a tutorial hand after 2
 * seconds. Update sends Escape and mouse clicks through HudCamera to KlikNa2DObjekat.
 * UpaliDodatniEkranIKovceg opens the extra screen for one chest. Each "ChestAnimDugme" click then
 * reveals one card through InstancirajPodesiKartu until the chest's card limit is reached, and
 * then UnistiZadnjiKartu closes the extra screen.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class ShopZaPremiumEkran : MonoBehaviour {
	public Camera HudCamera;
	private string rez2dKamera;

	/// <summary>
	/// True until the first card of the current chest is revealed, which picks the opening
	/// animation over the replay trigger.
	/// </summary>
	private bool prviPut=true;
	Komunikacija kom;

	/// <summary>
	/// Each array needs at least two entries. PodesiCeneInnAppsDijamnti writes the same price into
	/// indices 0 and 1.
	/// </summary>
	public Text[] ceneInapovaPaket1,ceneInapovaPaket2,ceneInapovaPaket3,ceneInapovaPaket4;
	public TextMesh[] brojKarata;
	private string pom=string.Empty;
	public GameObject DodatniEkran;
	public GameObject[] kovcezi;
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public CoinsKontroler kontrolaNovcica;
	public KontrolaDnevnihNagrada kontrolaNagrada;
	public PremiumKupovinaDijalog premiumDijalog;
	public GameObject kovceg1aktivan,kovceg2aktivan,kovceg3aktivan,kovceg4aktivan;
	public GameObject kovceg1kupljen,kovceg2kupljen,kovceg3kupljen,kovceg4kupljen;
	public GameObject rukaHolder;
	public Transform panel;
	/// <summary>
	/// A bought package shows its "kupljen" object and hides its "aktivan" one, and an unbought
	/// package shows the reverse.
	/// </summary>
	public void PodesiPozicijePaketa(){
		if(PlayerPrefs.HasKey("KupioPaket0")){
			kovceg1aktivan.SetActive(false);
			kovceg1kupljen.SetActive(true);
		}else{
			kovceg1aktivan.SetActive(true);
			kovceg1kupljen.SetActive(false);
		}
		if(PlayerPrefs.HasKey("KupioPaket1")){
			kovceg2aktivan.SetActive(false);
			kovceg2kupljen.SetActive(true);
		}else{
			kovceg2aktivan.SetActive(true);
			kovceg2kupljen.SetActive(false);
		}
		if(PlayerPrefs.HasKey("KupioPaket2")){
			kovceg3aktivan.SetActive(false);
			kovceg3kupljen.SetActive(true);
		}else{
			kovceg3aktivan.SetActive(true);
			kovceg3kupljen.SetActive(false);
		}
		if(PlayerPrefs.HasKey("KupioPaket3")){
			kovceg4aktivan.SetActive(false);
			kovceg4kupljen.SetActive(true);
		}else{
			kovceg4aktivan.SetActive(true);
			kovceg4kupljen.SetActive(false);
		}
		PodesiDugmice();
	}
	void Start () {
	}
	void OnEnable(){
		kojiZvuk.PustiLoop (71);
		brojacKarti = 0;
		blokirajKlik = false;
		prviPut = true;
		DodatniEkran.SetActive (false);
		PodesiCeneInnAppsDijamnti ();
		PodesiPozicijePaketa ();
		// UpaliEkranTut hides the hand first, so it appears only after the delay.
		UpaliEkranTut (2);
	}
	IEnumerator UpaliRukaTut(float time){
		yield return new WaitForSeconds (time);
		rukaHolder.SetActive (true);
	}
	/// <summary>
	/// StopCoroutine by name works only for coroutines started by name, which is why both calls use
	/// the string "UpaliRukaTut". Stopping the pending timer first keeps repeated calls from
	/// stacking.
	/// </summary>
	void UpaliEkranTut(float time){
		UgasiRukuTut ();
		StartCoroutine ("UpaliRukaTut", time);
	}
	void UgasiRukuTut(){
		StopCoroutine ("UpaliRukaTut");
		rukaHolder.SetActive (false);
	}
	void OnDisable(){

	}
	/// <summary>
	/// Panel y is linear in the width/height ratio. At 16:9 (about 1.778) it gives about -138.0,
	/// and at 4:3 (about 1.333) about -145.9.
	/// </summary>
	void PodesiDugmice(){
		float dimenzije = (float)Screen.width / (float)Screen.height;
		float konstY = (-0.2669505f * dimenzije) + 1.0437901f;
		float yy = (17.866005f* dimenzije) -169.76178f;
		panel.localPosition = new Vector3 (panel.localPosition.x, yy, panel.localPosition.z);
	}
	/// <summary>
	/// Index into kontrolaNagrada's reward data for the open chest, set by
	/// UpaliDodatniEkranIKovceg.
	/// </summary>
	private int kojiKovceg;
	/// <summary>
	/// Stays true while a card reveal or the closing coroutine runs, so extra chest clicks are
	/// ignored until that coroutine clears it.
	/// </summary>
	private bool blokirajKlik=false;
	void Update() {
		if (Input.GetKeyUp (KeyCode.Escape)) {
			// The flags are checked in this order and only the first true one acts, with the
			// one-shot flags cleared on use.
			if (Konstante.Chartboost) {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			}else if (Konstante.upaliShopIzBojanke) {
				kojiZvuk.ZaustaviJedanZvuk (71);
				Konstante.upaliShopIzBojanke = false;
				kontrolaProtoka.UpaliBojanku ();
			} else if (Konstante.shopIzFrizidera) {
				kojiZvuk.ZaustaviJedanZvuk (71);
				Konstante.shopIzFrizidera = false;
				kontrolaProtoka.UpaliFrizider (21);
			} else if (Konstante.vratiMeNaDijalogSpavanja) {//jer se otvara ovaj ekran otvori se ako nisi imao dovoljno dijamanata
				kojiZvuk.ZaustaviJedanZvuk (71);
				kontrolaProtoka.UpaliPrethodnuSobu ();
				Konstante.vratiMeNaDijalogSpavanja = false;
				// The sleep-timer dialog variant depends on whether the diamond count covers the
				// wake-up cost.
				if (Konstante.brojDijamanata >= Konstante.brojDijamanataZaBudjenje) {
					kontrolaProtoka.UpaliSleepTajmerDijalogNormal ();
				} else {
					kontrolaProtoka.UpaliSleepTajmerDijalogBezDijamanta ();
				}
			} else if(!Konstante.dialogActive){
				// With the chest screen open, Escape only restarts the tutorial hand timer instead
				// of leaving the shop.
				if (!DodatniEkran.activeInHierarchy) {
					kojiZvuk.ZaustaviJedanZvuk (71);
					kontrolaProtoka.UpaliPrethodnuSobu ();
				} else {
					UpaliEkranTut (0.1f);
				}
			}
		}

		// A click counts only if press and release land on the same object name, so dragging off a
		// button cancels it.
		if (Input.GetMouseButtonDown (0)) {

			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);

			AnimacijaDugmeta (rez2dKamera, 0);

		} else if (Input.GetMouseButtonUp (0)) {
			string tmp = RaycastFunct2DCamera (Input.mousePosition);
			if (rez2dKamera == tmp) {
				KlikNa2DObjekat (tmp);
			}
			AnimacijaDugmeta (rez2dKamera, 1);
		}
	}
	void KlikNa2DObjekat(string imeObjekta){
		// Every click plays sound 0. The close button also stops loop 71 unless the chest screen
		// is open, because that screen has swapped 71 for loop 83.
		if(imeObjekta=="xDugmeShopPremium"){
			if (!DodatniEkran.activeInHierarchy) {
				kojiZvuk.ZaustaviJedanZvuk (71);
			}
			kojiZvuk.PustiZvuk (0);
		}else{
			kojiZvuk.PustiZvuk (0);
		}
		if (imeObjekta == "xDugmeShopPremium") {
			if (Konstante.upaliShopIzBojanke) {
				Konstante.upaliShopIzBojanke = false;
				kontrolaProtoka.UpaliBojanku ();
			} else if (Konstante.shopIzFrizidera) {
				kojiZvuk.ZaustaviJedanZvuk (71);
				Konstante.shopIzFrizidera = false;
				kontrolaProtoka.UpaliFrizider (21);
			} else if (Konstante.vratiMeNaDijalogSpavanja) {//jer se otvara ovaj ekran otvori se ako nisi imao dovoljno dijamanata
				kontrolaProtoka.UpaliPrethodnuSobu ();
				Konstante.vratiMeNaDijalogSpavanja = false;
				if (Konstante.brojDijamanata >= Konstante.brojDijamanataZaBudjenje) {
					kontrolaProtoka.UpaliSleepTajmerDijalogNormal ();
				} else {
					kontrolaProtoka.UpaliSleepTajmerDijalogBezDijamanta ();
				}
			} else if (!DodatniEkran.activeInHierarchy) {
				kontrolaProtoka.UpaliPrethodnuSobu ();
			} else {
				UpaliEkranTut (0.1f);
			}
		}else if (imeObjekta == "DiamondsDugme") {
			kojiZvuk.PustiZvuk (0);
			kontrolaProtoka.UpaliShopZaDijamante ();
		}else if (imeObjekta == "CoinsDugme") {
			kojiZvuk.PustiZvuk (0);
			kontrolaProtoka.UpaliShopZaCoins ();
		}else if (imeObjekta == "Paket0Dugme") {
			// Only an unbought package opens the purchase dialog, configured with the package
			// index and its price constant, and clicks on bought ones are ignored.
			if(!PlayerPrefs.HasKey("KupioPaket0")){
				kojiZvuk.PustiZvuk (0);
				premiumDijalog.PodesiDijalog (0,Konstante.paket1);
				kontrolaProtoka.UpaliKupovinaPremiumDijalog ();
			}
		}else if (imeObjekta == "Paket1Dugme") {
			if(!PlayerPrefs.HasKey("KupioPaket1")){
				kojiZvuk.PustiZvuk (0);
				premiumDijalog.PodesiDijalog (1,Konstante.paket2);
				kontrolaProtoka.UpaliKupovinaPremiumDijalog ();
			}
		}else if (imeObjekta == "Paket2Dugme") {
			if(!PlayerPrefs.HasKey("KupioPaket2")){
				kojiZvuk.PustiZvuk (0);
				premiumDijalog.PodesiDijalog (2,Konstante.paket3);
				kontrolaProtoka.UpaliKupovinaPremiumDijalog ();
			}
		}else if (imeObjekta == "Paket3Dugme") {
			if(!PlayerPrefs.HasKey("KupioPaket3")){
				kojiZvuk.PustiZvuk (0);
				premiumDijalog.PodesiDijalog (3,Konstante.paket4);
				kontrolaProtoka.UpaliKupovinaPremiumDijalog ();
			}
		}else if(imeObjekta == "ChestAnimDugme"){
			if(!blokirajKlik){
				UgasiRukuTut();
				blokirajKlik = true;
				// Once the counter reaches the chest's card limit, the next click closes the chest
				// instead of revealing another card.
				if(brojacKarti>=kontrolaNagrada.MaxBrojKarata(kojiKovceg)){
					Debug.Log ("Nema vise Karata");
					StartCoroutine ("UnistiZadnjiKartu");
					return;
				}
				if (prviPut) {
					prviPut = false;
					anim.SetBool ("OtvoriKovcegPrviPut", true);
				} else {
					anim.SetTrigger ("PonovoPusti");
				}
				kojiZvuk.PustiZvuk (17);
				// Called before InstancirajPodesiKartu increments the counter, so the shown count
				// is the cards left after this one. With a limit of 3, clicks show 2, 1, 0 and the
				// fourth click closes.
				PodesiBrojKarata ();
				StopCoroutine ("InstancirajPodesiKartu");
				StartCoroutine ("InstancirajPodesiKartu");
			}
		}
	}
	/// <summary>
	/// Reads the reward at the current counter for the open chest. Diamond and coin cards get a
	/// currency flag (false for diamond, true for coin) and an amount, while item and food cards
	/// get an icon.
	/// </summary>
	private void PodesiKartu(GameObject obj){
		ElementiDnevihZadataka elem= new ElementiDnevihZadataka();
		elem = kontrolaNagrada.VratiElementeDnevnihZadataka (kojiKovceg, brojacKarti);
		if (elem.tipKarte == (int)KontrolaDnevnihNagrada.Karte.DIAMOND) {
			obj.GetComponent<PodesiKartu>().PodesiNovcicIliDijamant (false);
			obj.GetComponent<PodesiKartu>().PodesiDobitak (elem.dobitak);
		} else if (elem.tipKarte == (int)KontrolaDnevnihNagrada.Karte.NOVCIC) {
			obj.GetComponent<PodesiKartu>().PodesiNovcicIliDijamant (true);
			obj.GetComponent<PodesiKartu>().PodesiDobitak (elem.dobitak);
		} else if (elem.tipKarte == (int)KontrolaDnevnihNagrada.Karte.ITEM) {
			obj.GetComponent<PodesiKartu>().PodesiIkonicuItem (elem.ikonicaItema);
		} else if (elem.tipKarte == (int)KontrolaDnevnihNagrada.Karte.HRANA) {
			obj.GetComponent<PodesiKartu>().PodesiIkonicuHrane (elem.ikonicaHrana);
		}
	}
	public Transform holderKarte;
	private int brojacKarti=0;
	private Animator anim;
	/// <summary>
	/// Hides the previous card through the Animator nested four levels under the holder's first
	/// child, then destroys it after 0.25 s. After another 0.1 s it spawns a fresh card from
	/// Resources, resets its local scale and position, configures it, advances the counter, and
	/// unblocks clicks 0.5 s later.
	/// </summary>
	IEnumerator InstancirajPodesiKartu(){
		if(holderKarte.childCount>0){
			holderKarte.GetChild (0).GetChild (0).GetChild(0).GetChild(0).GetComponent<Animator>().SetBool ("show", false);
			yield return new WaitForSeconds (0.25f);
			Destroy (holderKarte.GetChild(0).gameObject);
		}
		yield return new WaitForSeconds (0.1f);
		GameObject box = Instantiate (Resources.Load ("Karte/CardsWrapShop")) as GameObject;
		box.transform.parent = holderKarte;
		box.transform.localScale = Vector3.one;
		box.transform.localPosition = Vector3.zero;
		PodesiKartu (box);
		brojacKarti++;
		yield return new WaitForSeconds (0.5f);
		blokirajKlik = false;
	}
	/// <summary>
	/// Runs when no cards remain. It hides and destroys the last card, closes the extra screen and
	/// swaps loop 83 back to 71, then resets the counter, click block and first-open flag for the
	/// next chest.
	/// </summary>
	IEnumerator UnistiZadnjiKartu(){
		if(holderKarte.childCount>0){
			holderKarte.GetChild (0).GetChild (0).GetChild(0).GetChild(0).GetComponent<Animator>().SetBool ("show", false);
			yield return new WaitForSeconds (0.4f);
			Destroy (holderKarte.GetChild(0).gameObject);

			DodatniEkran.SetActive (false);
			kojiZvuk.ZaustaviJedanZvuk (83);
			kojiZvuk.PustiLoop (71);
		}
		brojacKarti = 0;
		blokirajKlik = false;
		prviPut = true;
	}
	/// <summary>
	/// kovceg picks which chest object is shown, while kojiKovcegUNizu picks the reward data, so
	/// the two can differ. The chest's first child's Animator is cached for the open and replay
	/// animations.
	/// </summary>
	public void UpaliDodatniEkranIKovceg(int kovceg,int kojiKovcegUNizu){
		kojiKovceg = kojiKovcegUNizu;
		DodatniEkran.SetActive (true);
		for(int i=0;i<kovcezi.Length;i++){
			kovcezi [i].SetActive (false);
		}
		kovcezi [kovceg].SetActive (true);
		anim = kovcezi [kovceg].transform.GetChild (0).GetComponent<Animator> ();
		PodesiBrojKarata ();
		kojiZvuk.ZaustaviJedanZvuk (71);
		kojiZvuk.PustiLoop (83);
	}
	private void PodesiBrojKarata(){
		// Example: a limit of 5 with 0 cards revealed shows 4. The floor at 0 keeps the label from
		// going negative once the limit is reached.
		int broj = kontrolaNagrada.MaxBrojKarata(kojiKovceg) - brojacKarti -1;
		if(broj<0){
			broj = 0;
		}
		for(int i=0;i<brojKarata.Length;i++){
			brojKarata [i].text = broj.ToString ();
		}
	}
	void OnApplicationPause(bool paused) {
		if (!paused) {
		}
	}
	public void PodesiCeneInnAppsDijamnti(){
		ceneInapovaPaket1 [0].text = Konstante.paket1.ToString ();
		ceneInapovaPaket1 [1].text = Konstante.paket1.ToString ();
		ceneInapovaPaket2 [0].text = Konstante.paket2.ToString ();
		ceneInapovaPaket2 [1].text = Konstante.paket2.ToString ();
		ceneInapovaPaket3 [0].text = Konstante.paket3.ToString ();
		ceneInapovaPaket3 [1].text = Konstante.paket3.ToString ();
		ceneInapovaPaket4 [0].text = Konstante.paket4.ToString ();
		ceneInapovaPaket4 [1].text = Konstante.paket4.ToString ();
	}
	/// <summary>
	/// The pressed name is stored in pom on press, and release clears "dugmePritisnuto" on that
	/// stored object, so the button pops up even if the pointer left it.
	/// </summary>
	private void AnimacijaDugmeta(string arg,int on){
		if (on == 0) {
			pom = arg;
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
			}
		} else {
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
			}
		}
	}
	/// <summary>
	/// Casts a ray from the screen point through HudCamera up to 100 units and returns the hit
	/// object's name, or an empty string when nothing is hit.
	/// </summary>
	private string RaycastFunct2DCamera(Vector3 tach)
	{
		Vector3 pos = tach;
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay (pos+(Vector3.forward*4.71f));
		if (Physics.Raycast (ray, out hit, 100))
		{
			return hit.transform.name;
		}
		return string.Empty;
	}
}
