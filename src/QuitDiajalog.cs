/*
 * Runs a confirmation dialog on the HUD camera. On enable it plays its open animation and ignores
 * clicks for 1.5 seconds. Update turns a press and release over the same collider into a button
 * choice. Every choice goes through zatvoriDijalog, which plays the close animation, waits half
 * the clip and hides all dialogs through kontrolaProtoka; the YesDugme path then also calls
 * energije.IzlaziIzIgreSigurno.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using ArabicSupport;

public class QuitDiajalog : MonoBehaviour {
	//Ref na Hud 2d kameru
	public Camera HudCamera;	
	private string rez2dKamera;
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public KontrolaEnergija energije;
	public GameObject podesavanjeEkran;

	public Animator animator;
	public AnimationClip clip;
	/// <summary>
	/// Set on open and by the first close, and cleared only by OdblokirajKlik, so clicks and Escape
	/// do nothing during the first 1.5 seconds and after a close has begun.
	/// </summary>
	bool blokirajKlik=false;

	private string pom=string.Empty;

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

			// Any argument other than "close" (YesDugme passes "sad") also exits through energije
			// once the dialogs are hidden.
			if (arg != "close")
				energije.IzlaziIzIgreSigurno ();
		}
	}

	IEnumerator OdblokirajKlik() {
		yield return new WaitForSeconds (1.5f);
		blokirajKlik = false;
	}

	void OnEnable()
	{
		kojiZvuk.PustiZvuk (14);
		blokirajKlik = true;
		podesavanjeEkran.GetComponent<PodesavanjeDijaloga2> ().PodesiEkranPosleAnimacije (0f, 0f);
		animator.SetBool ("closeDijalog", false);
		animator.SetBool ("openDijalog", true);
		// Started by name; after 1.5 seconds it lifts the block set above.
		StartCoroutine ("OdblokirajKlik");
		Konstante.dialogActive = true;
	}

	void OnDisable ()
	{
		Konstante.dialogActive = false;
	}

	void Update ()
	{		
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
			// A click counts only when the release hits the same object as the press, so dragging
			// off a button cancels it.
			if (rez2dKamera == rez2dkamera_2 && !blokirajKlik){
				KlikNa2DObjekat (rez2dkamera_2);
			}
			AnimacijaDugmeta (rez2dKamera, 1);
		}
	}

	void KlikNa2DObjekat(string imeObjekta)
	{		
		kojiZvuk.PustiZvuk(0);
		if (imeObjekta == "xDugmeQuitDijalog")
			StartCoroutine (zatvoriDijalog ("close"));

		else if (imeObjekta == "YesDugme") {
			StartCoroutine(zatvoriDijalog("sad"));
		}
		else if (imeObjekta == "NoDugme") {
			StartCoroutine (zatvoriDijalog ("close"));
		}
	}

	/// <summary>
	/// With on 0 it stores the pressed name in pom and sets dugmePritisnuto; any other value
	/// ignores arg and clears the flag on the stored pom, so the release always restores the button
	/// that was pressed.
	/// </summary>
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

	/// <summary>
	/// Returns the name of the first collider the HUD camera ray hits within 30 units, or
	/// string.Empty when nothing is hit.
	/// </summary>
	private string RaycastFunct2DCamera(Vector3 tach)
	{	
		RaycastHit udaren;
		Ray zrak = HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);        
		if (Physics.Raycast (zrak, out udaren, 30.0f))
			return udaren.transform.name;
		return string.Empty;
	}
}
