/*
 * Shows one of three child objects of a task button by state: 1 shows child 4, 2 shows child 0 and
 * 3 shows child 1, hiding the other two; any other value changes nothing.
 */
using UnityEngine;

public class DugmeZadatak : MonoBehaviour {


	public void SetujAktivnoStanje(int stanje)
	{
		if (stanje == 1) {

			transform.GetChild (4).gameObject.SetActive (true);
			transform.GetChild (0).gameObject.SetActive (false);
			transform.GetChild (1).gameObject.SetActive (false);
		} else if (stanje == 2) 
		{
			transform.GetChild (4).gameObject.SetActive (false);
			transform.GetChild (0).gameObject.SetActive (true);
			transform.GetChild (1).gameObject.SetActive (false);
		} 
		else if (stanje == 3) 
		{
			transform.GetChild (4).gameObject.SetActive (false);
			transform.GetChild (0).gameObject.SetActive (false);
			transform.GetChild (1).gameObject.SetActive (true);
		}
	}
}
