/*
 * Runs a tap-to-flip colour puzzle: each round switches on a random grid of elements and paints
 * them in two colours, and each tap flips one element until all active ones match. Update turns
 * taps into raycasts that reach KlikNaElement, which restarts the ProveriKraj coroutine so the win
 * check runs after the click animation. A win raises tezina, rebuilds the grid through
 * PodesiElementeIBoje and adds a second to the timer. StelujTimer counts down each frame; at zero
 * it shows either the revive screen or the end screen, where coins and high score are saved.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using System;

public class TapTheColorKontroler : MonoBehaviour
{
	
	public Camera HudCamera;
	string rez2dKamera;
	public AudioSource pozMuzika;
	public AudioSource tapSound;
	public AudioSource kadPogine;
	/// <summary>
	/// The two colours in play this round: index 0 goes with the plavo state and index 1 with
	/// crveno. IzaberiBoje refills both from PaletaBoja.
	/// </summary>
	public Color32[] boje;
	public Color32[] PaletaBoja;
	/// <summary>
	/// Every grid element, indexed by the number after the first four characters of its Zaba name.
	/// Each needs a StanjeElementa component and an Animation on its first child.
	/// </summary>
	public Transform[] holder;
	/// <summary>
	/// Set when the timer runs out; after that, taps on elements no longer flip anything.
	/// </summary>
	bool krajIgre;
	public GameObject pauzaObjekat;
	
	/// <summary>
	/// Set in Start; OnApplicationPause shows the pause screen on resume only while this is true.
	/// </summary>
	bool pauza;
	public TextMesh scoreHudTXT;
	public TextMesh coinHudTXT;
	public TextMesh ukupnoTXT;
	public TextMesh scoreKrajTXT;
	public TextMesh highScoreKrajTXT;

	/// <summary>
	/// Coins earned this game; they are added to the saved brojKoina total only when the game ends.
	/// </summary>
	int brojNovcica;
	int score;
	int brojRunde;
	
	/// <summary>
	/// Bar width lost per second of remaining time (bar width divided by timer), recomputed every
	/// frame.
	/// </summary>
	float korakLoadera;
	public TextMesh timerText;
	public Transform timerSkale;
	bool radiTimer;
	
	/// <summary>
	/// Columns and rows of the current grid; their product is the count of matching elements the
	/// win check needs.
	/// </summary>
	int sirina=4;
	int visina=3;
	/// <summary>
	/// Difficulty level that sets grid size and coin reward; it climbs to 8 and then drops back to
	/// a random 2 to 6.
	/// </summary>
	int tezina = 1;

	/// <summary>
	/// Seconds left; PovecajVreme caps it at 10.
	/// </summary>
	float timer = 10f;
	
	/// <summary>
	/// Multiplies the countdown speed; it grows by 0.1 each time tezina reaches a multiple of 8.
	/// </summary>
	float faktorUbrzanja = 1;

	public GameObject krajIgreEkran;

	public GameObject revievEkran;
	/// <summary>
	/// Name of the object last pressed, so AnimacijaDugmeta releases the same object it pressed.
	/// </summary>
	string pom = string.Empty;
	void Start () {
		scoreHudTXT.text = 0.ToString ();
		coinHudTXT.text = 0.ToString ();
		ukupnoTXT.text = 0.ToString ();
		pauza = true;

		// Music defaults to on (1). Volume is set on AudioListener, so turning it off mutes every
		// sound, not only pozMuzika.
		if (PlayerPrefs.GetInt ("MuzikaOn", 1) == 1) {
			AudioListener.volume = 1f;
			Konstante.muzika=true;
			if (!pozMuzika.isPlaying) {
				pozMuzika.Play();
			}
		} else {
			AudioListener.volume = 0f;
			Konstante.muzika=false;
		}


		// The message is sent only when an object named Komunikacija exists, so the minigame also
		// runs without one.
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage ("ProveriVideoReklame","minigames");
		}
		Konstante.odgledaoVideoMiniIgre = false;
	
	}

	void OnEnable ()
	{
		brojRunde=0;
		// Colours must be picked first, because PodesiBoje paints with boje.
		IzaberiBoje ();
		PodesiElementeIBoje ();
		UkljuciTimer ();
	}

	void PodesiElementeIBoje ()
	{
		// Cancels a pending win check before the grid is rebuilt.
		StopCoroutine ("ProveriKraj");
		// Integer Random.Range excludes the max, so level 1 is always 2 wide and 1 or 2 high,
		// giving 2 or 4 elements. From level 2 on, each new round also pays 3, 4 or 5 coins.
		if (tezina == 1) {
			sirina = UnityEngine.Random.Range (2, 3); 
			visina = UnityEngine.Random.Range (1, 3);
		} else if (tezina == 2) {
			sirina = UnityEngine.Random.Range (3, 5);
			visina = UnityEngine.Random.Range (2, 3);
			brojNovcica+=3;
			coinHudTXT.text=brojNovcica.ToString();
		} else if (tezina == 3) {
			sirina = UnityEngine.Random.Range (4, 6);
			visina = UnityEngine.Random.Range (2, 4);
			brojNovcica+=3;
			coinHudTXT.text=brojNovcica.ToString();
		} else if (tezina == 4) {
			sirina = UnityEngine.Random.Range (3, 6);
			visina = UnityEngine.Random.Range (2, 4);
			brojNovcica+=3;
			coinHudTXT.text=brojNovcica.ToString();
		} else if (tezina == 5) {
			sirina = UnityEngine.Random.Range (4, 6);
			visina = UnityEngine.Random.Range (2, 4);
			brojNovcica+=4;
			coinHudTXT.text=brojNovcica.ToString();
		} else if (tezina == 6) {
			sirina = UnityEngine.Random.Range (3, 6);
			visina = UnityEngine.Random.Range (2, 4);
			brojNovcica+=4;
			coinHudTXT.text=brojNovcica.ToString();
		} else if (tezina == 7) {
			sirina = UnityEngine.Random.Range (5, 8);
			visina = UnityEngine.Random.Range (2, 4);
			brojNovcica+=4;
			coinHudTXT.text=brojNovcica.ToString();
		} else {
			sirina = UnityEngine.Random.Range (6, 8);
			visina = UnityEngine.Random.Range (3, 4);
			brojNovcica+=5;
			coinHudTXT.text=brojNovcica.ToString();
			IzaberiBoje();
		}

		// Layout comes first, so the active elements exist before PodesiBoje counts them.
		PodesiElemente (sirina, visina);

		PodesiBoje (sirina * visina);
	}

	void IzaberiBoje ()
	{
		int prvaBoja = UnityEngine.Random.Range (0, PaletaBoja.Length);
		int drugaBoja = UnityEngine.Random.Range (0, PaletaBoja.Length);
		// A duplicate pick moves to a neighbouring index. For example, with 5 colours and both
		// picks at 4, the second becomes 3. The palette needs at least two colours.
		if (drugaBoja == prvaBoja) {
			if (drugaBoja == PaletaBoja.Length - 1) {
				drugaBoja--;
			} else {
				drugaBoja++;
			}
		}
		boje [0] = PaletaBoja [prvaBoja];
		boje [1] = PaletaBoja [drugaBoja];

	}

	// Update is called once per frame
	void Update () {
		// Escape first dismisses a Chartboost ad when Konstante.Chartboost is set. Otherwise it
		// pauses, but only when no pause, revive or end screen is open.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (Konstante.Chartboost){
				if(GameObject.Find("Komunikacija")!=null){
					GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
				}
			}else
			if (!pauzaObjekat.activeSelf && !revievEkran.activeSelf && !krajIgreEkran.activeSelf) {
				pauzaObjekat.SetActive(true);
				Time.timeScale = 0;
			}
		}
		
		// A tap counts only if the same object is under the pointer on press and on release, so
		// dragging off cancels it. The pressed animation is released either way.
		if (Input.GetMouseButtonDown (0)) {
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			AnimacijaDugmeta (rez2dKamera, 0);
		} else if (Input.GetMouseButtonUp (0)) {
			string rezMU = RaycastFunct2DCamera (Input.mousePosition);
			if (rez2dKamera == rezMU) {
				KlikNa2DObjekat (rezMU);
			}
			AnimacijaDugmeta (rez2dKamera, 1);
		}
		
		// Time.deltaTime is 0 while timeScale is 0, so pausing also freezes the countdown.
		StelujTimer ();
	}

	void KlikNa2DObjekat (string imeObjekta)
	{
		if (imeObjekta == "PauzaDugme") {
			pauzaObjekat.SetActive (true);
			Time.timeScale = 0;
		} else if (imeObjekta.Contains ("Zaba")) {
			string pom = imeObjekta.Substring (4);
			int broj = int.Parse (pom);
			if (!krajIgre) {
				KlikNaElement (broj);
			} else {
				// Once time is up, a tap only cancels a pending win check.
				StopCoroutine("ProveriKraj");
			}
		}


	}

	void OnApplicationPause (bool paused)
	{
		// On return to the app (paused is false), the game pauses unless the end or revive screen
		// is already up.
		if (!paused &&pauza) {
			if(!krajIgreEkran.activeInHierarchy && !revievEkran.activeInHierarchy){
			pauzaObjekat.SetActive (true);
			Time.timeScale = 0;
			}

		}
	}

	void KlikNaElement (int koji)
	{
		
		holder [koji].GetChild (0).GetComponent<Animation> ().Stop ("ZabaIdle");
		holder [koji].GetChild (0).GetComponent<Animation> ().Play ("KlikNaZabu 1");
		// Toggles the element: a true active state becomes crveno with boje[1] first; otherwise it
		// becomes plavo with boje[0] first.
		if (holder [koji].GetComponent<StanjeElementa> ().VratiAktivnoStanjeElementa ()) {
			holder [koji].GetComponent<StanjeElementa> ().PodesiBojuElemnta (boje [1], boje [0]);
			holder [koji].GetComponent<StanjeElementa> ().PodesiStanje ("crveno");
		} else {
			
			holder [koji].GetComponent<StanjeElementa> ().PodesiBojuElemnta (boje [0], boje [1]);
			holder [koji].GetComponent<StanjeElementa> ().PodesiStanje ("plavo");
		}
		
		tapSound.Play ();
		// Taps made with more time left score more: score + 1 + timer/3, truncated. For example,
		// score 10 with 7.5 s left gives 13.5, which becomes 13.
		score = (int)(score + 1 + timer / 3);
		scoreHudTXT.text = score.ToString ();
		// Restarting means only the last tap's check runs, once its click animation finishes.
		StopCoroutine ("ProveriKraj");
		StartCoroutine ("ProveriKraj", koji);
	}

	IEnumerator ProveriKraj (int koji)
	{
		// WaitForSeconds uses scaled time, so a pause also delays the check.
		yield return new WaitForSeconds (holder [koji].GetChild (0).GetComponent<Animation> ().GetClip ("KlikNaZabu 1").length);
		// Counts active elements whose state matches holder[0]. The round is won when that count
		// equals sirina*visina.
		bool plavoStanje = holder [0].GetComponent<StanjeElementa> ().VratiAktivnoStanjeElementa ();
		int brojIstih = 0;
		for (int i = 0; i < holder.Length; i++) {
			if (holder [i].GetComponent<StanjeElementa> ().VratiDaLiJeAktivan () && holder [i].GetComponent<StanjeElementa> ().VratiAktivnoStanjeElementa () == plavoStanje) {
				brojIstih++;
			}
		}
		if (brojIstih == sirina * visina) { //Svi su isiti
			tezina++;
			brojRunde++;
			// Going from 7 to 8 adds 0.1 to the speed factor. Going from 8 to 9 resets tezina to a
			// random 2 to 6, so level 8 comes back only after climbing again.
			if(tezina % 8 ==0){
				faktorUbrzanja+=0.1f;
			}
			if (tezina > 8) {
				tezina = UnityEngine.Random.Range (2, 7);
			}


			PodesiElementeIBoje ();
			Debug.Log ("Svi su isti KRAJ IGRE " + tezina);
			PovecajVreme (1);
			// Achievements are reported at rounds 4, 8 and 12; OnEnable resets brojRunde.
			if (brojRunde == 4) {
				if (GameObject.Find ("AchCounter") != null) {
					GameObject.Find ("AchCounter").GetComponent<AchCounter> ().IspunjenZadatak (11, 1, 11);
				}
			} else if (brojRunde == 8) {
				if (GameObject.Find ("AchCounter") != null) {
					GameObject.Find ("AchCounter").GetComponent<AchCounter> ().IspunjenZadatak (34, 1, 34);
				}
			} else if (brojRunde == 12) {
				if (GameObject.Find ("AchCounter") != null) {
					GameObject.Find ("AchCounter").GetComponent<AchCounter> ().IspunjenZadatak (71, 1, 71);
				}
			}

		} else {
			// No win yet, so the tapped element returns to its idle animation.
			holder [koji].GetChild (0).GetComponent<Animation> ().Play ("ZabaIdle");
		}
		

	}

	void StampajNiz (Transform[] niz)
	{
		for (int i = 0; i < niz.Length; i++) {
			Debug.Log ("El: " + i + " : " + niz [i]);
		}
	}

	void PodesiBoje (int brojElemanata)
	{
		
		// koliko runs from 1 to brojElemanata-1, so every grid of two or more elements starts with
		// both colours. For example, 6 elements put 1 to 5 in the first group.
		int koliko = UnityEngine.Random.Range (1, brojElemanata);
		
		
		
		// Expects exactly brojElemanata active holder entries; more would throw
		// IndexOutOfRangeException.
		Transform[] aktivniElementi = new Transform[brojElemanata];
		int brojac = 0;
		for (int i = 0; i < holder.Length; i++) {
			if (holder [i].GetComponent<StanjeElementa> ().VratiDaLiJeAktivan ()) {
				aktivniElementi [brojac] = holder [i];
				brojac++;
			}
		}
		
		// Fisher–Yates shuffle, so the first koliko entries form a random subset.
		for (int i = 0; i < aktivniElementi.Length; i++) {
			Transform temp = aktivniElementi [i];
			int swapElem = UnityEngine.Random.Range (i, aktivniElementi.Length);
			aktivniElementi [i] = aktivniElementi [swapElem];
			aktivniElementi [swapElem] = temp;
		}
		// A coin flip decides whether the koliko chosen elements start plavo or crveno.
		int txtBoja = UnityEngine.Random.Range (0, 100);
		if (txtBoja < 50) {
				for (int i = 0; i < aktivniElementi.Length; i++) {
					if (i < koliko) {
						aktivniElementi [i].GetComponent<StanjeElementa> ().PodesiStanje ("plavo");
						aktivniElementi [i].GetComponent<StanjeElementa> ().PodesiBojuElemntaNaPocetku (boje [0]);
					} else {
						aktivniElementi [i].GetComponent<StanjeElementa> ().PodesiStanje ("crveno");
						aktivniElementi [i].GetComponent<StanjeElementa> ().PodesiBojuElemntaNaPocetku (boje [1]);
					}
				}
		} else {
				for (int i = 0; i < aktivniElementi.Length; i++) {
					if (i < koliko) {
						aktivniElementi [i].GetComponent<StanjeElementa> ().PodesiStanje ("crveno");
						aktivniElementi [i].GetComponent<StanjeElementa> ().PodesiBojuElemntaNaPocetku (boje [1]);
					} else {
						aktivniElementi [i].GetComponent<StanjeElementa> ().PodesiStanje ("plavo");
						aktivniElementi [i].GetComponent<StanjeElementa> ().PodesiBojuElemntaNaPocetku (boje [0]);
					}
				}
		}

		// If every active element matches holder[0], holder[0] is flipped so the round does not
		// start already solved.
		bool plavoStanje = holder [0].GetComponent<StanjeElementa> ().VratiAktivnoStanjeElementa ();
		int brojIstih = 0;
		for (int i = 0; i < holder.Length; i++) {
			if (holder [i].GetComponent<StanjeElementa> ().VratiDaLiJeAktivan () && holder [i].GetComponent<StanjeElementa> ().VratiAktivnoStanjeElementa () == plavoStanje) {
				brojIstih ++;
			}
		}
		if (brojIstih == sirina * visina) {
			if (plavoStanje) {
					holder [0].GetComponent<StanjeElementa> ().PodesiBojuElemntaNaPocetku (boje [1]);
					holder [0].GetComponent<StanjeElementa> ().PodesiStanje ("crveno");
				} else {
					holder [0].GetComponent<StanjeElementa> ().PodesiBojuElemntaNaPocetku (boje [0]);
					holder [0].GetComponent<StanjeElementa> ().PodesiStanje ("plavo");
				}
			} else {
				
			}
	}

	void PodesiElemente (int sirina, int visina)
	{
		float pom = 0;
		float pom2 = 0;

		UgasiSveElemente ();

		// Each child of this transform is a column, and its first visina children are switched on
		// after all holder entries were switched off.
		for (int i = 0; i < sirina; i++) {
			UpaliOdredjenBrojElemenata (i, visina);

		}
		// Spaces the columns two units apart around 0: x = i - (sirina-1-i) = 2i - sirina + 1. For
		// example, 4 columns sit at -3, -1, 1 and 3. This loop and the y loop cover every child,
		// not only active ones.
		pom2 = sirina - 1;
		for (int i = 0; i < this.transform.childCount; i++) {
			this.transform.GetChild (i).localPosition = new Vector3 (i - pom2, 0, 0);
			pom2--;
		}
		pom = visina - 1;
		for (int i = 0; i < this.transform.childCount; i++) {
			this.transform.GetChild (i).localPosition = new Vector3 (this.transform.GetChild (i).localPosition.x, pom, 0);
		}


		// Only grids of 3 to 5 columns are spread, and then with 90% chance.
		if (sirina < 3 || sirina > 5) {
			return;
		}
		int randomBroj = UnityEngine.Random.Range (0, 100);
		if (randomBroj < 90) {
		} else {
			return;
		}

		// With 65% chance, column 0 moves 2 left; with 4 columns, column 1 also moves left (65%)
		// or the last column moves right. Otherwise both outer columns move out, followed by both
		// inner ones (50%), column 1 only (25%) or column sirina-2 only (25%).
		int zaukrupljivanje = UnityEngine.Random.Range (0, 100);
		if (zaukrupljivanje < 65) {
			this.transform.GetChild (0).localPosition = new Vector3 (this.transform.GetChild (0).localPosition.x - 2f, this.transform.GetChild (0).localPosition.y, this.transform.GetChild (0).localPosition.z);
			if (sirina == 4) {
				int zaukrupljivanje2 = UnityEngine.Random.Range (0, 100);
				if (zaukrupljivanje2 < 65) {
					this.transform.GetChild (1).localPosition = new Vector3 (this.transform.GetChild (1).localPosition.x - 2f, this.transform.GetChild (1).localPosition.y, this.transform.GetChild (1).localPosition.z);
				} else {
					this.transform.GetChild (sirina - 1).localPosition = new Vector3 (this.transform.GetChild (sirina - 1).localPosition.x + 2f, this.transform.GetChild (sirina - 1).localPosition.y, this.transform.GetChild (sirina - 1).localPosition.z);
				}
			}
		} else {
			this.transform.GetChild (0).localPosition = new Vector3 (this.transform.GetChild (0).localPosition.x - 2f, this.transform.GetChild (0).localPosition.y, this.transform.GetChild (0).localPosition.z);
			this.transform.GetChild (sirina - 1).localPosition = new Vector3 (this.transform.GetChild (sirina - 1).localPosition.x + 2f, this.transform.GetChild (sirina - 1).localPosition.y, this.transform.GetChild (sirina - 1).localPosition.z);
			int zaukrupljivanje2 = UnityEngine.Random.Range (0, 100);
			if (zaukrupljivanje2 < 50) {
				this.transform.GetChild (1).localPosition = new Vector3 (this.transform.GetChild (1).localPosition.x - 2f, this.transform.GetChild (1).localPosition.y, this.transform.GetChild (1).localPosition.z);
				this.transform.GetChild (sirina - 2).localPosition = new Vector3 (this.transform.GetChild (sirina - 2).localPosition.x + 2f, this.transform.GetChild (sirina - 2).localPosition.y, this.transform.GetChild (sirina - 2).localPosition.z);
			} else if (zaukrupljivanje2 < 75) {
				this.transform.GetChild (1).localPosition = new Vector3 (this.transform.GetChild (1).localPosition.x - 2f, this.transform.GetChild (1).localPosition.y, this.transform.GetChild (1).localPosition.z);
			} else if (zaukrupljivanje2 < 100) {
				this.transform.GetChild (sirina - 2).localPosition = new Vector3 (this.transform.GetChild (sirina - 2).localPosition.x + 2f, this.transform.GetChild (sirina - 2).localPosition.y, this.transform.GetChild (sirina - 2).localPosition.z);
			}
		}



	}

	void UpaliOdredjenBrojElemenata (int red, int kolikoEl)
	{
		// Column red must have at least kolikoEl children.
		for (int i = 0; i < kolikoEl; i++) {
			this.transform.GetChild (red).GetChild (i).gameObject.SetActive (true);
		}
	}

	void UgasiSveElemente ()
	{
		for (int i = 0; i < holder.Length; i++) {
			holder [i].gameObject.SetActive (false);
		}
	}

	void StelujTimer ()
	{
		if (radiTimer) {

			timer -= Time.deltaTime*faktorUbrzanja;
			// The bar shrinks in proportion to the time left, so it reaches 0 together with the
			// timer. For example, 11.55 wide with 10 s left gives 1.155 per second.
			korakLoadera = timerSkale.localScale.x / (timer);
			// Out of time. If video ads are available and KupioIgru is not saved, the revive
			// screen opens. Otherwise the game ends here with the same saving steps as
			// PoginuoSigurno.
			if (timer < 0) {
				radiTimer = false;
				krajIgre = true;
				StopCoroutine ("ProveriKraj");
				if(GameObject.Find("Komunikacija")!=null){
					GameObject.Find("Komunikacija").SendMessage("ProveriVideoReklame","minigames");
				}
				kadPogine.Play ();
				if(Konstante.imaVideoReklame && !PlayerPrefs.HasKey("KupioIgru")){
					revievEkran.SetActive(true);
				}else{
				krajIgreEkran.SetActive (true);
					int brojIgrica = PlayerPrefs.GetInt ("brojKoina");
					int rez = brojIgrica + brojNovcica;
					PlayerPrefs.SetInt ("brojKoina", rez);

					ukupnoTXT.text = brojNovcica.ToString ();
					scoreKrajTXT.text = score.ToString ();

					if (PlayerPrefs.GetInt ("scoreTapTheColor", 0) < score) {
						PlayerPrefs.SetInt ("scoreTapTheColor", score);
					}
					highScoreKrajTXT.text = PlayerPrefs.GetInt ("scoreTapTheColor", 0).ToString ();
				
					if (GameObject.Find ("Komunikacija") != null) {
						GameObject.Find ("Komunikacija").SendMessage ("ScoreZaTapTheColor", score);
					}
					if (GameObject.Find ("AchCounter") != null) {
						GameObject.Find ("AchCounter").GetComponent<AchCounter> ().IspunjenZadatak (84, brojNovcica, 84);//ukupno zeleno novcica u jednoj igri u TapColoru
					}
					if (GameObject.Find ("AchCounter") != null) {
						GameObject.Find ("AchCounter").GetComponent<AchCounter> ().IspunjenZadatak (91, brojNovcica, 91);//NovceJedneIgre
					}
				}
			}
			timerText.text = (Mathf.RoundToInt (timer)).ToString ();
			float tempSkl = timerSkale.localScale.x;
			float skl = timerSkale.localScale.x - korakLoadera;
			// Lerp with t = deltaTime moves about korakLoadera*deltaTime per frame; for example,
			// 1.155 × 0.0167 ≈ 0.019 at 60 fps.
			float timeSk = Mathf.Lerp (tempSkl, skl, Time.deltaTime);
			timerSkale.localScale = new Vector3 (timeSk, 1, 1);
		}
	}
	public void OdgledaoTapTheColorVideo(){
		Konstante.odgledaoVideoMiniIgre = true;
		PoginuoSigurno ();
	}
	/// <summary>
	/// Ends the game after the revive screen. It adds this game's coins to the saved brojKoina
	/// total, shows the scores, updates the high score and reports the coin achievements.
	/// </summary>
	public void PoginuoSigurno(){
		revievEkran.SetActive (false);
		int brojIgrica = PlayerPrefs.GetInt ("brojKoina");
		int rez = brojIgrica + brojNovcica;
		PlayerPrefs.SetInt ("brojKoina", rez);
		
		ukupnoTXT.text = brojNovcica.ToString ();
		scoreKrajTXT.text = score.ToString ();
		
		// scoreTapTheColor is overwritten only when beaten, and the label then shows the stored
		// best.
		if (PlayerPrefs.GetInt ("scoreTapTheColor", 0) < score) {
			PlayerPrefs.SetInt ("scoreTapTheColor", score);
		}
		highScoreKrajTXT.text = PlayerPrefs.GetInt ("scoreTapTheColor", 0).ToString ();
		
		krajIgreEkran.SetActive (true);
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").SendMessage ("ScoreZaTapTheColor", score);
		}
		if (GameObject.Find ("AchCounter") != null) {
			GameObject.Find ("AchCounter").GetComponent<AchCounter> ().IspunjenZadatak (84, brojNovcica, 84);//ukupno zeleno novcica u jednoj igri u TapColoru
		}
		if (GameObject.Find ("AchCounter") != null) {
			GameObject.Find ("AchCounter").GetComponent<AchCounter> ().IspunjenZadatak (91, brojNovcica, 91);//NovceJedneIgre
		}
	}

	void UkljuciTimer ()
	{
		// 11.55 is the full bar width; PovecajVreme clamps to the same value.
		timerSkale.localScale = new Vector3 (11.55f, 1, 1);
		
		krajIgre = false;
		
		radiTimer = true;
		timerText.text = timer.ToString ();
		// With the default 10 s, the starting step is 1.155 width per second.
		korakLoadera = timerSkale.localScale.x / (timer);
		
	}

	void PovecajVreme (float time) //za koliko da se povecava na kraju nivoa
	{
		// The countdown halts while the bonus is applied and resumes 0.2 s later through
		// NastaviTimer.
		radiTimer = false;
		
		timer += time;
		// For example, 9.6 + 1 is capped to 10.
		if (timer > 10f) {
			timer = 10f;
		}

		timerText.text = (Mathf.RoundToInt (timer)).ToString ();
		float tempSkl = timerSkale.localScale.x;
		// The bar grows by the full bonus times the current step, clamped to 0–11.55, even when
		// the timer cap trims the bonus.
		float skl = tempSkl + time * korakLoadera;
		skl = Mathf.Clamp (skl, 0, 11.55f);
		timerSkale.localScale = new Vector3 (skl, 1, 1);
		StopCoroutine ("NastaviTimer"); //prekini i ponovo pokreni
		StartCoroutine ("NastaviTimer");
	}

	IEnumerator NastaviTimer ()
	{
		yield return new WaitForSeconds (0.2f);
		radiTimer = true;
	}

	void AnimacijaDugmeta (string arg, int on)
	{
		// With on 0, the name is stored and dugmePritisnuto is set. Any other value releases the
		// stored object, so each release matches the last press.
		if (on == 0) {
			pom = arg;
			
			if (GameObject.Find (arg) != null) {
				if (GameObject.Find (arg).GetComponent<Animator> () != null) {
					GameObject.Find (arg).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
				}
			}
		} else {
			if (GameObject.Find (pom) != null) {
				if (GameObject.Find (pom).GetComponent<Animator> () != null) {
					GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
				}
			}
		}
	}
	
	string RaycastFunct2DCamera (Vector3 tach)
	{
		RaycastHit hit;
		Ray ray;
		ray = HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		// Physics.Raycast hits only 3D colliders, up to 30 units from HudCamera. A miss returns an
		// empty string.
		if (Physics.Raycast (ray, out hit, 30f)){
			return hit.transform.name;
		}else{ 
			return string.Empty;
		}
	}
}
