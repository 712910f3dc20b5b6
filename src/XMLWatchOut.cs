/*
 * Localizes TextMesh labels from an XML file in Resources chosen by the "jezik" pref, with
 * Engleski as the default. Each label gets the text and uniform scale of one child of the root,
 * picked by a fixed index. Fonts switch for Tajlandski, and Arabic text is reshaped after it is
 * set. Z and X step forward and back through the language list, wrapping at both ends.
 */
using System.Xml;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;

public class XMLWatchOut : MonoBehaviour {

	public Font ObicanFont;
	public Material ObicanFontMaterijal;

	public Font taiFont;
	public Material taiMaterijal;

	public TextMesh[] Tekstovi;

	private string[] ImenaLok =  {
		"Engleski", "Francuski", "Spanski", "Ruski", "Portugalski", "Nemacki", "Arapski", "Holandski", "Turski", "Danski", "Italijanski", "Vijetnamski", "Malezijski", "Indonezanski","Tajlandski", "Poljski", "Srpski", "Hrvatski", "Kineski", "Norveski", "Svedski", "Japanski", "Ceski", "Koreanski", "Madjarski", "Rumunski"
	};

	/// <summary>
	/// brojkeZaTekstove[i] is the root-child index for Tekstovi[i], so Tekstovi can hold at most
	/// these 11 entries.
	/// </summary>
	int[] brojkeZaTekstove = { 0, 1, 2, 3, 16, 17, 18, 15, 68 ,54, 27};

	TextAsset aset;
	/// <summary>
	/// Starts at 0 whatever language is saved, so the first Z always picks Francuski.
	/// </summary>
	int brojPom = 0;

	void Update () 
	{
		if (Input.GetKeyUp (KeyCode.Z)) {
			brojPom += 1;
			// With 26 names, Z from index 25 wraps to 0, and X from 0 wraps to 25.
			if (brojPom > ImenaLok.Length - 1)
				brojPom = 0;
			PlayerPrefs.SetString ("jezik", ImenaLok[brojPom]);
			PromeniJezik ();
		} 
		else if (Input.GetKeyUp (KeyCode.X)) {
			brojPom -= 1;
			if (brojPom < 0)
				brojPom = ImenaLok.Length - 1;
			PlayerPrefs.SetString ("jezik", ImenaLok[brojPom]);
			PromeniJezik ();
		}
	}

	 void Start()
	{
		PromeniJezik ();
	}


	public void PromeniJezik(){
		string pomJezik = PlayerPrefs.GetString ("jezik", "Engleski");
		Debug.Log ("Jezik je " + pomJezik);

		float pomVel = 1f;
		Vector3 velZaEdit = new Vector3 (1f, 1f, 1f);

		// If no resource has this name, aset is null and the ToString call below throws.
		aset = (TextAsset)Resources.Load ("Lokalizacija/MiniIgrice/" + pomJezik);
		XmlDocument doc = new XmlDocument ();
		doc.LoadXml(aset.ToString ());
		// FirstChild is used as the root, so the file must start with the root element and have no
		// XML declaration before it.
		XmlNode igrice = doc.FirstChild;
		if (pomJezik == "Tajlandski") {
			PromeniFontZaTai ();
		} else if (pomJezik != "Tajlandski") {
			VartiObicanFont ();
		} 
		for (int i = 0; i < Tekstovi.Length; i++) {
			Tekstovi [i].text = igrice.ChildNodes [brojkeZaTekstove[i]].InnerText;
			// The first attribute of each node holds a uniform scale, e.g. "0.8" gives localScale
			// (0.8, 0.8, 0.8); float.Parse uses the invariant culture.
			pomVel = float.Parse (igrice.ChildNodes [brojkeZaTekstove[i]].Attributes[0].Value.ToString (), CultureInfo.InvariantCulture);
			velZaEdit.x = pomVel;
			velZaEdit.y = pomVel;
			velZaEdit.z = pomVel;
			Tekstovi [i].transform.localScale = velZaEdit;
		}

		if (pomJezik == "Arapski") {
			// The reshaping runs last because it rewrites whatever text each label holds at that
			// point.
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
			Tekstovi [i].text = ArabicSupport.ArabicFixer.Fix (Tekstovi [i].text);
		}
	}


}
