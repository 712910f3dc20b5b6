/*
 * Drives a room button: toggles its active and inactive versions and shows an energy percentage as
 * text, fill amount and gradient color.
 */
using UnityEngine;
using UnityEngine.UI;

public class DugmeSoba : MonoBehaviour 
{

	public TextMesh energijaText;
	public TextMesh energijaText1;
	public GameObject AktivnoDugme;
	public GameObject NeAktivnoDugme;

	public Image progressFillImage;
	public Gradient gradColor;

	public void PodesiStanjeDugmeta(bool arg)
	{
		AktivnoDugme.SetActive (arg);
		NeAktivnoDugme.SetActive (!arg);
	}

	public void PodesiProgress(float prog)
	{
		progressFillImage.fillAmount = 0;
		// Input is a percentage: 42.6 shows "43 %" and fills 0.426, while 130 is clamped to 100.
		prog = Mathf.Clamp (prog, 0, 100f);
		energijaText.text = Mathf.RoundToInt (prog).ToString () + " %";
		energijaText1.text = Mathf.RoundToInt (prog).ToString () + " %";

		progressFillImage.color = gradColor.Evaluate (prog / 100f);
		progressFillImage.fillAmount = prog / 100f;
	}
}
