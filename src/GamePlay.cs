/*
 * Treats a left-button press and release over the same named collider, found by a raycast from
 * Camera.main, as a menu click that sends a screen index string to the object named GLAVNI. Escape
 * activates loader.
 */
using UnityEngine;

public class GamePlay : MonoBehaviour {
	string rez;
	public GameObject Manager;
	public GameObject loader;

	public GamePlay(){
		
	}
	void Start(){
		Manager.SetActive (true);
	}

	void Update(){
		if (Input.GetKeyUp (KeyCode.Escape)) {
			loader.SetActive (true);
		}
		if (Input.GetMouseButtonDown (0)) {
			//raycast
			rez = RaycastFunct (Input.mousePosition);
		}
		if (Input.GetMouseButtonUp (0) && rez != string.Empty) {
			//raycast
			string rez2 = RaycastFunct (Input.mousePosition);

			// If the pointer is dragged off the pressed object, the release hits a different name
			// and the click is dropped.
			if (rez == rez2) {
				if (rez2 == "Stats") {
					//prikazi stats
					GameObject.Find("GLAVNI").SendMessage("UkljuciEkran","0");

				}
				if (rez2 == "More") {
					//proveri more
				}
				if (rez2 == "Themes") {
					//otvori prodvnice s temama
					GameObject.Find("GLAVNI").SendMessage("UkljuciEkran","2");
				}
				if (rez2 == "Share") {
					//otvori share
				}
			}
		}
	}

	string RaycastFunct(Vector3 tach){
		RaycastHit hit = new RaycastHit();

		Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f); 

		if (Physics.Raycast(ray, out hit, 30)) {
			return hit.transform.name;
		}

		return string.Empty;
	}

}
