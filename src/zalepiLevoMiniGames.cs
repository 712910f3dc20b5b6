/*
 * Once at Start, moves this object to the world x of the left screen edge as seen by HudKamera,
 * keeping its y and z.
 */
using UnityEngine;

public class zalepiLevoMiniGames : MonoBehaviour {

	
	Camera GlavnaKamera;
	float xPoz;

	// Use this for initialization
	void Start ()
	{
		
		GlavnaKamera = GameObject.Find("HudKamera").GetComponent <Camera>();
		
		xPoz = GlavnaKamera.ScreenToWorldPoint(new Vector3(0,0,0)).x;
		
		this.transform.position = new Vector3 (xPoz, this.transform.position.y, this.transform.position.z);
	}

}
