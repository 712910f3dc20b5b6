/*
 * Runs a coin shop screen in Unity. On enable it starts a looping sound, refreshes the share and
 * follow offers, finds the "Komunikacija" object, polls for video ads every two seconds, fills
 * price and reward labels from Konstante, and lays out the scrolling row of offers. In Update,
 * Escape and the close button return to whichever screen opened the shop, based on Konstante
 * flags. A tap counts only when the press and the release hit the same object name, and that name
 * picks a purchase, a video ad or a screen switch. PodesiCeneInnAppsDijamnti writes the
 * PlayerPrefs keys "iskoristioLajkove" and "iskoristioSherove" that PodesiDugmice reads.
 */
using UnityEngine;

using ArabicSupport;

using UnityEngine.UI;



public class ShopZaCoinsEkran : MonoBehaviour {

	public Camera HudCamera;
	/// <summary>
	/// Name of the object hit on press; at release it is compared with the new hit to decide
	/// whether a click happened.
	/// </summary>
	string rez2dKamera;

	/// <summary>
	/// Set in OnEnable only when an object named "Komunikacija" exists, so every purchase and video
	/// call below checks it for null first.
	/// </summary>
	Komunikacija kom;

	/// <summary>
	/// Every label array here is written at indices 0 and 1 with the same text, so each needs at
	/// least two elements.
	/// </summary>
	public Text[] ceneInapovaSpecialOffer;
	public Text[] ceneInapovaPaket1;
	public Text[] ceneInapovaPaket2;
	public Text[] ceneInapovaPaket3;
	public Text[] ceneInapovaPaket4;
	public Text[] ceneInapovaPaket5;

	public Text[] brojKoinaSherovi;
	public Text[] brojKoinaLajkovi;


	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public GameObject levoShop;
	public GameObject levoShopSpecial;
	/// <summary>
	/// Index 0 is shown when a video ad is available and index 1 when it is not.
	/// </summary>
	public GameObject[] videoDugmici;
	public GameObject specialOffer;
	public GameObject sherovi;
	public GameObject lajkovi;


	public ScrollRect rectScroll;

	public FollowPonude followPonude;
	public SharePonude sharePonude;

	public Text[] dobitakSpecialOffer;
	public Text[] dobitakVideo;
	public Text[] dobitakPaket1;
	public Text[] dobitakPaket2;
	public Text[] dobitakPaket3;
	public Text[] dobitakPaket4;
	public Text[] dobitakPaket5;

	// Use this for initialization
	void Start () {
		
	
	}

	void OnDisable(){
		
		// Stops the two-second polling started in OnEnable so it does not keep running while the
		// screen is hidden.
		CancelInvoke ("ProveravajVideoReklame");
        
	}

	void OnEnable(){
		

		// Sound 71 is the shop loop; the Escape and close paths stop it with ZaustaviJedanZvuk(71)
		// before leaving.
		kojiZvuk.PustiLoop (71);

		// Both offer lists are checked before PodesiCeneInnAppsDijamnti reads their totals, so the
		// counts shown reflect installed apps.
		sharePonude.ProveriInstaliraneApp ();
		followPonude.ProveriInstaliraneApp ();

		if (GameObject.Find ("Komunikacija") != null) {

			kom = GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ();

		}
		// First check runs at once (delay 0), then every 2 seconds until OnDisable cancels it.
		InvokeRepeating ("ProveravajVideoReklame", 0f, 2f);
		PodesiCeneInnAppsDijamnti ();

	}

	void ProveravajVideoReklame(){

		if (kom != null) {
			
			kom.ProveriVideoReklame ("Shop");

		}

		// The buttons follow Konstante.imaVideoReklame as it stands at this tick, after asking
		// Komunikacija to refresh it.
		if (Konstante.imaVideoReklame) {

			videoDugmici [0].SetActive (true);
			videoDugmici [1].SetActive (false);

		} else {

			videoDugmici [0].SetActive (false);
			videoDugmici [1].SetActive (true);

		}

	}

