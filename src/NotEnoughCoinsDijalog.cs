/*
 * Shows a not-enough-coins dialog: the X button closes it, and the Go button closes it and then
 * opens the coin shop. zatvoriDijalog runs the close animation, waits half the clip length and
 * hides all dialogs through kontrolaProtoka. For any argument but "close" it also calls
 * UpaliShopZaCoins. blokirajKlik, cleared in OnEnable, lets only the first close request act and
 * makes Update ignore clicks after it.
 */
using System.Collections;
using UnityEngine;

public class NotEnoughCoinsDijalog : MonoBehaviour {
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
            blokirajKlik = true;
            animator.SetBool("openDijalog", false);
            animator.SetBool("closeDijalog", true);
            // Dialogs are hidden halfway through the close clip, not at its end.
            yield return new WaitForSeconds(clip.length / 2);
            kontrolaProtoka.UgasiSveDijaloge();
            // GoDugme passes "sads", which is not "close", so this branch runs for it.
            if (arg != "close") {
                kontrolaProtoka.UpaliShopZaCoins();
            }
        }
    }
    void OnEnable() {
        blokirajKlik = false;
        // closeDijalog is still true from the last close, so it is reset before the open animation
        // starts.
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
            // When Konstante.Chartboost is set, Escape sends SkloniChartboost to Komunikacija
            // instead of closing.
            if (Konstante.Chartboost) {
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
            // A click needs the press and the release over the same object, and no close already
            // in progress.
            if (rez2dKamera == pom1 && !blokirajKlik)
                KlikNa2DObjekat(pom1);
            AnimacijaDugmeta(rez2dKamera, 1);
        }
    }

    void KlikNa2DObjekat(string imeObjekta) {
        kojiZvuk.PustiZvuk(0);
        if (imeObjekta == "xDugmeNotEnough") {
            StartCoroutine("zatvoriDijalog", "close");
        } else if (imeObjekta == "GoDugme") {
            // Any string but "close" leads to the coin shop.
            StartCoroutine("zatvoriDijalog", "sads");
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
        if (Physics.Raycast(ray, out hit, 30)) {
            return hit.transform.name;
        }
        return string.Empty;
    }



}
