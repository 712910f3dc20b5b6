using UnityEngine;

/** Klasa koja cuva globalne promenljive (ne smeju se menjati na ovaj nacin u igri, samo se cita njihova vrednost)*/
public class Konstante : MonoBehaviour {

    /** True ako su otkljucani svi itemi*/
    public static bool otkljucaniSviItemi = false;

    /** Trenutni level igre*/
    public static int level = 1;
    /** Maksimalni broj leveela, 51 ako su otkljucani svi itemi*/
    public static int maksimalniLevel = 51;

    /** Status u igri : dobitak prilikom gledanja videa*/
    public static int dobitakVideo = 200;
    /** Status u igri : preuzimanje startnog broja za igranje : Coins*/
    public static int brojKoina = 1000;
    /** Status u igri : preuzimanje startnog broja za igranje : Diamonds*/
    public static int brojDijamanata = 100;


    /** Vreme automatskog paljenja igrice u pocetku*/
    public static int vremePovecanjaSpavanja1 = 36;
    /** Vreme automatskog paljenja igrice ukoliko ne odigra 2 zastareljene led mini igrice */
    public static int vremePovecanjaSpavanja2 = 144;
    /** Vreme automatskog paljenja igrice ukoliko ne odigra 4 zastareljene led mini igrice */
    public static int vremePovecanjaSpavanja3 = 432;

    /** Konacno vreme sati do automatskog paljena igrice*/
    public static int konacnoVremePovecanjaSpavanja = 0;

    /** Niz sati spavanja tokom igranja igrice*/
    public static int[] nizVremeSpavanja = new int[] { 1, 1, 1, 4, 1, 1, 4, 1, 4, 1, 1, 4, 1, 1, 1, 12, 1, 1, 4, 1, 4, 1, 1, 4, 1, 1, 1, 12, 1, 1, 4, 1, 1, 1, 12, 1, 1, 1, 12, 1, 1, 12, 1, 1, 1, 4, 1, 1, 1, 12, 1 };

    /** Status u igri : broj dijamanata ukoliko igra pali automatski*/
    public static int brojDijamanataZaBudjenje = 0;






    /** True ako je otvoren neki dijalog u igri*/
    public static bool dialogActive = false;


    /** True ako avatar pere zube*/
    public static bool aktivanModZaPranjeZuba = false;











    /** True ako je goniceita brige za avatara*/
    public static bool zabranaKlika = false;
    /** True ako je okonceta brige za avatara*/
    public static bool pishkiMuSe = false;
    /** True ako je gonicet status gladi za Fylo*/
    public static bool gladanJe = false;
    /** True ako je goniceti zubi prljavi*/
    public static bool prljaviZubi = false;
    /** True ako je gonicet higijene za Fylo*/
    public static bool prljavJe = false;
    /** True ako je goniceta usnulost za Fylo*/
    public static bool umoranJe = false;
    /** True ako je goniceta umor za Fylo*/
    public static bool smorenJe = false;
    /** True ako je goniceta buva za Fylo*/
    public static bool imaBuve = false;
    /** True ako je goniceti krpeli za Fylo*/
    public static bool imaKrpelje = false;












    /** True ako avatar ide u salon*/
    public static bool aktivanModZaSalon = false;
    /** True ako avatar ide u personalizacije*/
    public static bool aktivanModZaDressUp = false;
    /** True ako avatar izlazi iz salona*/
    public static bool kadZavrsisSalon = false;










    /** True ako avatar ide na kupanje*/
    public static bool aktivanModZaKupanje = false;


    /** True ako je Gonicet Full Game */
    public static bool fullGame = false;



    /** True ako je goniceta pokrivka za pokrivanje */
    public static bool spavaAvatar = false;


    /** True ako se iz mini igrice vraca nazad u kucicu */
    public static bool izMiniIgrica = false;



    /** True ako je ikonica bubble aktivna */
    public static bool aktivanBubble = false;



    /** Brojc za pracenje koja je soba aktivna */
    public static int kojaSoba = 0;



    /** Brojc za pracenje koja je prethodna soba bila aktivna*/
    public static int prethodnaSoba = 0;

    /** True ako se nesto iz neke sobe kupilo i treba izasti iz sobe */
    public static bool RasteSad = false;


