/*
 * Ends the drag round by calling KrajLavirinta when a collider enters this trigger.
 */
using UnityEngine;

public class ProveriKrajLavirinta : MonoBehaviour {
	
	public LavirintEkran lavirint;
	
	void OnTriggerEnter(Collider other) {
		lavirint.KrajLavirinta();
	}
}
