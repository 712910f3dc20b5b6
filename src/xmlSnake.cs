/*
 * Localizes a set of TextMesh labels from an XML resource named by the language saved under
 * PlayerPrefs "jezik". PromeniJezik runs on Start and after each change. It loads
 * "Lokalizacija/MiniIgrice/<name>" and switches fonts for Thai. It fills each label from a fixed
 * child index of the document's first node and scales it by that node's first attribute, then
 * reshapes Arabic text. In Update, the Z and X keys step forward and back through ImenaLok, save
 * the new name and reapply it.
 */
using UnityEngine;
using System.Xml;
using System.Globalization;
using ArabicSupport;

public class xmlSnake : MonoBehaviour
{
    public Font ObicanFont;
    public Material ObicanFontMaterijal;
    public Font taiFont;
    public Material taiMaterijal;
    public TextMesh[] Tekstovi;
    private TextAsset aset;
    /// <summary>
    /// Position in ImenaLok used only by the Z/X keys. It starts at 0 whatever language is saved,
    /// so the first Z always selects index 1.
    /// </summary>
    private int brojPom = 0;

    /// <summary>
    /// Label i reads child node brojkeZaTekstove[i], so Tekstovi may hold at most these 8 labels.
    /// </summary>
    private int[] brojkeZaTekstove = new int[8] { 54, 27, 68, 1, 2, 3, 0, 8 };

    /// <summary>
    /// Each name is also the file name looked up under Lokalizacija/MiniIgrice.
    /// </summary>
    private string[] ImenaLok = new string[26] {"Engleski", "Francuski","Spanski", "Ruski", "Portugalski", "Nemacki",
        "Arapski","Holandski","Turski","Danski", "Italijanski", "Vijetnamski","Malezijski", "Indonezanski", "Tajlandski", "Poljski",
        "Srpski","Hrvatski", "Kineski", "Norveski", "Svedski", "Japanski", "Ceski", "Koreanski",
        "Madjarski", "Rumunski"};

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Z))
        {
            brojPom++;
            // Wraps forward: from the last index, 25, back to 0.
            if (brojPom > ImenaLok.Length - 1)
            {
                brojPom = 0;
            }
            PlayerPrefs.SetString("jezik", ImenaLok[brojPom]);
            PromeniJezik();
        }
        else if (Input.GetKeyUp(KeyCode.X))
        {
            brojPom--;
            // Wraps backward: from 0 to the last index, 25.
            if (brojPom < 0)
            {
                brojPom = ImenaLok.Length - 1;
            }
            PlayerPrefs.SetString("jezik", ImenaLok[brojPom]);
            PromeniJezik();
        }
    }
    void Start()
    {
        PromeniJezik();
    }
    public void PromeniJezik()
    {

        string imeLok = PlayerPrefs.GetString("jezik", "Engleski");
        Debug.Log("Jezik je " + imeLok);
        float skalirano = 1;
        Vector3 skalIznos = new Vector3(1, 1, 1);
        aset = (TextAsset)Resources.Load("Lokalizacija/MiniIgrice/" + imeLok);
        XmlDocument lokalizacija = new XmlDocument();
        // With no resolver, the parser fetches no external DTDs or entities.
        lokalizacija.XmlResolver = null;
        lokalizacija.LoadXml(aset.ToString());

        // The child indexes below are counted from this first node.
        XmlNode root = lokalizacija.FirstChild;

        // Font and material are swapped together before the text is set; only Tajlandski gets the
        // Thai pair.
        if (imeLok == "Tajlandski")
        {
            PromeniFontZaTai();
        }
        else
        {
            VartiObicanFont();
        }

        for (int i = 0; i < Tekstovi.Length; i++)
        {
            Tekstovi[i].text = root.ChildNodes[brojkeZaTekstove[i]].InnerText;
            // Read with the invariant culture, so a value such as 0.8 parses the same on any
            // device locale; it gives localScale (0.8, 0.8, 0.8).
            skalirano = float.Parse(root.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), CultureInfo.InvariantCulture);
            skalIznos.x = skalirano;
            skalIznos.y = skalirano;
            skalIznos.z = skalirano;
            Tekstovi[i].transform.localScale = skalIznos;

        }
        // Runs after the texts are set, because ArabicFixer.Fix reshapes the text already in each
        // label.
        if (imeLok == "Arapski")
        {
            SrediArapskiObicni();
        }
        // SrediRuski runs only for Ruski; SrediOstalo runs for every other language, Arapski
        // included.
        if (imeLok == "Ruski")
        {
            SrediRuski();
        }

        else
        {
            SrediOstalo();
        }
    }

    void PromeniFontZaTai()
    {
        for (int i = 0; i < Tekstovi.Length; i++)
        {
            Tekstovi[i].font = taiFont;
            Tekstovi[i].GetComponent<Renderer>().material = taiMaterijal;
        }
    }

    void VartiObicanFont()
    {
        for (int i = 0; i < Tekstovi.Length; i++)
        {
            Tekstovi[i].font = ObicanFont;
            Tekstovi[i].GetComponent<Renderer>().material = ObicanFontMaterijal;
        }
    }

    private void SrediArapskiObicni()
    {

        for (int i = 0; i < Tekstovi.Length; i++)
        {
            Tekstovi[i].text = ArabicFixer.Fix(Tekstovi[i].text);
        }
    }

    private void SrediRuski()
    {
    }
    private void SrediOstalo()
    {
    }
}
