/*
 * Pause dialog for the snake game. Enabling it hides the whole HUD and the looping music.
 * Disabling it restores both and sends UgasioSeDijalog to the parent. Taps are raycast through
 * HudCamera, and a button acts only when press and release hit the same name. The resume buttons
 * and Escape call kontrolaExpert.NastaviIzPauze and then deactivate the dialog, which runs
 * OnDisable.
 */
using UnityEngine;


public class PauzaEkran : MonoBehaviour {
	
	public Camera HudCamera;
	
	private string rez2dKamera;
	private string pom = string.Empty;

	public KontrolaMatriceExpert kontrolaExpert;
	public GameObject ceoHUD;	
	public GameObject loader;
	public GameObject loopMuzika;

	void OnEnable(){
		ceoHUD.SetActive (false);
		if(loopMuzika!=null){
			loopMuzika.SetActive(false);	
		}

	}

	void OnDisable(){
		ceoHUD.SetActive (true);
		if(loopMuzika!=null){
			loopMuzika.SetActive(true);	
		}
		// Only a dialog that has a parent sends this message.
		if(this.transform.parent!=null){
			this.transform.parent.SendMessage("UgasioSeDijalog");
		}
	}

	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyUp (KeyCode.Escape)) {
			// While a Chartboost ad is up, Escape only dismisses the ad, and the game stays
			// paused.
			if (Konstante.Chartboost == false) {
				kontrolaExpert.NastaviIzPauze();
				this.gameObject.SetActive(false);
			} else {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			}
		}
		
		if (Input.GetMouseButtonDown (0)) {
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			// Unlike PauseScript, this calls the press animation even when the raycast hit nothing
			// and the name is empty.
			AnimacijaDugmeta (rez2dKamera, 0);
		} else if (Input.GetMouseButtonUp (0)) {
			string trenutno2dRez = RaycastFunct2DCamera (Input.mousePosition);

			// The pressed button is released before KlikNa2DObjekat runs, even when the release
			// lands elsewhere.
			AnimacijaDugmeta (rez2dKamera, 1);
			if (rez2dKamera == trenutno2dRez) {
				KlikNa2DObjekat(trenutno2dRez);
			}
		}
	}
	
	void AnimateButton(string ime, bool pritisnuto)
	{
		Debug.Log (ime);
		if (ime != string.Empty && ime != null && ime.Contains("Dugme")) {
			if (GameObject.Find (ime).GetComponent<Animator> () != null) {
				GameObject.Find (ime).GetComponent<Animator> ().SetBool ("Kliknuo", pritisnuto);
			}
		}
	}
	
	void KlikNa2DObjekat(string imeObjekta)
	{
		// Both resume button names share one action.
		if (imeObjekta == "ResumeDugme1" || imeObjekta == "Resume2Dugme") {
			GameObject.Find ("ZvuciSveZmija").SendMessage ("PustiZvuk", 1);
			kontrolaExpert.NastaviIzPauze();
			this.gameObject.SetActive(false);
		} else if (imeObjekta == "ExitDugme") {
			GameObject.Find ("ZvuciSveZmija").SendMessage ("PustiZvuk", 1);
			// Exit restores normal time itself before the loader leaves the scene.
			Time.timeScale = 1;
			loader.SetActive(true);
		} else if (imeObjekta == "RestartDugme") {
			GameObject.Find ("ZvuciSveZmija").SendMessage ("PustiZvuk", 1);
			// This static keeps its value through the level reload that follows.
			KontrolaProtokaKrozEkraneZmija.upaliPocetni = false;
			Application.LoadLevel (Application.loadedLevel);			
		}else if (imeObjekta == "SoundOnOffDugme") {
			if(MiniGamesSoundButton.soundButtonInstance!=null && MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton>()!=null){
				MiniGamesSoundButton.soundButtonInstance.GetComponent<MiniGamesSoundButton>().SoundButtonClicked();
			}
			GameObject.Find ("ZvuciSveZmija").SendMessage ("PustiZvuk", 1);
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
	
	string RaycastFunct2DCamera(Vector3 tach)
	{		
		RaycastHit hit;
		// Uses HudCamera, not Camera.main, so only colliders seen by the HUD camera within 30
		// units are hit.
		Ray ray = HudCamera.ScreenPointToRay (tach + (Vector3.forward * 4.71f));
		if (Physics.Raycast (ray, out hit, 30f)) {
			return hit.transform.name;
		} else {
			return string.Empty;
		}
	}
}
