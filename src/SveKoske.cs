using UnityEngine;

/// <summary>
/// A bone in Jumping (object "Koska"). BrojKoske counts the bones picked up in this run. The pet
/// picks a near bone up at once; a far one, reached through the magnet, flies to the pet first.
/// </summary>
public class SveKoske : MonoBehaviour {

	public static int BrojKoske = 0;

	private Transform doKoga;
	private Vector3 pocetnaPozicija;

	void Awake () {
		pocetnaPozicija = transform.localPosition;
	}

	void PokupioTeBezMagnet () {
		Pokupljena();
	}

	/// <summary>
	/// While it flies the bone cannot be touched again, so it is counted once.
	/// </summary>
	void PokupioTe (Transform igrac) {
		doKoga = igrac;
		if (GetComponent<Collider2D>() != null) {
			GetComponent<Collider2D>().enabled = false;
		}
	}

	void Update () {
		if (doKoga != null) {
			transform.position = Vector3.MoveTowards(transform.position, doKoga.position, 15f * Time.deltaTime);
			if (Vector3.Distance(transform.position, doKoga.position) < 0.3f) {
				Pokupljena();
			}
		}
	}

	/// <summary>
	/// The bone hides and goes back to its place on its platform, to show again when the platform
	/// is reused.
	/// </summary>
	void Pokupljena () {
		BrojKoske++;
		doKoga = null;
		gameObject.SetActive(false);
		transform.localPosition = pocetnaPozicija;
		if (GetComponent<Collider2D>() != null) {
			GetComponent<Collider2D>().enabled = true;
		}
	}
}
