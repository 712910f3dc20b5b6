/*
 * Counts particle hits on this object. On exactly the tenth it plays PenaReverse and destroys the
 * object 0.1 s later; further hits don't start this again.
 */
using UnityEngine;
using System.Collections;

public class proveraKolizijePena : MonoBehaviour {
    int brojac;
	// Use this for initialization
	void Start () {
	
	}
	
	void OnParticleCollision(GameObject other) {
       
        brojac++;
        if (brojac == 10)
        {
            gameObject.GetComponent<Animation>().Play("PenaReverse");
            StartCoroutine("UnistiObjekat");
        }
	}

    IEnumerator UnistiObjekat()
    {
        yield return new WaitForSeconds(0.1f);
        Destroy(gameObject);
        
    }

}
