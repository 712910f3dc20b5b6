/*
 * Each time the object is enabled, waits vreme seconds and then deactivates it, or destroys it
 * when unistiObjekat is set. Disabling the object stops the coroutine, so enabling it again
 * restarts the timer.
 */
using UnityEngine;
using System.Collections;

public class UgasiGameObjekatNaVreme : MonoBehaviour {

    public float vreme = 1;
    public bool unistiObjekat;

    void OnEnable()
    {
        StartCoroutine("Ugasi");
    }

    IEnumerator Ugasi()
    {
        yield return new WaitForSeconds(vreme);
        if (!unistiObjekat)
        {
            gameObject.SetActive(false);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    void OnDisable()
    {
        
    }
}
