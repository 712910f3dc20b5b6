/*
 * Reads localized item texts and sizes from an XML file in Resources/Lokalizacija/Items named
 * after the language in the jezik preference, which defaults to Engleski. Each call loads and
 * parses the file again and picks the arg-th child of the document's first node. Arabic text goes
 * through ArabicFixer.Fix before it is returned.
 */
using UnityEngine;
using System.Xml;
using System.Globalization;
using ArabicSupport;

public class DressUpLocalization : MonoBehaviour {
    private TextAsset aset;

    public string VratiMiTekst(int arg)
    {
        string Jezik = PlayerPrefs.GetString("jezik", "Engleski");

        aset = Resources.Load("Lokalizacija/Items/" + Jezik) as TextAsset;

        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(aset.ToString());

        XmlNode rootScene = xmlDoc.FirstChild;
        // arg is a position among the child nodes, so the order of entries in the XML file decides
        // which text each index returns.
        string tekst = rootScene.ChildNodes[arg].InnerText;

        if (Jezik == "Arapski")
        {
            tekst = ArabicFixer.Fix(tekst);
        }
        return tekst;
    }
    public string VratiMiTekstBezEntera(int arg)
    {
        string Jezik = PlayerPrefs.GetString("jezik", "Engleski");

        aset = Resources.Load("Lokalizacija/Items/" + Jezik) as TextAsset;

        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(aset.ToString());

        XmlNode rootScene = xmlDoc.FirstChild;
        string tekst = rootScene.ChildNodes[arg].InnerText;

        if (Jezik == "Arapski")
        {
            // Arabic text has its line breaks turned into spaces before the fix; the replace below
            // does the same for every other language.
            tekst = ArabicFixer.Fix(tekst.Replace("\n", " "));
        }

        tekst=tekst.Replace("\n", " ");

        return tekst;
    }

    public float VratiVelicinu(int arg)
    {
        float velicina=1.0f;

        string Jezik = PlayerPrefs.GetString("jezik", "Engleski");

        aset = Resources.Load("Lokalizacija/Items/" + Jezik) as TextAsset;

        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(aset.ToString()); 
		XmlNode rootScene = xmlDoc.FirstChild;            
        
        // The size is the first attribute of the item node, parsed with the invariant culture; a
        // node with no attribute makes this throw.
        velicina = float.Parse(rootScene.ChildNodes[arg].Attributes[0].Value.ToString(), CultureInfo.InvariantCulture);

        // The item text is read here only for the log line; the method returns just the parsed
        // size.
        string tekst = rootScene.ChildNodes[arg].InnerText;
            
          
        Debug.Log("Tekst je "+ tekst);

        return velicina;
    }
}
