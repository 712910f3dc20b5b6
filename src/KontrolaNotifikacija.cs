/*
 * Schedules Android local notifications from the pet's current stats. ZakaziSveNotifikacije copies
 * energy values and per-point drain rates from kontrolEnergija into the fields. When both
 * Konstante flags allow it, it sends OtkaziNotifikacije and queues one needs-based reminder, plus
 * the sleep, seven-day, evening and special-offer ones. Needs-based reminders go through
 * ZakaziFinalnuNotifikaciju, which spaces them using times kept in PlayerPrefs and moves them into
 * the 9:00–21:59 window; the others go through ZakaziFinalnuNotifikacijuBezUslova unchanged. Both
 * take the message text by index from a localized XML resource and pass it to a Java method on the
 * current Unity activity.
 */
using UnityEngine;
using System.Xml;
using ArabicSupport;
using System;

public class KontrolaNotifikacija : MonoBehaviour
{
	public KontrolaEnergija kontrolEnergija;
	private float energijaSpavacaSoba;
	private int energijaDnevnaSoba;
	private int energijaKuhinjaSoba;
	private int energijaKupatiloSoba;
	private int trenutnaVrednostCistoce;
	private int trenutnaVrednostCistoceZuba;
	
	/// <summary>
	/// Seconds for one point of each stat to drain (or, for the bedroom, to refill), so a stat's
	/// value times its rate is the number of seconds until it hits zero.
	/// </summary>
	private int sekundeZaSmanjenjeSpavaca;
	private int sekundeZaPovecanjeSpavaca;
	private int sekundeZaSmanjenjeDnevna;
	private int sekundeZaSmanjenjeKuhinja;
	private int sekundeZaSmanjenjeKupatilo;
	private int sekundeZaSmanjenjeCistoce;
	private int sekundeZaSmanjenjeZubi;

	public void ZakaziSveNotifikacije ()
	{
		energijaDnevnaSoba=kontrolEnergija.VratiEnergijuDnevna();
		energijaKuhinjaSoba=kontrolEnergija.VratiEnergijuKuhinja();
		energijaKupatiloSoba=kontrolEnergija.VratiEnergijuKupatilo();
		energijaSpavacaSoba=kontrolEnergija.VratiEnergijuSpavaca();
		trenutnaVrednostCistoce=kontrolEnergija.VratiEnergijuCistoce();
		trenutnaVrednostCistoceZuba=kontrolEnergija.VratiEnergijuCistoceZuba();
		
		sekundeZaSmanjenjeSpavaca=kontrolEnergija.VratiSekundeSmanjenjeSpavaca();
		sekundeZaPovecanjeSpavaca=kontrolEnergija.VratiSekundePovecanjeSpavaca();
		sekundeZaSmanjenjeDnevna=kontrolEnergija.VratiSekundeSmanjenjeDnevna();
		sekundeZaSmanjenjeKuhinja=kontrolEnergija.VratiSekundeSmanjenjeKuhinja();
		sekundeZaSmanjenjeKupatilo=kontrolEnergija.VratiSekundeSmanjenjeKupatilo();
		// Cleanliness has no rate of its own: it drains at half the bathroom speed, e.g. a
		// bathroom rate of 90 s per point gives 180 s.
		sekundeZaSmanjenjeCistoce=sekundeZaSmanjenjeKupatilo*2;
		// Teeth lose one point per hour; ZakaziNotifikacijuKadSuPrljaviZubi uses the same 3600
		// directly.
		sekundeZaSmanjenjeZubi=3600;
		
		// Unless both flags are set, nothing is scheduled and the old notifications are not
		// cancelled either.
		if(Konstante.moguNotifikacije && Konstante.notifDozvojene)
		{
			// Runs first because it sends OtkaziNotifikacije; the schedules below are queued after
			// that message.
			ZakaziNotifikacije();
			
			// Below 10 bedroom energy, an extra reminder asking for 30 s is queued, apart from the
			// one ZakaziNotifikacije picked.
			if(energijaSpavacaSoba<10)
				ZakaziNotifikacijuSpavacaSobaNeSpava();
			
			ZakaziNotifikacijuZaSedamDana();
			ZakaziNotifikacijuUdevetUvece();
			ZakaziNotifikacijuSpecialOffer();
		}
	}

