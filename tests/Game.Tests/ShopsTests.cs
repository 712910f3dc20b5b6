using System;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Job 10: coins, diamonds and shops.
public class ShopsTests
{
	static KontrolaProtokaKrozEkrane protok => GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>();
	static Camera hud => GameObject.Find("HudKamera").GetComponent<Camera>();
	static int mesto;

	static GameObject Ekran(int i) => protok.fullscreenEkrani.ekraniFullScreen[i];
	static GameObject Dijalog(int i) => protok.dijalozi.dijaloziSvi[i];
	static GameObject Komunikacija => GameObject.Find("Komunikacija");
	static void Tap(string dugme) => Player.Tap(hud, GameObject.Find(dugme));
	static int Greske() => Player.Log.Count(l => l.StartsWith("Error"));

	// A button of the HUD: a box collider on its own spot of the screen.
	static GameObject Dugme(string ime, Transform roditelj)
	{
		var go = Scene.Obj(ime, roditelj);
		go.AddComponent<BoxCollider>().size = new Vector3(0.4f, 0.4f, 0.1f);
		int k = mesto++ % 8;
		go.transform.position = new Vector3((k < 4 ? -2.5f : -1.4f) + k * 0.6f, -4.6f + mesto / 8 * 0.6f, 2f);
		return go;
	}

	// A script on a scene slot with what the inspector holds for it: seven objects in each empty array,
	// the components it reaches through GetComponent on its object fields, and the scroll content.
	static T Skripta<T>(GameObject slot, params string[] dugmici) where T : MonoBehaviour
	{
		var c = slot.AddComponent<T>();
		Transform t = slot.transform;
		t.position = new Vector3(0f, 0f, 2f);
		foreach (var f in typeof(T).GetFields())
		{
			Type e = f.FieldType.GetElementType();
			if (f.Name.StartsWith("levoShop")) f.SetValue(c, Scene.Add<SveLevoZaShop>(f.Name, t).gameObject);
			else if (f.Name == "podesavanjeEkran") f.SetValue(c, Scene.Add<PodesavanjeDijaloga2>(f.Name, t).gameObject);
			else if (f.FieldType == typeof(ScrollRect))
			{
				var s = Scene.Add<ScrollRect>(f.Name, t);
				s.content = (RectTransform)new GameObject("content", typeof(RectTransform)).transform;
				s.content.parent = s.transform;
				f.SetValue(c, s);
			}
			else if (e != null && typeof(UnityEngine.Object).IsAssignableFrom(e) && ((Array)f.GetValue(c)).Length == 0)
			{
				var niz = Array.CreateInstance(e, 7);
				for (int i = 0; i < 7; i++)
					niz.SetValue(e == typeof(AnimationClip) ? new AnimationClip() : e == typeof(GameObject) ? Scene.Obj(f.Name + i, t)
						: e == typeof(Transform) ? Scene.Obj(f.Name + i, t).transform : Scene.Obj(f.Name + i, t).AddComponent(e), i);
				f.SetValue(c, niz);
			}
		}
		foreach (string d in dugmici) Dugme(d, t);
		return c;
	}

	// The offer rows (one button each, shown where its app's key is set) and their sorter entries.
	static Transform[] Ponude(Component c, object sorter, string[] imena, string[] kljucevi)
	{
		var ponude = new Transform[imena.Length];
		for (int i = 0; i < imena.Length; i++)
		{
			dynamic s = Activator.CreateInstance(sorter.GetType().BaseType.GetGenericArguments()[0]);
			(s.ime_Elementa, s.RedniBroj, s.vrednostNovcici, s.vrednostDijmanti, s.kljucZaApp) = (imena[i], i, 50, 5, kljucevi[i]);
			(s.vrednostTXT, s.vrednostIzaTXT) = (Scene.Add<Text>("v", c.transform), Scene.Add<Text>("v", c.transform));
			(s.icoCoin, s.icoDijamant) = (Scene.Obj("c", c.transform), Scene.Obj("d", c.transform));
			((dynamic)sorter).Add(s);
			ponude[i] = Dugme(imena[i], c.transform).transform;
		}
		return ponude;
	}

