/*
 * Shows a dialog after a purchase, with X and OK buttons. Every close request in this class passes
 * "close", so the coin-shop branch of zatvoriDijalog never runs from here. Opening clears
 * closeDijalog and sets openDijalog and Konstante.dialogActive. Closing reverses the two flags,
 * waits half the clip length and hides all dialogs through kontrolaProtoka. blokirajKlik lets only
 * the first close act and blocks clicks until the next OnEnable.
 */
using System.Collections;
using UnityEngine;

public class PosleKupovineDIjalog : MonoBehaviour {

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
    IEnumerator zatvoriDijalog(string arg) {
        if (!blokirajKlik) {
            // Set before the wait, so a second request during the animation finds it true and does
            // nothing.
            blokirajKlik = true;
            animator.SetBool("openDijalog", false);
            animator.SetBool("closeDijalog", true);
            // Dialogs are hidden halfway through the close clip.
            yield return new WaitForSeconds(clip.length / 2);
            kontrolaProtoka.UgasiSveDijaloge();
            if (arg != "close") {
                kontrolaProtoka.UpaliShopZaCoins();
            }
        }
    }
    void OnEnable() {
        blokirajKlik = false;
        animator.SetBool("closeDijalog", false);
        animator.SetBool("openDijalog", true);
        Konstante.dialogActive = true;
    }
    void OnDisable() {
        Konstante.dialogActive = false;
    }
    private string pom = string.Empty;
    void Update() {
        if (Input.GetKeyUp(KeyCode.Escape)) {
            if (Konstante.Chartboost) {
                // When Konstante.Chartboost is set, Escape sends SkloniChartboost instead of
                // closing.
                if (GameObject.Find("Komunikacija") != null) {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            } else {
                StartCoroutine("zatvoriDijalog", "close");
            }

        }
        if (Input.GetMouseButtonDown(0)) {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);

        } else if (Input.GetMouseButtonUp(0)) {
            string pom1 = RaycastFunct2DCamera(Input.mousePosition);
            // A click needs matching press and release names and no close in progress.
            if (rez2dKamera == pom1 && !blokirajKlik)
                KlikNa2DObjekat(pom1);
            AnimacijaDugmeta(rez2dKamera, 1);

        }
    }

    void KlikNa2DObjekat(string imeObjekta) {
        kojiZvuk.PustiZvuk(0);
        if (imeObjekta == "xDugmePosleKupovine") {
            StartCoroutine("zatvoriDijalog", "close");
        } else if (imeObjekta == "OKDugme") {
            StartCoroutine("zatvoriDijalog", "close");
        }

    }
    void AnimacijaDugmeta(string arg, int on) {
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
    string RaycastFunct2DCamera(Vector3 tach) {
        RaycastHit hit;
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30)) {
            return hit.transform.name;
        }
        return string.Empty;
    }



}