	/// <summary>
	/// Builds the message and passes the delay straight to Android, with no quiet-hours shift and
	/// no spacing against earlier notifications; the fixed-time reminders use it.
	/// </summary>
	private void ZakaziFinalnuNotifikacijuBezUslova(int notifId, int zaKojeVreme, int idNotifikacije)
	{
		// Delays under a minute are raised to 60 s, so the 30 s requests below arrive after 60 s.
		if(zaKojeVreme<60)
			zaKojeVreme=60;


		string poruka;
		string CheckJezika = PlayerPrefs.GetString ("jezik", "Engleski");
		
		// The resource is chosen by the language name stored under jezik, e.g.
		// Lokalizacija/Notifikacije/Engleski when none is set; if no such asset exists the cast
		// yields null and asset.ToString() throws.
		TextAsset asset= (TextAsset) Resources.Load("Lokalizacija/Notifikacije/"+CheckJezika);
		
		XmlDocument doc=new XmlDocument();
		doc.LoadXml(asset.ToString());
		// FirstChild must be the root element, because an XML declaration or comment placed before
		// it would become the node read here; notifId is a zero-based index into that root's
		// children.
		XmlNode rootNode=doc.FirstChild;
		
		poruka=rootNode.ChildNodes[notifId].InnerText;
		
		if(CheckJezika == "Arapski")
		{
			// Arabic text is reshaped by ArabicFixer before it is shown.
			poruka=ArabicFixer.Fix(poruka);
		}

		Debug.Log ("ZakazujeBezUslova: " + poruka + " sa id:" + idNotifikacije + " za: " + zaKojeVreme);


		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{   
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{         
				// The activity must define NotifikacijaStandardna taking the string and two ints,
				// so this only works on an Android player; the using blocks dispose both Java
				// references even if the call throws.
				jo.Call("NotifikacijaStandardna",poruka, idNotifikacije, zaKojeVreme);

			}
		}
	}

	/// <param name="notifId">Notif identifier.</param>
	/// <param name="zaKojeVreme">Za koje vreme.</param>
	/// <param name="idNotifikacije">Identifikator che ga mozes pojednicno brisati notifikacije</param>
	private void ZakaziFinalnuNotifikaciju(int notifId,  int zaKojeVreme, int idNotifikacije)
	{
		
		// Same minimum as the unconditional version; the raised delay then passes through
		// VratiVremeNotifikacije, which may push it further out.
		if(zaKojeVreme<60)
			zaKojeVreme=60;
		
		string poruka;
		string CheckJezika = PlayerPrefs.GetString ("jezik", "Engleski");
		
		TextAsset asset= (TextAsset) Resources.Load("Lokalizacija/Notifikacije/"+CheckJezika);
		
		XmlDocument doc=new XmlDocument();
		doc.LoadXml(asset.ToString());
		XmlNode rootNode=doc.FirstChild;
		
		poruka=rootNode.ChildNodes[notifId].InnerText;
		
		if(CheckJezika == "Arapski")
		{
			poruka=ArabicFixer.Fix(poruka);
		}
		
		// Absolute target time after spacing against the last scheduled notification.
		DateTime vrediedno = VratiVremeNotifikacije(zaKojeVreme);
		// Keeps the hour between 9 and 21. From 22:00 it adds hours up to midnight and then 9
		// more, e.g. 22:40 becomes 00:40 and then 09:40 the next day; before 9:00 it adds the
		// hours up to 9, e.g. 03:15 becomes 09:15. Minutes are kept.
		if(vrediedno.Hour>21)
		{
			vrediedno = vrediedno.AddHours(24-vrediedno.Hour);
			vrediedno = vrediedno.AddHours(9);
		}
		else if(vrediedno.Hour<9)
		{
			vrediedno = vrediedno.AddHours(9-vrediedno.Hour);
		}
		
		// Turns the target back into a delay from now, truncated to whole seconds; the 60 s
		// minimum is not checked again here.
		TimeSpan playTime = vrediedno.Subtract(DateTime.Now);
		int TrajanjeNotifikacije = (int) playTime.TotalSeconds;

		Debug.Log ("ZakazujeSaUslovom: " + poruka + " sa id:" + idNotifikacije + " za: " + TrajanjeNotifikacije);

		// Same Java call as the unconditional path, with explicit try/finally disposal in place of
		// using.
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

		try{
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
			try{
				jo.Call("NotifikacijaStandardna", poruka,idNotifikacije, TrajanjeNotifikacije);
			}
			finally{
				 if (jo != null) jo.Dispose();
			}
		}
		finally{
			if (jc != null) jc.Dispose();
		}
	}


