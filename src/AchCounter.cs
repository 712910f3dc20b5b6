/*
 * Tracks progress on an inspector-edited list of missions and keeps every counter and completion
 * marker in PlayerPrefs, so progress outlasts the session. Gameplay calls IspunjenZadatak with an
 * index one below the list position. Progress counts only for missions flagged active by
 * PodesiAktivnuMisiju and cleared by ResetujSveMisije. When a mission reaches its target,
 * SetujDaJeZadatakIspunjen writes the marker that makes later calls return early, then notifies
 * scene objects it finds by name. VratiElementeMisije3 reads the same counter back for display,
 * using the list position directly.
 */
using UnityEngine;
using Malee;

public class AchCounter : MonoBehaviour {

	[System.Serializable] public class ZadaciFinalno : ReorderableArray<Zadaci> { }
	[System.Serializable]
	public class Zadaci
	{
		/// <summary>
		/// Serves as the PlayerPrefs key for the mission's counter; with a sub-task number
		/// appended, it becomes the key marking that sub-task as counted.
		/// </summary>
		public string ime_zadatka;
		public int xmlBrojZaImeMisije;
		public bool samoJedanZadatak;
		public bool viseIstihZadataka;
		public bool viseRazlicitihZadataka;
		public int brojMisijaKojeTrebaIzvrsiti;
		public int brojDijamanata;
		public bool aktivnaMisija;
	}

	[Reorderable]
	public ZadaciFinalno spisakZadataka;

	void Start()
	{
		// Keeps this object across scene loads, so the runtime active flags in the list survive
		// scene changes.
		DontDestroyOnLoad (gameObject);
	}

	public void IspunjenZadatak(int kojaMisija, int kolicina, int kojiZad)
	{
		// Shifts to the list position, so a caller's 0 addresses spisakZadataka[1]; completion
		// markers and achievements use this shifted number.
		kojaMisija++;

		if (DaLiJeIspunjenaMisija (kojaMisija))
			return;

		if (spisakZadataka [kojaMisija].aktivnaMisija) 
		{
			// Counts each distinct kojiZad once, because its marker key is written before counting
			// and a repeat of the same sub-task then fails the HasKey test.
			if (spisakZadataka [kojaMisija].viseRazlicitihZadataka
			   && !PlayerPrefs.HasKey (spisakZadataka [kojaMisija].ime_zadatka + kojiZad.ToString ())) 
			{
				PlayerPrefs.SetString (spisakZadataka [kojaMisija].ime_zadatka + kojiZad.ToString (), "sss");
				int _brPrika = PlayerPrefs.GetInt (spisakZadataka [kojaMisija].ime_zadatka.ToString(), 0);
				_brPrika += kolicina;
				// Example: target 5, stored 3 and kolicina 4 give 7, which is clamped to 5 and
				// then meets the target below.
				if (_brPrika > spisakZadataka [kojaMisija].brojMisijaKojeTrebaIzvrsiti) {
					_brPrika = spisakZadataka [kojaMisija].brojMisijaKojeTrebaIzvrsiti;
				}
				PlayerPrefs.SetInt (spisakZadataka [kojaMisija].ime_zadatka.ToString(), _brPrika);
				if ( _brPrika >= spisakZadataka [kojaMisija].brojMisijaKojeTrebaIzvrsiti)
				{
					SetujDaJeZadatakIspunjen (kojaMisija);
				}

			} 
			else if (spisakZadataka [kojaMisija].viseIstihZadataka) 
			{
				// For repeats of the same task, every call adds kolicina, with the same clamp and
				// completion test.
				int _brPrika = PlayerPrefs.GetInt (spisakZadataka [kojaMisija].ime_zadatka.ToString(), 0);
				_brPrika += kolicina;
				if (_brPrika > spisakZadataka [kojaMisija].brojMisijaKojeTrebaIzvrsiti) {
					_brPrika = spisakZadataka [kojaMisija].brojMisijaKojeTrebaIzvrsiti;
				}
				PlayerPrefs.SetInt (spisakZadataka [kojaMisija].ime_zadatka.ToString(), _brPrika);

				if (_brPrika >= spisakZadataka [kojaMisija].brojMisijaKojeTrebaIzvrsiti) 
				{
					SetujDaJeZadatakIspunjen (kojaMisija);
				}
			} 
			else if (spisakZadataka [kojaMisija].samoJedanZadatak) 
			{
				PlayerPrefs.SetInt (spisakZadataka [kojaMisija].ime_zadatka.ToString(), 1);
				SetujDaJeZadatakIspunjen (kojaMisija);
			}
		}
	}

