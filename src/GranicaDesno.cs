/*
 * Boundary trigger. The first collider to hit any boundary, tracked by the shared static flag
 * kontrolaMajmuni.prviUdario, is stopped. After that, a collider named exactly MajmunGore resumes
 * majmunDole, and any other collider resumes majmunGore.
 */
using UnityEngine;

public class GranicaDesno : MonoBehaviour {

	public kretanjeMajmunaDole majmunDole;
	public kretanjeMajmunaGore majmunGore;

	void Start(){

	}


	void OnTriggerEnter2D(Collider2D collider){
		if (!kontrolaMajmuni.prviUdario) {
			kontrolaMajmuni.prviUdario = true;
			//stopuj ovog koji je udario u granicu
			if (collider.name.Contains ("MajmunGore")) {
				majmunGore.Stopiraj ();

			} else if (collider.name.Contains ("MajmunDole")) {
				majmunDole.Stopiraj ();
			}

		}

		if (collider.name == "MajmunGore") {
			majmunDole.NastaviKretnju ();

		} else {
			majmunGore.NastaviKretnju ();
		}


	}
}
