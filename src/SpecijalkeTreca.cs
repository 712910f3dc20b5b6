/*
 * Shows one child at a time over a shared background. UkljuciDete turns pozadina on, activates
 * only the child at the index and deactivates the rest. IskljuciSve hides the background and all
 * children.
 */
using UnityEngine;

public class SpecijalkeTreca : MonoBehaviour {	

	public GameObject[] Deca;
	public GameObject pozadina;
	
	public void IskljuciSve () {
		pozadina.SetActive (false);
		for (int i = 0; i < Deca.Length; i++) {
			Deca[i].SetActive(false);
		}	
	}

	public void UkljuciDete(int dete){
		pozadina.SetActive (true);
		for (int i = 0; i < Deca.Length; i++) {
			// An index outside Deca leaves every child inactive while the background still shows.
			if (i == dete){
				Deca[i].SetActive(true);				
			}
			else{
				Deca[i].SetActive(false);
			}
		}	
	}
}
