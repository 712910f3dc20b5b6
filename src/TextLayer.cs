/*
 * Applies NazivLayera and sortingOrder to the Renderer in Start; RefreshText applies them again
 * after either field changes.
 */
using UnityEngine;

public class TextLayer : MonoBehaviour {
	public int sortingOrder;
	public string NazivLayera = "Default";
	void Start () {
		GetComponent<Renderer>().sortingLayerName = NazivLayera;
		GetComponent<Renderer>().sortingOrder = sortingOrder;
	}
	
	public void RefreshText()
	{
		GetComponent<Renderer>().sortingLayerName = NazivLayera;
		GetComponent<Renderer>().sortingOrder = sortingOrder;
	}
}