	// The shop part of scene 2: the three shops, their dialogs, the offers, the newsletter, the chests'
	// cards (chest 30: 300 coins, then 7 diamonds) and the card prefab.
	static void Prodavnice()
	{
		mesto = 0;
		Player.Build(() =>
		{
			foreach (string ime in new[] { "KontrolaProtokaKrozEkrane", "CoinsKontroler", "HudKamera", "Main Camera" }) Inspektor.Roots.Add(GameObject.Find(ime));
			GameObject[] e = protok.fullscreenEkrani.ekraniFullScreen, d = protok.dijalozi.dijaloziSvi;
			protok.rewardObjekti = new[] { Scene.Obj("NagradaKoini", protok.transform), Scene.Obj("NagradaDijamanti", protok.transform) };
			foreach (var shop in new[] { Skripta<ShopZaCoinsEkran>(e[22]).gameObject, Skripta<ShopZaDijmanteEkran>(e[6]).gameObject })
			{
				foreach (string d2 in new[] { "xDugmeShop", "PremiumDugme", "WatchDugme", "PaketDijamnti3Dugme" }) Dugme(d2, shop.transform);
				foreach (var (grupa, dugme) in new[] { ("sherovi", "SheroviDugme"), ("lajkovi", "LajkoviiDugme") })
				{
					var go = Scene.Obj(grupa, shop.transform, false);
					Dugme(dugme, go.transform);
					shop.GetComponent<MonoBehaviour>().GetType().GetField(grupa).SetValue(shop.GetComponent<MonoBehaviour>(), go);
				}
			}
			var premium = Skripta<ShopZaPremiumEkran>(e[24], "Paket0Dugme");
			premium.DodatniEkran = Scene.Obj("DodatniEkran", premium.transform, false);
			Dugme("ChestAnimDugme", premium.DodatniEkran.transform);
			for (int i = 0; i < 4; i++) Scene.Add<Animator>("animacija", premium.kovcezi[i].transform);
			Skripta<PremiumKupovinaDijalog>(d[31], "KupiDugme");
			Skripta<RewardDijalog>(d[6], "ColectDugme");
			Skripta<NotEnoughCoinsDijalog>(d[3], "GoDugme");
			Skripta<SpecialOfferDijalog>(d[33], "SpecialDijamantiDugme");
			Skripta<EmailSubscription>(e[19], "SendDugme");
			Skripta<SubscribeDijalog>(d[20]);
			var share = Skripta<SharePonude>(d[27]);
			share.sveponude = Ponude(share, share.sorter, new[] { "FaceBookShareDugme", "InstagramShareDugme", "ShareTwitterDugme" }, new[] { "ImaFacebook", "ImaInstagram", "ImaTwitter" });
			var follow = Skripta<FollowPonude>(d[26]);
			follow.sveponude = Ponude(follow, follow.sorter, new[] { "LikeCompanyDugme" }, new[] { "ImaFacebook" });

			var nagrade = protok.kontrolaNagrada.spisakNagrada = new KontrolaDnevnihNagrada.NagradeFinalno();
			var kovceg = new KontrolaDnevnihNagrada.Nagrade { kojiDan = "Kovceg", sveKarte = new[] {
				new KontrolaDnevnihNagrada.Karta { imeKarte = "koini", tipKarte = KontrolaDnevnihNagrada.TipKarte.Novcic, brojNovcica = 300 },
				new KontrolaDnevnihNagrada.Karta { imeKarte = "dijamanti", tipKarte = KontrolaDnevnihNagrada.TipKarte.Dijmanat, brojDijamanta = 7 } } };
			for (int i = 0; i < 34; i++) nagrade.Add(kovceg);
			var karta = new GameObject("CardsWrapShop");
			Player.Prefabs["Karte/CardsWrapShop"] = karta;
			Scene.Add<Animator>("k2", Scene.Obj("k1", Scene.Obj("k0", karta.transform).transform).transform);
			var k = karta.AddComponent<PodesiKartu>();
			(k.novcicIco, k.dijamantIco, k.dobitak) = (Scene.Obj("novcicIco", karta.transform), Scene.Obj("dijamantIco", karta.transform), Scene.Add<TextMesh>("dobitak", karta.transform));
			Inspektor.FillScene();
		});
	}

