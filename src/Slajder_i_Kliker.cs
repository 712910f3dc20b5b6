using UnityEngine;
using System.Collections;

// <summary>
//   Skripta koja se koristi kada se klikne dugme kada je scena Main Menu uradjena u jednom oку, 
//	 glavna razlika je klik na dugmice i pomeranje dugmica levo i desno 
// </summary>
public class Slajder_i_Kliker : MonoBehaviour
{
	public Transform strelicaLevoKategorije;
	public Transform strelicaDesnoKategorije;
	public Transform objekat_koji_se_pomera;
	public Transform parent_od_dugmica;
	public Transform pozadina_za_kliktanje; // objekat sa mesovima za listanje 
	private float granicna_brzina = 2f;
	private bool pustena_animacija_dugmeta = false;
	private bool prethodno_isao_na_desno = true;
	private Transform transform_koji_se_animira;
	public Camera HUDCamera;
	public Transform InterfejsSkripta;
	private float granica_za_klik = 0.2f;

	//privremeni transform za koriscenje u raycast-u
	private Transform temp_transform;

	//privremeni bool da ne bi pokretalo proveru za sve dugmice 
	private bool prosao_kroz_petlju;

	//varijable za razlike u zavisnosti od dodirnog/mouse buttona
	private float korak;
	private float levo_kraj;
	private float desno_kraj;
	private float razlika_po_x;
	private float razlika_po_y;

	//brzina kretanja
	private float brzina_kretanja;

	//bool za djending i djausing
	private bool bool_prst_dole;
	private bool bool_prst_gore;

	// promenljiva za potencijalni klik, koja sluzi za odredjivanje da nam da li je klik ili je premesteno dugme
	private bool potencijalni_klik;

	//kada se prstica/mis spusti ispod dugmeta(desilo se dunajden) onda se pozicija skladisti ovde
	private Vector3 pocetna_pozicija_misa;
	//ovde ide x-pozicja trenutnog prsta/misa
	private Vector3 trenutna_pozicija_misa;

	// kada se drzi prstica/mis spusata pokrece se funkcija i pomera se mesh ka predhodnom piromer za mis
	private Vector3 pocetna_pozicija_objekta_koji_se_pomera;
	private Vector3 trenutna_pozicija_objekta_koji_se_pomera;

	//krajnja pozicija za pomeranje objekta Lerpom
	private Vector3 krajnja_pozicija_objekta_koji_se_pomera;

	//promenljiva koja sluzi da bi se pronasle razlike pozicija mesh-a koji se pomera
	private Vector3 temp_pozicija_misa;

	//Promenljiva koja sluzi za granicnu brzinu
	private Vector3 granica_pozicije;

	//promenljiva sluzi kao memo , kretanje delic sekunde predhodne x-pozicije 
	private float zadnja_zabelezena_pozicija = 1.5f;
	
	private void Prst_Dole_Na_Dugme(int indeks)
	{
	}

	private void Prst_Gore_Dugme()
	{
	}

	public void Dugme_Selektovano(int indeks)
	{
	}
	
	public void Deselektuj_Sve_Dugmice()
	{
	}

	private void Klik_na_dole_na_dugme(Transform dugme)
	{
		transform_koji_se_animira = dugme;
		temp_transform = dugme;
	}

	// funkcija se poziva da reaguje na klik od dugmeta
	private void Kliknuto_Dugme(int indeks_dugmeta)
	{
		Debug.Log("Kliknuto dugme sa indeksom : " + indeks_dugmeta);
		Deselektuj_Sve_Dugmice();
	}

	private void Kliknuto_OK()
	{
		Deselektuj_Sve_Dugmice();
	}

	private void Kliknuto_Back()
	{
		Deselektuj_Sve_Dugmice();
	}

	private void Kliknuto_Unlock()
	{
	}
	
	private void Kliknuto_Get_It_Sivo()
	{
	}

	private void Kliknuto_Get_It_Zeleno()
	{
	}

