/*
 * Runs the credits screen: it turns mouse presses on HUD objects into button animations and
 * clicks, and leaves the screen on Escape or on its close button. Update raycasts from HudCamera
 * when the button goes down and again when it comes up. The name hit on the press is kept until
 * the release, so a click counts only when both rays hit the same object. AnimacijaDugmeta uses
 * that same name to set and clear the pressed animation, and KlikNa2DObjekat acts on the one close
 * button.
 */
using UnityEngine;

public class CreditsEkran : MonoBehaviour {
    //Kamera
    public Camera HudCamera;
    private string rez2dKamera;

    //Reference ka ostalim skriptama
    public KontrolaZvuka kojiZvuk;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    private string pom = string.Empty;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        // When the Konstante.Chartboost flag is set, Escape only sends SkloniChartboost to the
        // Komunikacija object and the screen stays open; otherwise it takes the same exit as the
        // close button, without the click sound.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (Konstante.Chartboost)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else
            {
                kontrolaProtoka.UpaliLeagalandSupport();
            }
        }

        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            string impactUp = RaycastFunct2DCamera(Input.mousePosition);

            // Dragging off the pressed object before releasing cancels the click, but the release
            // animation below still runs for the object that was pressed.
            if (rez2dKamera == impactUp) KlikNa2DObjekat(impactUp);

            AnimacijaDugmeta(rez2dKamera, 1);
        }
	}

    private void KlikNa2DObjekat(string imeObjekta)
    {
        if (imeObjekta == "xDugmeCredits")
        {
            kojiZvuk.PustiZvuk(0);
            kontrolaProtoka.UpaliLeagalandSupport();
        }
    }
    private void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            // The name stored on press is what the release branch clears, whatever arg it is given
            // then.
            pom = arg;
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        else
        {
            if (GameObject.Find(pom) != null)
            {
                if (GameObject.Find(pom).GetComponent<Animator>() != null)
                    GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }
    private string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        // Only hits within 30 units count; a miss returns an empty string, which matches no button
        // name in KlikNa2DObjekat.
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
