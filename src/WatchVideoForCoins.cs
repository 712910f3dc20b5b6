/*
 * Shows a dialog with a reward amount that either closes or sends PustiVideoReklame to the
 * Komunikacija object. OnEnable writes the reward to both labels, opens the animator and raises
 * Konstante.dialogActive; OnDisable clears it. The close button and Escape use the animated
 * zatvoriDijalog, while the watch button hides dialogs at once.
 */
using UnityEngine;
using System.Collections;

public class WatchVideoForCoins : MonoBehaviour 
{
	public Camera HudCamera;
	private string rez2dKamera;
	private string pom = "";
	public KontrolaZvuka kojiZvuk;
	public TextMesh dobitakVideoTXT;
	public TextMesh dobitakVideoTXTIza;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public GameObject podesavanjeEkran;

	public Animator animator;
	public AnimationClip clip;
	private bool blokirajKlik;

	void Start ()
	{
		
	}

	/// <summary>
	/// This close plays no sound and ignores arg, so passing "close" only starts it.
	/// </summary>
	IEnumerator zatvoriDijalog(string arg)
	{
		if (!blokirajKlik) {
			blokirajKlik = true;
			animator.SetBool ("openDijalog", false);
			animator.SetBool ("closeDijalog", true);
			yield return new WaitForSeconds (clip.length / 2);
			kontrolaProtoka.UgasiSveDijaloge ();

		}
	}

	void OnEnable()
	{
		blokirajKlik = false;

		animator.SetBool ("closeDijalog", false);
		animator.SetBool ("openDijalog", true);

		// Prefixes the reward with a plus sign, e.g. a Konstante.dobitakVideo of 50 shows "+50" on
		// both labels.
		dobitakVideoTXT.text = "+" + Konstante.dobitakVideo.ToString();
		dobitakVideoTXTIza.text = "+" + Konstante.dobitakVideo.ToString();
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
			if (rez2dKamera == rezKraj && !blokirajKlik) {
				KlikNa2DObjekat (rezKraj);
			}
			AnimacijaDugmeta (rez2dKamera, 1);
		}

	}



	void KlikNa2DObjekat (string imeObjekta)
	{
		kojiZvuk.PustiZvuk (0);

		if (imeObjekta == "xDugmeWatchVideoForCoins") {
			StartCoroutine ("zatvoriDijalog", "close");
		} else if (imeObjekta == "WatchDugme") {
			// The message carries "ostalo"; with no Komunikacija object the dialog is still hidden
			// but no video request is sent.
			if (GameObject.Find ("Komunikacija") != null) {
				GameObject.Find ("Komunikacija").SendMessage ("PustiVideoReklame", "ostalo");
			}
			// Hides immediately, with no close animation and without setting blokirajKlik.
			kontrolaProtoka.UgasiSveDijaloge ();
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
		Ray ray = HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);

		if (Physics.Raycast (ray, out hit, 30f)) {

			return hit.transform.name;

		} else {
			return "";
		}
	}
}
