/*
 * Pause menu for mini games. It pauses pozZvuk while enabled and plays it again on disable, but
 * only if sound is on. Escape resumes unless a Chartboost ad is up. Taps use the same
 * press-then-release-on-the-same-name pattern as the end screen. Restart, exit and resume set
 * Time.timeScale back to 1, because that value is global and would otherwise stay frozen across
 * the reload or the return to play.
 */
using UnityEngine;

public class PauseScript : MonoBehaviour {
	
	public AudioSource KlikZvuk;
	private string rez;
	private string pom = string.Empty;

	public GameObject HUD;
	public GameObject sveMaster;
	public GameObject sveMasterTut;
	public GameObject loader;
	public AudioSource pozZvuk;

	void Start () {
	
	}

	void OnEnable(){
		if(pozZvuk != null){
			pozZvuk.Pause();
		}
	}

	void OnDisable(){
		if (PlayerPrefs.GetInt ("MuzikaOn", 1) == 1) {
			if (pozZvuk != null) {
				pozZvuk.Play ();
			}
		}
	}
	
	void Update(){
		
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (Konstante.Chartboost == false) {
				Time.timeScale = 1;
				HUD.SetActive(true);
				// Deactivating this object runs OnDisable, which brings the background sound back.
				this.gameObject.SetActive(false);
			} else {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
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
				if (rez == rez2) {
					if (rez2 == "RestartDugme") {
						KlikZvuk.Play ();
						Time.timeScale = 1;
						// Reloads the current level to restart the game.
						Application.LoadLevel (Application.loadedLevel);				
					} else if (rez2 == "ExitDugme") {
						KlikZvuk.Play ();
						Time.timeScale = 1;
						loader.SetActive(true);
					} else if (rez2 == "ResumeDugme") {
						KlikZvuk.Play ();
						Time.timeScale = 1;
						HUD.SetActive(true);
						this.gameObject.SetActive(false);
					} else if (rez2 == "ResumeDugme1") {
						KlikZvuk.Play ();
						Time.timeScale = 1;
						HUD.SetActive(true);
						this.gameObject.SetActive(false);
					}else if (rez2 == "HowToDugme") {
						KlikZvuk.Play ();
						sveMasterTut.SetActive(true);
						sveMaster.SetActive(false);
					}else if (rez2 == "SoundOnOffDugme") {
						// Toggles sound through the static button instance. This does nothing if
						// no MiniGamesSoundButton has run Start.
						if(MiniGamesSoundButton.soundButtonInstance!=null && MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton>()!=null){
							MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton>().SoundButtonClicked();
						}
						KlikZvuk.Play ();
					}
				}
			}
			AnimacijaDugmeta (rez, 1);
		}
	}
	
	void AnimacijaDugmeta(string arg, int on) {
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
	
	string RaycastFunct(Vector3 tach) {		
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay (tach + (Vector3.forward * 4.71f));
		if (Physics.Raycast (ray, out hit, 30f)) {
			return hit.transform.name;
		} else {
			return string.Empty;
		}
	}
}