    /** True ako se vraca u fylo home iz pojedine mini igricec*/
    public static bool toTiredIzMiniGames = false;

    /** True ako se vraca iz Dekora da pali bojanke */
    public static bool paliBojankeIzDekora = false;

    /** True ako se vraca iz Fridgea gde je klin-o shop  */
    public static bool shopIzFrizidera = false;




    /** True ako je Gonicet */
    public static bool mozeDisable = false;




    /** True ako je Gonicet */
    public static bool upaliVolumeEkran = false;



    /** True ako je Gonicetstavi tacnice u Chartboost */
    public static bool Chartboost = false;



    /** True ako je Gonicet */
    public static bool ImaNet = true;

    /** True ako je Gonicetvraceni nazad notif da se salju*/
    public static bool moguNotifikacije = false;


    /** True ako je igrac dozvolio slanje notifikacija na Yes */
    public static bool notifDozvojene = true;

    /** True onda se prikaze preporuka za reklamiranje */
    public static bool imaVideoReklame = false;





    /** True ako je Gonicetotvori dugme u Mini Games ekranu*/
    public static bool odgledaoVideoMiniIgre = false;

    /** True ako klino plave dugme na mini igrice nece se otkljucati credits*/
    public static bool pustioVideoMiniIgre = false;

    /** Koliko je video odigrao u sesiji*/
    public static int brojOdgledanihVideoPoSesiji = 0;


    /** True ako avatar sad kupi nesto na pijaci*/
    public static bool mazisAvatara = false;


    /** True ako je poceo mini igrica*/
    public static bool poceoMiniIgricu = false;
    /** True ako je igrac zavrsio mini igrica*/
    public static bool odigraoMiniIgricu = false;
    /** Koji broj partije je poceo da igra */
    public static int brojacPartijaMiniGames = 0;


    /** True ako je igrac ukljucio muziku*/
    public static bool muzika = true;







    /** True ako je igrac prikazao na widget-u char*/
    public static bool widget = true;




	/** True ako je igrac odigrao level up*/
	public static bool posleLevelUp = false;

	/** True ako je igrac promenio outfit*/
	public static bool promenioOutFit = false;

	/** True ako je igrac premestio neki od itemova u Decoru u drugu sobu*/
	public static bool promenioDecorSobe = false;


	/** True ako se vraca u Settings iz Legal Supporta*/
	public static bool vracaIzLegalSupport = false;
	/** True ako se vraca u Settings iz Jezik Ekrana*/
	public static bool vracaIzJezikEkrana = false;


	public static bool treceDugmeUSettings = true;




    /** Poslednja scena koju je igrac video u Tutorijalu. 1 - ako mu je nova, ostalo je za scene u Tutorijalu  */
    public static int indexScenaTutorial = 1;







    /** Pozicija Avatar Objekta u Dnevni Sobi */
    public static Vector3 PozAvataraDnevnaSoba = new Vector3(0f, 0.279f, 0.19f);


    /** Pozicija Avatar Objekta u Pisinoj Sobi*/
    public static Vector3 PozAvataraKuhinjaSoba = new Vector3(0f, 0.353f, -0.05f);
    /** Pozicija Avatar Objekta u Pisinoj Sobi*/
    public static Vector3 ScaleAvataraKuhinjaSoba = new Vector3 (1.3f, 1.3f, 1.3f);

    /** Pozicija Avatar Objekta u Kupatilu */
    public static Vector3 PozAvataraKupatiloSoba = new Vector3(0f, 0.279f, 0.15f);


    /**Pozicija Avatar Objekta u Sepnoj Sobi */
    public static Vector3 PozAvataraSpavacaSoba = new Vector3(0.118f, 0.278f, -0.055f);
    /**Rotacija Avatar Objekta u Sepnoj Sobi */
    public static Vector3 RotAvataraSpavacaSoba = new Vector3(16.2f, -254.5f, -76.8f);
    /** Scale Avatara u Spavacoj Sobi */
    public static Vector3 ScaleAvataraSpavacaSoba = new Vector3(0.6f, 0.6f, 0.6f);



    /** Scale Avatara gde god Treba*/
    public static Vector3 ScaleAvataraDefault = Vector3.one;
    /** Rotacija Avatara kada ikada krene Levo, ili Spava u mini igrici*/
    public static Vector3 RotAvataraDefault = new Vector3(0f, -180f, -90f);