	/// <summary>
	/// Returns the absolute time for a notification requested zaKojeVreme seconds from now.
	/// VremeNotifikacije holds the last time returned and ZabranaNotifikacije a block time one hour
	/// after it. A request that would land before the block time is moved to the block time, so
	/// notifications scheduled in a row end up at least an hour apart.
	/// </summary>
	private DateTime VratiVremeNotifikacije(int zaKojeVreme)
	{
		DateTime ReturnTime;
		// First call: nothing is stored yet, so the request is used as it is.
		if(!PlayerPrefs.HasKey("ZabranaNotifikacije"))
		{
			DateTime TrenutnoUtreme= DateTime.Now.AddSeconds(zaKojeVreme+3600);
			DateTime TrenutnoUtreme2= DateTime.Now.AddSeconds(zaKojeVreme);
			ReturnTime = TrenutnoUtreme2;
			
			PlayerPrefs.SetString("ZabranaNotifikacije", TrenutnoUtreme.ToBinary().ToString());
			PlayerPrefs.SetString("VremeNotifikacije", TrenutnoUtreme2.ToBinary().ToString());
		}
		else
		{
			// The stored strings are DateTime.ToBinary values, and Convert.ToInt64 throws if one
			// is not a number; missing keys fall back to the current time.
			long temp = Convert.ToInt64( PlayerPrefs.GetString("ZabranaNotifikacije", DateTime.Now.ToBinary().ToString()));
			DateTime VremeUtemp= DateTime.FromBinary(temp);
			TimeSpan PrvaRazlikaIzracunata = new TimeSpan(0);
			
			// VremeUlazaNotifikacije is only read in this method.
			long temp2 = Convert.ToInt64( PlayerPrefs.GetString("VremeUlazaNotifikacije", DateTime.Now.ToBinary().ToString()));
			DateTime PrethodnoVreme= DateTime.FromBinary(temp2);
			
			long temp3 = Convert.ToInt64( PlayerPrefs.GetString("VremeNotifikacije", DateTime.Now.ToBinary().ToString()));
			DateTime VremeNotifikacije= DateTime.FromBinary(temp3);

			// Compares the raw binary values: when the stored entry value is below the last
			// notification value, the spacing is skipped and the request is used as it is.
			if(temp2<temp3)
			{
				DateTime TrenutnoUtreme= DateTime.Now.AddSeconds(zaKojeVreme+3600);
				PlayerPrefs.SetString("ZabranaNotifikacije", TrenutnoUtreme.ToBinary().ToString());
				
				DateTime TrenutnoUtreme2= DateTime.Now.AddSeconds(zaKojeVreme);
				ReturnTime = TrenutnoUtreme2;
				
				PlayerPrefs.SetString("VremeNotifikacije", TrenutnoUtreme2.ToBinary().ToString());
			}
			else if(VremeUtemp.Subtract(DateTime.Now.AddSeconds(zaKojeVreme))<PrvaRazlikaIzracunata)
			{
				// The block time has already passed by the requested moment, so the request is
				// used and the block moves to an hour after it.
				DateTime TrenutnoUtreme= DateTime.Now.AddSeconds(zaKojeVreme+3600);
				PlayerPrefs.SetString("ZabranaNotifikacije", TrenutnoUtreme.ToBinary().ToString());
				
				DateTime TrenutnoUtreme2= DateTime.Now.AddSeconds(zaKojeVreme);
				ReturnTime = TrenutnoUtreme2;
				
				PlayerPrefs.SetString("VremeNotifikacije", TrenutnoUtreme2.ToBinary().ToString());
			}
			else
			{
				
				// The request falls before the block time, so the block time itself is returned
				// and the block moves one hour further. Example: block 15:00, now 13:00, delay 600
				// s; 13:10 is earlier, so 15:00 is returned and the block becomes 16:00.
				DateTime TrenutnoUtreme= VremeUtemp.AddSeconds(3600);
				PlayerPrefs.SetString("ZabranaNotifikacije", TrenutnoUtreme.ToBinary().ToString());
				
				DateTime TrenutnoUtreme2= VremeUtemp;
				ReturnTime = TrenutnoUtreme2;
				
				
				
				
				PlayerPrefs.SetString("VremeNotifikacije", TrenutnoUtreme2.ToBinary().ToString());
			}
				
		}
		
		return ReturnTime;
	}

	

