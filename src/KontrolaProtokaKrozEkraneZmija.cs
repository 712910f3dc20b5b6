/*
 * Runs the screen flow of the snake mini game. Awake forces portrait orientation and tells the
 * Komunikacija object about it. Start applies the saved sound setting and then shows the first
 * theme with its controls. Later calls switch to the revive screen or to the end screen. The end
 * screen adds the round's coins to the saved total, saves the high score only when it is beaten,
 * and reports the record outward. Ozivi first sets the watched-video flag and then takes the same
 * end-screen path.
 */
using UnityEngine;

public class KontrolaProtokaKrozEkraneZmija : MonoBehaviour {

	public static bool upaliPocetni = true;
	public static bool prvoUlazenjeUIgru = true;

	public GameObject[] teme;
	public GameObject kontroleSve;
	
	public KontrolaEkranaZmija ekrani;
	public KontrolaDijalogaZmija dijalozi;
	public KontrolaMatriceExpert kontrolaExpert;
	public GameObject loader;
	public GameObject splash;
	public GameObject Muzika;
	public GameObject ceoHUD;
	public TextMesh brojOsvojenihCoina;
	public TextMesh brojOsvojenihPoena;
	public TextMesh highscorePoena;


	public void UgasiLoader(){
	}


	void Awake ()
	{
		Screen.orientation = ScreenOrientation.Portrait;
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().PodesiOrjentaciju ("portret");
		}
	}

	void Start(){
		// A missing "MuzikaOn" key reads as 1, so a fresh install starts with sound on. Any other
		// stored value mutes the whole AudioListener.
		if (PlayerPrefs.GetInt ("MuzikaOn", 1) == 1) {
			AudioListener.volume = 1;
			Konstante.muzika = true;
		} else {
			AudioListener.volume = 0;
			Konstante.muzika = false;
		}

		Muzika.SetActive (true);
		PokreniIgru ();
	}


	public void UpaliReviveEkran(){
		// All gameplay controls are hidden before revive screen 0 is shown, so input cannot reach
		// the game behind it.
		kontroleSve.SetActive (false);
		ekrani.UpaliEkran (0);
	}

	public void UpaliKrajEkran()
	{
		int mojiPoeni = KomunikacijaZmija.trenutanSkor;
		int mojiCoini = KomunikacijaZmija.brojKoina;
		brojOsvojenihCoina.text = mojiCoini.ToString ();
		brojOsvojenihPoena.text = mojiPoeni.ToString ();


		// With no default, a missing key reads as 0, so the first save holds only this round's
		// coins. For example, 40 stored plus 5 earned saves 45.
		int starBrojNovcica = PlayerPrefs.GetInt ("brojKoina");
		Debug.Log ("Stari Broj Novcica je " + starBrojNovcica);
		Debug.Log ("Treba da dodas " + mojiCoini);
		int ukupanBrojNovcica = starBrojNovcica + mojiCoini;
		Debug.Log ("Ukupan broj Novcica je " + ukupanBrojNovcica);
		PlayerPrefs.SetInt ("brojKoina", ukupanBrojNovcica);

		int highscorPoena = PlayerPrefs.GetInt("highscoreZmija", 0);

		// The test is strictly greater, so a tie leaves the stored record as it is. highscorPoena
		// still ends up holding the record, for display and for sending.
		if (mojiPoeni > highscorPoena) {	//da li je bio veci ili jednak ovde samo veci
			highscorPoena = mojiPoeni;
			PlayerPrefs.SetInt ("highscoreZmija", highscorPoena);
		}

		if (GameObject.Find ("Komunikacija") != null) {
			// The stored record is sent here, not this round's score.
			GameObject.Find ("Komunikacija").SendMessage ("ScoreZaSnakes", highscorPoena);
		}


		highscorePoena.text = highscorPoena.ToString ();
		ceoHUD.SetActive (false);
		ekrani.UpaliEkran (1);

		if (GameObject.Find ("AchCounter") != null) {
			GameObject.Find ("AchCounter").GetComponent<AchCounter> ().IspunjenZadatak (61, 1, 61);
		}

	}

	public void PokreniIgru()
	{		
		this.Muzika.SetActive (false);
		
		ekrani.UgasiSve ();
		kontroleSve.SetActive (true);
		teme [0].SetActive (true);
	}




	public void Ozivi()
	{
		// KrajIgrice and SmashKrajEkranDoubleCoins read this flag and clear it when they show the
		// double-coins banner.
		Konstante.odgledaoVideoMiniIgre = true;
		UpaliKrajEkran ();
		if (GameObject.Find ("AchCounter") != null) {
			GameObject.Find ("AchCounter").GetComponent<AchCounter> ().IspunjenZadatak (33, 1, 33);
		}
	}

	public void UpaliPauzaDijalog()
	{		
		dijalozi.PrikaziDijalog (0);		
	}
}
