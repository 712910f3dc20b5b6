using UnityEngine;

/// <summary>
/// The colour palette of a decor screen (the interface's coloringScript), placed under that room's
/// Decor*Interfejs. Its children are the swatches, one a colour in order, each with a collider; a
/// swatch's first child, if it has one, is the mark of the chosen colour. A tap on a swatch
/// colours the current element through the room interface's ColorStuff.
/// </summary>
public class BojaDugmeMenjanjeBoja : MonoBehaviour {

	int pritisnutaBoja = -1;

	public void Setuj_Vrednosti(Color[] colours, int selected) {
		for (int i = 0; i < transform.childCount; i++) {
			GameObject dugme = transform.GetChild(i).gameObject;
			dugme.SetActive(i < colours.Length);
			if (i < colours.Length) {
				if (dugme.GetComponent<SpriteRenderer>() != null) {
					dugme.GetComponent<SpriteRenderer>().color = colours[i];
				} else if (dugme.GetComponent<Renderer>() != null) {
					dugme.GetComponent<Renderer>().material.color = colours[i];
				}
			}
		}
		OznaciBoju(selected);
	}

	void OznaciBoju(int izabrana) {
		for (int i = 0; i < transform.childCount; i++) {
			if (transform.GetChild(i).childCount > 0) {
				transform.GetChild(i).GetChild(0).gameObject.SetActive(i == izabrana);
			}
		}
	}

	/// <summary>
	/// Shows the curtain (window, category 3) palette of the room's current window, even when the
	/// palette was hidden.
	/// </summary>
	public void SimulirajKlikNaProzor() {
		MonoBehaviour soba = Interfejs();
		if (soba is DecorDnevnaInterfejs) {
			DecorDnevnaInterfejs dnevna = (DecorDnevnaInterfejs)soba;
			int element = dnevna.logicScript.getCurrentElementIndex(3);
			PrikaziPaletu(dnevna.logicScript.getColorsForElement(3, element), dnevna.logicScript.getCurrentColorIndex(3, element), dnevna.forColoring);
		} else if (soba is DecorKuhinjaInterfejs) {
			DecorKuhinjaInterfejs kuhinja = (DecorKuhinjaInterfejs)soba;
			int element = kuhinja.logicScript.getCurrentElementIndex(3);
			PrikaziPaletu(kuhinja.logicScript.getColorsForElement(3, element), kuhinja.logicScript.getCurrentColorIndex(3, element), kuhinja.forColoring);
		} else if (soba is DecorKupatiloInterfejs) {
			DecorKupatiloInterfejs kupatilo = (DecorKupatiloInterfejs)soba;
			int element = kupatilo.logicScript.getCurrentElementIndex(3);
			PrikaziPaletu(kupatilo.logicScript.getColorsForElement(3, element), kupatilo.logicScript.getCurrentColorIndex(3, element), kupatilo.forColoring);
		} else if (soba is DecorSpavacaInterfejs) {
			DecorSpavacaInterfejs spavaca = (DecorSpavacaInterfejs)soba;
			int element = spavaca.logicScript.getCurrentElementIndex(3);
			PrikaziPaletu(spavaca.logicScript.getColorsForElement(3, element), spavaca.logicScript.getCurrentColorIndex(3, element), spavaca.forColoring);
		}
	}

	void PrikaziPaletu(Color[] boje, int izabrana, GameObject zaBojenje) {
		Setuj_Vrednosti(boje, izabrana);
		gameObject.SetActive(true);
		if (zaBojenje != null) {
			zaBojenje.SetActive(true);
		}
	}

	void Update() {
		if (Input.GetMouseButtonDown(0)) {
			pritisnutaBoja = PogodjenaBoja();
		} else if (Input.GetMouseButtonUp(0)) {
			int pustenaBoja = PogodjenaBoja();
			// Press and release must land on the same swatch.
			if (pustenaBoja != -1 && pustenaBoja == pritisnutaBoja) {
				Interfejs().SendMessage("ColorStuff", pustenaBoja);
				OznaciBoju(pustenaBoja);
			}
			pritisnutaBoja = -1;
		}
	}

	int PogodjenaBoja() {
		Camera kamera = Kamera();
		RaycastHit hit;
		if (kamera != null && Physics.Raycast(kamera.ScreenPointToRay(Input.mousePosition), out hit)) {
			for (int i = 0; i < transform.childCount; i++) {
				if (hit.transform == transform.GetChild(i)) {
					return i;
				}
			}
		}
		return -1;
	}

	Camera Kamera() {
		MonoBehaviour soba = Interfejs();
		if (soba is DecorDnevnaInterfejs) return ((DecorDnevnaInterfejs)soba).HUDCamera;
		if (soba is DecorKuhinjaInterfejs) return ((DecorKuhinjaInterfejs)soba).HUDCamera;
		if (soba is DecorKupatiloInterfejs) return ((DecorKupatiloInterfejs)soba).HUDCamera;
		if (soba is DecorSpavacaInterfejs) return ((DecorSpavacaInterfejs)soba).HUDCamera;
		return null;
	}

	/// <summary>
	/// The room interface above this palette in the hierarchy.
	/// </summary>
	MonoBehaviour Interfejs() {
		for (Transform t = transform; t != null; t = t.parent) {
			if (t.GetComponent<DecorDnevnaInterfejs>() != null) return t.GetComponent<DecorDnevnaInterfejs>();
			if (t.GetComponent<DecorKuhinjaInterfejs>() != null) return t.GetComponent<DecorKuhinjaInterfejs>();
			if (t.GetComponent<DecorKupatiloInterfejs>() != null) return t.GetComponent<DecorKupatiloInterfejs>();
			if (t.GetComponent<DecorSpavacaInterfejs>() != null) return t.GetComponent<DecorSpavacaInterfejs>();
		}
		return null;
	}
}