	/// <summary>
	/// Schedules only one needs-based reminder, for whichever stat empties first.
	/// </summary>
	private void ZakaziNotifikacije()
	{
		ObrishiStareNotifikacije();

		// While the avatar sleeps, only the refill reminder is queued and the need checks are
		// skipped.
		if(Konstante.spavaAvatar)//Ukoliko je avatar u snu on je srecan
		{
			ZakaziNotifikacijuSpavacaSobaSpava();
			return;

		}

		// Seconds until each stat reaches zero (value times seconds per point), e.g. kitchen 40 ×
		// 60 = 2400 and bathroom 30 × 100 = 3000.
		int vremeDnevnaSoba = energijaDnevnaSoba*sekundeZaSmanjenjeDnevna;
		int vremeKuhinja = energijaKuhinjaSoba*sekundeZaSmanjenjeKuhinja;
		int vremeKupatilo = energijaKupatiloSoba*sekundeZaSmanjenjeKupatilo;
		int vremeCistoce = trenutnaVrednostCistoce*sekundeZaSmanjenjeCistoce;
		int vremeCistoceZuba = trenutnaVrednostCistoceZuba*sekundeZaSmanjenjeZubi;
		// Upper bound for a usable time; if every time exceeds it, no branch matches and no
		// reminder is queued after the cancel.
		float nedefinisano=1000000000;
		
		//resetujemo na 0 ukoliko je u negativi
		if(vremeDnevnaSoba<0)
		{
			vremeDnevnaSoba=0;
		}
		if(vremeKuhinja<0)
		{
			vremeKuhinja=0;
		}
		if(vremeKupatilo<0)
		{
			vremeKupatilo=0;
		}
		if(vremeCistoce<0)
		{
			vremeCistoce=0;
		}
		if(vremeCistoceZuba<0)
		{
			vremeCistoceZuba=0;
		}
		
		// Picks the smallest time. On a tie the earlier branch wins, in the order kitchen,
		// bathroom, living room, cleanliness, teeth; with 2400 and 3000 from above, the kitchen
		// reminder is chosen.
		if(vremeKuhinja<=nedefinisano && vremeKuhinja<=vremeDnevnaSoba && vremeKuhinja<=vremeCistoceZuba
		   && vremeKuhinja<=vremeKupatilo && vremeKuhinja<=vremeCistoce)
		{
			ZakaziNotifikacijuKuhinja();
		}
		else if(vremeKupatilo<=nedefinisano && vremeKupatilo<=vremeDnevnaSoba && vremeKupatilo<=vremeCistoceZuba
		        && vremeKupatilo<=vremeKuhinja && vremeKupatilo<=vremeCistoce)
		{
			ZakaziNotifikacijuKupatilo();
		}
		else if(vremeDnevnaSoba<=nedefinisano && vremeDnevnaSoba<=vremeKupatilo && vremeDnevnaSoba<=vremeCistoceZuba
		        && vremeDnevnaSoba<=vremeKuhinja && vremeDnevnaSoba<=vremeCistoce)
		{
			ZakaziNotifikacijuDnevnaSoba();
		}
		else if(vremeCistoce<=nedefinisano && vremeCistoce<=vremeKupatilo && vremeCistoce<=vremeCistoceZuba
		        && vremeCistoce<=vremeKuhinja && vremeCistoce<=vremeDnevnaSoba)
		{
			ZakaziNotifikacijuKadJePrljav();
		}
		else if(vremeCistoceZuba<=nedefinisano && vremeCistoceZuba<=vremeDnevnaSoba && vremeCistoceZuba<=vremeKupatilo
		        && vremeCistoceZuba<=vremeKuhinja && vremeCistoceZuba<=vremeCistoce)
		{
			ZakaziNotifikacijuKadSuPrljaviZubi();
		}

	}
	
