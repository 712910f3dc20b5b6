/*
 * Shows a dialog with an OK button and a close button, both of which run the animated close.
 * OnEnable plays sound 14, turns closeDijalog off and openDijalog on, and raises
 * Konstante.dialogActive; OnDisable clears it. Closing plays sound 15, locks clicks, swaps the
 * animator bools, waits half the clip length and hides all dialogs through kontrolaProtoka.
 */
using UnityEngine;
using System.Collections;

public class VolumeAndoridDijalog : MonoBehaviour 
{
	public Camera HudCamera;
	private string rez2dKamera;
	private string pom = "";
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public GameObject podesavanjeEkran;

	public Animator animator;
	public AnimationClip clip;
	private bool blokirajKlik;

	void Start ()
	{
		
	}

	IEnumerator zatvoriDijalog(string arg)
	{
		if (!blokirajKlik) {
			kojiZvuk.PustiZvuk (15);
			blokirajKlik = true;
			animator.SetBool ("openDijalog", false);
			animator.SetBool ("closeDijalog", true);
			yield return new WaitForSeconds (clip.length / 2);
			kontrolaProtoka.UgasiSveDijaloge ();

			// Only an arg other than "close" also calls UpaliShopZaCoins; the buttons and Escape
			// here all pass "close", so they just hide.
			if (arg != "close") {
				kontrolaProtoka.UpaliShopZaCoins ();
			}
		}
	}

	void OnEnable()
	{
		kojiZvuk.PustiZvuk (14);
		blokirajKlik = false;

		// closeDijalog is cleared before openDijalog is set so a bool left on by the last close
		// does not carry into the new opening.
		animator.SetBool ("closeDijalog", false);
		animator.SetBool ("openDijalog", true);
		Konstante.dialogActive = true;
	}

	void OnDisable()
	{
		Konstante.dialogActive = false;
	}

	void Update () 
	{
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (Konstante.Chartboost) {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			} else {
				StartCoroutine ("zatvoriDijalog", "close");
			}
		}

		if (Input.GetMouseButtonDown (0)) {
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);

			AnimacijaDugmeta (rez2dKamera, 0);
		} else if (Input.GetMouseButtonUp (0)) {
			string rezKraj = RaycastFunct2DCamera (Input.mousePosition);
			// blokirajKlik blocks clicks once a close has begun, until OnEnable runs again.
			if (rez2dKamera == rezKraj && !blokirajKlik) {
				KlikNa2DObjekat (rezKraj);
			}
			AnimacijaDugmeta (rez2dKamera, 1);
		}

	}



	void KlikNa2DObjekat (string imeObjekta)
	{
		kojiZvuk.PustiZvuk (0);

		if (imeObjekta == "OkDugme") {
			StartCoroutine ("zatvoriDijalog", "close");
		} else if (imeObjekta == "xDugmeVolume") {
			StartCoroutine ("zatvoriDijalog", "close");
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
		// A miss returns an empty string, so press and release on empty space match and pass "" to
		// KlikNa2DObjekat, which plays the click sound but matches no button.
		Ray ray = HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);

		if (Physics.Raycast (ray, out hit, 30f)) {

			return hit.transform.name;

		} else {
			return "";
		}
	}
}
