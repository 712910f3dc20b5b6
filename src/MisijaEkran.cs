/*
 * Drives the missions screen. On enable it asks KontrolaZadataka to build all mission entries, and
 * on disable it tears them down. Each frame, Update reads the back key and left-mouse presses,
 * raycasting from HudCamera to find the button under the pointer. A click counts only when press
 * and release land on the same object name. A Collect click locks further button clicks through
 * blokirajKlik until the PokupiNagradu coroutine pays out the reward half a second later. The
 * close buttons return to the previous screen through KontrolaProtokaKrozEkrane.
 */
using UnityEngine;
using System.Collections;

public class MisijaEkran : MonoBehaviour {

	public Camera HudCamera;
	/// <summary>
	/// Name of the object hit on mouse-down; it is compared with the hit on release, so sliding off
	/// a button before letting go cancels the click.
	/// </summary>
	string rez2dKamera;

	public KontrolaZvuka kojiZvuk;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    public KontrolaZadataka kontrolaMisija;
	/// <summary>
	/// Set by a Collect click and cleared when PokupiNagradu finishes; while it is set, the Close,
	/// x and Collect buttons are ignored, but ClickReklama still responds.
	/// </summary>
	bool blokirajKlik;

	void Start () {

	}

	void OnEnable(){
		if (TutorijalGlavnaScena.tutorijalAktivan) {
			TutorijalGlavnaScena.tutorijalGlavnaSkripta.OtvorioMisijeTutorijal();
		}
		kontrolaMisija.PodesiSveMisije ();
		// Cleared on every enable because deactivating the GameObject stops a pending
		// PokupiNagradu, whose own reset would then never run.
		blokirajKlik = false;
	}

	void OnDisable(){
		kontrolaMisija.UnistiSveElemente ();
	}

	bool jednomPozovi = true;

    void Update() {
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (TutorijalGlavnaScena.tutorijalAktivan) {
				// While the tutorial is active, the back key is swallowed and the screen stays
				// open.
				return;
			}
            if (Konstante.Chartboost) {
                if (GameObject.Find("Komunikacija") != null) {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            } else {
                kontrolaProtoka.UpaliPrethodnuSobu();
            }
        } else if (Input.GetKeyUp (KeyCode.K)) {
			// Pressing K calls TestFunkcijaOtkljucajTri on the mission controller, independently
			// of the tutorial check above.
			kontrolaMisija.TestFunkcijaOtkljucajTri ();
		}
		//==============================================================
		//Hendluje 2D Dugmice
		//==============================================================
		if (Input.GetMouseButtonDown(0)) {
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        } else if (Input.GetMouseButtonUp(0)) {
			string rezUp = RaycastFunct2DCamera(Input.mousePosition);
			if (rez2dKamera == rezUp) {
				KlikNa2DObjekat(rezUp);
			}
            AnimacijaDugmeta(rez2dKamera, 1);
        }
	}

    private void KlikNa2DObjekat(string imeObjekta) {
		if (imeObjekta == "CloseDugme" && !blokirajKlik) {
			kojiZvuk.PustiZvuk(0);
			if (TutorijalGlavnaScena.tutorijalAktivan) {
				TutorijalGlavnaScena.tutorijalGlavnaSkripta.ZatvorioMisijeTutorijal();
			}
            kontrolaProtoka.UpaliPrethodnuSobu();
        } else if (imeObjekta.Contains("CollectDugme") && !blokirajKlik) {
			kojiZvuk.PustiZvuk(85);
			if (TutorijalGlavnaScena.tutorijalAktivan) {
				TutorijalGlavnaScena.tutorijalGlavnaSkripta.UzeoDijamanteTutorijal();
			}
			blokirajKlik = true;
			// "CollectDugme" is 12 characters, so the rest of the name is parsed as the mission
			// index: "CollectDugme3" gives 3; a name without a trailing integer makes int.Parse
			// throw.
			int pom = (int.Parse (imeObjekta.Substring (12)));
			if (GameObject.Find(imeObjekta) != null && GameObject.Find(imeObjekta).GetComponent<Animator>() != null) {
				GameObject.Find(imeObjekta).GetComponent<Animator>().SetBool("dugmeCollectPritisnuto",true);
			}
			// Started by name, so the index travels as the coroutine's single argument.
			StartCoroutine ("PokupiNagradu", pom);
		} else if (imeObjekta == "xDugmeMisije" && !blokirajKlik) {
            kojiZvuk.PustiZvuk(0);
			if (TutorijalGlavnaScena.tutorijalAktivan) {
				TutorijalGlavnaScena.tutorijalGlavnaSkripta.ZatvorioMisijeTutorijal();
			}
            kontrolaProtoka.UpaliPrethodnuSobu();
        } else if (imeObjekta == "ClickReklama") {
            kojiZvuk.PustiZvuk(0);
            if (GameObject.Find("Komunikacija") != null) {
                GameObject.Find("Komunikacija").GetComponent<Komunikacija>().OtvoriNativeAd();
            }
        }
    }

	IEnumerator PokupiNagradu(int pom){
		// The reward is claimed only after this half-second wait, while blokirajKlik keeps other
		// clicks out.
		yield return new WaitForSeconds (0.5f);
		kontrolaMisija.PokupiNagraduZaMisiju (pom);
		blokirajKlik = false;
	}

	/// <summary>
	/// Name stored on mouse-down so the release branch clears the Animator flag on that same
	/// object, even if the pointer has moved to another one.
	/// </summary>
	string pom = string.Empty;
	private void AnimacijaDugmeta(string arg,int on) {
        if (on == 0) {
            pom = arg;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null) {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        } else {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null) {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }

	private string RaycastFunct2DCamera(Vector3 tach){
		Ray ray;
		RaycastHit hit;

		// Shifts the pointer 4.71 units along z, casts a ray through HudCamera and returns the
		// name of the first collider within 30 units, or an empty string when nothing is hit.
		ray = HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (ray, out hit, 30)) {
			return hit.transform.name;
		} else {
			return string.Empty;
		}
	}
}