	//IDNOTIFIKACIJE :110
	private void ZakaziNotifikacijuKadSuPrljaviZubi()
	{
		// Same product as vremeCistoceZuba in ZakaziNotifikacije, since the teeth rate is 3600 s
		// per point.
		int trenutnoVreme = trenutnaVrednostCistoceZuba*3600;
		if(trenutnoVreme<0)
		{
			trenutnoVreme=0;
		}
		
		int VremeUciNaSpavanje = System.DateTime.Now.Hour;
		// If the arrival hour (the current hour plus the delay in whole hours) is 22 or more, or 8
		// or less, the delay is replaced by the seconds until the next 9:00. The sum is not
		// wrapped at 24. Example: at 20:30:00 with 7200 s the sum is 22, so the delay becomes
		// 32400 + 86400 − 73800 = 45000 s, which is 9:00 the next morning.
		if(((VremeUciNaSpavanje+(trenutnoVreme/3600))>=22) || ((VremeUciNaSpavanje+(trenutnoVreme/3600))<=8))
		{
			// Before 9:00 the next 9:00 is today; otherwise it is tomorrow, 86400 s after today's.
			if(VremeUciNaSpavanje<9)
			{
				trenutnoVreme=32400-((VremeUciNaSpavanje*3600)+(System.DateTime.Now.Minute*60)+(System.DateTime.Now.Second));
			}else{
				trenutnoVreme=32400+(86400-((VremeUciNaSpavanje*3600)+(System.DateTime.Now.Minute*60)+(System.DateTime.Now.Second)));
			}
		}
		
		// Range with int bounds excludes the upper one, so this picks message 12 or 13 with equal
		// chance.
		int rasponporuke = UnityEngine.Random.Range(0,2);
		if(rasponporuke==0)
		{
			ZakaziFinalnuNotifikaciju(12, trenutnoVreme,110);
		}else if(rasponporuke==1)
		{
			ZakaziFinalnuNotifikaciju(13, trenutnoVreme,110);
		}
	}

	//IDNOTIFIKACIJE :111
	private void ZakaziNotifikacijuKadJePrljav()
	{
		// Same value as vremeCistoce, because cleanliness drains at twice the bathroom seconds per
		// point.
		int trenutnoVreme = trenutnaVrednostCistoce*sekundeZaSmanjenjeKupatilo*2;
		if(trenutnoVreme<0)
		{
			trenutnoVreme=0;
		}
		
		int VremeUciNaSpavanje = System.DateTime.Now.Hour;
		// Same night shift as in the teeth reminder.
		if(((VremeUciNaSpavanje+(trenutnoVreme/3600))>=22) || ((VremeUciNaSpavanje+(trenutnoVreme/3600))<=8))
		{
			if(VremeUciNaSpavanje<9)
			{
				trenutnoVreme=32400-((VremeUciNaSpavanje*3600)+(System.DateTime.Now.Minute*60)+(System.DateTime.Now.Second));
			}else{
				trenutnoVreme=32400+(86400-((VremeUciNaSpavanje*3600)+(System.DateTime.Now.Minute*60)+(System.DateTime.Now.Second)));
			}
		}
		
		ZakaziFinalnuNotifikaciju(10, trenutnoVreme,111);
	}

	
	//IDNOTIFIKACIJE :112

	private void ZakaziNotifikacijuSpavacaSobaSpava()
	{
		// Seconds until bedroom energy refills to 100, e.g. energy 70 at 120 s per point gives
		// 3600 s; there is no clamp here, and a negative result is raised to 60 s by
		// ZakaziFinalnuNotifikaciju.
		int trenutnoVreme = (100-(int)energijaSpavacaSoba)*sekundeZaPovecanjeSpavaca;
		
		int VremeUciNaSpavanje = System.DateTime.Now.Hour;
		if(((VremeUciNaSpavanje+(trenutnoVreme/3600))>=22) || ((VremeUciNaSpavanje+(trenutnoVreme/3600))<=8))
		{
			if(VremeUciNaSpavanje<9)
			{
				trenutnoVreme=32400-((VremeUciNaSpavanje*3600)+(System.DateTime.Now.Minute*60)+(System.DateTime.Now.Second));
			}else{
				trenutnoVreme=32400+(86400-((VremeUciNaSpavanje*3600)+(System.DateTime.Now.Minute*60)+(System.DateTime.Now.Second)));
			}
		}
		
		ZakaziFinalnuNotifikaciju(8, trenutnoVreme,112);
	}

