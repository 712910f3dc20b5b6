/*
 * Asks whether to overwrite a save. Yes calls SaveGameSkripta.OverWrajtuj and hides the dialog; X,
 * No and Escape only hide it. Update counts a click when the press and the release hit the same
 * object, found by raycasting HudCamera. Hiding is an immediate SetActive(false), with no
 * animation and no change to Konstante.dialogActive.
 */
using UnityEngine;

public class OverWriteDijalog : MonoBehaviour {

    public Camera HudCamera;
    private string rez2dKamera;
    public KontrolaZvuka kojiZvuk;
    public SaveGameEkran SaveGameSkripta;

    void Start() {
    }
    private string pom = string.Empty;
    void Update() {
        if (Input.GetKeyUp(KeyCode.Escape)) {
            // With Konstante.Chartboost set, Escape sends SkloniChartboost to Komunikacija and the
            // dialog stays visible.
            if (Konstante.Chartboost) {
                if (GameObject.Find("Komunikacija") != null) {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            } else {
                this.gameObject.SetActive(false);
            }
        }
        if (Input.GetMouseButtonDown(0)) {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);

        } else if (Input.GetMouseButtonUp(0)) {
            string pom1 = RaycastFunct2DCamera(Input.mousePosition);
            // Releasing over a different object than the one pressed does nothing.
            if (rez2dKamera == pom1)
                KlikNa2DObjekat(pom1);
            AnimacijaDugmeta(rez2dKamera, 1);

        }
    }

    void KlikNa2DObjekat(string imeObjekta) {
        kojiZvuk.PustiZvuk(0);
        if (imeObjekta == "xDugme") {
            this.gameObject.SetActive(false);
        } else if (imeObjekta == "YesDugme") {
            // The overwrite runs before the dialog is deactivated, in the same frame.
            SaveGameSkripta.OverWrajtuj();
            this.gameObject.SetActive(false);
        } else if (imeObjekta == "NoDugme") {
            this.gameObject.SetActive(false);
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
