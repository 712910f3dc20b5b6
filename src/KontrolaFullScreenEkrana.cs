/*
 * Shows one full-screen panel and hides the others, skipping empty array slots.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;

public class KontrolaFullScreenEkrana : MonoBehaviour
{
    public GameObject[] ekraniFullScreen;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void UkljuciEkran(int ekran)
    {
       // The chosen slot must be in range and hold an object; only the other slots are skipped
       // when null.
       ekraniFullScreen[ekran].SetActive(true);

        for (int i = 0; i < ekraniFullScreen.Length; i++)
        {
            if(i != ekran)
            {
                if(ekraniFullScreen[i] != null) ekraniFullScreen[i].SetActive(false);
            }
        }
    }

    public void UgasiSveEkrane()
    {
        for (int i = 0; i < ekraniFullScreen.Length; i++)
        {
            if(ekraniFullScreen[i] != null) ekraniFullScreen[i].SetActive(false);
        }
    }

}
