/*
 * Each time the object is enabled, switches on food pieces according to the saved cleanliness
 * value; a lower value shows more pieces.
 */
using UnityEngine;

public class PodesiStrokuNaZubima : MonoBehaviour {

    public GameObject[] komadiciHrane;

    void OnEnable()
    {
        PodesiKomadiceHrane();
    }

    public void PodesiKomadiceHrane()
    {
        // Defaults to 20 when the key is missing, which falls into the branch that hides every
        // piece.
        int vrednostCistoce = PlayerPrefs.GetInt("trenutnaVrednostCistoceZuba", 20);

        // Thresholds: below 5 shows 12 pieces, 5 to 9 shows 10, 10 to 14 shows 8, 15 to 19 shows
        // 6, and 20 or more hides them all.
        if (vrednostCistoce < 5)
        {
            UpaliKomadice(12);
        }
        else if (vrednostCistoce < 10)
        {
            UpaliKomadice(10);
        }
        else if (vrednostCistoce < 15)
        {
            UpaliKomadice(8);
        }
        else if (vrednostCistoce < 20)
        {
            UpaliKomadice(6);
        }
        else
        {
            UgasiKomadiceHrane();
        }
    }

    /// <summary>
    /// Only switches pieces on, starting at index 0, so the array needs at least arg elements.
    /// Pieces past arg keep whatever state they had before.
    /// </summary>
    void UpaliKomadice(int arg)
    {
        for (int i = 0; i < arg; i++)
        {
            komadiciHrane[i].SetActive(true);
        }
    }

    void UgasiKomadiceHrane()
    {
        for (int i = 0; i < komadiciHrane.Length; i++)
        {
            komadiciHrane[i].SetActive(false);
        }
    }
}
