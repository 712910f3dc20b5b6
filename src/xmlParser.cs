/*
 * Applies the language stored in PlayerPrefs under "jezik" to a list of TextMesh objects set up in
 * the inspector. It also serves single strings and scales from the same interface file.
 * PromeniJezik loads that language's asset, copies each mapped entry's text and scale onto its
 * TextMesh, switches font and material for Thai, and reshapes Arabic text. Start applies the
 * language only if its file exists, and OnEnable reapplies it when the stored language differs
 * from the last one applied. The Z and X keys step forward and back through the language list and
 * apply each choice at once.
 */
using UnityEngine;

using System.Xml;
using System.Text;

using Malee;

public class xmlParser : MonoBehaviour 
{

	#region Mozda_menjati

	public Font StandardFont;
	public Font thaiFont;

	public Material StandardFontMat;
	public Material ThaiMat;


	[Reorderable]
	public TextElementList texts;

	#endregion


	/// <summary>
	/// Position in ImenaLok used only by the Z/X stepping; it starts at 0 whatever language is
	/// stored.
	/// </summary>
	int brojPom;

	TextAsset aset;

	bool prviPut;

	/// <summary>
	/// Becomes true only in Start and is never reset. Unity calls the first OnEnable before Start,
	/// so that first call does nothing.
	/// </summary>
	bool proveriLokalizaciju;

	private string[] ImenaLok = {"Engleski","Francuski","Spanski","Ruski","Portugalski","Nemacki","Arapski","Holandski","Turski","Danski",
		"Italijanski","Vijetnamski","Malezijski","Indonezanski","Tajlandski","Poljski","Srpski","Hrvatski","Kineski","Norveski",
		"Svedski","Japanski","Ceski","Koreanski","Madjarski","Rumunski"};

	string trenutniJezik=string.Empty;



	void Update()
	{
		if (Input.GetKeyUp (KeyCode.Z)) {
			brojPom++;

			// Both directions wrap around the 26 names: Z past index 25 returns to 0, and X below
			// 0 goes to 25.
			if (brojPom > ImenaLok.Length-1) {
				brojPom = 0;
			}

			PlayerPrefs.SetString ("jezik", ImenaLok[brojPom]);

			PromeniJezik ();


		} else if (Input.GetKeyUp (KeyCode.X)) {
			brojPom--;
			if (brojPom < 0) {
				brojPom = ImenaLok.Length-1;
			}

			PlayerPrefs.SetString ("jezik", ImenaLok[brojPom]);

			PromeniJezik ();
		}
	}

	void ProveriLokalizaciju()
	{
		string jezik = PlayerPrefs.GetString("jezik", "Engleski");

		// Checks only that an asset exists for the stored name; its contents are not read here.
		if (Resources.Load (pathToLocalizationFile + jezik) != null) {
			proveriLokalizaciju = true;
		}
	}


	void Start()
	{
		//Moguce je da pri startu ne postoji xml sa nekim menjanim propertijima,
		//tj da se prvo promeni jezik

		ProveriLokalizaciju ();

		if (proveriLokalizaciju) {
			PromeniJezik ();
			trenutniJezik = PlayerPrefs.GetString ("jezik", "Engleski");
			prviPut = true;
		}
	}

	void OnEnable()
	{


		//ako je jezik drugaciji treba da se promeni, inace ne treba!

		if (proveriLokalizaciju) {

			if (trenutniJezik != PlayerPrefs.GetString ("jezik", "Engleski")) {
				// trenutniJezik holds the language last applied. Re-enabling therefore rebuilds
				// the texts only after the language was changed elsewhere while this object was
				// disabled.
				if (prviPut) {
					PromeniJezik ();
					trenutniJezik = PlayerPrefs.GetString ("jezik", "Engleski");
				}
			}
		}
	}



	//Promeni Jezika je javna funkcija koja se poziva da se jezik postavi na novi
	public void PromeniJezik()
	{

		string jezik = PlayerPrefs.GetString("jezik", "Engleski");


		Debug.Log ("*************************** Jezik je *************************** " + jezik);


		float pomScale = 1;
		Vector3 referentVektor = new Vector3 (1f, 1f, 1f);



		aset = (TextAsset)Resources.Load (pathToLocalizationFile + jezik);

		// otvori fajl
		XmlDocument xmldoc = new XmlDocument();
		// With no resolver, external DTDs and entities referenced by the asset are not fetched.
		xmldoc.XmlResolver = null;
		xmldoc.LoadXml(aset.ToString ());
	
		// The root is taken as the document's first node, so the asset must start with its root
		// element.
		XmlNode Rootnode = xmldoc.FirstChild;


		// Entry order in the file defines the indices: an xmlIndex of 5 reads the sixth child of
		// the root.
		string[] prosecanJezik = new string[xmldoc.FirstChild.ChildNodes.Count];

		// procitaj jezik
		for (int j = 0; j < prosecanJezik.Length; j++) {
			prosecanJezik [j] = Rootnode.ChildNodes [j].InnerText;
		}


		// Every language other than Thai restores the standard font and material, so switching
		// away from Thai undoes the change.
		if (jezik == "Tajlandski") {
			PromeniFontZaTai ();
		}
		else if(jezik != "Tajlandski"){
			VartiObicanFont ();
		}

		for (int j = 0; j < texts.Length; j++) {


			// The text comes from the array filled above. The scale is read from the first
			// attribute of the same node with the invariant culture, so "0.8" parses the same
			// under any system locale. It is stored in textScale and applied equally on all three
			// axes.
			texts [j].textTransform.gameObject.GetComponent<TextMesh> ().text = prosecanJezik [texts [j].xmlIndex];



			//promeni i velicinu teksta na gameobjektu


			pomScale = float.Parse (Rootnode.ChildNodes [texts [j].xmlIndex].Attributes [0].Value, System.Globalization.CultureInfo.InvariantCulture);

			texts [j].textScale = pomScale;

			texts [j].textTransform.localScale =new Vector3 (pomScale, pomScale,pomScale);
		}

		// Arabic reshaping runs after every text is set and works on the text already in each
		// mesh.
		if (jezik == "Arapski") {
			SrediArapskiObicni ();
		}


	}



