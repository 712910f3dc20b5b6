/*
 * Handles the revive screen's input with raycasts through HudCamera. Pressing an object whose name
 * contains Dugme animates it, and releasing on the same object acts on it. NoDugme ends the run
 * through Kontrola.PoginuoSigurno, and YesDugme asks Komunikacija to play a video. Escape also
 * ends the run unless the Konstante flag is set, in which case it messages Komunikacija instead.
 */
using UnityEngine;

public class ReviveEkranFlappy : MonoBehaviour {

	public Camera HudCamera;
	public Kontrola kontrola;
	string rez2dKamera = string.Empty; // nesto novo da se vide da li je pritisnuto dugme a ostalo je pomereno
	string pom = string.Empty;

	public ReviveEkranFlappy(){
		
	}

	void OnEnable(){
		
	}

	void OnDisable(){
	}

	void Update(){

		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (Konstante.Chartboost == true) {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			} else {
				kontrola.PoginuoSigurno ();
			}
		}
			
		if (Input.GetMouseButtonDown (0)) {
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			if (rez2dKamera.Contains ("Dugme")) {
				AnimacijaDugmeta (rez2dKamera, 0);
			}
		}
		if (Input.GetMouseButtonUp (0)) {
			string rezPom = RaycastFunct2DCamera (Input.mousePosition);
			// Uses the name saved at press time, so the pressed button is released even if the
			// pointer moved away.
			if (rez2dKamera.Contains ("Dugme")) {
				AnimacijaDugmeta (rez2dKamera, 1);
			}

			// Two misses both give an empty string and match, and KlikNa2DObjekat ignores that
			// name.
			if (rez2dKamera == rezPom) {
				KlikNa2DObjekat (rezPom);
			}
		}
	} //update

	void KlikNa2DObjekat(string imeObjekta){
		if (imeObjekta == "NoDugme") {
			kontrola.PoginuoSigurno ();
		} else if (imeObjekta == "YesDugme") {
			//pogledao reklamu
			if (GameObject.Find ("Komunikacija") != null) {
				GameObject.Find ("Komunikacija").SendMessage ("PustiVideoReklame", "minigames");
			}
		}
	}

	/// <summary>
	/// The release step clears the bool on whatever object pom named at press time.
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
		
	string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit hit = new RaycastHit();

		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);

		if (Physics.Raycast(ray, out hit, 30)) {
			return hit.transform.name;
		}

		return string.Empty;
	}
}