    /** Pozicija Avatar Objekta pored Dekore */
    public static Vector3 PozAvataraDokPisa = new Vector3(200f, 0.279f, 0);



    /** Pozicija Avatar Objekta u Sobi za Kupanje */
    public static Vector3 PozAvataraSobaKupanje = new Vector3(0.055f, 0.279f, -0.065f);



    /** Scale za Avatara za vreme Kupanja */
    public static Vector3 ScaleAvataraKupanje = new Vector3(0.9f, 0.9f, 0.9f);












    /** True ako se vraca iz Shopa u RunJump*/
    public static bool vratiMeNaDijalogSpavanja = false;





    //SPECIJAL OFFERS

    /** True ako se je gonicet specijal dugme */
    public static bool prikaziSpecial = false;

    /** Cena specialnog D paketa*/
    public static string cenaSpecialOfferD = "$4.99";
    /** 1 Paket D*/
    public static string paketD1 = "$1.99";
    /** 2 Paket D*/
    public static string paketD2 = "$4.99";
    /** 3 Paket D*/
    public static string paketD3 = "$9.99";
    /** 4 Paket D*/
    public static string paketD4 = "$19.99";
    /** 5 Paket D*/
    public static string paketD5 = "$49.99";

    /** Cena specialnog C paketa*/
    public static string cenaSpecialOfferC = "$4.99";
    /** 1 Paket C*/
    public static string paketC1 = "$1.99";
    /** 2 Paket C*/
    public static string paketC2 = "$4.99";
    /** 3 Paket C*/
    public static string paketC3 = "$9.99";
    /** 4 Paket C*/
    public static string paketC4 = "$19.99";
    /** 5 Paket C*/
    public static string paketC5 = "$49.99";


    /** broj dijamannata u paketu 1*/
    public static int paket1 = 500;
    /** broj dijamannata u paketu 2*/
    public static int paket2 = 1100;
    /** broj dijamannata u paketu 3*/
    public static int paket3 = 2900;
    /** broj dijamannata u paketu 4*/
    public static int paket4 = 4800;

    /** True ako je gonicet KoinPonuda */
    public static bool KoinPonuda = false;

    /** Niz za broj Coin-a na svakom SLOT-u dobitka*/
    public static int[] dobitakCoinShop = new int[] { 25000, 200, 4000, 10000, 20000, 40000, 100000 };

    /** Niz za broj Dijmanata na svakom SLOT-u dobitka*/
    public static int[] dobitakDijmantiShop = new int[] { 1300, 5, 160, 520, 1150, 2600, 6800 };


    /// <summary>
    /// Every field in this class is static: values set during play last across scene loads and
    /// return to these initializers only when the app restarts.
    /// </summary>
    public static bool testMode = false;

	public static bool imaUpdate =false;
    public static bool upaliShopIzBojanke = false;
    public static bool blokirajSlusanjeZbogVidea = false;

    /// <summary>
    /// Starts true, unlike most flags here, which start false.
    /// </summary>
    public static bool prviPutNePodesavajSplash = true;
    /// <summary>
    /// No initializer, so this reads 0 until something assigns it.
    /// </summary>
    public static int randomSplash;

    public static bool ATest = false;

    /// <summary>
    /// These start empty rather than null, so length checks and concatenation work before any text
    /// is assigned.
    /// </summary>
    public static string headLineTxt = string.Empty;
    public static string bodyLineTxt = string.Empty;
    public static string clickTxt = string.Empty;
    /// <summary>
    /// Built once when the class initializes. Both images sit in the same NativeAdImage folder
    /// under persistentDataPath, so a rename must change both paths.
    /// </summary>
    public static string putanjaDoLogoa = Application.persistentDataPath + "/NativeAdImage/logo.png";
    public static string putanjaDoGlavneSlike = Application.persistentDataPath + "/NativeAdImage/glavna.png";


    /** True ako STVARNO ima slike */
    public static bool imaNativeAd;

    /// <summary>
    /// Starts false by the language default.
    /// </summary>
    public static bool igraoBojankice;

    /// <summary>
    /// Both start at 0 and keep the last value written until the app restarts.
    /// </summary>
    public static float vremePaljenjaMiniIgrice = 0;
    public static float vremePaljenjaBojankice = 0;

  

}
