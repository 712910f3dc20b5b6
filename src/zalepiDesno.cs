/*
 * On Start, moves the object's x to the camera's right screen edge at depth 0, which suits an
 * orthographic camera.
 */
using UnityEngine;

public class zalepiDesno : MonoBehaviour {

    public Camera GlavnaKameran;

    float xPoz;

	// Use this for initialization
	void Start () {
        xPoz = GlavnaKameran.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x;
        transform.position=new Vector3(xPoz,transform.position.y,transform.position.z);

	}


}