	[Fact]
	public void CoinShopPaysPacksAndVideosOnlyOnTheNativeAnswerAndClosesBack()
	{
		Launch.Returning();
		Prodavnice();
		int greske = Greske(), koini = Konstante.brojKoina;
		protok.UpaliNotEnoughCoinsDijalog();
		Tap("GoDugme");
		Player.Run(1f);
		Assert.True(Ekran(22).activeSelf);
		Tap("PaketDijamnti3Dugme");
		Tap("WatchDugme");
		Player.Run(2f);
		Assert.Equal(koini, Konstante.brojKoina);
		Assert.Contains("KupiConsumableInApp(PaketKoini3)", Player.NativeCalls);
		Assert.Contains("PustiVideoReklame(koini)", Player.NativeCalls);

		Komunikacija.SendMessage("KupioInApp", "PaketKoini3");
		Assert.Equal(koini += Konstante.dobitakCoinShop[4], Konstante.brojKoina);
		Assert.True(Dijalog(6).activeSelf && protok.rewardObjekti[0].activeSelf);
		Tap("ColectDugme");
		Player.Run(1.5f);
		Assert.False(Dijalog(6).activeSelf);
		Komunikacija.SendMessage("OdgledaoVideoReklame", "koini");
		Assert.Equal(koini + Konstante.dobitakCoinShop[1], PlayerPrefs.GetInt("brojKoina"));

		Konstante.shopIzFrizidera = true;
		Player.Key(KeyCode.Escape);
		Assert.True(Ekran(21).activeSelf);
		Assert.False(Ekran(22).activeSelf || Konstante.shopIzFrizidera);
		protok.UpaliShopZaCoins();
		Tap("xDugmeShop");
		Assert.True(Scene.LivingRoomShown());
		Assert.Equal(greske, Greske());
	}

	[Fact]
	public void PremiumChestIsPaidInDiamondsAndDealsItsCardsWithTheirIcons()
	{
		Launch.Returning();
		Prodavnice();
		int greske = Greske();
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
		Assert.Equal(2 + Konstante.dobitakDijmantiShop[4] - Konstante.paket1 + 7, Konstante.brojDijamanata);
		Assert.InRange(Konstante.brojKoina - koini - 300, 820, 1059);
		Assert.True(PlayerPrefs.HasKey("KupioPaket0"));

		var premium = Ekran(24).GetComponent<ShopZaPremiumEkran>();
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
		Assert.Equal(greske, Greske());
	}

	[Fact]
	public void SpecialOfferOpensFromLevelFiveForADayAndPaysOnTheNativeAnswer()
	{
		string folder = Launch.Returning();
		var level = GameObject.Find("LevelKontroler").GetComponent<LevelKontroler>();
		Konstante.level = 4;
		var misije = GameObject.Find("AchCounter").GetComponent<AchCounter>().spisakZadataka;
		while (misije.Length < 5) misije.Add(new AchCounter.Zadaci());
		level.PovecajPoene(500);
		Player.Run(3f);
		Assert.Equal(5, Konstante.level);
		Assert.True(Konstante.prikaziSpecial && level.specialOfferDugme.activeSelf);
		var kraj = DateTime.FromBinary(long.Parse(PlayerPrefs.GetString("VremeGasenjaSpecialOffera")));
		Assert.InRange((kraj - DateTime.Now).TotalHours, 23.9, 24);
		Launch.Quit();

		Assert.True(Launch.Start(folder));
		Assert.True(Dijalog(33).activeSelf);
		level = GameObject.Find("LevelKontroler").GetComponent<LevelKontroler>();
		Prodavnice();
		int greske = Greske(), dijamanti = Konstante.brojDijamanata;
		Tap("SpecialDijamantiDugme");
		Player.Run(1.5f);
		Assert.False(Dijalog(33).activeSelf);
		Assert.Contains("KupiConsumableInApp(SpecialOfferDijamanti)", Player.NativeCalls);
		Assert.Equal(dijamanti, Konstante.brojDijamanata);
		Komunikacija.SendMessage("KupioInApp", "SpecialOfferDijamanti");
		Assert.Equal(dijamanti + Konstante.dobitakDijmantiShop[0], Konstante.brojDijamanata);

		PlayerPrefs.SetString("VremeGasenjaSpecialOffera", DateTime.Now.AddSeconds(-1).ToBinary().ToString());
		Player.Pause(true);
		Player.Pause(false);
		Assert.False(Konstante.prikaziSpecial || level.specialOfferDugme.activeSelf);
		Assert.Equal(greske, Greske());
	}

