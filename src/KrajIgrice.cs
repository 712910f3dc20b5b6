/*
 * Drives the end-of-round screen for mini games. Each time it is enabled, it stops the background
 * sound, counts the round, and logs an event. On every second death it requests an ad, unless a
 * video already played. If a rewarded video was watched, it shows the double-coins banner and
 * doubles the coin count on screen. Update handles Escape and taps. A press remembers the name of
 * the object under it, and the action fires only if the release lands on an object with the same
 * name.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class KrajIgrice : MonoBehaviour {
	
	public AudioSource KlikZvuk;
	public AudioSource pozadinskiZvuk;
	private string rez;
	private string pom = string.Empty;
	public int KojaIgrica;

	public string reklameParametar;
	public GameObject loader;
	public GameObject doubleCoins;
	public TextMesh brojKoina;
	/// <summary>
	/// Being static, the count survives level reloads. It starts at 1 and is raised before the
	/// test, so the end screens go 2 (ad), 3 (none), 4 (ad), and so on.
	/// </summary>
	public static int BrojSmrti = 1;

	void OnEnable(){
		if (pozadinskiZvuk != null) {
			pozadinskiZvuk.Stop();
		}
		Konstante.odigraoMiniIgricu = true;
		Konstante.brojacPartijaMiniGames += 1;
	

		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().LogujFlurryDogadjaj ("KrajMiniIgre_" + Application.loadedLevelName.ToString());
		}

		BrojSmrti += 1;
		// pustioVideoMiniIgre only skips the ad for this one screen, because it is reset to false
		// at the end of OnEnable either way.
		if (BrojSmrti % 2 == 0 && !Konstante.pustioVideoMiniIgre) {
			StartCoroutine (PustiReklame ());
		}

		Debug.Log ("OdgledaoVideoMiniIgre:   " + Konstante.odgledaoVideoMiniIgre);
		if (Konstante.odgledaoVideoMiniIgre) {
			// The flag is cleared at once, so enabling the screen again does not pay the bonus
			// twice.
			Konstante.odgledaoVideoMiniIgre = false;
			
			doubleCoins.SetActive(true);	
			StartCoroutine(UpaliAnimaciju());
		} else {
			doubleCoins.SetActive(false);
		}
		Konstante.pustioVideoMiniIgre = false;
	}

	/// <summary>
	/// Waits 0.1 s so the coin text is filled in first. It then adds the shown amount once more to
	/// the saved total and displays double. With text "7" and 50 saved, it saves 57 and shows 14.
	/// int.Parse throws if the text is not a whole number.
	/// </summary>
	IEnumerator UpaliAnimaciju(){
		yield return new WaitForSeconds (0.1f);
		string pom = brojKoina.text.ToString();
		int pomBroj = int.Parse(pom);
		
		int stariBroj = PlayerPrefs.GetInt("brojKoina");

		int noviBroj = stariBroj + pomBroj;

		PlayerPrefs.SetInt("brojKoina", noviBroj);

		brojKoina.text = (pomBroj * 2).ToString();
	}

	IEnumerator PustiReklame(){
		yield return new WaitForSeconds (0.01f);
		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().Reklame ("KrajMiniIgrice" + Application.loadedLevelName.ToString());
		}
	}
	
	void Update(){

		if (Input.GetKeyUp (KeyCode.Escape)) {
			// While the Chartboost flag is set, Escape dismisses the ad instead of opening the
			// loader.
			if (Konstante.Chartboost == false) {
				loader.SetActive(true);
			} else {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().SkloniChartboost ();
				}
			}
		}

		if (Input.GetMouseButtonDown (0)) {
			rez = RaycastFunct (Input.mousePosition);
			if (rez != string.Empty) {
				AnimacijaDugmeta (rez, 0);
			}
		} else if (Input.GetMouseButtonUp (0)) {
			if (rez != string.Empty) {							
				string rez2 = RaycastFunct (Input.mousePosition);
				// Buttons are matched by object name, so a tap counts only when press and release
				// hit objects with the same name.
				if (rez == rez2) {
					if (rez2 == "LeaderboardDugme") {
						KlikZvuk.Play ();
						if (GameObject.Find ("Komunikacija") != null) {
							GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().OtvoriLeaderBoard (KojaIgrica);
						}
					} else if (rez2 == "RestartDugme") {
						KlikZvuk.Play ();
						// Reloading the current level restarts the round, while static counters
						// such as BrojSmrti keep their values.
						Application.LoadLevel (Application.loadedLevel);				
					} else if (rez2 == "QuitDugme") {
						KlikZvuk.Play ();
						loader.SetActive(true);
					} else if (rez2 == "DoubleCoinsDugme") {
						KlikZvuk.Play ();
						if (GameObject.Find ("Komunikacija") != null) {
							GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().InAppKupovina ("DoubleCoins");
						}
					}
				}
			}
			// This runs on every release, even when the press hit nothing. In that case pom still
			// holds the last pressed name.
			AnimacijaDugmeta (rez, 1);
		}
	}

	/// <summary>
	/// Brings the banner's visibility back in line with the watched-video flag whenever the app
	/// pauses or resumes.
	/// </summary>
	void OnApplicationPause(bool paused){
		if(!Konstante.odgledaoVideoMiniIgre){
			doubleCoins.SetActive(false);
		} else {
			doubleCoins.SetActive(true);
		}
	}

	void AnimacijaDugmeta(string arg, int on) {
		if (on == 0) {
			// The pressed name is stored so that the release call, with any on value other than 0,
			// un-presses the same object.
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


	
	string RaycastFunct(Vector3 tach) {
		
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay (tach + (Vector3.forward * 4.71f));
		// Only colliders within 30 units of the main camera count. The hit object's name is the
		// button key used in Update.
		if (Physics.Raycast (ray, out hit, 30f)) {
			return hit.transform.name;		//vrati ime objekta, da zna koji je 3d direktno
		} else {
			return string.Empty;
		}
	}
	
	
}
