/*
 * Fills in a mission button's visuals. It switches between two reward graphics, sets a progress
 * bar's fill, and writes the same string into each pair or set of Text fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class PodesiDugmeZaMisije : MonoBehaviour {

    public GameObject grafikaNijeUzetaNagrada;
    public GameObject grafikaUzetaNagrada;

    public Image loaderBar;

    public Text imeMisijeTXT;
    public Text imeMisije2TXT;
    public Text loaderOdnosTXT;
    public Text loaderOdnos2TXT;
    public Text brojDijamanataTXT;
    public Text brojDijamanata2TXT;
    public Text brojDijamanata3TXT;
    public Text brojDijamanata4TXT;

    public GameObject collectDugme;

    public Text rewardTXT;
    public Text reward1TXT;

    public Text collectTXT;
    public Text collect1TXT;

    /// <summary>
    /// Exactly one of the two graphics ends up active: true shows grafikaNijeUzetaNagrada and hides
    /// grafikaUzetaNagrada.
    /// </summary>
    public void PodesiGrafiku(bool arg)
    {
        grafikaNijeUzetaNagrada.SetActive(arg);
        grafikaUzetaNagrada.SetActive(!arg);
    }

    public void PodesiLoaderBar(float arg)
    {
        // The Image fill runs from 0 to 1; for example, 3 of 4 steps done would be 0.75.
        loaderBar.fillAmount = arg;
    }

    public void PodesiImeMisije(string text)
    {
        imeMisijeTXT.text = text.ToString();
        imeMisije2TXT.text = text.ToString();
    }

    public void PodesiCollectDugme(string imeDugmeta)
    {
        // Renames the collect button's GameObject itself, not any label on it.
        collectDugme.name = imeDugmeta.ToString();
    }

    public void PodesiLoaderOdnosTekst(string text)
    {
        loaderOdnosTXT.text = text.ToString();
        loaderOdnos2TXT.text = text.ToString();
    }

    public void PodesiBrojDijamanataZaOsvajanje(string text)
    {
        // Adds an "x" prefix, so "5" shows as "x5" in all four fields.
        brojDijamanataTXT.text = "x" + text.ToString();
        brojDijamanata2TXT.text = "x" + text.ToString();
        brojDijamanata3TXT.text = "x" + text.ToString();
        brojDijamanata4TXT.text = "x" + text.ToString();
    }


    public void LokalizujRewardICollect(string reward, string collect)
    {
        rewardTXT.text = reward;
        reward1TXT.text = reward;

        collectTXT.text = collect;
        collect1TXT.text = collect;
    }







}
