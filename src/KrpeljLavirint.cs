/*
 * Forwards a joint break on its object to LavirintEkran.DodajJoint.
 */
using UnityEngine;

public class KrpeljLavirint : MonoBehaviour {
	
	public LavirintEkran lavirint;
	
	void OnJointBreak(float breakForce) {
		lavirint.DodajJoint();	
	}
}
