/*
 * Fills the TextMesh array from a localization XML chosen by the jezik PlayerPrefs value, Engleski
 * by default, loaded from Resources under Lokalizacija/MiniIgrice. Each mesh first gets the Thai
 * or the normal font and material, then its text and a uniform scale from the child node picked by
 * brojkeZaTekstove; Arabic text goes through ArabicFixer last. Z and X step through the language
 * names, save the choice and reload.
 */
using UnityEngine;
using System.Xml;
using ArabicSupport;
using System.Text;

public class xmlParserMajmuni : MonoBehaviour {

	public Font ObicanFont;
	public Material ObicanFontMaterijal;
	public Font taiFont;
	public Material taiMaterijal;
	//
	public TextMesh[] Tekstovi;
	private TextAsset aset;
	private int brojPom;
	/// <summary>
	/// Tekstovi[i] reads child node brojkeZaTekstove[i], so Tekstovi may hold at most ten meshes.
	/// </summary>
	private int[] brojkeZaTekstove={31,32,33,1,2,3,0,54,27,68};
	private string [] ImenaLok = new string[] {"Engleski","Francuski","Spanski" , "Ruski" , "Portugalski" , "Nemacki" , "Arapski" , "Holandski" , "Turski" , "Danski" , "Italijanski" , "Vijetnamski" , "Malezijski" , "Indonezanski" , "Tajlandski", "Poljski" , "Srpski", "Hrvatski"
		, "Kineski", "Norveski", "Svedski", "Japanski", "Ceski", "Koreanski" ,"Madjarski" , "Rumunski"};

	void Update () {
		if (Input.GetKeyUp (KeyCode.Z)) {
			brojPom = brojPom +1;
			// Wraps both ways over the 26 names: Z from index 25 goes to 0, and X from 0 goes to
			// 25; brojPom starts at 0 whatever language is saved.
			if(brojPom>ImenaLok.Length-1)
			{
				brojPom = 0;
			}
			PlayerPrefs.SetString("jezik",ImenaLok[brojPom]);
			PromeniJezik ();
		}
		else if(Input.GetKeyUp (KeyCode.X)){
			brojPom = brojPom -1;
			if(brojPom<0)
			{
				brojPom = ImenaLok.Length-1;
			}
			PlayerPrefs.SetString("jezik",ImenaLok[brojPom]);
			PromeniJezik ();
		}
	}

	void Start () {
		PromeniJezik ();
	}
	public void PromeniJezik()
	{
		string jezikOrg = PlayerPrefs.GetString ("jezik", "Engleski");
		Debug.Log ("Jezik je  "+jezikOrg);

		float scalee=1.0f;
		Vector3 pomoc =new Vector3(1,1,1);

		aset = (TextAsset) Resources.Load ("Lokalizacija/MiniIgrice/" + jezikOrg);
		XmlDocument docor = new XmlDocument ();
		docor.XmlResolver = null;
		docor.LoadXml (aset.ToString());
		XmlNode noden=docor.FirstChild;

		if(jezikOrg=="Tajlandski"){PromeniFontZaTai();}
		else if(jezikOrg!="Tajlandski") {VartiObicanFont();}


		for(int i = 0; i <Tekstovi.Length; i++)
		{
			Tekstovi[i].text = noden.ChildNodes[brojkeZaTekstove[i]].InnerText;
			// Parsed with the invariant culture, so a value like 0.8 reads the same under any
			// device locale and sets localScale to (0.8, 0.8, 0.8).
			scalee=float.Parse(noden.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
			pomoc.x=scalee;
			pomoc.y=scalee;
			pomoc.z=scalee;
			Tekstovi[i].transform.localScale=pomoc;

		}

		if(jezikOrg=="Arapski"){SrediArapskiObicni();}
	}

	void PromeniFontZaTai()
	{
		for (int i=0;i<Tekstovi.Length;i++) {
			Tekstovi[i].font=taiFont;
			Tekstovi[i].GetComponent<Renderer>().material=taiMaterijal;
		}
	}
	
	void VartiObicanFont()
	{
		for (int i=0;i<Tekstovi.Length;i++) {
			Tekstovi[i].font=ObicanFont;
			Tekstovi[i].GetComponent<Renderer>().material=ObicanFontMaterijal;
		}
	}

	void SrediArapskiObicni()
	{
		
		for (int i=0;i<Tekstovi.Length;i++) {
			Tekstovi[i].text=ArabicFixer.Fix(Tekstovi[i].text);
		}
	}
}
