/*
 * On start, stretches two middle strips and a third transform along x with linear formulas of the
 * screen's width-to-height ratio.
 */
using UnityEngine;

public class PodesiGrafikuDialyreward : MonoBehaviour {

    public Transform sredinaGore;
    public Transform sredinaDole;
    public Transform poz;

	// Use this for initialization
	void Start ()
    {
        float odnosEkrana = (float)Screen.width / (float)Screen.height;
        // At 16:9 (ratio 1.7778) this gives 508.15384 * 1.7778 - 26.0646, about 877.3.
        float visinaSrednjegElementaGoreDoleX = 508.15384f * odnosEkrana - 26.064611f;

        sredinaGore.localScale = new Vector3(visinaSrednjegElementaGoreDoleX, sredinaGore.localScale.y, sredinaGore.localScale.z);
        sredinaDole.localScale = new Vector3(visinaSrednjegElementaGoreDoleX, sredinaDole.localScale.y, sredinaDole.localScale.z);


        // Written to poz's x scale; at 16:9 this gives about 17.43.
        float xPozicijaPoze = 9.98263f*odnosEkrana - 0.3168982f;
        poz.localScale = new Vector3(xPozicijaPoze, poz.localScale.y, poz.localScale.z);
    }
	
	
}
