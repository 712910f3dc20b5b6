/*
 * Shrinks a coin TextMesh's character size as the coin count gains digits. It reads the saved
 * count on enable, then in Update watches Konstante.brojKoina and recomputes only when that value
 * changes.
 */
using UnityEngine;

public class PodesiVelicinuTekstaCoins : MonoBehaviour {
    private int trenutnibrojCoina;

    void OnEnable()
    {
        int brkoina = PlayerPrefs.GetInt("brojKoina", 100);
        PodesiVelicinuTeksta(brkoina.ToString().Length);
        trenutnibrojCoina = brkoina;
    }

    void PodesiVelicinuTeksta(int duzina)
    {
        // Each extra digit takes 0.0016667 off the size: 3 digits give 0.0566667, and 4 digits
        // give 0.055.
        float velicina = -0.0016666667f * duzina + 0.061666667f;
        gameObject.GetComponent<TextMesh>().characterSize = velicina;
    }

    void Update()
    {
        if (trenutnibrojCoina != Konstante.brojKoina)
        {
            trenutnibrojCoina = Konstante.brojKoina;
            PodesiVelicinuTeksta(Konstante.brojKoina.ToString().Length);

        }
    }
}
