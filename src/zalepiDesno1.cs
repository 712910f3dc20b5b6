/*
 * On each enable, moves x to the right screen edge at the object's own depth, provided the camera
 * looks along world z.
 */
using UnityEngine;

public class zalepiDesno1 : MonoBehaviour {

    public Camera GlavnaKamera;
    float xPoz;

	// Use this for initialization
    void OnEnable()
    {
        xPoz = GlavnaKamera.ScreenToWorldPoint(new Vector3(Screen.width, 0, transform.position.z - GlavnaKamera.transform.position.z)).x;
	   transform.position=new Vector3(xPoz,transform.position.y,transform.position.z);

	}
	
	


}
