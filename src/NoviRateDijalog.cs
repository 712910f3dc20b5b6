/*
 * Shows a rating prompt. The rate button sends RazneFunkcije with "RateUS" to the object named
 * Komunikacija and closes the dialog; the X button and Escape only close it. Closing clears
 * openDijalog, waits half the clip length and hides all dialogs through kontrolaProtoka.
 * blokirajKlik lets only the first close act until OnEnable clears it again.
 */
using System.Collections;
using UnityEngine;

public class NoviRateDijalog : MonoBehaviour {
    public Camera HudCamera;
    private string rez2dKamera;
    public KontrolaZvuka kojiZvuk;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    public GameObject podesavanjeEkran;
    public Animator animator;
    public AnimationClip clip;
    private bool blokirajKlik;

    void Start() {
    }
    void OnEnable() {
        blokirajKlik = false;
        podesavanjeEkran.GetComponent<PodesavanjeDijaloga2>().PodesiEkranPosleAnimacije(2.05f, .84f);
        animator.SetBool("openDijalog", true);
        Konstante.dialogActive = true;
    }
    IEnumerator zatvoriDijalog() {
        // Later close requests are ignored until OnEnable resets the flag.
        if (!blokirajKlik) {
            blokirajKlik = true;
            // Only openDijalog is cleared; this class never sets closeDijalog.
            animator.SetBool("openDijalog", false);
            yield return new WaitForSeconds(clip.length / 2);
            kontrolaProtoka.UgasiSveDijaloge();
        }
    }
    void OnDisable() {
        Konstante.dialogActive = false;
    }
    private string pom = string.Empty;
    void Update() {
        if (Input.GetKeyUp(KeyCode.Escape)) {
            // With Konstante.Chartboost set, Escape is forwarded as SkloniChartboost and the
            // prompt stays open.
            if (Konstante.Chartboost) {
                if (GameObject.Find("Komunikacija") != null) {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            } else {
                StartCoroutine("zatvoriDijalog");
            }

        }
        if (Input.GetMouseButtonDown(0)) {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);

        } else if (Input.GetMouseButtonUp(0)) {
            string pom1 = RaycastFunct2DCamera(Input.mousePosition);
            // Clicks are not filtered by blokirajKlik here, so a click during closing is still
            // handled; the close request it makes is then ignored by zatvoriDijalog.
            if (rez2dKamera == pom1)
                KlikNa2DObjekat(pom1);
            AnimacijaDugmeta(rez2dKamera, 1);
        }
    }

    void KlikNa2DObjekat(string imeObjekta) {
        kojiZvuk.PustiZvuk(0);
        if (imeObjekta == "xDugmeNoviRate") {
            StartCoroutine("zatvoriDijalog");
        } else if (imeObjekta == "RateDugme") {
            // If Komunikacija is not found, the message is skipped but the dialog still closes.
            if (GameObject.Find("Komunikacija") != null) {
                GameObject.Find("Komunikacija").SendMessage("RazneFunkcije", "RateUS");
            }
            StartCoroutine("zatvoriDijalog");
        }

    }
    void AnimacijaDugmeta(string arg, int on) {
        if (on == 0) {
            pom = arg;
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null) {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }

        } else  {
            if (GameObject.Find(pom) != null && GameObject.Find(pom).GetComponent<Animator>() != null) {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }

    string RaycastFunct2DCamera(Vector3 tach) {
        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        // Returns the name of the first collider hit within 30 units, or an empty string.
        if (Physics.Raycast(ray, out hit, 30)) {
            return hit.transform.name;
        }
        return string.Empty;
    }



}
