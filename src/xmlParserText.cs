/*
 * Looks up single entries in per-language XML assets for interface, items and missions, each
 * loaded from Resources under the stored language name. Every call reloads and parses the asset,
 * then takes the root's child at the given position. It returns that child's text, reshaped when
 * the language is Arabic, or, for VratiVelicinu, its scale attribute. It keeps no scene references
 * and changes no objects.
 */
using UnityEngine;

using System.Xml;
using System.Text;
using System.Globalization;

using Malee;

public class xmlParserText : MonoBehaviour
{

	TextAsset aset;

	/// <summary>
	/// All three folders share one layout: the root element's children are addressed by position.
	/// </summary>
	static string pathToLocalizationFile = "Lokalizacija/Interfejs/";
	static string pathToLocalizationFile2 = "Lokalizacija/Items/";
	static string pathToLocalizationFile3 = "Lokalizacija/Misije/";


	/// <summary>
	/// Vratis velicinu teksta za neki index
	/// </summary>
	/// <param name="arg">The argument.</param>
	public float VratiVelicinu (int arg)
	{
		float pomScale = 1f;
		string jezik = PlayerPrefs.GetString("jezik", "Engleski");

		// If no asset exists for the language, aset is null and the LoadXml line throws a
		// NullReferenceException.
		aset = (TextAsset)Resources.Load (pathToLocalizationFile + jezik);

		// otvori fajl
		XmlDocument xmldoc = new XmlDocument();
		xmldoc.XmlResolver = null;
		xmldoc.LoadXml(aset.ToString ());

		// The root must be the document's first node, with nothing before it.
		XmlNode Rootnode = xmldoc.FirstChild;


		// The first attribute of the entry is its scale, parsed with the invariant culture.
		pomScale = float.Parse (Rootnode.ChildNodes [arg].Attributes [0].Value, CultureInfo.InvariantCulture);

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

		// arg counts every child node of the root, comment nodes included; insignificant
		// whitespace is dropped because the document does not preserve it.
		string ovdejeTekst = Rootnode.ChildNodes [arg].InnerText;


		// Reshaping happens here, so callers get Arabic text ready to display without further
		// processing.
		if (jezik == "Arapski") {
			ovdejeTekst = ArabicSupport.ArabicFixer.Fix (ovdejeTekst);
		}


		return ovdejeTekst;
	}







	public string VratiMiTekstItems(int arg)
	{

		string jezik = PlayerPrefs.GetString("jezik", "Engleski");



		// Same lookup as VratiMiTekst, but against the item-name file.
		aset = (TextAsset)Resources.Load (pathToLocalizationFile2 + jezik);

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






	public string VratiMiTekstMisije(int arg)
	{

		string jezik = PlayerPrefs.GetString("jezik", "Engleski");



		// Same lookup against the mission-text file; the indices are independent of the other two
		// files.
		aset = (TextAsset)Resources.Load (pathToLocalizationFile3 + jezik);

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
}