	/// Promena fonta i materijala za Tajlandski jezik


	void PromeniFontZaTai()
	{
		for (int j = 0; j < texts.Length; j++) {

			texts [j].textTransform.gameObject.GetComponent<TextMesh> ().font= thaiFont;
			texts[j].textTransform.gameObject.GetComponent<TextMesh>().GetComponent<Renderer>().material = ThaiMat;
		
		}
	}

	void VartiObicanFont()
	{

		for (int j = 0; j < texts.Length; j++) {



			texts [j].textTransform.gameObject.GetComponent<TextMesh> ().font= StandardFont;
		
			texts[j].textTransform.gameObject.GetComponent<TextMesh>().GetComponent<Renderer>().material = StandardFontMat;
		}
	}

	//Obrce slova za arapski jezik ukoliko je jezik arapski
	void SrediArapskiObicni()
	{
		for (int j = 0; j < texts.Length; j++) {

			texts[j].textTransform.gameObject.GetComponent<TextMesh>().text= ArabicSupport.ArabicFixer.Fix(texts[j].textTransform.gameObject.GetComponent<TextMesh> ().text);
		}
	}

	#region Pozivner

	/// <summary>
	/// Vratis velicinu teksta za neki index
	/// </summary>
	/// <param name="arg">The argument.</param>
	public float VratiVelicinu (int arg)
	{
		float pomScale = 1f;
		string jezik = PlayerPrefs.GetString("jezik", "Engleski");

		// Reloads and reparses the whole asset on every call. The entry's text is only logged, and
		// the scale is what is returned.
		aset = (TextAsset)Resources.Load (pathToLocalizationFile + jezik);

		// otvori fajl
		XmlDocument xmldoc = new XmlDocument();
		xmldoc.XmlResolver = null;
		xmldoc.LoadXml(aset.ToString ());

		XmlNode Rootnode = xmldoc.FirstChild;


		pomScale = float.Parse (Rootnode.ChildNodes [arg].Attributes [0].Value, System.Globalization.CultureInfo.InvariantCulture);

		string ovdejeTekst = Rootnode.ChildNodes [arg].InnerText;


		Debug.Log ("Tekst je " + ovdejeTekst);


		return pomScale;
	}

	/// <summary>
	/// Vratis tekst za neki index
	/// </summary>
	/// <param name="arg">The argument.</param>
	public string VratiMiTekst (int arg)
	{
		float pomScale = 1f;
		string jezik = PlayerPrefs.GetString("jezik", "Engleski");

		aset = (TextAsset)Resources.Load (pathToLocalizationFile + jezik);

		// otvori fajl
		XmlDocument xmldoc = new XmlDocument();
		xmldoc.XmlResolver = null;
		xmldoc.LoadXml(aset.ToString ());

		XmlNode Rootnode = xmldoc.FirstChild;

		string ovdejeTekst = Rootnode.ChildNodes [arg].InnerText;


		if (jezik == "Arapski") {
			ovdejeTekst = ArabicSupport.ArabicFixer.Fix (ovdejeTekst);
		}


		return ovdejeTekst;
	}



	/// <summary>
	/// Same lookup and Arabic handling as VratiMiTekst, returning the same string for the same
	/// index.
	/// </summary>
	public string VratiMiTekst2 (int arg)
	{
		string jezik = PlayerPrefs.GetString("jezik", "Engleski");

		aset = (TextAsset)Resources.Load (pathToLocalizationFile + jezik);

		// otvori fajl
		XmlDocument xmldoc = new XmlDocument();
		xmldoc.XmlResolver = null;
		xmldoc.LoadXml(aset.ToString ());

		XmlNode Rootnode = xmldoc.FirstChild;

		string ovdejeTekst = Rootnode.ChildNodes [arg].InnerText;


		if (jezik == "Arapski") {
			ovdejeTekst = ArabicSupport.ArabicFixer.Fix (ovdejeTekst);
		}


		return ovdejeTekst;
	}





	#endregion


	[System.Serializable]
	public class TextElementList : ReorderableArray<Texts> {}

	[System.Serializable]
	public class Texts
	{
		/// <summary>
		/// description is not read by this class; textScale is overwritten by PromeniJezik each
		/// time a language is applied.
		/// </summary>
		public string description = string.Empty;
		public Transform textTransform = null;
		public int xmlIndex = 0;
		public float textScale = 1f;
	}

	#region Promeni_u_okviru_ovoga

	/// <summary>
	/// The language name is appended directly, giving a path such as
	/// "Lokalizacija/Interfejs/Srpski" inside a Resources folder, without extension.
	/// </summary>
	static string pathToLocalizationFile = "Lokalizacija/Interfejs/";

	#endregion



}
