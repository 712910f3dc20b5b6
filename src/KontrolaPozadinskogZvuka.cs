/*
 * Pauses pozadinskaMuz while this object is enabled; disabling resumes it unless the object is
 * KrajEkran.
 */
using UnityEngine;

public class KontrolaPozadinskogZvuka : MonoBehaviour {


	public AudioSource pozadinskaMuz;

	void OnEnable () {

		pozadinskaMuz.Pause ();

	}
	void OnDisable () {
	
		if(gameObject.name != "KrajEkran"){
		pozadinskaMuz.Play ();
		}
		
	}



}