	//IDNOTIFIKACIJE :113

	private void ZakaziNotifikacijuSpavacaSobaNeSpava()
	{
		// Asks for 30 s; the 60 s minimum, the spacing and the 9:00–21:59 window in
		// ZakaziFinalnuNotifikaciju still apply.
		int trenutnoVreme = 30;
		ZakaziFinalnuNotifikaciju(9, trenutnoVreme,113);
	}

	//IDNOTIFIKACIJE :114
	private void ZakaziNotifikacijuKuhinja()
	{
		// Matches vremeKuhinja, the value that won the comparison.
		int trenutnoVreme = energijaKuhinjaSoba*sekundeZaSmanjenjeKuhinja;
		if(trenutnoVreme<0)
		{
			trenutnoVreme=0;
		}
		
		int VremeUciNaSpavanje = System.DateTime.Now.Hour;
		if(((VremeUciNaSpavanje+(trenutnoVreme/3600))>=22) || ((VremeUciNaSpavanje+(trenutnoVreme/3600))<=8))
		{
			if(VremeUciNaSpavanje<9)
			{
				trenutnoVreme=32400-((VremeUciNaSpavanje*3600)+(System.DateTime.Now.Minute*60)+(System.DateTime.Now.Second));
			}else{
				trenutnoVreme=32400+(86400-((VremeUciNaSpavanje*3600)+(System.DateTime.Now.Minute*60)+(System.DateTime.Now.Second)));
			}
		}
		
		// Message 6 or 7, with equal chance.
		int rasponporuke = UnityEngine.Random.Range(0,2);
		if(rasponporuke==0)
		{
			ZakaziFinalnuNotifikaciju(6, trenutnoVreme,114);
		}else if(rasponporuke==1)
		{
			ZakaziFinalnuNotifikaciju(7, trenutnoVreme,114);
		}
	}

	//IDNOTIFIKACIJE :115
	private void ZakaziNotifikacijuKupatilo()
	{
		// Matches vremeKupatilo; the night shift works as in the other reminders.
		int trenutnoVreme = energijaKupatiloSoba*sekundeZaSmanjenjeKupatilo;
		if(trenutnoVreme<0)
		{
			trenutnoVreme=0;
		}
		
		int VremeUciNaSpavanje = System.DateTime.Now.Hour;
		if(((VremeUciNaSpavanje+(trenutnoVreme/3600))>=22) || ((VremeUciNaSpavanje+(trenutnoVreme/3600))<=8))
		{
			if(VremeUciNaSpavanje<9)
			{
				trenutnoVreme=32400-((VremeUciNaSpavanje*3600)+(System.DateTime.Now.Minute*60)+(System.DateTime.Now.Second));
			}else{
				trenutnoVreme=32400+(86400-((VremeUciNaSpavanje*3600)+(System.DateTime.Now.Minute*60)+(System.DateTime.Now.Second)));
			}
		}
		
		ZakaziFinalnuNotifikaciju(11, trenutnoVreme,115);
	}

