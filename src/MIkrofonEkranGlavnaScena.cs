/*
 * Shows a simple dialog whose X and OK buttons both just deactivate it. Konstante.dialogActive is
 * true while the dialog is enabled. Update raycasts HudCamera on press and on release and counts a
 * click only when both hit the same object, animating the pressed button in between.
 */
using UnityEngine;

public class MIkrofonEkranGlavnaScena : MonoBehaviour {
    public Camera HudCamera;
    private string rez2dKamera;
    public KontrolaZvuka kojiZvuk;

    void Start() {
    }
    void OnEnable() {
        Konstante.dialogActive = true;
    }
    void OnDisable() {
        Konstante.dialogActive = false;
    }
    private string pom = string.Empty;
    void Update() {
        if (Input.GetMouseButtonDown(0)) {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);

        } else if (Input.GetMouseButtonUp(0)) {
            string pom1 = RaycastFunct2DCamera(Input.mousePosition);
            // Dragging off a button before release cancels the click, because the two raycast
            // names no longer match.
            if (rez2dKamera == pom1)
                KlikNa2DObjekat(pom1);
            AnimacijaDugmeta(rez2dKamera, 1);

        }
    }

    void KlikNa2DObjekat(string imeObjekta) {
        kojiZvuk.PustiZvuk(0);
        if (imeObjekta == "xDugme") {
            // Deactivating runs OnDisable, which clears Konstante.dialogActive.
            this.gameObject.SetActive(false);
        } else if (imeObjekta == "OkDugme") {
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
        // Only colliders within 30 units along the ray count; a miss gives an empty name.
        if (Physics.Raycast(ray, out hit, 30)) {
            return hit.transform.name;
        }
        return string.Empty;
    }



}
