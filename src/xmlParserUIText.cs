/*
 * Localizes a list of UI Text components from a per-language XML file in Resources, chosen by the
 * "jezik" PlayerPrefs string with "Engleski" as the default. PromeniJezik parses the file and
 * treats the child nodes of the document's first node as a table of strings. It writes entry
 * xmlIndex into each listed Text, switches font and material for "Tajlandski" and reshapes text
 * for "Arapski". Start applies the language once if the resource exists, and OnEnable reapplies it
 * only when the stored choice has changed since. VratiVelicinu and the VratiMiTekst methods reload
 * and reparse the file on every call to read single entries.
 */
using System;
using System.Globalization;
using System.Text;
using System.Xml;
using Malee;
using UnityEngine;
using UnityEngine.UI;

public class xmlParserUIText : MonoBehaviour {

	[System.Serializable] public class TextElementList : ReorderableArray<Texts> { }
	[System.Serializable]
	public class Texts 
	{
		public Transform textTransform;
		public string description = string.Empty;
		/// <summary>
		/// Position of this Text's string among the XML entries.
		/// </summary>
		public int xmlIndex;
	}

	private static string pathToLocalizationFile = "Lokalizacija/Interfejs/";
	public Font StandardFont;
	public Font thaiFont;
	public Material StandardFontMat;
	public Material ThaiMat;

	[Reorderable]
	public TextElementList texts;

	/// <summary>
	/// Language names cycled by the Z and X keys; each is written to "jezik", and PromeniJezik then
	/// loads the resource under that name.
	/// </summary>
	string[] ImenaLok = new string[26] {"Engleski","Francuski","Spanski","Ruski","Portugalski","Nemacki","Arapski","Holandski","Turski","Danski",
		"Italijanski","Vijetnamski","Malezijski","Indonezanski","Tajlandski","Poljski","Srpski","Hrvatski","Kineski","Norveski","Svedski","Japanski",
		"Ceski","Koreanski","Madjarski","Rumunski"
	};

	int brojPom;
	TextAsset aset;
	string trenutniJezik = string.Empty;
	bool prviPut;
	bool proveriLokalizaciju;

	/// <summary>
	/// Z steps forward and X back through ImenaLok with wraparound, so Z from 25 gives 0 and X from
	/// 0 gives 25. brojPom starts at 0 whatever language is stored.
	/// </summary>
	void Update()
	{
		if (Input.GetKeyUp (KeyCode.Z)) 
		{
			brojPom++;
			if (brojPom > ImenaLok.Length-1) 
			{
				brojPom = 0;
			}
			PlayerPrefs.SetString("jezik", ImenaLok[brojPom]);
			PromeniJezik();
		}
		else if (Input.GetKeyUp (KeyCode.X)) 
		{
			brojPom--;
			if (brojPom <0) 
			{
				brojPom = ImenaLok.Length-1;
			}
			PlayerPrefs.SetString("jezik", ImenaLok[brojPom]);
			PromeniJezik();
		}
	}

	void ProveriLokalizaciju()
	{
		string prefsZaJezik = PlayerPrefs.GetString ("jezik", "Engleski");
		string stringPath = pathToLocalizationFile + prefsZaJezik;
		// proveriLokalizaciju becomes true only when the file loads; otherwise Start and OnEnable
		// never apply a language.
		if (Resources.Load (stringPath) != null) 
		{
			proveriLokalizaciju = true;
		}
	}

	void Start()
	{
		ProveriLokalizaciju ();

		if (proveriLokalizaciju) {
			PromeniJezik ();
			trenutniJezik = PlayerPrefs.GetString ("jezik", "Engleski");
			prviPut = true;
		}
	}

	void OnEnable()
	{
		if (proveriLokalizaciju) {
			// OnEnable runs before Start on first activation, so prviPut keeps this from applying
			// a language before Start does.
			if (trenutniJezik != PlayerPrefs.GetString ("jezik", "Engleski") && prviPut) {
				PromeniJezik ();
				trenutniJezik = PlayerPrefs.GetString ("jezik", "Engleski");
			}
		}
	}