	//IDNOTIFIKACIJE :116
	private void ZakaziNotifikacijuDnevnaSoba()
	{
		int trenutnoVreme = energijaDnevnaSoba*sekundeZaSmanjenjeDnevna;
		if(trenutnoVreme<0)
		{
			trenutnoVreme=0;
		}
		
		int VremeUciNaSpavanje = System.DateTime.Now.Hour;
		if(((VremeUciNaSpavanje+(trenutnoVreme/3600))>=22) || ((VremeUciNaSpavanje+(trenutnoVreme/3600))<=8))
		{
			if(VremeUciNaSpavanje<9)
			{
				trenutnoVreme=32400-((VremeUciNaSpavanje*3600)+(System.DateTime.Now.Minute*60)+(System.DateTime.Now.Second));
			}else{
				trenutnoVreme=32400+(86400-((VremeUciNaSpavanje*3600)+(System.DateTime.Now.Minute*60)+(System.DateTime.Now.Second)));
			}
		}
		
		// Picks one of six messages, indices 0–5, each with chance 1/6; indices 4 and 5 are sent
		// with IDs 117 and 118.
		int rasponporuke = UnityEngine.Random.Range(0,6);
		if(rasponporuke==0)
		{
			ZakaziFinalnuNotifikaciju(0, trenutnoVreme,116);
		}
		else if(rasponporuke==1)
		{
			ZakaziFinalnuNotifikaciju(1, trenutnoVreme,116);
		}
		else if(rasponporuke==2)
		{
			ZakaziFinalnuNotifikaciju(2, trenutnoVreme,116);
		}
		else if(rasponporuke==3)
		{
			ZakaziFinalnuNotifikaciju(3, trenutnoVreme,116);
		}
		else if(rasponporuke==4)
		{
			ZakaziFinalnuNotifikaciju(4, trenutnoVreme,117);
		}
		else if(rasponporuke==5)
		{
			ZakaziFinalnuNotifikaciju(5, trenutnoVreme,118);
		}
	}

	private void ZakaziNotifikacijuStvari()
	{
	}

	private void ZakaziNotifikacijuSpecialOffer()
	{
		// Only while LevelKontroler shows the offer; the 30 s request becomes 60 s with no spacing
		// or window, and both messages use ID 109.
		if(Konstante.prikaziSpecial)
		{
			int VremeDoZatvaranja = 30;
			int rasponporuke = UnityEngine.Random.Range(0,2);
			if(rasponporuke==0)
			{
				ZakaziFinalnuNotifikacijuBezUslova(16, VremeDoZatvaranja,109);
			}else if(rasponporuke==1)
			{
				ZakaziFinalnuNotifikacijuBezUslova(17, VremeDoZatvaranja,109);
			}
		}
	}

	//IDNOTIFIKACIJE :108
	private void ZakaziNotifikacijuZaSedamDana()
	{
		// 604800 s, one week, sent without the quiet-hours shift.
		int sedamDanaUSekundama = 60*60*24*7;
		ZakaziFinalnuNotifikacijuBezUslova(15,sedamDanaUSekundama,108);
	}

	//IDNOTIFIKACIJE :107
	private void ZakaziNotifikacijuUdevetUvece()
	{
		int VremeUciNaSpavanje = System.DateTime.Now.Hour;
		int VremeUciNaSpavanjeUMinutama = System.DateTime.Now.Minute;
		int SekundeDoVremenaSpavanja=0;
		// Before 21:00 this is the time to 21:00 today in whole minutes, e.g. 18:20 gives 160 min
		// = 9600 s. From 21:00 on it is 9 h plus the time to midnight, which lands on 9:00 the
		// next morning, e.g. 21:30 gives 540 + 150 = 690 min.
		if(VremeUciNaSpavanje<21)
		{
			int MinutiDoSpavanja = (21-VremeUciNaSpavanje)*60-VremeUciNaSpavanjeUMinutama;
			SekundeDoVremenaSpavanja=MinutiDoSpavanja*60;
			
		}else
		{
			int minutaOduSnaSpavanja = (9*60);
			int minutiOdPremeSpavanja = (24-VremeUciNaSpavanje)*60-VremeUciNaSpavanjeUMinutama;
			SekundeDoVremenaSpavanja=(minutaOduSnaSpavanja+minutiOdPremeSpavanja)*60;
		}
		
		ZakaziFinalnuNotifikacijuBezUslova(14, SekundeDoVremenaSpavanja,107);
	}


	public void ObrishiStareNotifikacije()
	{
		// Does nothing if no object named Komunikacija is in the scene; otherwise SendMessage
		// calls OtkaziNotifikacije on its components.
		if(GameObject.Find ("Komunikacija")!=null)
		{
		GameObject.Find ("Komunikacija").SendMessage("OtkaziNotifikacije");
		}
	}


}
