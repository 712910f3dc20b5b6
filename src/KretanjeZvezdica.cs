using UnityEngine;
using System.Collections;

public class KretanjeZvezdica : MonoBehaviour {
	

	public Vector3 target;	//target the object should move to
	
	public float speed;		//speed
	
	
	void OnEnable(){
		// Each star destroys itself 0.8 seconds after being enabled.
		StartCoroutine (UnistiSe ());
	}
	
	IEnumerator UnistiSe(){
		yield return new WaitForSeconds(0.8f);
		Destroy (this.gameObject);
	}
	
	
	void Update(){
		
		// MoveTowards never overshoots, so the star stops at target.
		float step = speed * Time.deltaTime;	//calculate distance to move
		
		//Move our position a step closer to the target		
		transform.position = Vector3.MoveTowards (transform.position, target, step);
	}
}
