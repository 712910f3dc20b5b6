using UnityEngine;

/// <summary>
/// Holder of the Jumping platforms. Its children are the platforms, each with its parts and pickups
/// (coins, bones, boosts) as its own children, laid out by the scene from the bottom up; they are
/// reused by moving the ones left below the pet to the top.
/// </summary>
public class KontrolaPlatformi : MonoBehaviour {

	void Start () {
		// A new run counts its bones from zero.
		SveKoske.BrojKoske = 0;
	}

	/// <summary>
	/// The pet has climbed 5 units past the mark pret. Every platform below that mark goes above the
	/// highest platform, 2 to 3 units higher each, at a random x on the screen, switched on again with
	/// all its parts and pickups.
	/// </summary>
	public void Presao5Metra (float pret) {
		Vector3 donjiLevi = Camera.main.ScreenToWorldPoint(Vector3.zero);
		float granica = Mathf.Abs(donjiLevi.x) - 0.6f;
		float najvisa = pret;
		for (int i = 0; i < transform.childCount; i++) {
			najvisa = Mathf.Max(najvisa, transform.GetChild(i).position.y);
		}
		for (int i = 0; i < transform.childCount; i++) {
			Transform platforma = transform.GetChild(i);
			if (platforma.position.y < pret) {
				najvisa += Random.Range(2f, 3f);
				platforma.position = new Vector3(Random.Range(-granica, granica), najvisa, platforma.position.z);
				platforma.gameObject.SetActive(true);
				for (int j = 0; j < platforma.childCount; j++) {
					platforma.GetChild(j).gameObject.SetActive(true);
				}
			}
		}
	}
}
