using UnityEngine;

/// <summary>
/// The Snake game's dialogs (0 pause), children of this object. A shown dialog stops the game's
/// time; each dialog reports "UgasioSeDijalog" when it goes off, and the time runs again.
/// </summary>
public class KontrolaDijalogaZmija : MonoBehaviour
{
    public GameObject[] dijaloziSvi;

    public void PrikaziDijalog(int dijalog)
    {
        for (int i = 0; i < dijaloziSvi.Length; i++)
        {
            dijaloziSvi[i].SetActive(i == dijalog);
        }
        Time.timeScale = 0;
    }

    /// <summary>
    /// Also comes when a restart tears the scene down, so the new scene does not start stopped.
    /// PrikaziDijalog stops the time again after switching dialogs.
    /// </summary>
    void UgasioSeDijalog()
    {
        Time.timeScale = 1;
    }
}
