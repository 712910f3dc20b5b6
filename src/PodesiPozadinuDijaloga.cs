/*
 * On each enable, sets the x scale to 0.56 × screen aspect + 0.0111; a 1920×1080 screen (1.778)
 * gives about 1.007.
 */
using UnityEngine;

public class PodesiPozadinuDijaloga : MonoBehaviour {

	void OnEnable()
	{
		float currentAspectRatioDijalog = (float)Screen.width/(float)Screen.height;
		float ugao = 0.56f;
		float finalScaleDijalogPozadina = (ugao*currentAspectRatioDijalog) + 0.011111111f;
		transform.localScale = new Vector3(finalScaleDijalogPozadina, transform.localScale.y, transform.localScale.z);
	}
}
