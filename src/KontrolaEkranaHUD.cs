/*
 * Keeps at most one 2D room panel active, chosen by index, or hides them all.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class KontrolaEkranaHUD : MonoBehaviour
{
    public GameObject[] sobe2D;

    /// <summary>
    /// An index outside the array hides every panel, the same result as UgasiSve.
    /// </summary>
    private void UkljuciSobu(int soba)
    {
        for (int i = 0; i < sobe2D.Length; i++)
        {
            if (soba == i)
            {
                sobe2D[i].SetActive(true);
            }

            else
            {
                sobe2D[i].SetActive(false);
            }
        }
    }

    public void PromeniSobu(int soba)
    {
        UkljuciSobu(soba);
    }

    private void UgasiSveSobe()
    {
        for (int i = 0; i < sobe2D.Length; i++)
        {

            sobe2D[i].SetActive(false);

        }
    }

    public void UgasiSve()
    {
        UgasiSveSobe();
    }
}
