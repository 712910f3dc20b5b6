/*
 * Shows the revive offer. When enabled, it hides the shake effect, stops sound 7 and pauses play
 * through kontrolaMajmuni.pauza. Buttons are found by raycasting from HudCamera. The no button and
 * Escape end the game via kontrolaEkrana.KrajIgreMajmuni, while the yes button asks the
 * Komunikacija object to play a video ad for minigames.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class ReviveEkranMajmuni : MonoBehaviour
{
    #region public Fields
    public Camera HudCamera;
    /// <summary>
    /// Starts empty so the Contains checks in Update work even if a release comes before any press.
    /// </summary>
    private string rez2dKamera = string.Empty;
    public kontrolaEkrana ekrani;
    public kontrolaZvukaMajmuni pustiZvuk;
    public GameObject shakeEfekat;
    #endregion

    #region private Fields
    private string pom = string.Empty;
    #endregion
    #region Enable Disable
    void OnEnable()
    {
        shakeEfekat.SetActive(false);
        if (pustiZvuk != null)
            pustiZvuk.ZaustaviZvuk(7);
        kontrolaMajmuni.pauza = true;
    }
    void OnDisable()
    {
    }
    #endregion
    #region Update/Input
    
    void Update()
    {
        // Reacts on key release, unlike the key-press handling in the other screens; outside the
        // Konstante flag branch it ends the game just as the no button does.
        if (Input.GetKeyUp(KeyCode.Escape))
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
                ekrani.KrajIgreMajmuni();
            }

        }
        #region Input za dugmad
        if (Input.GetMouseButtonDown(0))
        {
            rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
            // Only objects whose name contains Dugme get the press animation, so misses and other
            // colliders are not animated.
            if (rez2dKamera.Contains("Dugme"))
            {
                AnimacijaDugmeta(rez2dKamera, 0);
            }
        }
        if (Input.GetMouseButtonUp(0))
        {
            string rez2 = RaycastFunct2DCamera(Input.mousePosition);
            if (rez2dKamera.Contains("Dugme"))
            {
                AnimacijaDugmeta(rez2dKamera, 1);
            }
            // Matching names make a click; two misses give empty names, which match neither
            // button.
            if (rez2dKamera == rez2)
            {
                KlikNa2DObjekat(rez2);
            }
        }
        #endregion
    }
    #endregion

    #region KlikNaObjekta

    private void KlikNa2DObjekat(string imeObjekta)
    {
        if (imeObjekta == "NoDugme")
        {
            // Pusti zvuk klika dugmeta
            if (pustiZvuk != null)
                pustiZvuk.PustiZvuk(1);

            ekrani.KrajIgreMajmuni();
        }
        else if (imeObjekta == "YesDugme")
        {
            // Pusti zvuk klika dugmeta
            if (pustiZvuk != null)
                pustiZvuk.PustiZvuk(1);

            if (GameObject.Find ("Komunikacija") != null) 
			{
				// Only the request is sent; nothing here closes the revive screen.
				GameObject.Find ("Komunikacija").SendMessage ("PustiVideoReklame", "minigames");
			}
		}
    }
    #endregion

    #region Animacija/Funkcija/RaycastFun
    // Animacija dugmeta - kada se pritisne dugme uradi malo skaliranje na dole
    private void AnimacijaDugmeta(string arg, int on)
    {
        // A press stores the name in pom; a release clears dugmePritisnuto on that stored object.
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
    // Ovo proverava preko raycasta na sta se kliknulo (u ovom slucaju je kada se pritisne dugme)
    private string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        Ray ray;

        // Hits count only for 3D colliders within 30 units; a miss returns an empty string.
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
