/*
 * Same logic as GranicaDesno. The first collider to touch any boundary sets
 * kontrolaMajmuni.prviUdario and is stopped by name. Then a collider named exactly MajmunGore
 * resumes majmunDole, and every other name resumes majmunGore.
 */
using UnityEngine;

public class GranicaLevo : MonoBehaviour {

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
