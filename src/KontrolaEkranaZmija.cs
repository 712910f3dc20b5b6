using UnityEngine;

/// <summary>
/// The Snake game's screens: 0 revive, 1 end. At most one is shown.
/// </summary>
public class KontrolaEkranaZmija : MonoBehaviour
{
    public GameObject[] ekrani;

    public void UpaliEkran(int ekran)
    {
        for (int i = 0; i < ekrani.Length; i++)
        {
            ekrani[i].SetActive(i == ekran);
        }
    }

    public void UgasiSve()
    {
        for (int i = 0; i < ekrani.Length; i++)
        {
            ekrani[i].SetActive(false);
        }
    }
}
