/*
 * Runs a one-button mini game. The first click or A press starts physics on Ptica and later ones
 * push it upward, while coroutines award a point after 4.75 seconds and then every 1.75 seconds.
 * From the fourth point on, each point moves the next of ten Bandere 35 units ahead. KrajIgre
 * either opens revievEkran, when video ads are available and KupioIgru is not saved, or ends the
 * run. PoginuoSigurno ends it directly. Ending the run saves the high score, adds the score to
 * brojKoina and shows KrajEkran.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Kontrola : MonoBehaviour {

	public AudioSource KlikZvuk;
	public AudioSource GameOverZvuk;
	public AudioSource BonusZvuk;
	public AudioSource dugme;
	public AudioSource pozadinskaMuzika;

	/// <summary>
	/// Upward speed cap checked each Update. Downward speed is not limited.
	/// </summary>
	float MaxSpeed = 6f;

	public Transform KameraSve;

	public Animator Pozadina;
	public Animator Pozadina2;

	public GameObject MajmunSlika;
	/// <summary>
	/// Set by either death path. Once it is true, clicks no longer call NaGore.
	/// </summary>
	bool Umro;
	string rez;

	public Collider MajmunCol;

	public GameObject KrajEkran;

	public GameObject[] Bandere;
	public GameObject[] Bombone;
	/// <summary>
	/// False until the first click or A press calls Pocni. After that, input pushes Ptica upward
	/// instead.
	/// </summary>
	bool PoceoIgru;

	public GameObject Ptica;

	/// <summary>
	/// Points in this run. They are shown on Broj and Broj2 and added to brojKoina at the end.
	/// </summary>
	int Predjeni;
	public TextMesh Broj;
	public TextMesh Broj2;
	/// <summary>
	/// Next of the ten Bandere and Bombone to move. It wraps from 10 to 0.
	/// </summary>
	int KojaBandera;
	int High;

	public TextMesh ScoreText;
	public TextMesh HighScoreText;

	public GameObject PauzaMeni;
	public GameObject HUD;

	/// <summary>
	/// Makes the scoring, coin and achievement steps of an ending run only once.
	/// </summary>
	bool Kraj;

	public GameObject Objashnjenje;
	public TextMesh coinsWon;

	Komunikacija kom;

	// za revievEkran
	public GameObject revievEkran;
	public GameObject fleka;
	private bool jednomUpaliReviev = true;
	/// <summary>
	/// Only the first KrajIgre call does anything.
	/// </summary>
	private bool jednomPozoviKrajIgre = true;
	/// <summary>
	/// Rises together with Predjeni in PovecajBroj, and both must exceed 3 before Bandere are
	/// moved.
	/// </summary>
	private int brojOdOzivljavanje;

	// revievEkran //

	string pom = string.Empty;

	/// <summary>
	/// Sets Physics.gravity, a global value that acts on every rigidbody, and gives the ten Bandere
	/// random heights before play.
	/// </summary>
	void Start(){

		// resetuj video
		Konstante.odgledaoVideoMiniIgre = false;

		// resestuj fleku
		fleka.SetActive (false);

		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage ("ProveriVideoReklame", "minigames");
		}

		Physics.gravity = new Vector3 (0, -20, 0);

		/// definisi high score
		if (PlayerPrefs.HasKey ("HighScoreFlappy")) {
			High = PlayerPrefs.GetInt ("HighScoreFlappy");
		} else {
			High = 0;
		}
		PoredjajBandere ();

		if (GameObject.Find ("Komunikacija") != null) {
			kom = (Komunikacija)GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ();
		}



		if (PlayerPrefs.GetInt ("MuzikaOn", 1) == 1) {
			AudioListener.volume = 1;
			Konstante.muzika = true;
			pozadinskaMuzika.Play();
		} else {
			AudioListener.volume = 0;
			Konstante.muzika = false;
		}
	}


	/// <summary>
	/// Ends the run without offering a revive. It hides revievEkran and HUD, stops scoring and
	/// shows KrajEkran at once, then ZaustaviOstalo zeroes Ptica's velocity a second later.
	/// </summary>
	public void PoginuoSigurno(){
		if (Kraj == false){
			revievEkran.SetActive (false);
			HUD.SetActive (false);
			Kraj = true;

			MajmunSlika.SetActive (false);
			Umro = true;

			// Stopping by name works here because both coroutines were started with the string
			// overload.
			StopCoroutine ("PrvoCekanje");
			StopCoroutine ("Cekanje");
			MajmunCol.enabled = false;

			fleka.transform.position = Ptica.transform.position;
			fleka.SetActive (true);

			// With High 12 and Predjeni 15, High becomes 15 and is saved. With Predjeni 10, the
			// saved 12 stays.
			if (Predjeni > High) {
				High = Predjeni;
				PlayerPrefs.SetInt ("HighScoreFlappy", Predjeni);
			}
			if (GameObject.Find ("Komunikacija") != null) {
				GameObject.Find ("Komunikacija").SendMessage ("ScoreZaFlappy", High);
			}

			HighScoreText.text = High.ToString ();
			ScoreText.text = Predjeni.ToString ();
			coinsWon.text = Predjeni.ToString ();

			Debug.Log ("dodaj ovde coine: " + Predjeni);

			// GetInt gives 0 when brojKoina was never saved, so a first run of 15 points stores 0
			// + 15 = 15.
			int brojKoina = PlayerPrefs.GetInt ("brojKoina");
			int UkupanbrojKoina = brojKoina + Predjeni;
			PlayerPrefs.SetInt ("brojKoina", UkupanbrojKoina);
			HUD.SetActive (false);
			KrajEkran.SetActive (true);
			StartCoroutine ("ZaustaviOstalo");

			if (GameObject.Find ("AchCounter") != null) {
				GameObject.Find ("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(19, Predjeni, 19);
			}
			if (GameObject.Find ("AchCounter") != null) {
				GameObject.Find ("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(94, Predjeni, 94);
			}
			if (GameObject.Find ("AchCounter") != null)  {
				GameObject.Find ("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(99, Predjeni, 99);
			}
		}
	}

	/// <summary>
	/// SendMessage runs the receiver's method before imaVideoReklame is read below. If ads are
	/// available and KupioIgru is absent, play stops and revievEkran opens after one second.
	/// Otherwise this runs the PoginuoSigurno ending plus GameOverZvuk, but KrajEkran appears only
	/// after ZaustaviOstalo's delay.
	/// </summary>
	public void KrajIgre(){

		if (jednomPozoviKrajIgre == true){
			jednomPozoviKrajIgre = false;
			if (GameObject.Find ("Komunikacija") != null) {
				GameObject.Find ("Komunikacija").SendMessage ("ProveriVideoReklame", "minigames");
			}

			// Only the presence of the KupioIgru key matters here, not its stored value.
			if (Konstante.imaVideoReklame == true && (!PlayerPrefs.HasKey ("KupioIgru"))) {
				Debug.Log ("Palim revivev Ekran");
				GameOverZvuk.Play ();
				MajmunSlika.SetActive (false);
				Umro = true;

				StopCoroutine ("PrvoCekanje");
				StopCoroutine ("Cekanje");
				MajmunCol.enabled = false;

				fleka.transform.position = Ptica.transform.position;
				fleka.SetActive (true);

				// Kraj stays false here, so a later PoginuoSigurno call still records the score
				// and coins.
				StartCoroutine ("UpaliRevievEkran");

			} else {
				Debug.Log ("Palim Kraj Ekran");
				if (Kraj == false){
					
					Kraj = true;
					GameOverZvuk.Play ();

					MajmunSlika.SetActive (false);
					Umro = true;

					StopCoroutine ("PrvoCekanje");
					StopCoroutine ("Cekanje");
					MajmunCol.enabled = false;

					fleka.transform.position = Ptica.transform.position;
					fleka.SetActive (true);

					if (Predjeni > High) {
						High = Predjeni;
						PlayerPrefs.SetInt ("HighScoreFlappy", Predjeni);
					}
					if (GameObject.Find ("Komunikacija") != null) {
						GameObject.Find ("Komunikacija").SendMessage ("ScoreZaFlappy", High);
					}

					HighScoreText.text = High.ToString ();
					ScoreText.text = Predjeni.ToString ();
					coinsWon.text = Predjeni.ToString ();

					Debug.Log ("dodaj ovde coine: " + Predjeni);

					int brojKoina = PlayerPrefs.GetInt ("brojKoina");
					int UkupanbrojKoina = brojKoina + Predjeni;
					PlayerPrefs.SetInt ("brojKoina", UkupanbrojKoina);

					StartCoroutine ("ZaustaviOstalo");

					if (GameObject.Find ("AchCounter") != null) {
						GameObject.Find ("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(19, Predjeni, 19);
					}
					if (GameObject.Find ("AchCounter") != null) {
						GameObject.Find ("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(94, Predjeni, 94);
					}
					if (GameObject.Find ("AchCounter") != null)  {
						GameObject.Find ("AchCounter").GetComponent<AchCounter>().IspunjenZadatak(99, Predjeni, 99);
					}

				}
			}
		}
	}

	// za revievEkran //
	IEnumerator UpaliRevievEkran(){
		// After one second, shows revievEkran, zeroes Ptica's velocity once and sets both
		// background animator speeds to 0.
		yield return new WaitForSeconds (1.0f);
		HUD.SetActive (false);
		revievEkran.SetActive (true);
		Ptica.GetComponent<Rigidbody> ().velocity = new Vector3(0f,0f, 0f);
		Pozadina.speed = 0f;
		Pozadina2.speed = 0f;

	}

	/// <summary>
	/// Same delay and stopping as UpaliRevievEkran, but shows KrajEkran.
	/// </summary>
	IEnumerator ZaustaviOstalo(){
		yield return new WaitForSeconds (1.0f);
		HUD.SetActive (false);
		KrajEkran.SetActive (true);
		Ptica.GetComponent<Rigidbody> ().velocity = new Vector3(0f,0f, 0f);
		Pozadina.speed = 0f;
		Pozadina2.speed = 0f;
	}

	/// <summary>
	/// Changes only the height, a random y between -0.6 and 2.13, keeps x and sets z to 0. Bandere
	/// needs at least ten entries.
	/// </summary>
	void PoredjajBandere(){
		for (int i = 0; i < 10; i++) {
			// Vraca random za mini igrice drugacijim vracam  random brojeve
			Bandere [i].transform.position = new Vector3 (Bandere [i].transform.position.x, Random.Range (-0.6f, 2.13f), 0);
		}
	}

	/// <summary>
	/// Both counters start at 0, so Predjeni 4 is the first point that moves a Bandera, starting
	/// with Bandere[0].
	/// </summary>
	public void PovecajBroj(){
		Predjeni++;
		brojOdOzivljavanje++;
		BonusZvuk.Play ();
		Broj.text = Predjeni.ToString ();
		Broj2.text = Predjeni.ToString ();
		if (Predjeni > 3 && brojOdOzivljavanje > 3) {
			PomeriBanderu ();
		}
	}

	/// <summary>
	/// Sets the watched-video flag and then ends the run normally through PoginuoSigurno.
	/// </summary>
	public void OdgledaoFlappyVideo(){
		
		Konstante.odgledaoVideoMiniIgre = true;
		PoginuoSigurno ();
	}

	/// <summary>
	/// Moves the current Bandera 35 units along x to a new random height and reactivates the
	/// matching Bombone. After index 9 it returns to 0, so the ten cycle in order.
	/// </summary>
	void PomeriBanderu(){
		Bandere [KojaBandera].transform.position = new Vector3 (Bandere [KojaBandera].transform.position.x + 35, Random.Range (-0.6f, 2.13f), 0);
		Bombone [KojaBandera].SetActive (true);
		KojaBandera++;
		if (KojaBandera == 10) {
			KojaBandera = 0;
		}
	}

	/// <summary>
	/// Pauses only when no pause, end or revive screen is showing. A false paused value does
	/// nothing here, so time stays stopped.
	/// </summary>
	void OnApplicationPause(bool paused){
		if (paused && !PauzaMeni.activeInHierarchy && !KrajEkran.activeInHierarchy && !revievEkran.activeInHierarchy){
			Time.timeScale = 0;
			HUD.SetActive (false);
			Objashnjenje.SetActive (false);
			PauzaMeni.SetActive (true);
		}
	}

	void Update(){
		// During play, Escape opens PauzaMeni. While the Konstante flag checked here is true, it
		// sends a message to Komunikacija instead of pausing.
		if (Input.GetKeyUp (KeyCode.Escape) && !PauzaMeni.activeInHierarchy && !KrajEkran.activeInHierarchy && !revievEkran.activeInHierarchy) {
			if (Konstante.Chartboost == false) {
				Time.timeScale = 0;
				HUD.SetActive (false);
				Objashnjenje.SetActive (false);
				PauzaMeni.SetActive (true);
			} else {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			}
		}

		// Caps only upward speed at 6. Whenever the cap applies, z velocity is set to 0.
		if (Ptica.GetComponent<Rigidbody> ().velocity.y > MaxSpeed) {
			Ptica.GetComponent<Rigidbody> ().velocity = new Vector3 (Ptica.GetComponent<Rigidbody> ().velocity.x, MaxSpeed, 0);
		}

		// Outside the pause and revive screens, a press that does not hit PauzaDugme starts the
		// run the first time and pushes Ptica upward afterward while it is alive.
		if (Input.GetMouseButtonDown (0)) {
			string rez = RaycastFunct (Input.mousePosition);
			if (rez != "PauzaDugme" && !revievEkran.activeInHierarchy) {
				if (PoceoIgru == false && !PauzaMeni.activeInHierarchy) {
					PoceoIgru = true;
					Pocni ();
					KlikZvuk.Play ();
				} else if (Umro == false && !PauzaMeni.activeInHierarchy) {
					NaGore ();
					KlikZvuk.Play ();
				}
			} else {
				// Only this press stores a name in pom, through AnimacijaDugmeta.
				if (rez == "PauzaDugme") {
					AnimacijaDugmeta (rez, 0);
				}
			}
		} else if (Input.GetMouseButtonUp (0)) {
			string rez2 = RaycastFunct (Input.mousePosition);
			// The pause opens on release only when both pom and the release hit are PauzaDugme.
			if (pom == rez2 && pom == "PauzaDugme") {
				dugme.Play ();
				Time.timeScale = 0;
				HUD.SetActive(false);
				Objashnjenje.SetActive (false);
				PauzaMeni.SetActive (true);
			}
			AnimacijaDugmeta (pom, 1);

		}


		// A starts or pushes like a click, but skips the raycast, click sound and the Umro,
		// PauzaMeni and revievEkran checks.
		if (Input.GetKeyDown (KeyCode.A)) {
			if (PoceoIgru == false) {
				PoceoIgru = true;
				Pocni ();
			} else {
				NaGore ();
			}
		} 


	}



	/// <summary>
	/// Switches Ptica to physics, gives it speed 2 along x and an upward impulse of 7, and starts
	/// the first scoring wait.
	/// </summary>
	void Pocni(){
		Objashnjenje.SetActive (false);
		Ptica.GetComponent<Rigidbody> ().isKinematic = false;
		Ptica.GetComponent<Rigidbody> ().velocity = new Vector3 (2, 0, 0);
		Ptica.GetComponent<Rigidbody>().AddForce(0f,7f, 0f, ForceMode.Impulse);
		StartCoroutine ("PrvoCekanje");
	}

	IEnumerator PrvoCekanje(){
		yield return new WaitForSeconds (	4.75f);
		PovecajBroj ();
		StartCoroutine ("Cekanje");
	}

	/// <summary>
	/// Restarting by name gives one point every 1.75 seconds until a death path stops it.
	/// WaitForSeconds uses scaled time, so a timeScale of 0 also halts scoring.
	/// </summary>
	void PozoviOpet(){
		StopCoroutine ("Cekanje");
		StartCoroutine ("Cekanje");
	}

	IEnumerator Cekanje(){
		yield return new WaitForSeconds (1.75f);
		PovecajBroj ();
		PozoviOpet ();
	}

	/// <summary>
	/// No impulse is added at or above y 5.20, and Update caps any resulting upward speed at
	/// MaxSpeed.
	/// </summary>
	void NaGore(){
		if (Ptica.transform.position.y < 5.20f) {
			Ptica.GetComponent<Rigidbody>().AddForce (0, 13, 0, ForceMode.Impulse);
		}
	}

	/// <summary>
	/// An on value of 0 stores arg in pom and sets dugmePritisnuto on its Animator. Any other value
	/// clears the bool on whatever pom names. Objects without an Animator are skipped.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on){

		if (on == 0) {
			pom = arg;
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {

				GameObject.Find (pom).GetComponent<Animator> ().SetBool("dugmePritisnuto", true);
			}
		} else if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null) {
			GameObject.Find (pom).GetComponent<Animator> ().SetBool("dugmePritisnuto", false);
		}
	}

	/// <summary>
	/// Returns the name of the nearest collider within 30 units along the camera ray, or an empty
	/// string when nothing is hit.
	/// </summary>
	string RaycastFunct(Vector3 tach){
		RaycastHit hit = new RaycastHit();

		Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);

		if (Physics.Raycast(ray, out hit, 30)) {
			return hit.transform.name;
		}

		return string.Empty;
	}

}
