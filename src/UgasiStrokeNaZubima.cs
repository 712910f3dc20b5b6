/*
 * Ignores the first UgasiStroku call after each enable. From the second call on, it plays
 * SmanjivanjeStroke and, half a second later, restores unit scale and deactivates the object.
 */
using UnityEngine;
using System.Collections;

public class UgasiStrokeNaZubima : MonoBehaviour {

    int brojac;

    void OnEnable()
    {
        brojac = 0;
    }

    public void UgasiStroku()
    {
        brojac++;
        if (brojac > 1)
        {
            gameObject.GetComponent<Animation>().Play("SmanjivanjeStroke");
            StartCoroutine("Ugasi");
        }
    }

    IEnumerator Ugasi()
    {
        yield return new WaitForSeconds(0.5f);
        gameObject.transform.localScale = new Vector3(1, 1, 1);
        gameObject.SetActive(false);

    }


}