	/// <summary>
	/// Marks list position kojiZadatak as done; each outside call below happens only when
	/// GameObject.Find locates its named object.
	/// </summary>
	void SetujDaJeZadatakIspunjen(int kojiZadatak)
	{
		PlayerPrefs.SetString ("zadatak" + kojiZadatak.ToString (), "ispunjen");

		//poziv funkcije koja trazi jedan od ispunjenih zadataka
		if (GameObject.Find ("KontrolaZadatakaMisija") != null) {
			GameObject.Find ("KontrolaZadatakaMisija").GetComponent<KontrolaZadataka> ().ProveriZavrseneMisije ();
		}

		// List positions 3, 1, 14, 23 and 87 map to achievement indices 0 through 4; other
		// positions unlock nothing.
		if (kojiZadatak == 3) 
		{
			if (GameObject.Find ("GooglePlay") != null) 
			{
				GameObject.Find ("GooglePlay").GetComponent<GPlaySkripta> ().OtkljucajAch (0);
			}
		} 
		else if (kojiZadatak == 1)
		{
			if (GameObject.Find ("GooglePlay") != null) 
			{
				GameObject.Find ("GooglePlay").GetComponent<GPlaySkripta> ().OtkljucajAch (1);
			}
		}
		else if (kojiZadatak == 14) 
		{
			if (GameObject.Find ("GooglePlay") != null) 
			{
				GameObject.Find ("GooglePlay").GetComponent<GPlaySkripta> ().OtkljucajAch (2);
			}
		}
		else if (kojiZadatak == 23) 
		{
			if (GameObject.Find ("GooglePlay") != null) 
			{
				GameObject.Find ("GooglePlay").GetComponent<GPlaySkripta> ().OtkljucajAch (3);
			}
		}
		else if (kojiZadatak == 87) 
		{
			if (GameObject.Find ("GooglePlay") != null) 
			{
				GameObject.Find ("GooglePlay").GetComponent<GPlaySkripta> ().OtkljucajAch (4);
			}
		}

		//ovde se javlja notifikacija da je ispunjen zadatak
		if (GameObject.Find ("MisijeNotifikacija") != null) 
		{
			GameObject.Find ("MisijeNotifikacija").GetComponent<Animator> ().SetTrigger ("spustiAnim");
		}

		if (GameObject.Find ("Komunikacija") != null) 
		{
			// Logs the event by message, with text such as "IspunioMisiju: 14".
			GameObject.Find ("Komunikacija").SendMessage ("LogujFlurryDogadjaj", "IspunioMisiju: " + kojiZadatak.ToString ());
		}
	}

	/// <summary>
	/// Builds a display snapshot; misija is the list position itself, without the shift that
	/// IspunjenZadatak applies.
	/// </summary>
	public ElementiMisije VratiElementeMisije3(int misija)
	{
		ElementiMisije em = new ElementiMisije();
		em.ime_zadatka = spisakZadataka [misija].ime_zadatka;
		em.xmlBroj = spisakZadataka [misija].xmlBrojZaImeMisije;
		em.brojMisijaKojeTrebaIzvrsiti = spisakZadataka [misija].brojMisijaKojeTrebaIzvrsiti;
		int _brPrika = PlayerPrefs.GetInt (spisakZadataka [misija].ime_zadatka.ToString(), 0);
		em.brojZavrsenihMisija = _brPrika;
		em.brojDijamanta = spisakZadataka [misija].brojDijamanata;
		return em;
	}

	public int UkupanBrojMisija()
	{
		return spisakZadataka.Length;
	}

	public void ResetujSveMisije()
	{
		for (int i = 0; i < spisakZadataka.Length; i++) 
		{
			spisakZadataka [i].aktivnaMisija = false;
		}
	}

	public void PodesiAktivnuMisiju(int misija)
	{
		spisakZadataka [misija].aktivnaMisija = true;
	}

	/// <summary>
	/// Only the presence of the marker key counts; its stored value is never read.
	/// </summary>
	bool DaLiJeIspunjenaMisija(int zad)
	{
		if (PlayerPrefs.HasKey ("zadatak" + zad.ToString ())) {
			return true;
		}
		return false;
	}
}
