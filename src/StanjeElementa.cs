using UnityEngine;
using System.Collections;

/// <summary>
/// One Tap the Color tile (Zaba n): its state, "plavo" or "crveno", and its colour, shown on the
/// tile's sprite or, without one, on its first child's sprite.
/// </summary>
public class StanjeElementa : MonoBehaviour {

	string stanje = string.Empty;

	public bool VratiDaLiJeAktivan() {
		return gameObject.activeSelf;
	}

	public bool VratiAktivnoStanjeElementa() {
		return stanje == "plavo";
	}

	public void PodesiStanje(string novoStanje) {
		stanje = novoStanje;
	}

	public void PodesiBojuElemntaNaPocetku(Color32 boja) {
		StopCoroutine("PrelazBoje");
		PostaviBoju(boja);
	}

	/// <summary>
	/// After a tap the tile turns from the old colour to the new one over a short moment.
	/// </summary>
	public void PodesiBojuElemnta(Color32 nova, Color32 stara) {
		StopCoroutine("PrelazBoje");
		PostaviBoju(stara);
		if (gameObject.activeInHierarchy) {
			StartCoroutine("PrelazBoje", new Color32[] { stara, nova });
		} else {
			PostaviBoju(nova);
		}
	}

	IEnumerator PrelazBoje(Color32[] boje) {
		float trajanje = 0.2f;
		for (float t = 0; t < trajanje; t += Time.deltaTime) {
			PostaviBoju(Color.Lerp(boje[0], boje[1], t / trajanje));
			yield return null;
		}
		PostaviBoju(boje[1]);
	}

	void PostaviBoju(Color boja) {
		SpriteRenderer slika = GetComponent<SpriteRenderer>();
		if (slika == null && transform.childCount > 0) {
			slika = transform.GetChild(0).GetComponent<SpriteRenderer>();
		}
		if (slika != null) {
			slika.color = boja;
		}
	}
}
