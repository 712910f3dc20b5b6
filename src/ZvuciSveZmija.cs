/*
 * Plays the AudioSource at the given index of zvuciSvi; the index must be in range.
 */
using UnityEngine;

public class ZvuciSveZmija : MonoBehaviour {

	public AudioSource[] zvuciSvi;

	void Start () {
	}

	public void PustiZvuk(int zvuk){
		zvuciSvi [zvuk].Play ();
	}
}
