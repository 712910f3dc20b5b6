/*
 * Sets the captions of the mini-game tiles under this object each time it is enabled. The text
 * comes either from the interface localization file or from game names saved in PlayerPrefs.
 * OnEnable counts consecutive PhotoN.png icons in the IconMiniGames folder under the persistent
 * data path, and 16 or more selects the PlayerPrefs source. LokalizujMiniIgre then writes one
 * caption per tile into two TextMesh children. On the file path, SrediTekst first wraps long
 * captions onto two lines.
 */
using UnityEngine;

public class MiniIgreLokalizacija : MonoBehaviour {

	public xmlParserText xml;
	bool prviPut;
	bool saNeta;

	/// <summary>
	/// Interface-file index for each child tile, by child position: child 0 reads entry 71, child 1
	/// reads entry 173, and so on.
	/// </summary>
	int[] brojkeZaLokalizaciju = new int[16]{ 71,173,72,73,74,75,76,77,78,174,278,179,79,180,80,83};

	string trenutniJezik=string.Empty;

	string[] ImenaLok = {"Engleski","Francuski","Spanski","Ruski","Portugalski","Nemacki","Arapski","Holandski","Turski","Danski",
		"Italijanski","Vijetnamski","Malezijski","Indonezanski","Tajlandski","Poljski","Srpski","Hrvatski","Kineski","Norveski",
		"Svedski","Japanski","Ceski","Koreanski","Madjarski","Rumunski"};



	void OnEnable()
	{
	


		int k = 0;

		// Counting stops at the first missing number, so Photo0 through Photo15 must all exist for
		// k to reach 16; if only Photo0 to Photo2 exist, k ends at 3.
		while (System.IO.File.Exists(Application.persistentDataPath + "/IconMiniGames/" + "Photo"+ k +".png")) {
			k++;
		}

		if (k >= 16) {
			saNeta = true;
		} else {
			saNeta=false;
		}


		LokalizujMiniIgre ();
	}

	string SrediTekst (string txt)
	{

		// Wraps at the last space inside the limit. For example, "Play the memory game" has 20
		// characters, more than 16, and spaces at 4, 8 and 15, all below 17. The last one, 15,
		// wins, so "\n" is inserted at 16, giving "Play the memory \ngame".
		string jezik =PlayerPrefs.GetString ("jezik", "Engleski");

		int brojKarKojiSeMenjaju = 16;
		int limitKarakteraITeksta = 17;


		if (jezik != "Kineski") {
			brojKarKojiSeMenjaju = 16;
			limitKarakteraITeksta = 17;
		} else {
			brojKarKojiSeMenjaju = 7;
			limitKarakteraITeksta = 8;
		}

		// Stays -1 when no space falls within the limit, and the text is then returned unchanged.
		int pamtipoziciju = -1;


		if (txt.Length > brojKarKojiSeMenjaju) {
	
			for (int i = 0; i < txt.Length; i++) {
				if ((i < limitKarakteraITeksta) && txt [i] == ' ') {
					pamtipoziciju = i;
				}
			}

			if (pamtipoziciju != -1) {
				txt = txt.Insert (pamtipoziciju + 1, "\n");
			}

		}

		return txt;




	}

	void LokalizujMiniIgre()
	{


		int j = 0;
		string jez = PlayerPrefs.GetString ("jezik", "Engleski");
		int jezInd = -1;
		// j stays 0, the slot for Engleski, when the stored language is not in ImenaLok. It is
		// used as the language part of the PlayerPrefs keys below.
		for (int i = 0; i < ImenaLok.Length; i++) {
			if (ImenaLok [i] == jez) {
				j = i;
			}
		}



		if (!saNeta) {
			Debug.Log ("Lokalizuje Mini Igre bez neta");

			for (int i = 0; i < this.transform.childCount; i++) {
				
				string tekst = xml.VratiMiTekst (brojkeZaLokalizaciju [i]);
				tekst = SrediTekst (tekst);
				// Both TextMesh children, 3 and 4 under the tile's first child, always receive the
				// same string.
				this.transform.GetChild (i).GetChild (0).GetChild (3).GetComponent<TextMesh> ().text = tekst;
				this.transform.GetChild (i).GetChild (0).GetChild (4).GetComponent<TextMesh> ().text = tekst;
			}
		} else {
			Debug.Log ("Lokalizuje Mini Igre sa neta");
			for (int i = 0; i < this.transform.childCount; i++) {

				// Any value other than "mini", including a missing key, reads from GameNamesExt.
				// The keys join child index and language index with no separator, so child 2 in
				// Srpski (16) reads "GameNames216".
				string type = PlayerPrefs.GetString ("GamesType" + i.ToString ());

				if (type == "mini") {
					string tekst2 = PlayerPrefs.GetString ("GameNames" + i.ToString () + j.ToString ());
					this.transform.GetChild (i).GetChild (0).GetChild (3).GetComponent<TextMesh> ().text = tekst2;
					this.transform.GetChild (i).GetChild (0).GetChild (4).GetComponent<TextMesh> ().text = tekst2;
				} else {
					string tekst2 = PlayerPrefs.GetString ("GameNamesExt" + i.ToString () + j.ToString ());

					this.transform.GetChild (i).GetChild (0).GetChild (3).GetComponent<TextMesh> ().text = tekst2;
					this.transform.GetChild (i).GetChild (0).GetChild (4).GetComponent<TextMesh> ().text = tekst2;
				}
			}
		}
	}
}
