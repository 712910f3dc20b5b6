/*
 * Holds bought food items: it empties itself on enable, and after each added item it trims its
 * children to the cap and restacks their depth by sibling order.
 */
using UnityEngine;

public class HolderKorpa : MonoBehaviour {
	
	void OnEnable (){
		if(transform.childCount > 0){
			// Destroys from the last child down to index 0, so the indices still to be visited are
			// not shifted by the removals.
			for (int i = transform.childCount - 1;i > -1; i--) {
				Destroy (transform.GetChild(i).gameObject);
			}
		}
	}
	

	public void DodataHrana(){
		// New items are inserted first, so the last child is the oldest one.
		if(transform.childCount >50){
			Destroy (transform.GetChild(transform.childCount - 1).gameObject);
			// izbrise zadnji
		}
		for(int i=0; i< transform.childCount; i++){
			Transform t = transform.GetChild(i);
			// Depth follows sibling order: child 10 gets z 0.3, and the newest item at index 0
			// gets z 0.
			t.localPosition = new Vector3 (t.localPosition.x, t.localPosition.y, i*(0.03f));
		}
	}
}
