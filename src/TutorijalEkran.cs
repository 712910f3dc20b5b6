/*
 * Drives the tutorial screen, with kontrolaMajmuni.tutorijal true only while it is enabled. The
 * close button or Escape switches kontrolaEkrana to screen index 3, the same screen its restart
 * path opens for play. Buttons are found by raycasting from HudCamera, and a click counts only
 * when press and release land on the same object.
 */
using UnityEngine;
using UnityEngine.UI;


[System.Serializable]
public class TutorijalEkran : MonoBehaviour
{
    #region Public Fields
    public Camera HudCamera;
    private string rez2dKamera;
    public kontrolaEkrana upaliEkran;
    public kontrolaZvukaMajmuni pustiZvuk;
    #endregion

    #region Private Fields
    private string pom = string.Empty;
    #endregion

    #region Start/Enable/Disable
    void Start()
    {

    }

    void OnEnable()
    {
        kontrolaMajmuni.tutorijal = true;
    }

    void OnDisable()
    {
        kontrolaMajmuni.tutorijal = false;
    }
    #endregion

    #region Update
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct(Input.mousePosition);
            // The press animation goes on the object found now; the release resets that same
            // object through pom.
            AnimacijaDugmeta(rez2dKamera, 0);

        }
        else if (Input.GetMouseButtonUp(0))
        {
            string rez2 = RaycastFunct(Input.mousePosition);
            if (rez2dKamera == rez2)
            {
                KlikNaObjekat(rez2);

            }
            AnimacijaDugmeta(rez2dKamera, 1);
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (Konstante.Chartboost == true)
            {
                if (GameObject.Find("Komunikacija") != null)
                {
                    GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
                }
            }
            else
            {
                // Escape closes the tutorial the same way as the X button, unless the Konstante
                // flag routes it to the Komunikacija object.
                upaliEkran.UpaliEkran(3);
            }
        }
    }
    #endregion
    #region KlikNaObjekat

    private void KlikNaObjekat(string imeObjekta)
    {
        // The click sound plays for every matched press and release, including two misses with
        // empty names; only xDugmeTutEkran changes the screen.
        if (pustiZvuk != null)
            pustiZvuk.PustiZvuk(1);

        if (imeObjekta == "xDugmeTutEkran")
        {
            upaliEkran.UpaliEkran(3);
        }
    }
    #endregion

    #region Animacija/Raycast
    // Animacija dugmeta - kada se pritisne dugme uradi malo skaliranje na dole
    private void AnimacijaDugmeta(string arg, int on)
    {
        if (on == 0)
        {
            pom = arg;
            if ((GameObject.Find(pom) != null) && (GameObject.Find(pom).GetComponent<Animator>() != null))
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
            }
        }
        else
        {
            if ((GameObject.Find(pom) != null) && (GameObject.Find(pom).GetComponent<Animator>() != null))
            {
                GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
            }
        }
    }


    // Ovo proverava preko raycast-a na sta se kliknulo (u ovom slucaju je kada se pritisne dugme)
    private string RaycastFunct(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray;

        // Returns the name of the first 3D collider within 30 units under the pointer, or an empty
        // string on a miss.
        ray = HudCamera.ScreenPointToRay(tach + new Vector3(0, 0, 4.71f));
        if (Physics.Raycast(ray, out hit, 30))
        {
            // Ima koliziju
            return hit.transform.name;
        }
        return string.Empty;
    }

    #endregion
}
