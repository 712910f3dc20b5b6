/*
 * Shows a confirmation panel that deactivates its own GameObject when the object named xDugme or
 * OKDugme is clicked, with no Escape handling and no change to Konstante.dialogActive.
 */
using UnityEngine;

public class SuccsefulSave : MonoBehaviour 
{
	public Camera HudCamera;
	private string rez2dKamera;
	public KontrolaZvuka kojiZvuk;
	private string pom = "";

	void Start ()
	{
		
	}

	void Update () 
	{
		if (Input.GetMouseButtonDown (0)) {
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			AnimacijaDugmeta (rez2dKamera, 0);
		} else if (Input.GetMouseButtonUp (0)) {
			string rezKraj = RaycastFunct2DCamera (Input.mousePosition);
			// Clicks go straight through with no lock, since deactivating the object stops further
			// Update calls.
			if (rez2dKamera == rezKraj) {
				KlikNa2DObjekat (rezKraj);
			}
			AnimacijaDugmeta (rez2dKamera, 1);
		}
	}

	void KlikNa2DObjekat (string imeObjekta)
	{
		kojiZvuk.PustiZvuk (0);

		if (imeObjekta == "xDugme") {
			gameObject.SetActive (false);
		} else if (imeObjekta == "OKDugme") {
			gameObject.SetActive (false);
		}
	}

	void AnimacijaDugmeta (string arg, int on)
	{
		if (on == 0) {
			pom = arg;

			if (GameObject.Find (pom) != null) {
				if (GameObject.Find (pom).GetComponent<Animator> () != null) {
					GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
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
		// The ray reaches at most 30 units, and the hit object's name, or an empty string on a
		// miss, is what the click handling matches on.
		Ray ray = HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);

		if (Physics.Raycast (ray, out hit, 30f)) {

			return hit.transform.name;

		} else {
			return "";
		}
	}
}
