/*
 * Destroys its own GameObject vreme seconds after it starts.
 */
using UnityEngine;

public class UnistiSe : MonoBehaviour {

	public float vreme;
	
	void Start () {
		Destroy(transform.gameObject,vreme);
	}
}
