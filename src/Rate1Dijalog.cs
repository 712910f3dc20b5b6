/*
 * Shows the first rating dialog, with a close button and three rating buttons that all lead to the
 * second rating dialog. Each exit runs as a coroutine that sets blokirajKlik, clears every
 * animator bool through ResetujStanja, sets one new bool and waits on a clip before calling
 * kontrolaProtoka. The first exit chosen therefore wins, and later ones are ignored. A press and
 * release on the same collider is a click. Escape is either forwarded to Komunikacija or closes
 * the dialog.
 */
using UnityEngine;
using System.Collections;

public class Rate1Dijalog : MonoBehaviour {

	//Ref na Hud 2d kameru
	public Camera HudCamera;
	private string rez2dKamera;
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;

	public GameObject podesavanjeEkran;
	public Animator animator;
	/// <summary>
	/// Index 0 sets the close wait, at half its length. Index 1 sets the wait before
	/// UpaliRate2Dijalog, at its full length. The array needs at least two entries.
	/// </summary>
	public AnimationClip[] clips;
	bool blokirajKlik=false;

	private string pom=string.Empty;

	// Use this for initialization
	void Start () {
		
	}

	void OnEnable()
	{
		// Clicks are accepted at once, with no delay as in the quit dialog. Resetting here lets a
		// reopened dialog start unblocked after an earlier exit left the flag set.
		blokirajKlik = false;
		podesavanjeEkran.GetComponent<PodesavanjeDijaloga2> ().PodesiEkranPosleAnimacije (0f, 0f);
		animator.SetBool ("openDijalog", true);		
		Konstante.dialogActive = true;
	}

	/// <summary>
	/// Clears all three state bools so that only the one set next drives the animator.
	/// </summary>
	void ResetujStanja() {
		animator.SetBool ("openDijalog", false);
		animator.SetBool ("closeDijalog", false);		
		animator.SetBool ("rate2Dijaog", false);
	}

	IEnumerator zatvoriDijalog()
	{
		if (!blokirajKlik) {
			blokirajKlik = true;
			ResetujStanja ();
			animator.SetBool ("closeDijalog", true);
			yield return new WaitForSeconds (clips [0].length / 2);
			kontrolaProtoka.UgasiSveDijaloge ();
		}
	}

	IEnumerator otvoriRate2Dijalog() {
		if (!blokirajKlik) {
			blokirajKlik = true;
			ResetujStanja ();
			animator.SetBool ("rate2Dijaog", true);			
			yield return new WaitForSeconds (clips [1].length);
			kontrolaProtoka.UpaliRate2Dijalog ();			
		}
	}

	void OnDisable ()
	{
		Konstante.dialogActive = false;
	}

	// Update is called once per frame
	void Update () {
		//Glavni android back button
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (Konstante.Chartboost) {
				if (GameObject.Find ("Komunikacija") != null)
					GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
			} else
				StartCoroutine ("zatvoriDijalog");
		}
		if (Input.GetMouseButtonDown (0)) {
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);	
			AnimacijaDugmeta (rez2dKamera, 0);
		} else if (Input.GetMouseButtonUp (0)) {
			string rez2dkamera_2 = RaycastFunct2DCamera (Input.mousePosition);	
			// There is no blokirajKlik check here; the coroutines themselves ignore calls once an
			// exit has started.
			if (rez2dKamera == rez2dkamera_2){
				KlikNa2DObjekat (rez2dkamera_2);
			}
			AnimacijaDugmeta (rez2dKamera, 1);
		}
	}

	void KlikNa2DObjekat(string imeObjekta)
	{
		kojiZvuk.PustiZvuk(0);
		if (imeObjekta == "xDugmeRate1")
			StartCoroutine (zatvoriDijalog ());

		else if (imeObjekta == "SadDugme") {
			StartCoroutine (otvoriRate2Dijalog());
		}
		else if (imeObjekta == "NormalDugme") {
			StartCoroutine (otvoriRate2Dijalog());
		}
		else if (imeObjekta == "HappyDugme") {
			StartCoroutine (otvoriRate2Dijalog());
		}
	}

	private void AnimacijaDugmeta(string arg, int on){
		if (on == 0) {
			pom = arg;
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null)
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", true);
		} else {
			if (GameObject.Find (pom) != null && GameObject.Find (pom).GetComponent<Animator> () != null)
				GameObject.Find (pom).GetComponent<Animator> ().SetBool ("dugmePritisnuto", false);
		}
	}

	private string RaycastFunct2DCamera(Vector3 tach)
	{	
		RaycastHit udaren;
		Ray zrak = HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);        
		if (Physics.Raycast (zrak, out udaren, 30.0f))
			return udaren.transform.name;
		return string.Empty;
	}
}
