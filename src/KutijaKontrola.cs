/*
 * Drives a looping box animation through the integer "BrojAnimacijeKutija": drop (1), idle (0)
 * after 1.33 s, a random shake 2, 3 or 4 after 2 s, and back to idle. A click plays 5 and cancels
 * any pending step before returning to idle.
 */
using UnityEngine;

public class KutijaKontrola : MonoBehaviour {
	
	void OnEnable (){ 
		PoklonPaoNaZemlju();
	}
	
	public void PoklonPaoNaZemlju(){ 
		GetComponent<Animator>().SetInteger("BrojAnimacijeKutija",1);
		Invoke("VratiSeUIdle",1.33f);
	} 
	
	public void VratiSeUIdle(){ 
		GetComponent<Animator>().SetInteger("BrojAnimacijeKutija",0);
		Invoke("Shake",2f);
	}

	public void Shake(){
		// The integer Range excludes its upper bound, so the result is 2, 3 or 4.
		int rand = UnityEngine.Random.Range(2,5);
		GetComponent<Animator>().SetInteger("BrojAnimacijeKutija",rand);
		Invoke("VratiSeUIdle",1.33f);
	}
	public void KliknuoNaKutiju(){ 
		GetComponent<Animator>().SetInteger("BrojAnimacijeKutija",5);
		// Clears pending Shake or idle calls, so the loop does not run twice after a click.
		CancelInvoke();
		Invoke("VratiSeUIdle",1.33f);
	}
}