	public void PromeniJezik()
	{
		string izabraniJezik = PlayerPrefs.GetString ("jezik", "Engleski");
		Debug.Log ("*************************** Jezik je *************************** " + izabraniJezik);
		aset = (TextAsset)Resources.Load(pathToLocalizationFile + izabraniJezik);

		XmlDocument xmlDoc = new XmlDocument(); // xmlDoc is the new xml document.
		xmlDoc.LoadXml(aset.ToString()); // load the file.
		XmlNode x = xmlDoc.FirstChild;
		string[] sent = new string[xmlDoc.FirstChild.ChildNodes.Count];

		for (int i = 0; i <sent.Length; i++) {
			sent [i] = x.ChildNodes [i].InnerText;
		}

		// Picks the font before the strings are written; every language except "Tajlandski"
		// restores the standard font.
		if (izabraniJezik == "Tajlandski") {
			PromeniFontZaTai ();
		
		} else if (izabraniJezik != "Tajlandski") {
			VartiObicanFont ();
		}

		for (int i = 0; i < texts.Length; i++) 
		{
			if (texts [i] != null) 
			{
				texts [i].textTransform.GetComponent<Text>().text = sent [texts [i].xmlIndex];
			}
		}

		// Runs after the assignment because it rewrites the text already in each Text.
		if (izabraniJezik == "Arapski") 
		{
			SrediArapskiObicni ();
		}

	}

	void PromeniFontZaTai()
	{
		for (int i = 0; i < texts.Length; i++) 
		{
			if (texts [i] != null) 
			{
				texts [i].textTransform.GetComponent<Text>().font = thaiFont;
				texts [i].textTransform.GetComponent<Text> ().material = ThaiMat;
			}
		}
	}

	void VartiObicanFont()
	{
		for (int i = 0; i < texts.Length; i++) 
		{
			if (texts [i] != null) 
			{
				texts [i].textTransform.GetComponent<Text>().font = StandardFont;
				texts [i].textTransform.GetComponent<Text> ().material = StandardFontMat;
			}
		}
	}

	void SrediArapskiObicni()
	{
		for (int i = 0; i < texts.Length; i++) 
		{
			if (texts [i] != null) 
			{
				texts[i].textTransform.GetComponent<Text>().text = ArabicSupport.ArabicFixer.Fix(texts [i].textTransform.GetComponent<Text>().text);
			}
		}
	}


	public float VratiVelicinu(int arg)
	{
		float ogl = 1f;
		string izabraniJezik = PlayerPrefs.GetString ("jezik", "Engleski");
		aset = (TextAsset)Resources.Load(pathToLocalizationFile + izabraniJezik);

		XmlDocument xmlDoc = new XmlDocument(); // xmlDoc is the new xml document.
		xmlDoc.LoadXml(aset.ToString()); // load the file.
		XmlNode x = xmlDoc.FirstChild;

		// Reads the first attribute of entry arg, parsed with the invariant culture so a "."
		// decimal point works under any device locale.
		ogl = float.Parse (x.ChildNodes[arg].Attributes[0].Value.ToString (), CultureInfo.InvariantCulture);

		string writtenText = x.ChildNodes [arg].InnerText;
		Debug.Log ("Tekst je " + writtenText);

		return ogl;
	}

	public string VratiMiTekst(int arg)
	{
		float ogl = 1f;
		string izabraniJezik = PlayerPrefs.GetString ("jezik", "Engleski");
		aset = (TextAsset)Resources.Load(pathToLocalizationFile + izabraniJezik);

		XmlDocument xmlDoc = new XmlDocument(); // xmlDoc is the new xml document.
		xmlDoc.LoadXml(aset.ToString()); // load the file.
		XmlNode x = xmlDoc.FirstChild;

		string writtenText = x.ChildNodes [arg].InnerText;

		// Applies the same Arabic reshaping that PromeniJezik applies to UI texts.
		if (izabraniJezik == "Arapski") 
		{
			writtenText = ArabicSupport.ArabicFixer.Fix(writtenText);
		}

		return writtenText;
	}

	public string VratiMiTekst2(int arg)
	{
		string izabraniJezik = PlayerPrefs.GetString ("jezik", "Engleski");
		aset = (TextAsset)Resources.Load(pathToLocalizationFile + izabraniJezik);

		XmlDocument xmlDoc = new XmlDocument(); // xmlDoc is the new xml document.
		xmlDoc.LoadXml(aset.ToString()); // load the file.
		XmlNode x = xmlDoc.FirstChild;

		string writtenText = x.ChildNodes [arg].InnerText;

		if (izabraniJezik == "Arapski") 
		{
			writtenText = ArabicSupport.ArabicFixer.Fix(writtenText);
		}

		return writtenText;
	}

}