	// funkcija za klik na velike strelice za menjanje kategorije, u ovom cvoru predstavlja odlazak u sledecu kategoriju
	// koja je po redu, i to po desnoj strani,odnosno udesno 
	private void KliknutoDesnoKategorije()
	{
		brzina_kretanja = -1f;
		krajnja_pozicija_objekta_koji_se_pomera.x = objekat_koji_se_pomera.localPosition.x + brzina_kretanja;
		
		bool_prst_gore = true;
		potencijalni_klik = false; 
		StopCoroutine("CekajKlik");
		StartCoroutine("CekajKlik");
	}

	// funkcija za klik na velike strelice za menjanje kategorije, u ovom cvoru predstavlja odlazak u prethodnu kategoriju
	// u odnosu na trenutnu kategoriju

	private void KliknutoLevoKategorije()
	{
		brzina_kretanja = 1f;
		krajnja_pozicija_objekta_koji_se_pomera.x = objekat_koji_se_pomera.localPosition.x + brzina_kretanja;
		
		bool_prst_gore = true;
		potencijalni_klik = false; 
		StopCoroutine("CekajKlik");
		StartCoroutine("CekajKlik");
	}

	//Korutina koja ceka pola sekunde

	private IEnumerator CekajKlik()
	{
		yield return new WaitForSeconds(0.5f);
	}
	
	//poziva se od spolja i pamti zadnju poziciju
	private void Zadnja_pozicija(float poz_x)
	{
		zadnja_zabelezena_pozicija = poz_x;
	}

	//u setuj vrednosti se ocitava broj dugmica koji su aktuelni 
	//i u zavisnosti od njega se odredjuju krajevi za pomeranje
	private void OnEnable()
	{
		Setuj_Vrednosti(parent_od_dugmica.childCount);
	}

	private void Setuj_Vrednosti(int broj_elemenata)
	{
		korak = 1f;
		// Worked example: with 9 buttons the left end is -9 + 5.5 = -3.5 and the right end is
		// fixed at 1.5, so the row can travel 5 units, one unit per button step.
		levo_kraj = -broj_elemenata + 5.5f;
		Debug.Log("br elemenata = " + broj_elemenata);
		Debug.Log("Levi kraj = " + levo_kraj);

		desno_kraj = 1.5f;

		// The row is restored to the last recorded x (1.5 by default) before the start, current
		// and target positions are copied from it, so a re-enable begins at rest on that spot.
		objekat_koji_se_pomera.localPosition = new Vector3(zadnja_zabelezena_pozicija, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);

		trenutna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
		pocetna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
		krajnja_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
	}

