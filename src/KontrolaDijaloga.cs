/*
 * Switches among dialog objects so that at most one is active, skipping empty slots. Dialogs close
 * in two ways: a full close that also resets the time scale and may play the idle animation, and a
 * plain close.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ArabicSupport;

public class KontrolaDijaloga : MonoBehaviour
{
    public KontrolaAnimacija animacije;
    public GameObject[] dijaloziSvi;
    public GameObject sve3D;

    public void PrikaziDijalog(int dijalog)
    {
        for (int i = 0; i < dijaloziSvi.Length; i++)
        {
            if (i == dijalog)
            {
                if(dijaloziSvi[i] != null)
                {
                    dijaloziSvi[i].SetActive(true);
                }
            }
            else
            {
                if (dijaloziSvi[i] != null)
                {
                    dijaloziSvi[i].SetActive(false);
                }
            }
        }
    }

    public void UgasiDijaloge()
    {
        for (int i = 0; i < dijaloziSvi.Length; i++)
        {
            if(dijaloziSvi[i] != null)
            {
                dijaloziSvi[i].SetActive(false);
            }           
        }
        // Game time returns to normal speed whenever dialogs close this way, whatever it was while
        // a dialog was shown.
        Time.timeScale = 1;
        // Idle plays only while the 3D scene is visible in the hierarchy and Konstante.spavaAvatar
        // is false.
        if(sve3D.activeInHierarchy && Konstante.spavaAvatar == false)
        {
            animacije.PustiIdle("gasenjeDijaloga");
        }
    }

    /// <summary>
    /// Hides every dialog without touching the time scale or the animation.
    /// </summary>
    public void UgasiDijalogeIzKrpelja()
    {
        for (int i = 0; i < dijaloziSvi.Length; i++)
        {
            if (dijaloziSvi[i] != null)
            {
                dijaloziSvi[i].SetActive(false);
            }
        }
        
    }

}
