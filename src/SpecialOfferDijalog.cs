/*
 * Shows a special-offer dialog with a price and two buttons: one closes it, and the other closes
 * it and starts an in-app purchase. OnEnable raises the shared Konstante.dialogActive flag, writes
 * the price to both labels and opens the animator. Update turns Escape, and each mouse
 * press/release pair, into button clicks found by raycasting from HudCamera. Closing goes through
 * zatvoriDijalog, whose blokirajKlik guard lets only one close run per opening.
 */
using UnityEngine;
using System.Collections;

public class SpecialOfferDijalog : MonoBehaviour 
{
	public Camera HudCamera;
	private string rez2dKamera;
	private string pom = "";
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	private Komunikacija kom;
	public TextMesh cenaTxt;
	public TextMesh cenaTxt1;

	public Animator animator;
	public AnimationClip clip;
	/// <summary>
	/// Set when a close starts and cleared only in OnEnable, so further clicks and closes are
	/// ignored until the dialog is shown again.
	/// </summary>
	private bool blokirajKlik;

	void Start ()
	{
		
	}

	IEnumerator zatvoriDijalog(string arg)
	{
		if (!blokirajKlik) {
			blokirajKlik = true;
			animator.SetBool ("openDijalog", false);
			
			yield return new WaitForSeconds (clip.length);
			if (!Konstante.aktivanModZaSalon) {
				kontrolaProtoka.UgasiSveDijaloge ();
			} else {
				kontrolaProtoka.UgasiSveDijalogeIzKrpelja ();
			}
		}
	}

	void OnEnable()
	{
		Konstante.dialogActive = true;
		// kom stays unset when no object named Komunikacija exists; KlikNa2DObjekat checks for
		// that before asking for a purchase.
		if (GameObject.Find ("Komunikacija") != null) {
			kom = GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ();
		}
		cenaTxt.text = Konstante.cenaSpecialOfferD.ToString ();
		cenaTxt1.text = Konstante.cenaSpecialOfferD.ToString ();

		blokirajKlik = false;
		animator.SetBool ("openDijalog", true);
	}

	void OnDisable()
	{
		Konstante.dialogActive = false;
	}

	void Update () 
	{
		if (Input.GetKeyUp (KeyCode.Escape)) {
			// With Konstante.Chartboost set, Escape is forwarded as SkloniChartboost and the
			// dialog stays open.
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
			// Press and release must hit the same name; two misses both give an empty string and
			// still reach KlikNa2DObjekat, which then matches no button.
			if (rez2dKamera == rezKraj && !blokirajKlik) {
				KlikNa2DObjekat (rezKraj);
			}
			AnimacijaDugmeta (rez2dKamera, 1);
		}
			
	}

	void KlikNa2DObjekat (string imeObjekta)
	{
		kojiZvuk.PustiZvuk (0);

		if (imeObjekta == "xDugmeSpecialDijalog") {
			StartCoroutine ("zatvoriDijalog", "close");
		} else if (imeObjekta == "SpecialDijamantiDugme") {
			// The coroutine runs up to its first yield at once, so the close animation and click
			// lock start before the purchase request is made.
			StartCoroutine ("zatvoriDijalog", "close");
			if (kom != null) {
				kom.InAppKupovina ("SpecialOfferDijamanti");
			}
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
