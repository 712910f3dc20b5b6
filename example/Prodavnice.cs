// The host's part of scene 2 for the shops, offers, level, daily reward and mission screens and dialogs.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scene
{
	static void RegistrujProdavnice()
	{
		KartaSablon("Karte/CardsWrap");
		KartaSablon("Karte/CardsWrapShop");
		// A mission button is a UI element: its template holds a RectTransform.
		var dugme = new GameObject("DugmeMisije", typeof(RectTransform));
		Player.Prefabs["Misije/DugmeMisije"] = dugme;
		var podesi = dugme.AddComponent<PodesiDugmeZaMisije>();
		dugme.AddComponent<PodesiGrafikuDugmeta>();
		dugme.AddComponent<Animator>();
		podesi.grafikaNijeUzetaNagrada = Obj("SpremnaNagrada", dugme.transform, false);
		podesi.collectDugme = Obj("CollectDugme", podesi.grafikaNijeUzetaNagrada.transform);
		podesi.collectDugme.AddComponent<BoxCollider>().size = new Vector3(15f, 15f, 1f);
		Inspektor.Roots.Add(dugme);
		Inspektor.FillScene();
	}

	static void Prodavnice(KontrolaProtokaKrozEkrane protok)
	{
		GameObject[] e = protok.fullscreenEkrani.ekraniFullScreen, d = protok.dijalozi.dijaloziSvi;
		Transform[] hud = Array.ConvertAll(protok.hudEkrani.sobe2D, s => s.transform);
		// Script T on a screen or dialog slot, with its buttons and, where it sizes a dialog frame, the frame.
		var skripte = new List<MonoBehaviour>();
		T Slot<T>(GameObject slot, string dugmad) where T : MonoBehaviour
		{
			var s = slot.AddComponent<T>();
			Dugmad(slot.transform, dugmad.Split(' '));
			if (typeof(T).GetField("podesavanjeEkran") != null) Set(s, "podesavanjeEkran", Okvir(slot.transform, "podesavanjeEkran"));
			skripte.Add(s);
			return s;
		}

		// The shops: coins 22, diamonds 6, premium 24 (its chest screen with four chests) and the dialogs they open.
		const string kupovina = "xDugmeShop DiamondsDugme PremiumDugme CoinsDugme SpecialOfferDugme WatchDugme PaketDijamnti1Dugme PaketDijamnti2Dugme PaketDijamnti3Dugme PaketDijamnti4Dugme PaketDijamnti5Dugme";
		Prodavnica(Slot<ShopZaCoinsEkran>(e[22], kupovina));
		Prodavnica(Slot<ShopZaDijmanteEkran>(e[6], kupovina + " FreeDiamondsDugme"));
		var premium = Slot<ShopZaPremiumEkran>(e[24], "xDugmeShopPremium DiamondsDugme CoinsDugme Paket0Dugme Paket1Dugme Paket2Dugme Paket3Dugme");
		premium.DodatniEkran = Obj("DodatniEkran", premium.transform, false);
		Taster("ChestAnimDugme", premium.DodatniEkran.transform);
		premium.kovcezi = Many("Kovceg", 4, premium.DodatniEkran.transform);
		foreach (var kovceg in premium.kovcezi) Add<Animator>("Animacija", kovceg.transform);
		Slot<PremiumKupovinaDijalog>(d[31], "xDugmePremiumDijalog KupiDugme").paketi = Many("Paket", 4, d[31].transform);
		Slot<RewardDijalog>(d[6], "xDugmeRewardDijalog ColectDugme");
		Slot<NotEnoughCoinsDijalog>(d[3], "xDugmeNotEnough GoDugme");
		Slot<WatchVideoForCoins>(d[5], "xDugmeWatchVideoForCoins WatchDugme");
		Slot<VolumeAndoridDijalog>(d[8], "OkDugme xDugmeVolume");
		Slot<PosleKupovineDIjalog>(d[19], "xDugmePosleKupovine OKDugme");
		Slot<SpecialOfferDijalog>(d[33], "xDugmeSpecialDijalog SpecialDijamantiDugme");
		Slot<EmailSubscription>(e[19], "xDugmeSubscribe NameDugme EmailDugme SendDugme");
		Slot<SubscribeDijalog>(d[20], "xDugmeSubscribeDijalog OKDugme");
		var share = Slot<SharePonude>(d[27], "xDugmeSharePonude");
		Ponude(share, share.sorter, "FaceBookShareDugme InstagramShareDugme ShareTwitterDugme DefaultShareDugme InviteDugme", "ImaFacebook ImaInstagram ImaTwitter DefaultShare GoogleInvite");
		var follow = Slot<FollowPonude>(d[26], "xDugmeFollowPonude");
		Ponude(follow, follow.sorter, "LikeCompanyDugme LikePageDugme FollowTwitterDugme FollowVKDugme FollowViberDugme FollowYouTubeDugme SubscribeDugme",
			"ImaFacebook ImaFacebook ImaTwitter ImaVK ImaViber ImaYoutube DefaultShare");
		// The share buttons' row, laid out by the installed apps.
		PrazniNizovi(Add<SrediDugmice>("DugmiciDole", share.transform), 5);

		// Levels: the level-up screen 2 (its three unlocked items are buttons), the info screen 3, the thanks dialog 28.
		e[2].name = "2LevelUpEkran";
		var levelUp = Slot<LevelUpEkran>(e[2], "DaljeDugme");
		var items = e[2].AddComponent<ItemsControllScript>();
		levelUp.dugmiciElementi = new ElementsToUnlockInterface[3];
		for (int i = 0; i < 3; i++)
		{
			levelUp.dugmiciElementi[i] = Taster("Unlocked" + (i + 1), e[2].transform).AddComponent<ElementsToUnlockInterface>();
			levelUp.dugmiciElementi[i].icons = Many("Ikona", 31, levelUp.dugmiciElementi[i].transform);
		}
		(items.levelUpItem0, items.levelUpItem1, items.levelUpItem2) = (levelUp.dugmiciElementi[0].gameObject, levelUp.dugmiciElementi[1].gameObject, levelUp.dugmiciElementi[2].gameObject);
		Slot<LevelInfoEkran>(e[3], "IzaberiImeDugme xDugmeLevelInfo");
		Slot<ThanksDijalog>(d[28], "xDugmeThanksDijalog ThanksDugme");

		// Daily rewards: the reward tables, the calendar's days on screen 23's scroll, its three chests, the cards'
		// holder and the living room's reward button.
		var nagrade = protok.kontrolaNagrada;
		TabelaNagrada(nagrade);
		var dnevne = e[23].GetComponent<DialyRewardEkran>();
		skripte.Add(dnevne);
		Dugmad(e[23].transform, "ClaimDugme", "CloseDugmeDnevneNagrade");
		dnevne.rectScroll = SkrolUI(e[23].transform);
		nagrade.slajder = dnevne.rectScroll.content;
		for (int i = 0; i < 30; i++) Many("Stanje", 5, Add<DugmeZadatak>("Dan" + i, nagrade.slajder).transform);
		dnevne.animatorHolder = Obj("Kovcezi", e[23].transform).transform;
		nagrade.kovcezi = Many("Kovceg", 3, dnevne.animatorHolder);
		foreach (var kovceg in nagrade.kovcezi) Add<Animator>("Animacija", kovceg.transform);
		dnevne.holderKarte = nagrade.holderKarte = Obj("HolderKarte", e[23].transform).transform;
		nagrade.DugmeNagrade = PoImenu(hud[0], "DnevnaNagradaDugme");
		nagrade.DugmeNagrade.AddComponent<Animator>();

		// Missions: screen 20, the buttons' place in front of the HUD camera (UI units, 1/50 of a world unit), and
		// the mark of uncollected missions on the living room's and the bedroom's MisijeDugme.
		var misije = protok.kontrolaMisija;
		Slot<MisijaEkran>(e[20], "CloseDugme xDugmeMisije ClickReklama");
		misije.sliderHolder = Obj("Misije", e[20].transform).transform;
		misije.sliderHolder.position = new Vector3(HudX - 2f, 1.5f, 5f);
		misije.sliderHolder.localScale = Vector3.one * 0.02f;
		misije.brojNeSakupljenihMisija = new[] { Obj("MisijeZnak", PoImenu(hud[0], "MisijeDugme").transform, false), Obj("MisijeZnak", PoImenu(hud[3], "MisijeDugme").transform, false) };

		// The scripts' other arrays of scene objects: three new children each (the diamond shop shows three video buttons).
		foreach (var s in skripte) PrazniNizovi(s, 3);
	}

	/// <summary>A coin or diamond shop's own parts: the share and follow offer groups with their buttons, the
	/// left-edge markers and the scroll.</summary>
	static void Prodavnica(MonoBehaviour shop)
	{
		Transform t = shop.transform;
		foreach (var (grupa, dugme) in new[] { ("sherovi", "SheroviDugme"), ("lajkovi", "LajkoviiDugme") })
		{
			var go = Obj(grupa, t, false);
			Taster(dugme, go.transform);
			Set(shop, grupa, go);
		}
		Set(shop, "levoShop", Add<SveLevoZaShop>("levoShop", t).gameObject);
		Set(shop, "levoShopSpecial", Add<SveLevoZaShop>("levoShopSpecial", t).gameObject);
		Set(shop, "rectScroll", SkrolUI(t));
	}

	/// <summary>The offer rows of a share or follow dialog (scene data): one button each, offered where its app's
	/// key is set, paying 50 coins or 5 diamonds; the places they are laid out in stand in front of the HUD camera;
	/// the scroll.</summary>
	static void Ponude(MonoBehaviour dijalog, object sorter, string imena, string kljucevi)
	{
		string[] ime = imena.Split(' '), kljuc = kljucevi.Split(' ');
		Type tip = sorter.GetType().BaseType.GetGenericArguments()[0];
		var mesta = Obj("Mesta", dijalog.transform);
		mesta.transform.position = new Vector3(HudX, 0f, 5f);
		Transform[] ponude = new Transform[ime.Length], mesto = new Transform[ime.Length];
		for (int i = 0; i < ime.Length; i++)
		{
			ponude[i] = Taster(ime[i], dijalog.transform).transform;
			mesto[i] = Obj("Mesto" + i, mesta.transform).transform;
			object s = Activator.CreateInstance(tip);
			Set(s, "ime_Elementa", ime[i]); Set(s, "RedniBroj", i); Set(s, "vrednostNovcici", 50); Set(s, "vrednostDijmanti", 5); Set(s, "kljucZaApp", kljuc[i]);
			Set(s, "vrednostTXT", Add<Text>("Vrednost", ponude[i])); Set(s, "vrednostIzaTXT", Add<Text>("VrednostIza", ponude[i]));
			Set(s, "icoCoin", Obj("Koin", ponude[i])); Set(s, "icoDijamant", Obj("Dijamant", ponude[i]));
			sorter.GetType().GetMethod("Add").Invoke(sorter, new[] { s });
		}
		Set(dijalog, "sveponude", ponude);
		Set(dijalog, "holderiZaPonude", mesto);
		Set(dijalog, "rectScroll", SkrolUI(dijalog.transform));
	}

	/// <summary>The reward tables (scene data): the calendar's days 0-29, day i paying (i+1)*100 coins, day 0 also
	/// 3 diamonds, the living room's item 0/1 and 3 drinks of kind 2; the premium chests 30-33, each 300 coins and
	/// 7 diamonds; the keys of the food counts.</summary>
	static void TabelaNagrada(KontrolaDnevnihNagrada n)
	{
		n.spisakNagrada = new KontrolaDnevnihNagrada.NagradeFinalno();
		for (int dan = 0; dan < 34; dan++)
		{
			var karte = new List<KontrolaDnevnihNagrada.Karta> { new KontrolaDnevnihNagrada.Karta { imeKarte = "Koini", brojNovcica = dan < 30 ? (dan + 1) * 100 : 300 } };
			if (dan == 0 || dan >= 30)
				karte.Add(new KontrolaDnevnihNagrada.Karta { imeKarte = "Dijamanti", tipKarte = KontrolaDnevnihNagrada.TipKarte.Dijmanat, brojDijamanta = dan == 0 ? 3 : 7 });
			if (dan == 0)
			{
				karte.Add(new KontrolaDnevnihNagrada.Karta { imeKarte = "Item", tipKarte = KontrolaDnevnihNagrada.TipKarte.Item,
					itemi = new[] { new KontrolaDnevnihNagrada.Items { kojaSoba = KontrolaDnevnihNagrada.Soba.dnevna, brojItema = 1, ikonicaItemi = 2 } } });
				karte.Add(new KontrolaDnevnihNagrada.Karta { imeKarte = "Hrana", tipKarte = KontrolaDnevnihNagrada.TipKarte.Hrana,
					hrane = new KontrolaDnevnihNagrada.TipoviHrane { kojaHrana = KontrolaDnevnihNagrada.TipHrane.Drinks, redBrojHrane = 2, kolicinaHrane = 3, ikonicaHrana = 1 } });
			}
			n.spisakNagrada.Add(new KontrolaDnevnihNagrada.Nagrade { kojiDan = (dan < 30 ? "Dan" : "Kovceg") + dan, sveKarte = karte.ToArray() });
		}
		n.KljuceviZaHrane = new[] { "brojHranaDrinks", "brojHranaFast", "brojHranaFruits", "brojHranaMeals", "brojHranaSweet", "brojHranaVeggies" };
	}

	/// <summary>A reward card template: its animated frame three levels down (Karta/Okvir/Animacija), the coin and
	/// diamond icons, the amount, four food and four item icons (hidden until a card shows one).</summary>
	static void KartaSablon(string path)
	{
		var karta = Prefab(path, path.Substring(6));
		Obj("Animacija", Obj("Okvir", Obj("Karta", karta.transform).transform).transform).AddComponent<Animator>();
		var podesi = karta.AddComponent<PodesiKartu>();
		podesi.ikoniceHrane = Many("Hrana", 4, karta.transform);
		podesi.ikoniceItemi = Many("Item", 4, karta.transform);
		Inspektor.Roots.Add(karta);
		Inspektor.FillScene();
	}

	/// <summary>A UI scroll view (RectTransforms) with its content.</summary>
	static ScrollRect SkrolUI(Transform parent)
	{
		var skrol = new GameObject("rectScroll", typeof(RectTransform)).AddComponent<ScrollRect>();
		skrol.transform.parent = parent;
		skrol.content = (RectTransform)new GameObject("content", typeof(RectTransform)).transform;
		skrol.content.parent = skrol.transform;
		return skrol;
	}

	/// <summary>The child of t named ime.</summary>
	static GameObject PoImenu(Transform t, string ime)
	{
		for (int i = 0; i < t.childCount; i++)
			if (t.GetChild(i).name == ime) return t.GetChild(i).gameObject;
		return null;
	}

	/// <summary>n new children, named after the field, in each empty array of scene objects of a script.</summary>
	static void PrazniNizovi(MonoBehaviour s, int n)
	{
		foreach (var f in s.GetType().GetFields())
		{
			Type e = f.FieldType.GetElementType();
			if (e == null || !typeof(UnityEngine.Object).IsAssignableFrom(e) || f.GetValue(s) is Array a && a.Length > 0) continue;
			var niz = Array.CreateInstance(e, n);
			for (int i = 0; i < n; i++)
			{
				if (e == typeof(AnimationClip)) { niz.SetValue(new AnimationClip(), i); continue; }
				var go = Obj(f.Name + i, s.transform);
				niz.SetValue(e == typeof(GameObject) ? go : e == typeof(Transform) ? go.transform : go.AddComponent(e), i);
			}
			f.SetValue(s, niz);
		}
	}
}
