/*
 * Tilts to three times the parent rigidbody's y speed in degrees, clamped to ±45.
 */
using UnityEngine;

public class KriviSe : MonoBehaviour {

	void Start(){

	}

	void FixedUpdate(){
		float Ugao =Mathf.Clamp (transform.parent.GetComponent<Rigidbody> ().velocity.y * 3, -45, 45);
		transform.rotation = Quaternion.Euler (0, 0, Ugao);
	}

}
