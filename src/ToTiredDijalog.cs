/*
 * Shows a dialog offering a potion, with the owned count taken from stored data. OnEnable plays
 * sound 14, resets the animator bools, raises Konstante.dialogActive and loads the
 * kolicinaNamirnicaPotions array, showing entry 2. OnDisable clears the flag and writes the array
 * back. The close button and Escape only hide dialogs, while the potion button hides them and then
 * calls UpaliSobuSpavacu.
 */
using UnityEngine;
using System.Collections;

public class ToTiredDijalog : MonoBehaviour 
{
	public Camera HudCamera;
	private string rez2dKamera;
	private string pom = "";
	public TextMesh brojPotionaText;
	public static bool izHowToPlay;
	public static bool zaMiniGames = false;
	private bool popionPotion;
	/// <summary>
	/// Loaded in OnEnable and saved under the same PlayerPrefsX key in OnDisable, so changes made
	/// while the dialog is open are stored when it is hidden.
	/// </summary>
	private int[] kolicinaNamirnicaPotions = new int[4];
	public KontrolaZvuka kojiZvuk;
	public KontrolaEnergija energije;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	public MiniGamesEkran miniGamesEkran;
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

			// Any arg other than "close" calls UpaliSobuSpavacu after the hide; PotionDugme passes
			// "sad" to take that path.
			if (arg != "close") {
				kontrolaProtoka.UpaliSobuSpavacu ();
			}
		}
	}

	void OnEnable()
	{
		kojiZvuk.PustiZvuk (14);
		blokirajKlik = false;

		animator.SetBool ("closeDijalog", false);
		animator.SetBool ("openDijalog", true);
		popionPotion = false;
		Konstante.dialogActive = true;

		kolicinaNamirnicaPotions = PlayerPrefsX.GetIntArray ("kolicinaNamirnicaPotions", 0, 4);
		// Index 2 is read, so the stored array needs at least three entries or this throws.
		brojPotionaText.text = kolicinaNamirnicaPotions [2].ToString ();
	}

	void OnDisable()
	{
		Konstante.dialogActive = false;
		PlayerPrefsX.SetIntArray ("kolicinaNamirnicaPotions", kolicinaNamirnicaPotions);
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
		// Only the close button plays click sound 0; the potion button goes straight to the close
		// coroutine, which plays sound 15.
		if (imeObjekta == "xDugmeToTired") {
			kojiZvuk.PustiZvuk (0);
			StartCoroutine ("zatvoriDijalog", "close");
		} else if (imeObjekta == "PotionDugme") {
			StartCoroutine ("zatvoriDijalog", "sad");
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
