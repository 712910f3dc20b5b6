/*
 * Switches a set of sink effect objects; UpaliEfeketNaLavabou first turns every effect off through
 * UgasiSveEfekte and then turns one back on.
 */
using UnityEngine;

public class EfektiLavaboi : MonoBehaviour {

	public GameObject[] efekti;

	public void UpaliEfeketNaLavabou()
	{
		UgasiSveEfekte ();
		int indexEfekta = 0;

		for (int i = 0; i < efekti.Length; i++) {
			if (efekti [i].activeInHierarchy) {
				indexEfekta = i;
				break;
			}
		}

		efekti [indexEfekta].SetActive (true);
	}

	public void UgasiSveEfekte()
	{
		for (int i = 0; i < efekti.Length; i++) {
			efekti [i].SetActive (false);
		}
	}
}
