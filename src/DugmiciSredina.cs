/*
 * Spaces four energy buttons evenly along the x axis, inset from the HUD camera's left and right
 * screen edges, and keeps each button's y and z.
 */
using UnityEngine;

public class DugmiciSredina : MonoBehaviour {

	public Camera HUDCamera;
	public Transform[] dugmiciEnergija;

	void Start()
	{
		PodesiDugmice ();
	}

	public void PodesiDugmice()
	{
		float w = HUDCamera.ScreenToWorldPoint (new Vector3 (Screen.width, 0, 0)).x - 3.85f;
		float h = HUDCamera.ScreenToWorldPoint (new Vector3 (0, 0, 0)).x + 2;

		dugmiciEnergija [0].position = new Vector3 (h, dugmiciEnergija[0].position.y, dugmiciEnergija[0].position.z);
		// The gap is a third of the span, so positions h, h+gap, w-gap and w are equal steps;
		// edges at -5 and 5 give h -3, w 1.15 and a gap of about 1.38.
		float razmak = (w - h) / 3f;
		dugmiciEnergija [1].position = new Vector3 (h + razmak, dugmiciEnergija[1].position.y, dugmiciEnergija[1].position.z);
		dugmiciEnergija [2].position = new Vector3 (w - razmak, dugmiciEnergija[2].position.y, dugmiciEnergija[2].position.z);
		dugmiciEnergija [3].position = new Vector3 (w, dugmiciEnergija[3].position.y, dugmiciEnergija[3].position.z);
	}

	public void PodesiDugmiceTeretana()
	{
		// Same layout, but with a 0.57 inset on both sides instead of 2 on the left and 3.85 on
		// the right.
		float w = HUDCamera.ScreenToWorldPoint (new Vector3 (Screen.width, 0, 0)).x - 0.57f;
		float h = HUDCamera.ScreenToWorldPoint (new Vector3 (0, 0, 0)).x + 0.57f;

		dugmiciEnergija [0].position = new Vector3 (h, dugmiciEnergija[0].position.y, dugmiciEnergija[0].position.z);
		float razmak = (w - h) / 3f;
		dugmiciEnergija [1].position = new Vector3 (h + razmak, dugmiciEnergija[1].position.y, dugmiciEnergija[1].position.z);
		dugmiciEnergija [2].position = new Vector3 (w - razmak, dugmiciEnergija[2].position.y, dugmiciEnergija[2].position.z);
		dugmiciEnergija [3].position = new Vector3 (w, dugmiciEnergija[3].position.y, dugmiciEnergija[3].position.z);
	}
}
