/*
 * After vreme seconds, destroys its object if UnistiUgasi is set, otherwise deactivates it.
 * OnEnable restarts the timer for reactivated objects.
 */
using UnityEngine;
using System.Collections;

public class unisti : MonoBehaviour {

	public float vreme;
	public bool UnistiUgasi;
	
	void Start () {		
		StartCoroutine("Unisti");

	}
	
	void OnEnable () {	
		if(UnistiUgasi == false){
			StartCoroutine("Unisti");
		}
	}
	
	IEnumerator Unisti()
	{
		yield return new WaitForSeconds (vreme);
		if(UnistiUgasi){ 
			Destroy(this.gameObject);
		}else{
			this.gameObject.SetActive(false);
		}
	}
	
}