	void PodesiDugmice(){
		
		// Scrolls the content back to its start each time the layout is rebuilt.
		rectScroll.content.GetComponent<RectTransform> ().localPosition = Vector3.zero;

		if (Konstante.prikaziSpecial) {
			
			specialOffer.SetActive (true);

			// Content width is a linear function of aspect ratio: at 16:9 (1.778) this branch
			// gives about 1001, and at 4:3 about 1298, so wider screens get a narrower scroll
			// area.
			float aspectRatio = (float)Screen.width / (float)Screen.height;



			// True while at least one of the share or follow offers is still available.
			if (!PlayerPrefs.HasKey ("iskoristioSherove") || !PlayerPrefs.HasKey ("iskoristioLajkove")) {

                float velicinaContanera = -666.6667f * aspectRatio + 2186.6667f;


				rectScroll.content.GetComponent<RectTransform> ().sizeDelta = new Vector2 (velicinaContanera, 300f);

				levoShop.GetComponent<SveLevoZaShop> ().ZalepiSveLevo (3.4f);


                levoShopSpecial.GetComponent<SveLevoZaShop> ().ZalepiSveLevo (0f);

			} else {

                // The other width formula gives about 901 at 16:9 and about 1099 at 4:3.
                float velicinaContanera = -444.44446f * aspectRatio + 1691.1111f;
				

				rectScroll.content.GetComponent<RectTransform> ().sizeDelta = new Vector2 (velicinaContanera, 300f);

                // At 16:9 this gives about 5.19, and the special-offer group below gets about
                // 1.79.
                float skLSZalep = 4f * aspectRatio - 1.92f;
				levoShop.GetComponent<SveLevoZaShop> ().ZalepiSveLevo (skLSZalep);

                float skLSZalepSpecial = 4f * aspectRatio - 5.32f;
                levoShopSpecial.GetComponent<SveLevoZaShop>().ZalepiSveLevo(skLSZalepSpecial);


            }



		} else {
			
			if (!PlayerPrefs.HasKey ("iskoristioSherove") || !PlayerPrefs.HasKey ("iskoristioLajkove")) {

				specialOffer.SetActive (false);

				float aspectRatio = (float)Screen.width / (float)Screen.height;

                float velicinaContanera = -444.44446f * aspectRatio + 1691.1111f;
				

				rectScroll.content.GetComponent<RectTransform> ().sizeDelta = new Vector2 (velicinaContanera, 300f);

				// At 16:9 this gives about 1.65.
				float skLSZalep = 3.6848636f * aspectRatio - 4.9008684f;
				levoShop.GetComponent<SveLevoZaShop> ().ZalepiSveLevo (skLSZalep);

			} else {
				specialOffer.SetActive (false);

				float aspectRatio = (float)Screen.width / (float)Screen.height;

                float velicinaContanera = -444.44446f * aspectRatio + 1691.1111f;

				rectScroll.content.GetComponent<RectTransform> ().sizeDelta = new Vector2 (velicinaContanera, 300f);

				// At 16:9 this gives about 3.30.
				float skLSZalep = 4.6898265f * aspectRatio - 5.037469f;

				levoShop.GetComponent<SveLevoZaShop> ().ZalepiSveLevo (skLSZalep);


			}

		}


		// The share and follow buttons appear only while their PlayerPrefs marker is absent, that
		// is, while offers remain.
		if (!PlayerPrefs.HasKey ("iskoristioSherove")) {
			sherovi.SetActive (true);
		} else {
			sherovi.SetActive (false);
		}
		if (!PlayerPrefs.HasKey ("iskoristioLajkove")) {
			lajkovi.SetActive (true);
		} else {
			lajkovi.SetActive (false);
		}

	}
 	


	// Update is called once per frame
	void Update () {

		// The flags are checked in order and only the first true one acts; in the Chartboost case
		// Escape just dismisses the ad and the shop stays open.
		if (Input.GetKeyUp (KeyCode.Escape)) {

			if (Konstante.Chartboost) {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}

			} else if (Konstante.upaliShopIzBojanke) {
				
				kojiZvuk.ZaustaviJedanZvuk (71);
				// The flag is cleared so a later shop opening does not return to the coloring
				// screen again.
				Konstante.upaliShopIzBojanke = false;
				kontrolaProtoka.UpaliBojanku ();

			} else if (Konstante.shopIzFrizidera) {

				kojiZvuk.ZaustaviJedanZvuk (71);
				Konstante.shopIzFrizidera = false;
				kontrolaProtoka.UpaliFrizider (21);

			} else if (Konstante.vratiMeNaDijalogSpavanja) {

				kojiZvuk.ZaustaviJedanZvuk (71);
				kontrolaProtoka.UpaliPrethodnuSobu ();
				Konstante.vratiMeNaDijalogSpavanja = false;

				// Picks the sleep-timer dialog variant by whether the diamond count has reached
				// the wake-up threshold.
				if (Konstante.brojDijamanata >= Konstante.brojDijamanataZaBudjenje) {

					kontrolaProtoka.UpaliSleepTajmerDijalogNormal ();

				} else {

					kontrolaProtoka.UpaliSleepTajmerDijalogBezDijamanta ();

				}

			} else if (!Konstante.dialogActive) {

				kojiZvuk.ZaustaviJedanZvuk (71);
				kontrolaProtoka.UpaliPrethodnuSobu ();

			}

		}

