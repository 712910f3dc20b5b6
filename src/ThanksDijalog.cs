/*
 * Shows a thanks dialog that, when closed by either button or Escape, plays its close animation,
 * hides all dialogs and calls UpaliSobuDnevnu. OnEnable plays sound 14, calls
 * PodesiEkranPosleAnimacije(0, 0) on the PodesavanjeDijaloga2 component, opens the animator and
 * raises Konstante.dialogActive. OnDisable clears the flag and, while
 * TutorijalGlavnaScena.tutorijalAktivan is set, calls ZatvorioEarlyBirdDijalogTutorijal on the
 * tutorial script.
 */
using UnityEngine;
using System.Collections;

public class ThanksDijalog : MonoBehaviour 
{
	public Camera HudCamera;
	private string rez2dKamera;
	private string pom = "";
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public GameObject podesavanjeEkran;

	public Animator animator;
	public AnimationClip[] clips;
	private bool blokirajKlik;

	void Start ()
	{
		
	}

	void OnEnable()
	{
		kojiZvuk.PustiZvuk (14);
		blokirajKlik = false;
		podesavanjeEkran.GetComponent<PodesavanjeDijaloga2> ().PodesiEkranPosleAnimacije (0f, 0f);

		animator.SetBool ("openDijalog", true);
		Konstante.dialogActive = true;
	}

	/// <summary>
	/// Clears both bools so that openDijalog, set in OnEnable, is already off when closeDijalog is
	/// switched on.
	/// </summary>
	void ResetujStanja()
	{
		animator.SetBool ("openDijalog", false);
		animator.SetBool ("closeDijalog", false);
	}

	IEnumerator zatvoriDijalog()
	{
		if (!blokirajKlik) {
			kojiZvuk.PustiZvuk (15);
			blokirajKlik = true;
			ResetujStanja ();
			animator.SetBool ("closeDijalog", true);
			// Hides after half of clips[0]; with a 1 s clip that is 0.5 s, so the dialog is
			// switched off partway through the close animation.
			yield return new WaitForSeconds (clips [0].length / 2);
			kontrolaProtoka.UgasiSveDijaloge ();
			kontrolaProtoka.UpaliSobuDnevnu ();
		}
	}

	void OnDisable()
	{
		Konstante.dialogActive = false;
		if (TutorijalGlavnaScena.tutorijalAktivan) {
			TutorijalGlavnaScena.tutorijalGlavnaSkripta.ZatvorioEarlyBirdDijalogTutorijal ();
		}
	}

	void Update () 
	{
		if (Input.GetKeyUp (KeyCode.Escape)) {
			// Escape does nothing while the tutorial is active, so the dialog can then only be
			// closed with a button.
			if (TutorijalGlavnaScena.tutorijalAktivan) {
				return;
			}
			if (Konstante.Chartboost) {
				if (GameObject.Find ("Komunikacija") != null) {
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
				}
			} else {
				StartCoroutine ("zatvoriDijalog");
			}
		}

		if (Input.GetMouseButtonDown (0)) {
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			                
			AnimacijaDugmeta (rez2dKamera, 0);
		} else if (Input.GetMouseButtonUp (0)) {
			string rezKraj = RaycastFunct2DCamera (Input.mousePosition);
			// There is no blokirajKlik test here; repeated clicks are stopped inside
			// zatvoriDijalog instead.
			if (rez2dKamera == rezKraj) {
				KlikNa2DObjekat (rezKraj);
			}
			AnimacijaDugmeta (rez2dKamera, 1);

		}

	}



	void KlikNa2DObjekat (string imeObjekta)
	{
		kojiZvuk.PustiZvuk (0);

		if (imeObjekta == "xDugmeThanksDijalog") {
			StartCoroutine ("zatvoriDijalog");
		} else if (imeObjekta == "ThanksDugme") {
			StartCoroutine ("zatvoriDijalog");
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
