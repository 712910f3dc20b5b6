using UnityEngine;

public class SkriptaOpet : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Any collider entering this trigger ends the round.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		GameObject.Find ("Kontrola").SendMessage ("KrajJedne");
	}
}
