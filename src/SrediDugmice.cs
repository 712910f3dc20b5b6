/*
 * Lays out the bottom row of buttons evenly across the screen. On each enable it shows the social
 * buttons at DugmiciDole indices 1–3 only when their PlayerPrefs keys exist and counts them plus
 * two. It then collects the active buttons in array order and places each one at the center of an
 * equal slot.
 */
using UnityEngine;

public class SrediDugmice : MonoBehaviour
{

    private int brojDugmica;
    public Transform[] DugmiciDole;

    private Transform[] nizDugmica;

    public Camera HudCamera;

    void PodesiDugmice()
    {
        float start1;
        float end1;
        // In landscape the row spans a centered square as wide as the screen height, so 1920×1080
        // uses screen x 420 to 1500. In portrait it spans the full width.
        if (Screen.width>Screen.height)
        {
              start1 = HudCamera.ScreenToWorldPoint(new Vector3((float)(Screen.width / 2 - Screen.height / 2), 0, 0)).x;
              end1 = HudCamera.ScreenToWorldPoint(new Vector3((float)(Screen.width / 2 + Screen.height / 2), 0, 0)).x;
        }
        else
        {
              start1 = HudCamera.ScreenToWorldPoint(new Vector3(0, 0, 0)).x;
              end1 = HudCamera.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x;
        }

        // Slot centers fall at start + raz1/2 + i·raz1, so 4 buttons over 8 world units land at
        // start + 1, 3, 5 and 7.
        float raz1 = (end1 - start1) / nizDugmica.Length;

        for (int i = 0; i < nizDugmica.Length; i++)
        {
            nizDugmica[i].position = new Vector3(start1 + raz1 / 2 + i * raz1, nizDugmica[i].position.y,nizDugmica[i].position.z);
        }
    }

    void DodajDugmiceUNiz()
    {
        // The array is sized from the count made in OnEnable, so the number of active entries must
        // equal brojDugmica.
        nizDugmica = new Transform[brojDugmica];
        int brojacDugmica = 0;
        for (int i = 0; i < DugmiciDole.Length; i++)
        {
            if (DugmiciDole[i].gameObject.activeInHierarchy)
            {
                nizDugmica[brojacDugmica] = DugmiciDole[i];
                brojacDugmica++;

            }
        }

        PodesiDugmice();
    }

    void OnEnable()
    {
        brojDugmica = 0;
        if (PlayerPrefs.HasKey("ImaInstagram"))
        {
            brojDugmica++;
            DugmiciDole[1].gameObject.SetActive(true);
        }
        else
        {
            DugmiciDole[1].gameObject.SetActive(false);
        }

        if (PlayerPrefs.HasKey("ImaTwitter"))
        {
            brojDugmica++;
            DugmiciDole[2].gameObject.SetActive(true);
        }
        else
        {
            DugmiciDole[2].gameObject.SetActive(false);
        }

        if (PlayerPrefs.HasKey("ImaFacebook"))
        {
            brojDugmica++;
            DugmiciDole[3].gameObject.SetActive(true);
        }
        else
        {
            DugmiciDole[3].gameObject.SetActive(false);
        }

        // The extra two count the entries outside indices 1–3.
        brojDugmica = brojDugmica + 2;

        DodajDugmiceUNiz();
    }

}
