/*
 * Shows one unlockable element as an icon plus its name; on click, it opens that element's screen
 * through the KontrolaProtokaKrozEkrane object, found by name.
 */
using UnityEngine;

public class ElementsToUnlockInterface : MonoBehaviour {

	public GameObject[] icons;
	public TextMesh textt;
	public TextMesh textt2;

	int trenutnoAktivan;

	/// <summary>
	/// Leaves exactly one icon visible and remembers its index for KliknutoNaTebe.
	/// </summary>
	public void SetElement(int iconIndex, string elementName)
	{
		for (int i = 0; i < icons.Length; i++) 
		{
			icons [i].SetActive (false);
		}

		icons [iconIndex].SetActive (true);
		textt.text = elementName;
		textt2.text = elementName;
		trenutnoAktivan = iconIndex;
	}

	public void KliknutoNaTebe()
	{
		Debug.Log ("KliknutoNaTebe " + trenutnoAktivan);

		// Index ranges route the click: 0–6 to UpaliDressUpSobu, 7–11 to Dnevnu, 12–16 to Kuhinju,
		// 17–21 to Kupatilo, and 22 and up to Spavacu. An index of 14 fails the first two tests
		// and goes to UpaliDecorSobuKuhinju. Before any SetElement call, the index is 0.
		if (trenutnoAktivan < 7) 
		{
			KliknutoNaDressUpModela ();
		} 
		else if (trenutnoAktivan < 12) 
		{
			KliknutoNaDressUpDnevna ();
		}
		else if (trenutnoAktivan < 17) 
		{
			KliknutoNaDressUpKuhinja ();
		}
		else if (trenutnoAktivan < 22) 
		{
			KliknutoNaDressUpKupatilo ();
		}
		else
		{
			KliknutoNaDressUpSpavaca ();
		}
	}

	void KliknutoNaDressUpDnevna()
	{
		// Each handler does nothing when the flow object is absent from the scene.
		if (GameObject.Find ("KontrolaProtokaKrozEkrane") != null) 
		{
			GameObject.Find ("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane> ().UpaliDecorSobuDnevnu ();
		}
	}

	void KliknutoNaDressUpKuhinja()
	{
		if (GameObject.Find ("KontrolaProtokaKrozEkrane") != null) 
		{
			GameObject.Find ("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane> ().UpaliDecorSobuKuhinju();
		}
	}

	void KliknutoNaDressUpKupatilo()
	{
		if (GameObject.Find ("KontrolaProtokaKrozEkrane") != null) 
		{
			GameObject.Find ("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane> ().UpaliDecorSobuKupatilo();
		}
	}

	void KliknutoNaDressUpSpavaca()
	{
		if (GameObject.Find ("KontrolaProtokaKrozEkrane") != null) 
		{
			GameObject.Find ("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane> ().UpaliDecorSobuSpavacu();
		}
	}

	void KliknutoNaDressUpModela()
	{
		if (GameObject.Find ("KontrolaProtokaKrozEkrane") != null) 
		{
			GameObject.Find ("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane> ().UpaliDressUpSobu ();
		}
	}


}
