/*
 * Switches between the Ekrani screens. UkljuciEkran("2") activates Ekrani[2] and deactivates every
 * other entry.
 */
using UnityEngine;

public class GlavnaSve : MonoBehaviour {

	public GameObject[] Ekrani;
	public AudioSource pozadinskaMuzika;
	public GlavnaSve(){
		
	}

	// Use this for initialization
	void Start () {
		Ekrani [1].SetActive (true);

		// MuzikaOn defaults to 1, so music plays until a 0 is saved.
		if (PlayerPrefs.GetInt ("MuzikaOn", 1) == 1) {
			AudioListener.volume = 1;
			Konstante.muzika = true;
			pozadinskaMuzika.Play();
		} else {
			AudioListener.volume = 0;
			Konstante.muzika = false;
		}

	}
	
	public void UkljuciEkran(string pom){
		int i = int.Parse (pom);
		for (int j = 0; j < Ekrani.Length; j++) {
			if (i == j) {
				Ekrani [j].SetActive (true);
			} else {
				Ekrani [j].SetActive (false);
			}
		}
	}
}
