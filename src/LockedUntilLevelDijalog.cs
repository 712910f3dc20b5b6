/*
 * Shows a dialog for a locked item, with an X button that closes it and an unlock button that buys
 * the item through whichever decor room is active. Update turns a mouse press and release over the
 * same HUD object into a click. zatvoriDijalog plays the close animation and then hides all
 * dialogs through kontrolaProtoka. blokirajKlik ties the two together: once closing starts, clicks
 * are dropped until the next OnEnable.
 */
using System.Collections;
using UnityEngine;

public class LockedUntilLevelDijalog : MonoBehaviour {
    public Camera HudCamera;
    private string rez2dKamera;
    public KontrolaZvuka kojiZvuk;
    public KontrolaProtokaKrozEkrane kontrolaProtoka;
    public GameObject podesavanjeEkran;
    public Animator animator;
    public AnimationClip clip;
    /// <summary>
    /// Set when closing begins and cleared in OnEnable; while set, zatvoriDijalog does nothing and
    /// Update ignores clicks.
    /// </summary>
    private bool blokirajKlik;

    public GameObject decorDnevna;
    public GameObject decorKuhinja;
    public GameObject decorKupatilo;
    public GameObject decorSpavaca;
    public GameObject decorDressUp;

    void Start() {
    }
    IEnumerator zatvoriDijalog(string arg) {
        if (!blokirajKlik) {
            blokirajKlik = true;
            animator.SetBool("openDijalog", false);
            animator.SetBool("closeDijalog", true);
            // Waits only half the clip, so the dialogs are hidden while the close animation is
            // still playing.
            yield return new WaitForSeconds(clip.length / 2);
            kontrolaProtoka.UgasiSveDijaloge();
            // Any argument other than "close" also opens the coin shop after the dialogs are
            // hidden.
            if (arg != "close") {
                kontrolaProtoka.UpaliShopZaCoins();
            }
        }
    }
    void OnEnable() {
        blokirajKlik = false;
        podesavanjeEkran.GetComponent<PodesavanjeDijaloga2>().PodesiEkranPosleAnimacije(0, 0);
        // closeDijalog stays true after the previous close, so it is cleared before openDijalog is
        // set.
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
            // With Konstante.Chartboost set, Escape sends SkloniChartboost to the object named
            // Komunikacija and leaves the dialog open.
            if (Konstante.Chartboost) {
                if (GameObject.Find("Komunikacija") != null) {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            } else {
                StartCoroutine("zatvoriDijalog", "close");
            }

        }
        if (Input.GetMouseButtonDown(0)) {
            // The name hit on press is kept so that the release can be compared with it; releasing
            // over a different object is not a click.
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            AnimacijaDugmeta(rez2dKamera, 0);

        } else if (Input.GetMouseButtonUp(0)) {
            string pom1 = RaycastFunct2DCamera(Input.mousePosition);
            if (rez2dKamera == pom1 && !blokirajKlik)
                KlikNa2DObjekat(pom1);
            AnimacijaDugmeta(rez2dKamera, 1);

        }
    }

    void KlikNa2DObjekat(string imeObjekta) {
        // The sound plays for every matched release before the name is checked, including releases
        // over objects that are not buttons.
        kojiZvuk.PustiZvuk(0);
        if (imeObjekta == "xDugmeLockedUntil") {
            StartCoroutine("zatvoriDijalog", "close");
        } else if (imeObjekta == "UnlockDugme") {
            // Rooms are checked in this order and only the first active one buys. If none is
            // active, the click only plays the sound.
            if (decorDnevna.activeSelf) {
                decorDnevna.GetComponent<DecorDnevnaInterfejs>().KupiItemSkuplje();
            } else if (decorKuhinja.activeSelf) {
                decorKuhinja.GetComponent<DecorKuhinjaInterfejs>().KupiItemSkuplje();
            } else if (decorKupatilo.activeSelf) {
                decorKupatilo.GetComponent<DecorKupatiloInterfejs>().KupiItemSkuplje();
            } else if (decorSpavaca.activeSelf) {
                decorSpavaca.GetComponent<DecorSpavacaInterfejs>().KupiItemSkuplje();
            } else if (decorDressUp.activeSelf) {
                decorDressUp.GetComponent<DressUpSoba>().KupiItemSkuplje();
            }
        }

    }
    void AnimacijaDugmeta(string arg, int on) {
        if (on == 0) {
            // The release call uses the name stored here, so it clears the animation on the same
            // button that was pressed.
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
        // Returns the name of the first collider hit within 30 units, or an empty string when
        // nothing is hit.
        if (Physics.Raycast(ray, out hit, 30)) {
            return hit.transform.name;
        }
        return string.Empty;
    }



}
