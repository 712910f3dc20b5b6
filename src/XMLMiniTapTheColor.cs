/*
 * Fills the minigame's TextMesh labels from a per-language XML file in Resources, using the
 * language saved under jezik (default Engleski). Each label takes its text from a child node of
 * the document's first node, and a uniform scale from that node's first attribute. Thai swaps in
 * its own font and material, and Arabic text goes through ArabicFixer.Fix after loading. The Z and
 * X keys step through the language list, save the choice and reload.
 */
using UnityEngine;
using System.Xml;
using ArabicSupport;
public class XMLMiniTapTheColor : MonoBehaviour
{
	public Font ObicanFont;
	public Material ObicanFontMaterijal;
	
	public Font taiFont;
	public Material taiMaterijal;

	TextAsset aset;
	/// <summary>
	/// Tekstovi[i] reads child node brojkeZaTekstove[i], so Tekstovi needs at least 9 entries.
	/// </summary>
	int[] brojkeZaTekstove = new int[]{ 0, 1, 2, 3, 68, 54, 27, 72, 47};
	public TextMesh[] Tekstovi;

	private string[] ImenaLok = {"Engleski", "Francuski", "Spanski", "Ruski", "Portugalski", "Nemacki", "Arapski", "Holandski", "Turski", "Danski", "Italijanski", "Vijetnamski",
		"Malezijski", "Indonezanski", "Tajlandski", "Poljski", "Srpski", "Hrvatski", "Kineski", "Norveski", "Svedski", "Japanski", "Ceski", "Koreanski", "Madjarski", "Rumunski"};

	/// <summary>
	/// Position in ImenaLok for the Z and X keys; it starts at 0, not at the saved language.
	/// </summary>
	private int brojPom = 0;


	void Update(){

		if(Input.GetKeyUp(KeyCode.Z)){
			
			brojPom = brojPom +1;
			// Wraps around: past the last name it returns to 0, and below 0 it goes to the last
			// name.
			if(brojPom > ImenaLok.Length -1){
				brojPom =0;
			}
			PlayerPrefs.SetString ("jezik",ImenaLok[brojPom]);
			PromeniJezik();
			
		}else if(Input.GetKeyUp(KeyCode.X)){
			brojPom = brojPom -1;
			if(brojPom < 0){
				brojPom= ImenaLok.Length -1;
			}
			PlayerPrefs.SetString ("jezik",ImenaLok[brojPom]);
			PromeniJezik();
		}

	}

	void Start ()
	{
		PromeniJezik ();
	}
	void PromeniJezik(){
		string jezik = PlayerPrefs.GetString("jezik","Engleski");
		
		Debug.Log("Jezik je "+jezik);
		
		float broj=1f;
		Vector3 skala=new Vector3(1,1,1);
		
		aset = (TextAsset)Resources.Load("Lokalizacija/MiniIgrice/"+jezik);
		XmlDocument xmldoc = new XmlDocument();
		// With no resolver, external references in the XML are not fetched.
		xmldoc.XmlResolver = null;
		xmldoc.LoadXml(aset.ToString());
		XmlNode prvi = xmldoc.FirstChild;
		
		if(jezik == "Tajlandski"){
			PromeniFontZaTai();
		}else if(jezik != "Tajlandski"){
			VartiObicanFont();
		}
		
		
		for (int i = 0; i < brojkeZaTekstove.Length; i++) {
			Tekstovi [i].text = prvi.ChildNodes [brojkeZaTekstove [i]].InnerText;
			
			
				// Parsed with the invariant culture, so a value such as 0.8 reads the same on any
				// device locale.
				broj=float.Parse(prvi.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
				skala.x=broj;
				skala.y=broj;
				skala.z=broj;
				Tekstovi[i].transform.localScale=skala;

		}
		if(jezik == "Arapski"){
			SrediArapskiObicni();
		}

	}
	private void PromeniFontZaTai(){
		for(int i =0; i <brojkeZaTekstove.Length; i++){
			Tekstovi[i].font = taiFont;
			Tekstovi[i].GetComponent<Renderer>().material = taiMaterijal;
		}
	}
	
	private void VartiObicanFont(){
		for(int i =0; i <brojkeZaTekstove.Length; i++){
			Tekstovi[i].font = ObicanFont;
			Tekstovi[i].GetComponent<Renderer>().material = ObicanFontMaterijal;
		}
	}
	private void SrediArapskiObicni(){
		for(int i= 0; i< brojkeZaTekstove.Length; i++){
			Tekstovi[i].text = ArabicFixer.Fix(Tekstovi[i].text);
		}

	}
}
