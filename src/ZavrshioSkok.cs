/*
 * Hop sends KrajJedne to the scene object named Kontrola.
 */
using UnityEngine;

public class ZavrshioSkok : MonoBehaviour {

	public void Hop()
	{
		GameObject.Find ("Kontrola").SendMessage ("KrajJedne");
	}
}
