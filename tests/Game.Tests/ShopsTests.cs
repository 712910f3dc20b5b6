/*
 * Walks the coin, diamond, premium, special-offer, share, follow and newsletter flows by tapping
 * HUD buttons. For native purchases and videos it sends their answers as messages to the
 * Komunikacija object. The asserts check Konstante's counters, PlayerPrefs keys, the shown screens
 * and dialogs, and the native calls and URLs the Player harness recorded. Store and video rewards
 * are checked to arrive only with those answer messages, never on the tap. The newsletter test
 * routes the game's HTTP through a local mailing-list server set as http_proxy, and clears that
 * variable in finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

// Coins, diamonds and shops.
public class ShopsTests
{
	/// <summary>
	/// These lookups run their searches on every access. Tap finds its button by name, so that
	/// button must be active.
	/// </summary>
	static KontrolaProtokaKrozEkrane protok => GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>();
	static Camera hud => GameObject.Find("HudKamera").GetComponent<Camera>();

	static GameObject Ekran(int i) => protok.fullscreenEkrani.ekraniFullScreen[i];
	static GameObject Dijalog(int i) => protok.dijalozi.dijaloziSvi[i];
	static GameObject Komunikacija => GameObject.Find("Komunikacija");
	static void Tap(string dugme) => Player.Tap(hud, GameObject.Find(dugme));

	[Fact]
	public void CoinShopPaysPacksAndVideosOnlyOnTheNativeAnswerAndClosesBack()
	{
		Launch.Returning();
		int log = Player.Log.Count, koini = Konstante.brojKoina;
		protok.UpaliNotEnoughCoinsDijalog();
		Tap("GoDugme");
		Player.Run(1f);
		Assert.True(Ekran(22).activeSelf);
		// In the coin shop this button name buys PaketKoini3. Neither tap changes the coins; they
		// only record the native purchase and video calls.
		Tap("PaketDijamnti3Dugme");
		Tap("WatchDugme");
		Player.Run(2f);
		Assert.Equal(koini, Konstante.brojKoina);
		Assert.Contains("KupiConsumableInApp(PaketKoini3)", Player.NativeCalls);
		Assert.Contains("PustiVideoReklame(koini)", Player.NativeCalls);

		Komunikacija.SendMessage("KupioInApp", "PaketKoini3");
		// The answer for pack 3 pays dobitakCoinShop[4] and opens dialog 6 with reward object 0.
		Assert.Equal(koini += Konstante.dobitakCoinShop[4], Konstante.brojKoina);
		Assert.True(Dijalog(6).activeSelf && protok.rewardObjekti[0].activeSelf);
		Tap("ColectDugme");
		Player.Run(1.5f);
		Assert.False(Dijalog(6).activeSelf);
		Komunikacija.SendMessage("OdgledaoVideoReklame", "koini");
		// The video answer pays dobitakCoinShop[1] and writes the total to brojKoina.
		Assert.Equal(koini + Konstante.dobitakCoinShop[1], PlayerPrefs.GetInt("brojKoina"));

		// When the coin shop was reached from the fridge, Escape returns to fridge screen 21 and
		// clears the flag. Opened any other way, its close leads to the living room.
		Konstante.shopIzFrizidera = true;
		Player.Key(KeyCode.Escape);
		Assert.True(Ekran(21).activeSelf);
		Assert.False(Ekran(22).activeSelf || Konstante.shopIzFrizidera);
		protok.UpaliShopZaCoins();
		Tap("xDugmeShop");
		Assert.True(Scene.LivingRoomShown());
		Launch.NoErrors(log);
	}

	[Fact]
	public void PremiumChestIsPaidInDiamondsAndDealsItsCardsWithTheirIcons()
	{
		Launch.Returning();
		int log = Player.Log.Count;
		// With 2 diamonds the chest cannot be paid, so screen 6, the diamond screen, opens and the
		// diamonds stay at 2.
		protok.UpaliShopZaPremium();
		Tap("Paket0Dugme");
		Tap("KupiDugme");
		Player.Run(1f);
		Assert.True(Ekran(6).activeSelf);
		Assert.Equal(2, Konstante.brojDijamanata);

		Tap("PaketDijamnti3Dugme");
		Assert.Equal(2, Konstante.brojDijamanata);
		Komunikacija.SendMessage("KupioInApp", "PaketDijamtni3");
		Assert.Equal(2 + Konstante.dobitakDijmantiShop[4], Konstante.brojDijamanata);
		Tap("ColectDugme");
		Player.Run(1.5f);
		Tap("PremiumDugme");
		Tap("Paket0Dugme");
		int koini = Konstante.brojKoina;
		Tap("KupiDugme");
		Player.Run(1f);
		// The chest costs paket1 diamonds and gives back 7 diamonds. Its coins come to 300 plus
		// 820 to 1059, so 1120 to 1359 in all.
		Assert.Equal(2 + Konstante.dobitakDijmantiShop[4] - Konstante.paket1 + 7, Konstante.brojDijamanata);
		Assert.InRange(Konstante.brojKoina - koini - 300, 820, 1059);
		Assert.True(PlayerPrefs.HasKey("KupioPaket0"));

		var premium = Ekran(24).GetComponent<ShopZaPremiumEkran>();
		// Each ChestAnimDugme tap deals the next card: first a coin card worth 300, then a diamond
		// card worth 7. A third tap closes DodatniEkran.
		foreach (var (koin, dobitak) in new[] { (true, "300"), (false, "7") })
		{
			Tap("ChestAnimDugme");
			Player.Run(1f);
			var karta = premium.holderKarte.GetChild(0).GetComponent<PodesiKartu>();
			Assert.Equal((koin, !koin, dobitak), (karta.novcicIco.activeSelf, karta.dijamantIco.activeSelf, karta.dobitak.text));
		}
		Tap("ChestAnimDugme");
		Player.Run(1f);
		Assert.False(premium.DodatniEkran.activeSelf);
		Launch.NoErrors(log);
	}

	[Fact]
	public void SpecialOfferOpensFromLevelFiveForADayAndPaysOnTheNativeAnswer()
	{
		string folder = Launch.Returning();
		var level = GameObject.Find("LevelKontroler").GetComponent<LevelKontroler>();
		Konstante.level = 4;
		int log = Player.Log.Count;
		// From level 4, 500 points reach level 5. That turns the offer on and stores its end time,
		// as DateTime.ToBinary, 24 hours ahead.
		level.PovecajPoene(500);
		Player.Run(3f);
		Assert.Equal(5, Konstante.level);
		Assert.True(Konstante.prikaziSpecial && level.specialOfferDugme.activeSelf);
		var kraj = DateTime.FromBinary(long.Parse(PlayerPrefs.GetString("VremeGasenjaSpecialOffera")));
		Assert.InRange((kraj - DateTime.Now).TotalHours, 23.9, 24);
		Launch.NoErrors(log);
		Launch.Quit();

		Assert.True(Launch.Start(folder));
		// Dialog 33, the special offer, opens by itself on the next launch.
		Assert.True(Dijalog(33).activeSelf);
		level = GameObject.Find("LevelKontroler").GetComponent<LevelKontroler>();
		log = Player.Log.Count;
		int dijamanti = Konstante.brojDijamanata;
		Tap("SpecialDijamantiDugme");
		Player.Run(1.5f);
		Assert.False(Dijalog(33).activeSelf);
		Assert.Contains("KupiConsumableInApp(SpecialOfferDijamanti)", Player.NativeCalls);
		Assert.Equal(dijamanti, Konstante.brojDijamanata);
		Komunikacija.SendMessage("KupioInApp", "SpecialOfferDijamanti");
		Assert.Equal(dijamanti + Konstante.dobitakDijmantiShop[0], Konstante.brojDijamanata);

		// With the end time one second past, a pause and resume is enough for the game to hide the
		// offer.
		PlayerPrefs.SetString("VremeGasenjaSpecialOffera", DateTime.Now.AddSeconds(-1).ToBinary().ToString());
		Player.Pause(true);
		Player.Pause(false);
		Assert.False(Konstante.prikaziSpecial || level.specialOfferDugme.activeSelf);
		Launch.NoErrors(log);
	}

	// The offers of the installed app and the two always there (default share, Google invite) pay once each,
	// the invite when the native side reports it; with none left the dialog gives way to the shop, whose share
	// group hides. The follow offers: Facebook's two and the subscribe offer, in diamonds.
	[Fact]
	public void ShareAndFollowOffersShowWhereTheAppIsInstalledAndPayOnce()
	{
		Launch.Returning();
		// This message marks one app as installed before the shop builds its share offers.
		Komunikacija.SendMessage("PodesavamAkoImaInstalirane", "Facebook");
		int log = Player.Log.Count, koini = Konstante.brojKoina, dijamanti = Konstante.brojDijamanata;
		protok.UpaliShopZaCoins();
		var shop = Ekran(22).GetComponent<ShopZaCoinsEkran>();
		// The label shows 150, the three share offers at 50 coins each.
		Assert.Equal("150", shop.brojKoinaSherovi[0].text);
		Tap("SheroviDugme");
		Assert.True(GameObject.Find("FaceBookShareDugme").activeSelf);
		Assert.Null(GameObject.Find("ShareTwitterDugme"));
		// The share buttons' row shows the installed apps' buttons and the two always shown, left to right.
		var red = GameObject.Find("DugmiciDole").GetComponent<SrediDugmice>();
		// Button 0 is the installed app's, buttons 1 and 2 belong to apps not installed, and 3 and
		// 4 are the two always shown.
		Assert.Equal(new[] { true, false, false, true, true }, red.DugmiciDole.Select(d => d.gameObject.activeSelf));
		Assert.True(red.DugmiciDole[0].position.x < red.DugmiciDole[3].position.x && red.DugmiciDole[3].position.x < red.DugmiciDole[4].position.x);
		Tap("FaceBookShareDugme");
		Tap("FaceBookShareDugme");   // a second tap before the app goes to the background pays nothing
		Assert.Equal(koini + 50, Konstante.brojKoina);
		Assert.True(PlayerPrefs.HasKey("ponudaShare0"));
		Assert.Contains("RazneFunkcije(ShareSlikeFB, Engleski)", Player.NativeCalls);
		// Pausing and resuming the app removes the paid button, so Find returns null for it.
		Player.Pause(true);
		Player.Pause(false);
		Assert.Null(GameObject.Find("FaceBookShareDugme"));
		Tap("DefaultShareDugme");
		Assert.Contains("RazneFunkcije(DefaultShareSlike, Engleski)", Player.NativeCalls);
		Tap("InviteDugme");
		Assert.Contains("RazneFunkcije(CallGoogleInvite, Engleski)", Player.NativeCalls);
		// The 100 here is the installed app's 50 plus the default share's 50. The invite adds its
		// 50 only when the native success message arrives.
		Assert.Equal(koini + 100, Konstante.brojKoina);
		Komunikacija.SendMessage("UspesanGoogleInvite", "");
		Assert.Equal(koini + 150, Konstante.brojKoina);
		// With all three offers paid, dialog 27 and the share group close and coin shop screen 22
		// stays open.
		Assert.False(Dijalog(27).activeSelf || shop.sherovi.activeSelf);
		Assert.True(Ekran(22).activeSelf);

		protok.UpaliShopZaDijamante();
		Tap("LajkoviiDugme");
		Assert.True(GameObject.Find("LikePageDugme").activeSelf && GameObject.Find("SubscribeDugme").activeSelf);
		Assert.Null(GameObject.Find("FollowTwitterDugme"));
		Tap("LikeCompanyDugme");
		Tap("LikeCompanyDugme");
		// A second like tap pays nothing: 5 diamonds once, recorded under ponuda0.
		Assert.Equal(dijamanti + 5, Konstante.brojDijamanata);
		Assert.True(PlayerPrefs.HasKey("ponuda0"));
		Assert.Contains("RazneFunkcije(CallFBLikeCompany, Engleski)", Player.NativeCalls);
		// The subscribe offer opens nothing, so the app stays in front: its row goes at once and pays once.
		Tap("SubscribeDugme");
		// The 10 is the like's 5 plus the subscribe offer's 5.
		Assert.Equal(dijamanti + 10, Konstante.brojDijamanata);
		Assert.Null(GameObject.Find("SubscribeDugme"));
		Assert.True(GameObject.Find("LikePageDugme").activeSelf);
		Launch.NoErrors(log);
	}

	[Fact]
	public void NewsletterPostsToTheMailingListAndItsCoinsStay()
	{
		string fajl = Path.Combine(Launch.NewFolder(), "subscriptions.txt");
		// Port 0 lets the system choose a free port, and the server appends each subscription to
		// fajl.
		using var server = new MailingList.MailingListServer(0, fajl);
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + server.Port);
		try
		{
			Launch.Returning();
			int log = Player.Log.Count, koini = Konstante.brojKoina;
			protok.UpaliSubscribeEkran();
			var forma = Ekran(19).GetComponent<EmailSubscription>();
			forma.nameField.text = "Ana";
			// An address without a domain shows the email error.
			forma.emailField.text = "ana@";
			Tap("SendDugme");
			Assert.True(forma.errorEmail.activeSelf);
			forma.emailField.text = "ana@example.com";
			Tap("SendDugme");
			// The server answers on another thread, so this waits in frames with 10 ms sleeps, at
			// most about 5 s, for dialog 20.
			for (int i = 0; i < 500 && !Dijalog(20).activeSelf; i++) { Player.Step(); Thread.Sleep(10); }
			Assert.True(Dijalog(20).activeSelf);
			Assert.Equal(koini + 200, Konstante.brojKoina);
			GameObject.Find("CoinsKontroler").SetActive(false);
			Assert.Equal(koini + 200, PlayerPrefs.GetInt("brojKoina"));
			// The stored line holds the name, the email and the list id, separated by tabs.
			Assert.Equal("Ana\tana@example.com\tNEWSLETTER_LIST_ID_ENGLISH\n", File.ReadAllText(fajl));
			Launch.NoErrors(log);
		}
		finally { Environment.SetEnvironmentVariable("http_proxy", null); }
	}
}