	private void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			
			//ukoliko je mis stavljen na dole u ovom if-u se poziva sa 
			//pocetna x-pozicij od dugmice
			//pointerovanje da li je miski ili na dugme za levo ili desno
			//ukoliko je na dugme pokrece funkciju klik na dole(da li je mis ili prst
			//na dugmetu)
			if (Physics.Raycast(ray, out hit)) {
				
				StopCoroutine("CekajKlik");
				
				// The loop runs one past childCount so the last pass (i == childCount) checks the
				// background instead of a button; the background is tested only once.
				for(int i = 0; i < parent_od_dugmica.childCount+1; i++)
				{
					if(i < parent_od_dugmica.childCount)
					{
						if(hit.transform == parent_od_dugmica.GetChild(i))
						{
							// A press that lands while the row is still gliding (finger-up state)
							// only stops the glide and starts a drag; it is never treated as a
							// possible click.
							if(!bool_prst_gore)
							{
								potencijalni_klik = true;
								Prst_Dole_Na_Dugme(i);
							}
							
							bool_prst_dole = true;
							bool_prst_gore = false;
							
							// Start positions of the pointer and the row are both stored here,
							// because dragging moves the row by the pointer's offset from this
							// press, not by per-frame deltas.
							pocetna_pozicija_misa = HUDCamera.ScreenToWorldPoint(Input.mousePosition);
							trenutna_pozicija_misa = pocetna_pozicija_misa;
							
							trenutna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
							
							pocetna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x,objekat_koji_se_pomera.localPosition.y,objekat_koji_se_pomera.localPosition.z);
							
							razlika_po_x = 0;
							razlika_po_y = 0;
						}
					}
					else if(hit.transform == pozadina_za_kliktanje)
					{
						if(!bool_prst_gore)
						{
							potencijalni_klik = true;
						}
						
						bool_prst_dole = true;
						bool_prst_gore = false;
						
						pocetna_pozicija_misa = HUDCamera.ScreenToWorldPoint(Input.mousePosition);
						trenutna_pozicija_misa = pocetna_pozicija_misa;
						
						trenutna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x, objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
						
						pocetna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x,objekat_koji_se_pomera.localPosition.y,objekat_koji_se_pomera.localPosition.z);
						
						razlika_po_x = 0;
						razlika_po_y = 0;
						
					}
				} 
				
				// Arrow presses clear both drag states so neither the drag branch nor the glide
				// branch runs until release decides whether it was a click.
				if(hit.transform == strelicaLevoKategorije)
				{
					bool_prst_dole = false;
					bool_prst_gore = false;
					potencijalni_klik = true; 
					
					Klik_na_dole_na_dugme(strelicaLevoKategorije);
				}
				else if(hit.transform == strelicaDesnoKategorije)
				{
					bool_prst_dole = false;
					bool_prst_gore = false;
					potencijalni_klik = true; 
					
					Klik_na_dole_na_dugme(strelicaDesnoKategorije);
				}
			}
		}
		else if (Input.GetMouseButtonUp(0))
		{
			Prst_Gore_Dugme();

			//pauziranje animacija Bounce ukoliko je poceta puštanjem dugmeta
			if(pustena_animacija_dugmeta)
			{
				transform_koji_se_animira.GetComponent<Animation>()["Bounce3"].time = 0;
				transform_koji_se_animira.GetComponent<Animation>().Play("Bounce3");
				pustena_animacija_dugmeta = false;
			}
			
			// Release with the click still possible means the pointer never moved past the click
			// threshold, so the button under it is clicked instead of the row snapping.
			if(bool_prst_dole && potencijalni_klik)
			{
				bool_prst_dole = false;
				bool_prst_gore = true;
				
				Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
				
				//pronadji koji je objekat pogoden
				if (Physics.Raycast(ray, out hit)) {
					
					for(int i = 0; i < parent_od_dugmica.childCount; i++)
					{
						if(i < parent_od_dugmica.childCount)
						{
							if(hit.transform == parent_od_dugmica.GetChild(i))
							{
								Kliknuto_Dugme(i);
							}
						}
					}		
				}
			}
			else if(bool_prst_dole)
			{
				prosao_kroz_petlju = false;

				// Release speed is the distance the row still lags behind its drag target, divided
				// by frame time and scaled by 0.05; the glide target is the current x plus this
				// value.
				brzina_kretanja = 0.05f*(trenutna_pozicija_objekta_koji_se_pomera.x - objekat_koji_se_pomera.localPosition.x)/Time.deltaTime;
				
				
				bool_prst_dole = false;
				bool_prst_gore = true;
				
				
				// If the row was let go past either end, the glide target becomes that end with a
				// small fixed speed pointing back inside.
				if(objekat_koji_se_pomera.localPosition.x < levo_kraj)
				{
					krajnja_pozicija_objekta_koji_se_pomera.x = levo_kraj;
					brzina_kretanja = 0.1f;
				}
		
				else if(objekat_koji_se_pomera.localPosition.x > desno_kraj) 
				{
					krajnja_pozicija_objekta_koji_se_pomera.x = desno_kraj;
					brzina_kretanja = -0.1f;
				}
				else 
				{
					krajnja_pozicija_objekta_koji_se_pomera.x = objekat_koji_se_pomera.localPosition.x + brzina_kretanja;
				}

				if(brzina_kretanja > 0)
				{
					prethodno_isao_na_desno = false;
				}
				else if(brzina_kretanja < 0)
				{
					prethodno_isao_na_desno = true;
				}
			}
			else if(potencijalni_klik)
			{
				Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
				
				
				//pronadji koji je objekat pogoden
				if (Physics.Raycast(ray, out hit)) {
					
					// An arrow fires only if the same arrow is under the pointer on both press and
					// release.
					if(hit.transform == temp_transform)
					{
						if(hit.transform == strelicaLevoKategorije)
						{
							KliknutoLevoKategorije();
						}
						else if(hit.transform == strelicaDesnoKategorije)
						{
							KliknutoDesnoKategorije();
						}
					}
				}
			}
		}
		//prst drzan, i pomera se levo ili desno 
		else if(bool_prst_dole)
		{
			trenutna_pozicija_misa = HUDCamera.ScreenToWorldPoint(Input.mousePosition);
			
			razlika_po_x = trenutna_pozicija_misa.x - pocetna_pozicija_misa.x;
			razlika_po_y = trenutna_pozicija_misa.y - pocetna_pozicija_misa.y;
			
			if(potencijalni_klik)
			{
				// Moving more than 0.2 world units on either axis from the press point turns a
				// possible click into a drag for the rest of this press.
				if(razlika_po_x > granica_za_klik || razlika_po_x < -granica_za_klik || razlika_po_y > granica_za_klik || razlika_po_y < -granica_za_klik)
				{
					Debug.Log("a ovde a je li bre");
					potencijalni_klik = false;
					Prst_Gore_Dugme();
				}
			}
			if(!potencijalni_klik)
			{
				Debug.Log("a ovde a je li bre 2");
				trenutna_pozicija_objekta_koji_se_pomera.x = razlika_po_x + pocetna_pozicija_objekta_koji_se_pomera.x;
				
				// While dragging, the row may overshoot an end by at most 0.25 units; past that it
				// is pinned 0.1 units beyond the end.
				if(trenutna_pozicija_objekta_koji_se_pomera.x < levo_kraj - 0.25f)
				{
					trenutna_pozicija_objekta_koji_se_pomera.x = levo_kraj - 0.1f;
				}
				if(trenutna_pozicija_objekta_koji_se_pomera.x > desno_kraj + 0.25f)	
				{
					trenutna_pozicija_objekta_koji_se_pomera.x = desno_kraj + 0.1f;
				}

				// Lerp factor 0.1 per frame makes the row trail the finger, which is the lag the
				// release speed is later measured from.
				objekat_koji_se_pomera.localPosition = Vector3.Lerp(objekat_koji_se_pomera.localPosition, trenutna_pozicija_objekta_koji_se_pomera,0.1f);
			}
		}

		//ukoliko prst ili mis nije na ekranu-otkacen sa ekrana 
		else if(bool_prst_gore)
		{
			brzina_kretanja = Mathf.Lerp(brzina_kretanja,0,0.1f);
			objekat_koji_se_pomera.localPosition = Vector3.Lerp(objekat_koji_se_pomera.localPosition, krajnja_pozicija_objekta_koji_se_pomera,0.17f);
			
			// Snapping runs once per glide (prosao_kroz_petlju), and only while the target lies
			// strictly inside the ends and the speed has dropped below 2.
			if(Mathf.Abs(brzina_kretanja) < granicna_brzina && !prosao_kroz_petlju && krajnja_pozicija_objekta_koji_se_pomera.x > levo_kraj && krajnja_pozicija_objekta_koji_se_pomera.x < desno_kraj)
			{
				if(Mathf.Abs(brzina_kretanja) > 0.2f)
				{
					int i = 0;
					if(brzina_kretanja > 0)
					{
						// Worked example: left end -3.5, target -1.2 gives i = 3 and a snap to
						// -0.5, the first whole step at or right of the target; the negative
						// branch rounds leftwards from the right end.
						for(; krajnja_pozicija_objekta_koji_se_pomera.x > levo_kraj + (i*korak); ++i);
						krajnja_pozicija_objekta_koji_se_pomera.x = (i*korak) + levo_kraj;
						Debug.Log("krajnja_pozicija_objekta_koji_se_pomera : "+ (krajnja_pozicija_objekta_koji_se_pomera.x).ToString());
						prosao_kroz_petlju = true;
					}
					else if(brzina_kretanja < 0)
					{
						for(; krajnja_pozicija_objekta_koji_se_pomera.x < desno_kraj - (i*korak) ; ++i);
						krajnja_pozicija_objekta_koji_se_pomera.x = desno_kraj - (i*korak);
						Debug.Log("krajnja_pozicija_objekta_koji_se_pomera : "+ (krajnja_pozicija_objekta_koji_se_pomera.x).ToString());
						prosao_kroz_petlju = true;
					}	
					
				}
				
				else
				{
					
					int i = 0;
					// At zero speed the direction of the previous swipe decides which way the row
					// snaps, and a nominal speed of plus or minus 1.5 is set.
					if(brzina_kretanja > 0 || (brzina_kretanja == 0 && !prethodno_isao_na_desno))
					{
						brzina_kretanja = 1.5f;
						for(; krajnja_pozicija_objekta_koji_se_pomera.x > levo_kraj + (i*korak); ++i);
						krajnja_pozicija_objekta_koji_se_pomera.x = (i*korak) + levo_kraj;
						Debug.Log("krajnja_pozicija_objekta_koji_se_pomera : "+ (krajnja_pozicija_objekta_koji_se_pomera.x).ToString());
						prosao_kroz_petlju = true;
					}
					else if(brzina_kretanja < 0  || (brzina_kretanja == 0 && prethodno_isao_na_desno))
					{
						brzina_kretanja = -1.5f;
						for(; krajnja_pozicija_objekta_koji_se_pomera.x < desno_kraj - (i*korak) ; ++i);
						krajnja_pozicija_objekta_koji_se_pomera.x = desno_kraj - (i*korak);
						Debug.Log("krajnja_pozicija_objekta_koji_se_pomera : "+ (krajnja_pozicija_objekta_koji_se_pomera.x).ToString());
						prosao_kroz_petlju = true;
					}	
				}
			}
			else if(Mathf.Abs(brzina_kretanja) < 0.15f)
			{
				if(objekat_koji_se_pomera.localPosition.x < levo_kraj-0.001f)
				{
					krajnja_pozicija_objekta_koji_se_pomera.x = levo_kraj;
				}
				else if(objekat_koji_se_pomera.localPosition.x > desno_kraj+0.001f)
				{	
					krajnja_pozicija_objekta_koji_se_pomera.x = desno_kraj;
				}				
				else
				{
					brzina_kretanja = 0;
					bool_prst_gore = false;
					if(objekat_koji_se_pomera.localPosition != krajnja_pozicija_objekta_koji_se_pomera)
					{
						objekat_koji_se_pomera.localPosition = krajnja_pozicija_objekta_koji_se_pomera;
					}
				}
			}

			// Hard limit: while gliding, the row is never allowed more than 0.5 units beyond
			// either end.
			if(objekat_koji_se_pomera.localPosition.x > desno_kraj + 0.5f )
			{
				trenutna_pozicija_objekta_koji_se_pomera.x = desno_kraj + 0.5f;
				objekat_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
				krajnja_pozicija_objekta_koji_se_pomera.x = desno_kraj;
			}
			else if(objekat_koji_se_pomera.localPosition.x < levo_kraj - 0.5f)
			{
				trenutna_pozicija_objekta_koji_se_pomera.x = levo_kraj - 0.5f;
				objekat_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
				krajnja_pozicija_objekta_koji_se_pomera.x = levo_kraj;
			}
		}		

	}
}
