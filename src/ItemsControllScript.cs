/*
 * Builds the level-up and level-info popups. It gathers the items unlocked at a level from four
 * room decorators and the character dresser, turns each item's type into an icon index and its
 * name index into localized text, and hands both to up to three ElementsToUnlockInterface slots.
 * SetLevelUp and SetLevelUpMax read the current level from Konstante.level, grant the coin and
 * diamond rewards through CoinsKontroler, and fill the reward labels. They then start a timed
 * sound sequence and refresh the character's new-items badge.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// One unlockable item: the level that unlocks it, its category, and the index passed to
/// dressLocalization.VratiMiTekst for its name; sizeOfName defaults to 1 and is not read in this
/// class.
/// </summary>
public class LevelElement
{
	public int level;
	public TypeOfDressElement typeOfElement;
	public int nameOfElementIndex;
	public float sizeOfName = 1;
}

public class ItemsControllScript : MonoBehaviour {

	public AudioSource zvukMagija;
	public AudioSource zvukKoini;

	public DecorDnevna livingControll;
	public DecorKuhinja kitchenControll;
	public DecorKupatilo bathroomControll;
	public DecorSpavaca bedroomControll;
	public DressCharacter characterControll;
	public CoinsKontroler kontrolaNovcica;
	public KontrolaZvuka soundsControll;
	public DressUpLocalization dressLocalization;
	
	
	//Level Info
	[Header("Level Info")]
	public GameObject levelInfoItem0;
	public GameObject levelInfoItem1;
	public GameObject levelInfoItem2;
	
	//Level Up
	[Header("Level Up")]
	public GameObject levelUpItem0;
	public GameObject levelUpItem1;
	public GameObject levelUpItem2;
	
	public TextMesh levelNumber;
	public TextMesh levelNumberIza;
	
		public TextMesh brojKoina1LevelUp;
		public TextMesh brojKoina2LevelUp;
		
		public TextMesh brojDijamanata1LevelUp;
		public TextMesh brojDijamanata2LevelUp;
		
		public Transform goreKoini;
		public Transform goreDijmanti;
	
	//Level Up Max
	[Header("Level Up Max")]
	public TextMesh levelNumberMax;
	public TextMesh levelNumberMaxIza;
		
		public TextMesh brojKoina1Max;
		public TextMesh brojKoina2Max;
		
		public TextMesh brojDijamanata1Max;
		public TextMesh brojDijamanata2Max;
		
		public Transform goreKoiniMax;
		public Transform goreDijmantiMax;
	
    /// <summary>
    /// Next level previewed by the M key; starts at 2 and grows by one per press with no upper
    /// bound.
    /// </summary>
    int pomIndex=2;
    /// <summary>
    /// Coin reward per level, 51 entries read at index level-1: level 1 gives 0, level 2 gives 50,
    /// each later level 10 more, up to 540 at level 51.
    /// </summary>
    int[] brojKoinaPolevelu=new int[]{0,50,60,70,80,90,100,110,120,130,
		                            140,150,160,170,180,190,200,210,220,230,
		                            240,250,260,270,280,290,300,310,320,330,
									340,350,360,370,380,390,400,410,420,430,
		                            440,450,460,470,480,490,500,510,520,530,540};

	// Use this for initialization
	void Start () {
		
	}
	
	/// <summary>
	/// Concatenates the unlock lists in a fixed order (living room, kitchen, bathroom, bedroom,
	/// character), so popups that show only the first two or three entries take them from the
	/// earlier sources first.
	/// </summary>
	List<LevelElement> CheckAllElementsOnLevel(int level)
	{
		List<LevelElement> pomLista1=livingControll.ReturnElementsOnLevel(level);
		List<LevelElement> pomLista2=kitchenControll.ReturnElementsOnLevel(level);
		List<LevelElement> pomLista3=bathroomControll.ReturnElementsOnLevel(level);
		List<LevelElement> pomLista4=bedroomControll.ReturnElementsOnLevel(level);
		List<LevelElement> pomLista5=characterControll.ReturnElementsOnLevel(level);
		
		List<LevelElement> pomLista6=new List<LevelElement>();
		
		pomLista6.AddRange(pomLista1);
		pomLista6.AddRange(pomLista2);
		pomLista6.AddRange(pomLista3);
		pomLista6.AddRange(pomLista4);
		pomLista6.AddRange(pomLista5);
		
		// On these ten levels a ColoringBooks entry with name index 526 is appended last, so it
		// reaches a popup slot only when fewer than three items precede it.
		if(level == 7 || level == 10 || level == 19 || level == 23 || level == 27 || level == 32 ||
			level ==37 || level == 41 || level ==50 || level == 51)
		{
			LevelElement pom = new LevelElement();
			pom.level = level;
			pom.nameOfElementIndex = 526;
			pom.sizeOfName = 1;
			pom.typeOfElement = TypeOfDressElement.ColoringBooks;
			
			pomLista6.Add(pom);
		}
		
		return pomLista6;
	}
	
	// Update is called once per frame
	void Update () {
		 // Each release of M shows the unlock slots for pomIndex and then advances it, stepping
		 // through levels 2, 3, 4 and so on.
		 if(Input.GetKeyUp(KeyCode.M))
        {   
            SetLevelInfo(pomIndex);
            pomIndex++;
        }
	}
	
	/// <summary>
	/// Levels 1 to 51 read the table and anything higher gets the last value, 540; level must be at
	/// least 1 because index level-1 is used.
	/// </summary>
	public int DodajKoine(int level)
	{
		if(level<=brojKoinaPolevelu.Length)
			return brojKoinaPolevelu[level-1];
		return 540;
	}
	
	public int DodajDijamente(int level)
	{
		// Five diamonds on every fifth level (5, 10, 15, ...), none otherwise; the level>4 test
		// keeps level 0 from qualifying.
		if(level>4 && level%5==0)
			return 5;
		
		return 0;
	}
	
	public void SetLevelInfo(int level)
	{
		List<LevelElement> listaUnlock=new List<LevelElement>();
		
		listaUnlock=CheckAllElementsOnLevel(level);
		
		// Reads indices 0 to 2 without a count check, so the level must yield at least three
		// elements; unlike SetLevelUp, names are not wrapped by SrediTekst here.
		int levelUp0=ChangeTypeToIconIndex(listaUnlock[0].typeOfElement);
		
		string levelUp0Tekst=dressLocalization.VratiMiTekst(listaUnlock[0].nameOfElementIndex);
		levelUpItem0.GetComponent<ElementsToUnlockInterface>().SetElement(levelUp0,levelUp0Tekst);
		
		int levelUp1=ChangeTypeToIconIndex(listaUnlock[1].typeOfElement);
		
		string levelUp1Tekst=dressLocalization.VratiMiTekst(listaUnlock[1].nameOfElementIndex);
		levelUpItem1.GetComponent<ElementsToUnlockInterface>().SetElement(levelUp1,levelUp1Tekst);
		
		int levelUp2=ChangeTypeToIconIndex(listaUnlock[2].typeOfElement);

		string levelUp2Tekst=dressLocalization.VratiMiTekst(listaUnlock[2].nameOfElementIndex);
		levelUpItem2.GetComponent<ElementsToUnlockInterface>().SetElement(levelUp2,levelUp2Tekst);
		
	}
	
	/// <summary>
	/// Wraps a name onto two lines by inserting a newline after the last space among the first 18
	/// characters (first 11 for Japanese), only when the text is longer than 17 characters (10 for
	/// Japanese). Example: "Blue Striped Carpet" has 19 characters and spaces at 4 and 12, so it
	/// breaks after "Striped ". Text with no space in that window is returned unchanged.
	/// </summary>
	string SrediTekst(string txt)
	{
		// The language comes from the jezik PlayerPrefs key; a missing key counts as Engleski and
		// so uses the longer limit.
		string jezik=PlayerPrefs.GetString("jezik","Engleski");
		
		int indeks=-1;
		
		if(jezik!="Japanski")
		{
			if(txt.Length>17)
			{
				for(int i=0;i<txt.Length;i++)
				{
					if(i<18 && txt[i]==' ')
						indeks=i;
				}
				
				if(indeks!=-1)
					txt=txt.Insert(indeks+1,"\n");
			}
			
			return txt;	
		}
		
		if(txt.Length>10)
		{
			for(int i=0;i<txt.Length;i++)
			{
				if(i<11 && txt[i]==' ')
					indeks=i;
			}
			
			if(indeks!=-1)
				txt=txt.Insert(indeks+1,"\n");
		}
		
		return txt;
	}
	
	public void SetLevelUp()
	{
		List<LevelElement> listaUnlock = new List<LevelElement>();
		
		// Requires at least two elements for the current level; entries past the third are not
		// shown.
		listaUnlock = CheckAllElementsOnLevel(Konstante.level);
	
		levelNumber.text = Konstante.level.ToString();
		levelNumberIza.text = Konstante.level.ToString();
		
		int levelUp0 = ChangeTypeToIconIndex(listaUnlock[0].typeOfElement);
		
		string levelUp0Tekst = dressLocalization.VratiMiTekst(listaUnlock[0].nameOfElementIndex);
		
		levelUp0Tekst = SrediTekst(levelUp0Tekst);
		
		levelUpItem0.GetComponent<ElementsToUnlockInterface>().SetElement(levelUp0,levelUp0Tekst);
		
		int levelUp1 = ChangeTypeToIconIndex(listaUnlock[1].typeOfElement);
		
		string levelUp1Tekst=dressLocalization.VratiMiTekst(listaUnlock[1].nameOfElementIndex);
		
		levelUp1Tekst=SrediTekst(levelUp1Tekst);
		
		levelUpItem1.GetComponent<ElementsToUnlockInterface>().SetElement(levelUp1,levelUp1Tekst);
		
		// With exactly two unlocks the third slot is hidden and the sound sequence skips sound 79;
		// any other count fills slot 2 and re-activates it, since an earlier popup may have hidden
		// it.
		if(listaUnlock.Count==2)
		{
			levelUpItem2.SetActive(false);
			
			StartCoroutine(PustiZvukeLevelUp(false));
		}else{
			
		    int levelUp2=ChangeTypeToIconIndex(listaUnlock[2].typeOfElement);

		    string levelUp2Tekst=dressLocalization.VratiMiTekst(listaUnlock[2].nameOfElementIndex);
			
			levelUp2Tekst=SrediTekst(levelUp2Tekst);
			
			levelUpItem2.GetComponent<ElementsToUnlockInterface>().SetElement(levelUp2,levelUp2Tekst);
			
			levelUpItem2.SetActive(true);
			
			StartCoroutine(PustiZvukeLevelUp(true));
		}
		
		int brojKoina=DodajKoine(Konstante.level);
		
		// The reward is granted here as well as displayed, so each call adds the coins again.
		kontrolaNovcica.PovecajBrojKoina(brojKoina);
		
		brojKoina1LevelUp.text = brojKoina.ToString();
		brojKoina2LevelUp.text = brojKoina.ToString();
		
		goreKoini.gameObject.SetActive(true);
		
		int brojDijamanata = DodajDijamente(Konstante.level);
		// Coin and diamond badges share a column: with diamonds the coin badge moves up to y 1.0
		// and diamonds sit at -0.15; without them the coin badge sits alone at y 0.23 and the
		// diamond badge is hidden.
		if(brojDijamanata>0){
			goreKoini.localPosition = new Vector3(-3.74f,1.0f,-0.06f);
			goreDijmanti.localPosition = new Vector3(-3.74f, -0.15f, -0.06f);
			goreDijmanti.gameObject.SetActive(true);
		
			kontrolaNovcica.PovecajBrojDijamanata(brojDijamanata);
			
			brojDijamanata1LevelUp.text = brojDijamanata.ToString();
			brojDijamanata2LevelUp.text = brojDijamanata.ToString();
		}else{
			goreKoini.localPosition = new Vector3(-3.74f,0.23f,-0.06f);
			goreDijmanti.gameObject.SetActive(false);
		}
		
		characterControll.SetNewElementsBadgeMainInterface();
		
	}
	
	/// <summary>
	/// Same reward flow as SetLevelUp for the max-level popup, but without unlock slots or badge
	/// repositioning; levels past 51 receive the capped 540 coins.
	/// </summary>
	public void SetLevelUpMax()
	{
		StartCoroutine(PustiZvukeLevelUpMax());
		
		levelNumberMax.text=Konstante.level.ToString();
		levelNumberMaxIza.text = Konstante.level.ToString();
	
		int brojKoina=DodajKoine(Konstante.level);
		
		kontrolaNovcica.PovecajBrojKoina(brojKoina);
		
		brojKoina1Max.text = brojKoina.ToString();
		brojKoina2Max.text = brojKoina.ToString();
		
		goreKoiniMax.gameObject.SetActive(true);
		
		int brojDijamanata=DodajDijamente(Konstante.level);
		if(brojDijamanata>0){
		
			goreDijmantiMax.gameObject.SetActive(true);
			
			kontrolaNovcica.PovecajBrojDijamanata(brojDijamanata);
			
			brojDijamanata1Max.text = brojDijamanata.ToString();
			brojDijamanata2Max.text = brojDijamanata.ToString();
		}else{
			goreDijmantiMax.gameObject.SetActive(false);
		}
		
		characterControll.SetNewElementsBadgeMainInterface();
		
	}
	
	
	/// <summary>
	/// Timed cue: sound 75, one second, the optional magic AudioSource, then sounds 76, 77 and 78
	/// spaced 0.136 s apart, sound 79 0.06 s later only when a third item is shown, and after one
	/// more second the optional coin AudioSource.
	/// </summary>
	IEnumerator PustiZvukeLevelUp(bool imaTreci)
	{
		soundsControll.PustiZvuk(75);

        yield return new WaitForSeconds(1f);
		
		if(zvukMagija != null)
			zvukMagija.Play();
				
	    yield return new WaitForSeconds(0f);
		
		soundsControll.PustiZvuk(76);
		
		yield return new WaitForSeconds(0.136f);
		
		soundsControll.PustiZvuk(77);
		
		yield return new WaitForSeconds(0.136f);
		
		soundsControll.PustiZvuk(78);
		
		yield return new WaitForSeconds(0.060f);
		
		if(imaTreci)
			soundsControll.PustiZvuk(79);
		
		yield return new WaitForSeconds(1f);
		
		if(zvukKoini != null)
			zvukKoini.Play();
	}
	
	/// <summary>
	/// Plays sound 36; nothing follows the 2.5 s wait.
	/// </summary>
	IEnumerator PustiZvukeLevelUpMax()
	{
		soundsControll.PustiZvuk(36);
		
		yield return new WaitForSeconds(2.5f);
		
	}
	
	
	/// <summary>
	/// Maps each item category to an icon index from 0 to 30; any unlisted category falls to 0, the
	/// same icon as Kape.
	/// </summary>
	int ChangeTypeToIconIndex(TypeOfDressElement type)
	{
		switch(type)
		{
		case TypeOfDressElement.Kape:
			return 0;
			
		case TypeOfDressElement.Oci:
			return 1;
			
		case TypeOfDressElement.Naocare:
			return 2;
			
		case TypeOfDressElement.KostimiBoys:
			return 3;
			
		case TypeOfDressElement.KostimiFunny:
			return 4;
			
		case TypeOfDressElement.KostimiGirls:
			return 5;
			
		case TypeOfDressElement.KostimiZivotinje:
			return 6;
		
		case TypeOfDressElement.KanvasiDnevna:
			return 7;
			
		case TypeOfDressElement.KonzoleDnevna:
			return 8;

		case TypeOfDressElement.PodoviDnevna:
			return 9;
			
		case TypeOfDressElement.TepisiDnevna:
			return 10;
			
		case TypeOfDressElement.ZidoviDnevna:
			return 11;
			
		case TypeOfDressElement.KuhinjskiElementi:
			return 12;
			
		case TypeOfDressElement.Frizideri:
			return 13;
			
		case TypeOfDressElement.PodoviKuhinja:
			return 14;
			
		case TypeOfDressElement.Stoljnjaci:
			return 15;

		case TypeOfDressElement.ZidoviKuhinja:
			return 16;

		case TypeOfDressElement.Lavaboi:
			return 17;
			
		case TypeOfDressElement.Kade:
			return 18;
		
		case TypeOfDressElement.PodoviKupatilo:
			return 19;
			
		case TypeOfDressElement.TepisiKupatilo:
			return 20;
			
		case TypeOfDressElement.ZidoviKupatilo:
			return 21;
			
		case TypeOfDressElement.Lampe:
			return 22;
			
		case TypeOfDressElement.Kreveti:
			return 23;
			
		case TypeOfDressElement.PodoviSpavaca:
			return 24;
			
		case TypeOfDressElement.TepisiSpavaca:
			return 25;
			
		case TypeOfDressElement.ZidoviSpavaca:
			return 26;
			
		case TypeOfDressElement.Posteljine:
			return 27;

		case TypeOfDressElement.Ormani:
			return 28;

		case TypeOfDressElement.SlikeSpavaca:
			return 29;
		
		case TypeOfDressElement.ColoringBooks:
			return 30;
			
		default: return 0;
			
		}
	}

}