	[Fact]
	public void ShareAndFollowOffersShowWhereTheAppIsInstalledAndPayOnce()
	{
		Launch.Returning();
		Komunikacija.SendMessage("PodesavamAkoImaInstalirane", "Facebook");
		Prodavnice();
		int greske = Greske(), koini = Konstante.brojKoina, dijamanti = Konstante.brojDijamanata;
		protok.UpaliShopZaCoins();
		var shop = Ekran(22).GetComponent<ShopZaCoinsEkran>();
		Assert.Equal("50", shop.brojKoinaSherovi[0].text);
		Tap("SheroviDugme");
		Assert.True(GameObject.Find("FaceBookShareDugme").activeSelf);
		Assert.Null(GameObject.Find("ShareTwitterDugme"));
		Tap("FaceBookShareDugme");
		Assert.Equal(koini + 50, Konstante.brojKoina);
		Assert.True(PlayerPrefs.HasKey("ponudaShare0"));
		Assert.Contains("RazneFunkcije(ShareSlikeFB, Engleski)", Player.NativeCalls);
		Player.Pause(true);
		Player.Pause(false);
		Assert.False(Dijalog(27).activeSelf || shop.sherovi.activeSelf);
		Assert.True(Ekran(22).activeSelf);

		protok.UpaliShopZaDijamante();
		Tap("LajkoviiDugme");
		Tap("LikeCompanyDugme");
		Assert.Equal(dijamanti + 5, Konstante.brojDijamanata);
		Assert.True(PlayerPrefs.HasKey("ponuda0"));
		Assert.Contains("RazneFunkcije(CallFBLikeCompany, Engleski)", Player.NativeCalls);

		SrediDugmice red = null;
		Player.Build(() =>
		{
			red = Scene.Add<SrediDugmice>("DugmiciDole");
			red.HudCamera = hud;
			red.DugmiciDole = Enumerable.Range(0, 5).Select(i => Scene.Obj("Dole" + i, red.transform).transform).ToArray();
		});
		Assert.Equal(new[] { true, false, false, true, true }, red.DugmiciDole.Select(d => d.gameObject.activeSelf));
		Assert.True(red.DugmiciDole[0].position.x < red.DugmiciDole[3].position.x && red.DugmiciDole[3].position.x < red.DugmiciDole[4].position.x);
		Assert.Equal(greske, Greske());
	}

	[Fact]
	public void NewsletterPostsToTheMailingListAndItsCoinsStay()
	{
		string fajl = Path.Combine(Launch.NewFolder(), "subscriptions.txt");
		using var server = new MailingList.MailingListServer(0, fajl);
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + server.Port);
		try
		{
			Launch.Returning();
			Prodavnice();
			int greske = Greske(), koini = Konstante.brojKoina;
			protok.UpaliSubscribeEkran();
			var forma = Ekran(19).GetComponent<EmailSubscription>();
			forma.nameField.text = "Ana";
			forma.emailField.text = "ana@";
			Tap("SendDugme");
			Assert.True(forma.errorEmail.activeSelf);
			forma.emailField.text = "ana@example.com";
			Tap("SendDugme");
			for (int i = 0; i < 500 && !Dijalog(20).activeSelf; i++) { Player.Step(); Thread.Sleep(10); }
			Assert.True(Dijalog(20).activeSelf);
			Assert.Equal(koini + 200, Konstante.brojKoina);
			GameObject.Find("CoinsKontroler").SetActive(false);
			Assert.Equal(koini + 200, PlayerPrefs.GetInt("brojKoina"));
			Assert.Equal("Ana\tana@example.com\tNEWSLETTER_LIST_ID_ENGLISH\n", File.ReadAllText(fajl));
			Assert.Equal(greske, Greske());
		}
		finally { Environment.SetEnvironmentVariable("http_proxy", null); }
	}
}
