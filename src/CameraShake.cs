/*
 * Shakes camTransform every frame by a random offset of up to shakeVrednost around the position
 * saved on enable, and restores that position on disable.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour {

	public Transform camTransform;
	private Vector3 originalPos;

	public float shakeVrednost = 0.7f;

	void OnEnable(){
		originalPos = camTransform.localPosition;
	}
	
	void OnDisable(){
		camTransform.localPosition = originalPos;
	}
	void Update(){
		camTransform.localPosition = originalPos + (Random.insideUnitSphere * shakeVrednost);
	}
}
