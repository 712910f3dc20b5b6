/*
 * On Start, activates tipoviKontrola at the index saved as "tipKontrola" (default 0).
 */
using UnityEngine;

public class Upravljanjekontrola : MonoBehaviour {

	public GameObject[] tipoviKontrola;

	void Start () {
		int pom = PlayerPrefs.GetInt ("tipKontrola",0);
		tipoviKontrola [pom].SetActive (true);
	}
}
