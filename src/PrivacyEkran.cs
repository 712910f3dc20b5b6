/*
 * Runs the privacy screen: a vertical list the user can drag, plus buttons that open external
 * policy pages or send a contact request to the Komunikacija object. Update treats a left-button
 * press as the start of both a drag and a possible tap. While the button is held, sliderHolder
 * follows the pointer's vertical world-space offset, clamped between granicaDole and granicaGore.
 * On release, it counts as a tap only if the same object is still under the pointer and under 150
 * ms have passed. The back key and the x button return to the legal and support screen.
 */
using UnityEngine;

public class PrivacyEkran : MonoBehaviour {

	public Camera HudCamera;
	string rez2dKamera;

	public Transform sliderHolder;
	Vector3 pocetnaSlider;
	/// <summary>
	/// Never assigned, so it stays 0, and the list moves between local y 0 and 31.
	/// </summary>
	float granicaDole;
	float granicaGore = 31;

    public KontrolaZvuka kojiZvuk;
	public KontrolaProtokaKrozEkrane kontrolaProtoka;
	Vector3 pocetnaMis;
	float vremeKlika;

	void Start () {

	}

    void Update() {
        if (Input.GetKeyUp(KeyCode.Escape)) {
            if (Konstante.Chartboost) {
                if (GameObject.Find("Komunikacija") != null) {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            } else {
                kontrolaProtoka.UpaliLeagalandSupport();
            }
        }
        //==============================================================
		//Hendluje 2D Dugmice
		//==============================================================
		if (Input.GetMouseButtonDown(0)) {
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			pocetnaSlider = sliderHolder.localPosition;
			// Stored in world space alongside the list's start position, so later frames move the
			// list by the pointer's offset rather than to its absolute position.
			pocetnaMis = HudCamera.ScreenToWorldPoint(Input.mousePosition);
			vremeKlika = Time.time;
			AnimacijaDugmeta (rez2dKamera,0);
		} else if (Input.GetMouseButton (0)) {
			float curZ = HudCamera.ScreenToWorldPoint (Input.mousePosition).y - pocetnaMis.y;
			// Example: with the list starting at 10 and the pointer moved up 25 units, the result
			// of 35 is clamped to 31.
			float newY = Mathf.Clamp (pocetnaSlider.y + curZ, granicaDole, granicaGore);
			sliderHolder.localPosition = new Vector3 (sliderHolder.localPosition.x, newY, sliderHolder.localPosition.z);
		} else if (Input.GetMouseButtonUp(0)) {
			string rezUp = RaycastFunct2DCamera(Input.mousePosition);
			// The 150 ms limit keeps a drag that starts and ends on the same button from also
			// activating it.
			if (rez2dKamera == rezUp && Time.time-vremeKlika < 150f/1000f) {
				KlikNa2DObjekat(rezUp);
			}
			AnimacijaDugmeta (rez2dKamera,1);
		}
	}

	private void KlikNa2DObjekat(string imeObjekta) {
        if (imeObjekta == "xDugmePrivacy") {
            kojiZvuk.PustiZvuk(0);
            kontrolaProtoka.UpaliLeagalandSupport();
        } else if (imeObjekta == "AdMob") {
            // Each provider button opens its policy page through Application.OpenURL and plays no
            // sound, unlike the x button.
            Application.OpenURL("https://support.google.com/adwordspolicy/answer/6008942?rd=1");
        } else if (imeObjekta == "Facebook") {
            Application.OpenURL("https://www.facebook.com/policy.php");
        } else if (imeObjekta == "Chartboost") {
            Application.OpenURL("https://help.chartboost.com/legal/privacy");
        } else if (imeObjekta == "MoPub") {
            Application.OpenURL("http://www.mopub.com/legal/privacy/");
        } else if (imeObjekta == "Flurry") {
            Application.OpenURL("http://www.flurry.com/privacy-policy.html");
        } else if (imeObjekta == "MailUs") {
            if (GameObject.Find("Komunikacija") != null) {
                // Sent as a message, so the contact button does nothing when no Komunikacija
                // object exists in the scene.
                GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "ContactUs");
            }
        } else if (imeObjekta == "MobileCore") {
            Application.OpenURL("https://www.mobilecore.com/privacy-policy/");
        }
	}

    private void AnimacijaDugmeta(string arg,int on) {
		if (on == 0) {
			// The pressed name is kept in pom so that the release step clears the Animator flag on
			// the same object.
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
	string pom = string.Empty;

	private string RaycastFunct2DCamera(Vector3 tach){
		Ray ray;
		RaycastHit hit;

		// Returns the name of the first collider within 30 units along the HudCamera ray through
		// the shifted pointer, or an empty string when nothing is hit.
		ray = HudCamera.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (ray, out hit, 30)) {
			return hit.transform.name;
		} else {
			return string.Empty;
		}
	}
}
