/*
 * Once at Start, moves this object to the world x of the right screen edge as seen by HudKamera,
 * keeping its y and z.
 */
using UnityEngine;

public class zalepiDesnoMiniGames : MonoBehaviour {

	Camera GlavnaKameran;
	float xPoz;

	// Use this for initialization
	void Start ()
	{
		
		GlavnaKameran = GameObject.Find("HudKamera").GetComponent <Camera>();
		
		xPoz = GlavnaKameran.ScreenToWorldPoint(new Vector3(Screen.width,0,0)).x;
		
		this.transform.position = new Vector3 (xPoz, this.transform.position.y, this.transform.position.z);

	}

}