		if (Input.GetMouseButtonDown (0)) {

			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			AnimacijaDugmeta (rez2dKamera, 0);

		} else if (Input.GetMouseButtonUp (0)) {

			string kojiJeOstao = RaycastFunct2DCamera (Input.mousePosition);

			// A press on one button and a release on another fires no click; a press and release
			// on empty space both give an empty name and match, and then only sound 0 plays.
			if (rez2dKamera == kojiJeOstao) {

				KlikNa2DObjekat (kojiJeOstao);

			}

			// The press animation is always released, whether or not the click fired.
			AnimacijaDugmeta (rez2dKamera, 1);

		}

	}

	/// <summary>
	/// Every accepted tap plays sound 0; the close button also stops the shop loop first.
	/// </summary>
	private void KlikNa2DObjekat(string imeObjekta){
		
		if (imeObjekta == "xDugmeShop") {
			
			kojiZvuk.ZaustaviJedanZvuk (71);
			kojiZvuk.PustiZvuk (0);
			
		} else {
			
			kojiZvuk.PustiZvuk (0);
		}
		
		
		if (imeObjekta == "xDugmeShop") {
			
			if (Konstante.upaliShopIzBojanke) {
				Konstante.upaliShopIzBojanke = false;
				kontrolaProtoka.UpaliBojanku ();
			} else if (Konstante.shopIzFrizidera) {
				
				
				kojiZvuk.ZaustaviJedanZvuk (71);
				Konstante.shopIzFrizidera = false;
				kontrolaProtoka.UpaliFrizider (21);
				
				
			} else if (Konstante.vratiMeNaDijalogSpavanja) {
				
				kontrolaProtoka.UpaliPrethodnuSobu ();
				Konstante.vratiMeNaDijalogSpavanja = false;
				
				if (Konstante.brojDijamanata >= Konstante.brojDijamanataZaBudjenje) {
					
					kontrolaProtoka.UpaliSleepTajmerDijalogNormal ();
					
				} else {
					
					kontrolaProtoka.UpaliSleepTajmerDijalogBezDijamanta ();
					
				}
				
				
			} else {
				
				kontrolaProtoka.UpaliPrethodnuSobu ();
				
			}
			
		}
		
		else if (imeObjekta == "DiamondsDugme") {
			
			kontrolaProtoka.UpaliShopZaDijamante ();
			
		}
		
		else if (imeObjekta == "PremiumDugme") {
			
			kontrolaProtoka.UpaliShopZaPremium ();
			
		}
		
		else if (imeObjekta == "CoinsDugme") { // ostalo na shop coins
			//nista
			
		} else if (imeObjekta == "SpecialOfferDugme") {
			
			if (kom != null) {
				
				kom.InAppKupovina ("SpecialOfferKoini");
				
			}
			
		}
		
		else if (imeObjekta == "WatchDugme") {

			// The flag is set even when kom is null and no video starts.
			Konstante.KoinPonuda = true;

			if (kom != null) {
				
				kom.PustiVideoReklame ("koini");
				
			}
			
			
		}
		
		else if (imeObjekta == "PaketDijamnti1Dugme") {
			// Koins paketi
			
			if (kom != null) {
				
				kom.InAppKupovina ("PaketKoini1");
				
			}
			
		}
		
		else if (imeObjekta == "PaketDijamnti2Dugme") {
			
			if (kom != null) {
				
				kom.InAppKupovina ("PaketKoini2");
				
			}
		}
		
		else if (imeObjekta == "PaketDijamnti3Dugme") {
			
			if (kom != null) {
				
				kom.InAppKupovina ("PaketKoini3");
				
			}
		}
		
		else if (imeObjekta == "PaketDijamnti4Dugme") {
			
			if (kom != null) {
				
				kom.InAppKupovina ("PaketKoini4");
				
			}
		}
		
		else if (imeObjekta == "PaketDijamnti5Dugme") {
			
			if (kom != null) {
				
				kom.InAppKupovina ("PaketKoini5");
				
			}
		}

		else if (imeObjekta == "SheroviDugme") {

			// The share and follow buttons set the same flag as the video button, then switch
			// screens.
			Konstante.KoinPonuda = true;
			kontrolaProtoka.UpaliSharePonude ();

		}
		
		else if (imeObjekta == "LajkoviiDugme") {

			Konstante.KoinPonuda = true;
			kontrolaProtoka.UpaliFollowPonude ();

		}

		


    }

	void OnApplicationPause(bool paused){

		// On resume only the layout is rebuilt; the labels and the PlayerPrefs markers are not
		// recomputed.
		if (!paused) {

            PodesiDugmice();

		}
	}


    /// <summary>
    /// dobitakCoinShop indices 0 to 6 map to the special offer, the video, and packets 1 to 5, so
    /// the array needs at least seven entries.
    /// </summary>
    public void PodesiCeneInnAppsDijamnti() {

		
		ceneInapovaSpecialOffer [0].text = Konstante.cenaSpecialOfferC.ToString ();
		ceneInapovaSpecialOffer [1].text = Konstante.cenaSpecialOfferC.ToString ();
		
		ceneInapovaPaket1 [0].text = Konstante.paketC1.ToString();
		ceneInapovaPaket1 [1].text = Konstante.paketC1.ToString();
		
		ceneInapovaPaket2 [0].text = Konstante.paketC2.ToString();
		ceneInapovaPaket2 [1].text = Konstante.paketC2.ToString();
		
		ceneInapovaPaket3 [0].text = Konstante.paketC3.ToString();
		ceneInapovaPaket3 [1].text = Konstante.paketC3.ToString();
		
		ceneInapovaPaket4 [0].text = Konstante.paketC4.ToString();
		ceneInapovaPaket4 [1].text = Konstante.paketC4.ToString();
		
		ceneInapovaPaket5 [0].text = Konstante.paketC5.ToString();
		ceneInapovaPaket5 [1].text = Konstante.paketC5.ToString();



		// The call with true feeds the labels, while the call with false below decides the
		// PlayerPrefs markers.
		brojKoinaLajkovi[0].text = followPonude.VratiVrednostSvihDostupnihPonuda(true).ToString();
		brojKoinaLajkovi[1].text = followPonude.VratiVrednostSvihDostupnihPonuda(true).ToString();

		brojKoinaSherovi[0].text = sharePonude.VratiVrednostSvihDostupnihPonuda(true).ToString();
		brojKoinaSherovi[1].text = sharePonude.VratiVrednostSvihDostupnihPonuda(true).ToString();


		dobitakSpecialOffer [0].text = Konstante.dobitakCoinShop [0].ToString ();
		dobitakSpecialOffer [1].text = Konstante.dobitakCoinShop [0].ToString ();

		dobitakVideo [0].text = Konstante.dobitakCoinShop [1].ToString ();
		dobitakVideo [1].text = Konstante.dobitakCoinShop [1].ToString ();


		dobitakPaket1 [0].text = Konstante.dobitakCoinShop [2].ToString ();
		dobitakPaket1 [1].text = Konstante.dobitakCoinShop [2].ToString ();

		dobitakPaket2 [0].text = Konstante.dobitakCoinShop [3].ToString ();
		dobitakPaket2 [1].text = Konstante.dobitakCoinShop [3].ToString ();

		dobitakPaket3 [0].text = Konstante.dobitakCoinShop [4].ToString ();
		dobitakPaket3 [1].text = Konstante.dobitakCoinShop [4].ToString ();

		dobitakPaket4 [0].text = Konstante.dobitakCoinShop [5].ToString ();
		dobitakPaket4 [1].text = Konstante.dobitakCoinShop [5].ToString ();

		dobitakPaket5 [0].text = Konstante.dobitakCoinShop [6].ToString ();
		dobitakPaket5 [1].text = Konstante.dobitakCoinShop [6].ToString ();




		// Only HasKey is ever read, so the stored value does not matter: the key marks the follow
		// offers as used up when their total is 0 and is removed otherwise.
		if (followPonude.VratiVrednostSvihDostupnihPonuda (false) == 0) {

			PlayerPrefs.SetString ("iskoristioLajkove", "sss");

		} else {

			PlayerPrefs.DeleteKey ("iskoristioLajkove");	

		}


		if (sharePonude.VratiVrednostSvihDostupnihPonuda (false) == 0) {

			PlayerPrefs.SetString ("iskoristioSherove", "sss");

		} else {

			PlayerPrefs.DeleteKey ("iskoristioSherove");	

		}


		// The layout runs last because it reads the markers written just above.
		PodesiDugmice ();

	}


	/// <summary>
	/// Holds the name from the press so the release animation targets the same object even if the
	/// pointer moved.
	/// </summary>
	string pom = string.Empty;

	/// <summary>
	/// on == 0 sets "dugmePritisnuto" true on the object just pressed; any other value clears it on
	/// the stored object; a missing object or Animator is skipped.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on){

		if (on == 0) {
			
			pom = arg;

			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }

		} else {
			
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null) {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }

        }

	}

	/// <summary>
	/// Uses 3D physics up to 100 units from HudCamera, so buttons need 3D colliders; a miss returns
	/// an empty string.
	/// </summary>
	string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);

		if (Physics.Raycast (ray, out hit, 100.0f)) { 
			return hit.transform.name;
		}

		return string.Empty;
	}




}
