/*
 * Shows a reward dialog that plays sound 50 on opening and closes from its x button, from
 * ColectDugme or on Escape. Closing waits the full clip length. It then either hides all dialogs
 * or, when Konstante.aktivanModZaSalon is set, starts loop 72, hides dialogs through
 * UgasiSveDijalogeIzKrpelja and calls UpaliPrethodnuSobu.
 */
using UnityEngine;
using System.Collections;

public class RewardDijalog : MonoBehaviour {

	//Ref na Hud 2d kameru
	public Camera HudCamera;
	private string rez2dKamera;
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;

	public Animator animator;
	public AnimationClip clip;
	/// <summary>
	/// Cleared only in OnEnable and set by the first close, so one reward can start only one close.
	/// </summary>
	bool blokirajKlik=false;

	private string pom=string.Empty;

	// Use this for initialization
	void Start () {
		
	}

	IEnumerator zatvoriDijalog(string arg)
	{
		if (!blokirajKlik) {
			blokirajKlik = true;
			animator.SetBool ("openDijalog", false);
			// Waits the whole clip, not half of it, so the branch below runs after the animation
			// has fully played.
			yield return new WaitForSeconds (clip.length);
			

			// The flag is read when the close finishes, not when the dialog opened.
			if (!Konstante.aktivanModZaSalon) {
				kontrolaProtoka.UgasiSveDijaloge ();
			} else {
				kojiZvuk.PustiLoop (72);
				kontrolaProtoka.UgasiSveDijalogeIzKrpelja ();
				kontrolaProtoka.UpaliPrethodnuSobu ();
			}
		}
	}

	void OnEnable()
	{
		Konstante.dialogActive = true;
		blokirajKlik = false;
		animator.SetBool ("openDijalog", true);
		kojiZvuk.PustiZvuk (50);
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
				StartCoroutine (zatvoriDijalog ("close"));
		}
		if (Input.GetMouseButtonDown (0)) {
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);	
			AnimacijaDugmeta (rez2dKamera, 0);
		} else if (Input.GetMouseButtonUp (0)) {
			string rez2dkamera_2 = RaycastFunct2DCamera (Input.mousePosition);	
			// Clicks are dropped once a close is under way.
			if (rez2dKamera == rez2dkamera_2 && !blokirajKlik){
				KlikNa2DObjekat (rez2dkamera_2);
			}
			AnimacijaDugmeta (rez2dKamera, 1);
		}
	}

	void KlikNa2DObjekat(string imeObjekta)
	{
		kojiZvuk.PustiZvuk(0);
		if (imeObjekta == "xDugmeRewardDijalog")
			StartCoroutine (zatvoriDijalog ("close"));

		else if (imeObjekta == "ColectDugme") {
			StartCoroutine (zatvoriDijalog ("close"));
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
