/*
 * Shows a subscribe dialog whose two buttons and the Escape key all hide every dialog and then
 * call UpaliShopZaCoins. OnEnable plays sound 24, raises Konstante.dialogActive and writes "ss"
 * under the PlayerPrefs key "emailSubscribe"; OnDisable clears the flag. There is no close
 * animation or click lock, so the hide happens on the same frame as the click.
 */
using UnityEngine;

public class SubscribeDijalog : MonoBehaviour 
{
	public Camera HudCamera;
	private string rez2dKamera;
	private string pom = "";
	public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;

	void Start ()
	{
		
	}

	void OnEnable()
	{
		kojiZvuk.PustiZvuk (24);
		Konstante.dialogActive = true;

		PlayerPrefs.SetString ("emailSubscribe", "ss");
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
				kontrolaProtoka.UgasiSveDijaloge ();
				kontrolaProtoka.UpaliShopZaCoins ();
			}

		}

		if (Input.GetMouseButtonDown (0)) {
			rez2dKamera = RaycastFunct2DCamera (Input.mousePosition);
			AnimacijaDugmeta (rez2dKamera, 0);
		} else if (Input.GetMouseButtonUp (0)) {
			string rezKraj = RaycastFunct2DCamera (Input.mousePosition);
			// Press and release must hit the same object name; pressing a button and releasing
			// elsewhere counts for nothing.
			if (rez2dKamera == rezKraj) {
				KlikNa2DObjekat (rezKraj);
			}
			AnimacijaDugmeta (rez2dKamera, 1);
		}
	}



	void KlikNa2DObjekat (string imeObjekta)
	{
		kojiZvuk.PustiZvuk (0);

		if (imeObjekta == "xDugmeSubscribeDijalog") {
			kontrolaProtoka.UgasiSveDijaloge ();
			kontrolaProtoka.UpaliShopZaCoins ();
		} else if (imeObjekta == "OKDugme") {
			kontrolaProtoka.UgasiSveDijaloge ();
			kontrolaProtoka.UpaliShopZaCoins ();
		}
	}

	/// <summary>
	/// On press the hit name is kept in pom and that object's Animator gets dugmePritisnuto true;
	/// on release the stored pom is used whatever arg is, so the button that was pressed is the one
	/// released.
	/// </summary>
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
