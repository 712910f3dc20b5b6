/*
 * On Start, lines up the object's x with the camera's left screen edge, keeping y and z.
 */
using UnityEngine;

public class zalepiLevo : MonoBehaviour {

    public Camera GlavnaKamera;

    float xPoz;

	// Use this for initialization
	void Start () {
	   xPoz = GlavnaKamera.ScreenToWorldPoint(new Vector3(0, 0, 0)).x;
      transform.position=new Vector3(xPoz,transform.position.y,transform.position.z);

	}

}
