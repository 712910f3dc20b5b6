using UnityEngine;

/// <summary>
/// On the bird (Ptica) in Flappy: its collider touching a pole or the ground ends the run.
/// </summary>
public class SudarPtice : MonoBehaviour {

	public Kontrola kontrola;

	void OnCollisionEnter(Collision other) {
		kontrola.KrajIgre();
	}
}
