/*
 * Fills each TextMesh in Tekstovi with localized text from the XML TextAsset at
 * Lokalizacija/MiniIgrice/ plus the language name saved under jezik. PromeniJezik picks the Thai
 * or normal font for every label, copies the text of the child node that brojkeZaTekstove names
 * for that label, scales the label from that node's first attribute, and applies Arabic shaping
 * when needed. Start loads the saved language once. Z and X cycle through ImenaLok, save the new
 * name and reload at once.
 */
using UnityEngine;
using System.Xml;
using System.Globalization;
using ArabicSupport;


public class XMLMini : MonoBehaviour {
	public Font ObicanFont;
	public Material ObicanFontMaterijal;

	public Font taiFont;
	public Material taiMaterijal;

	public TextMesh[] Tekstovi;

	private TextAsset aset;
	private int brojPom;
	string[] ImenaLok = new string[]{"Engleski","Francuski","Spanski","Ruski","Portugalski","Nemacki","Arapski","Holandski","Turski",
		"Danski", "Italijanski", "Vijetnamski", "Malezijski", "Indonezanski", "Tajlandski", "Poljski", "Srpski", "Hrvatski",
		"Kineski", "Norveski", "Svedski", "Japanski", "Ceski", "Koreanski", "Madjarski", "Rumunski"};

	public XMLMini(){
		
	}

	void Update(){
		if (Input.GetKeyUp (KeyCode.Z)) {
			//inkrementiraj pom
			brojPom++;
			// Wraps past index 25, Rumunski, back to 0.
			if (brojPom > ImenaLok.Length - 1) {
				brojPom = 0;
			}
			PlayerPrefs.SetString ("jezik", ImenaLok [brojPom]);
			PromeniJezik ();
		} else if (Input.GetKeyUp (KeyCode.X)) {
			brojPom--;
			// From 0, X wraps to 25, Rumunski.
			if (brojPom < 0) {
				brojPom = ImenaLok.Length - 1;
			}
			PlayerPrefs.SetString ("jezik", ImenaLok [brojPom]);
			PromeniJezik ();
		}
	}

	/// <summary>
	/// Eight child-node indices read in Tekstovi order, for example label 5 reads node 54. Because
	/// the loops run over Tekstovi.Length, Tekstovi may hold at most eight labels, and the first
	/// node needs at least 69 children.
	/// </summary>
	int[] brojkeZaTekstove =  {0, 1, 2, 3, 7,54, 27,68};

	void Start(){

		PromeniJezik ();
	}

	void PromeniJezik(){
		string izabran = PlayerPrefs.GetString ("jezik", "Engleski");
		Debug.Log ("Jezik je " + izabran);
		float dim = 1.0f;
		Vector3 dimenzije = new Vector3 (1, 1, 1);
		// Resources.Load returns null when no file matches the saved name, and the next ToString
		// call then throws, so every ImenaLok entry needs a matching file.
		aset = (TextAsset)	Resources.Load ("Lokalizacija/MiniIgrice/" + izabran);

		XmlDocument doc = new XmlDocument ();
		doc.LoadXml (aset.ToString ());

		// Its children are the text nodes indexed by brojkeZaTekstove, so this must be the element
		// that holds them.
		XmlNode Sortirano = doc.FirstChild;

		// Every other language resets to ObicanFont, so switching away from Tajlandski restores
		// the normal font.
		if (izabran == "Tajlandski") {
			PromeniFontZaTai ();
		} else if (izabran != "Tajlandski") {
			VartiObicanFont ();
		}

		for (int i = 0; i < Tekstovi.Length; i++) {
			Tekstovi [i].text = Sortirano.ChildNodes [brojkeZaTekstove [i]].InnerText;
			// The first attribute of each node is read as a uniform scale. float.Parse uses the
			// invariant culture.
			dim = float.Parse (Sortirano.ChildNodes [brojkeZaTekstove [i]].Attributes [0].Value.ToString (), CultureInfo.InvariantCulture);
			dimenzije.x = dim;
			dimenzije.y = dim;
			dimenzije.z = dim;
			Tekstovi [i].transform.localScale = dimenzije;
		}

		// Shaping runs after the loop because ArabicFixer.Fix rewrites text that is already set.
		if (izabran == "Arapski") {
			SrediArapskiObicni ();
		}
	}

	void PromeniFontZaTai(){
		
		for (int i = 0; i < Tekstovi.Length; i++) {
			Tekstovi [i].font = taiFont;
			Tekstovi [i].GetComponent<Renderer> ().material = taiMaterijal;
		}
	}

	void VartiObicanFont(){
		
		for (int i = 0; i < Tekstovi.Length; i++) {
			Tekstovi [i].font = ObicanFont;
			Tekstovi [i].GetComponent<Renderer> ().material = ObicanFontMaterijal;
		}
	}

	void SrediArapskiObicni(){
		for (int i = 0; i < Tekstovi.Length; i++) {
			Tekstovi [i].text = ArabicFixer.Fix (Tekstovi [i].text);
		}
	}

}
