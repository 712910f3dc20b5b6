/*
 * Loads localized text for TextMesh labels from an XML TextAsset under Resources, chosen by the
 * language name saved in PlayerPrefs under jezik. PromeniJezik reads the document's first node and
 * sets the font and material on every label, one pair for Tajlandski and another for all other
 * languages. It then fills each label from the child node that brojkeZaTekstove selects and scales
 * the label by that node's first attribute. Z and X step through ImenaLok, save the choice and
 * reload.
 */
using UnityEngine;
using System.Xml;
using ArabicSupport;

public class IksOksXML : MonoBehaviour {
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

	public IksOksXML(){
		
	}

	void Update(){

		// brojPom starts at 0 whatever language is saved, so the first Z press selects index 1,
		// Francuski.
		if (Input.GetKeyUp (KeyCode.Z)) {
			//inkrementiraj pom
			brojPom++;
			// Wraps around: stepping past index 25, Rumunski, returns to 0.
			if (brojPom > ImenaLok.Length - 1) {
				brojPom = 0;
			}
			PlayerPrefs.SetString ("jezik", ImenaLok [brojPom]);
			PromeniJezik ();
		} else if (Input.GetKeyUp (KeyCode.X)) {
			brojPom--;
			if (brojPom < 0) {
				brojPom = ImenaLok.Length - 1;
			}
			PlayerPrefs.SetString ("jezik", ImenaLok [brojPom]);
			PromeniJezik ();
		}
	}

	/// <summary>
	/// Child-node indices for Tekstovi[0..8]. Every loop runs over these nine entries, so Tekstovi
	/// needs at least nine labels. Nodes 22 and 24 each appear twice, so labels 4 and 5 share text,
	/// and so do labels 6 and 7.
	/// </summary>
	int[] brojkeZaTekstove =  {19,20,21,23,22,22, 24, 24,25};

	void Start(){

		PromeniJezik ();
	}

	void PromeniJezik(){
		string izabran = PlayerPrefs.GetString ("jezik", "Engleski");
		Debug.Log ("Jezik je " + izabran);
		float dim = 1.0f;
		Vector3 dimenzije = new Vector3 (1, 1, 1);
		aset = (TextAsset)	Resources.Load ("Lokalizacija/MiniIgrice/" + izabran);

		XmlDocument doc = new XmlDocument ();
		doc.LoadXml (aset.ToString ());

		XmlNode Sortirano = doc.FirstChild;

		if (izabran == "Tajlandski") {
			PromeniFontZaTai ();
		} else if (izabran != "Tajlandski") {
			VartiObicanFont ();
		}

		for (int i = 0; i < brojkeZaTekstove.Length; i++) {
			Tekstovi [i].text = Sortirano.ChildNodes [brojkeZaTekstove [i]].InnerText;
			// Invariant culture makes "0.8" read as 0.8 on any device locale.
			dim = float.Parse (Sortirano.ChildNodes [brojkeZaTekstove [i]].Attributes [0].Value.ToString (), System.Globalization.CultureInfo.InvariantCulture);
			dimenzije.x = dim;
			dimenzije.y = dim;
			dimenzije.z = dim;
			Tekstovi [i].transform.localScale = dimenzije;
		}

		// Runs after the loop because ArabicFixer.Fix rewrites the text already placed in each
		// label.
		if (izabran == "Arapski") {
			SrediArapskiObicni ();
		}
	}

	void PromeniFontZaTai(){

		for (int i = 0; i < brojkeZaTekstove.Length; i++) {
			Tekstovi [i].font = taiFont;
			Tekstovi [i].GetComponent<Renderer> ().material = taiMaterijal;
		}
	}

	void VartiObicanFont(){

		for (int i = 0; i < brojkeZaTekstove.Length; i++) {
			Tekstovi [i].font = ObicanFont;
			Tekstovi [i].GetComponent<Renderer> ().material = ObicanFontMaterijal;
		}
	}

	void SrediArapskiObicni(){
		for (int i = 0; i < brojkeZaTekstove.Length; i++) {
			Tekstovi [i].text = ArabicFixer.Fix (Tekstovi [i].text);
		}
	}

}
