/*
 * On each enable, lines up x with the left screen edge at the object's distance from the camera
 * along z.
 */
using UnityEngine;

public class zalepiLevo1 : MonoBehaviour {
	
	public Camera GlavnaKamera;

    float xPoz;

    void OnEnable()
    {
        xPoz= GlavnaKamera.ScreenToWorldPoint(new Vector3(0, 0, transform.position.z - GlavnaKamera.transform.position.z)).x;
		
    
  transform.position=new Vector3(xPoz,transform.position.y,transform.position.z);

    }

}
