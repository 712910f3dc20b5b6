/*
 * On start, stretches three bottom-middle pieces along x by the screen's width-to-height ratio.
 * The second and third pieces share one formula, and every y and z scale is reset to 1.
 */
using UnityEngine;

public class PodesiGrafikuFrizidera : MonoBehaviour {

    public Transform doleSredina;
    public Transform doleSredina2;
    public Transform doleSredina3;

	// Use this for initialization
	void Start ()
    {
        float odnosEkrana = (float)Screen.width / (float)Screen.height;
        // At 16:9, skala is about 1010.5 and skala2 is about 2226.6.
        float skala = 749.7584f * odnosEkrana - 322.39603f;
        float skala2 = 1529.2f * odnosEkrana - 491.976f;
        doleSredina.localScale = new Vector3(skala, 1f, 1f);
        doleSredina2.localScale = new Vector3(skala2, 1f, 1f);
        doleSredina3.localScale = new Vector3(skala2, 1f, 1f);
    }
	
	
}
