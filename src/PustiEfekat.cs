/*
 * Places the first child at the given position and activates it.
 */
using UnityEngine;

public class PustiEfekat : MonoBehaviour {



	public void PustiEff (Vector3 poz) {
		transform.GetChild(0).position=poz; 
		transform.GetChild(0).gameObject.SetActive(true); 
	}

}
