/*
 * Sets up a card's face: either a coin or a diamond icon, and then either a numeric prize text or
 * a single icon chosen from the food array or the item array.
 */
using UnityEngine;

public class PodesiKartu : MonoBehaviour {

    public GameObject novcicIco;
    public GameObject dijamantIco;

    public GameObject[] ikoniceHrane;

    public GameObject[] ikoniceItemi;
    public TextMesh dobitak;

    public void PodesiNovcicIliDijamant(bool novcic)
    {
        if (novcic)
        {
            novcicIco.SetActive(true);
            dijamantIco.SetActive(false);
        }
        else
        {
            novcicIco.SetActive(false);
            dijamantIco.SetActive(true);
        }
    }

    /// <summary>
    /// Shows the amount text but does not hide any food or item icons already switched on.
    /// </summary>
    public void PodesiDobitak(int arg)
    {
        dobitak.gameObject.SetActive(true);
        dobitak.text = arg.ToString();
    }

    /// <summary>
    /// Hides the prize text and every food icon, then shows only the one at arg. arg must be from 0
    /// to Length - 1, or the indexing throws.
    /// </summary>
    public void PodesiIkonicuHrane(int arg)
    {
        dobitak.gameObject.SetActive(false);
        for (int i = 0; i < ikoniceHrane.Length; i++)
        {
            ikoniceHrane[i].SetActive(false);
        }

        ikoniceHrane[arg].SetActive(true);
    }

    /// <summary>
    /// Works like PodesiIkonicuHrane but over the item icons, with the same index range rule.
    /// </summary>
    public void PodesiIkonicuItem(int arg)
    {
        dobitak.gameObject.SetActive(false);
        for (int i = 0; i < ikoniceItemi.Length; i++)
        {
            ikoniceItemi[i].SetActive(false);

        }

        ikoniceItemi[arg].SetActive(true);
    }
}
