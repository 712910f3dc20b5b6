// The host's scenes: what the Unity scenes and the inspector would hold, built as plain objects for the
// game's scripts. Scenes 0, 1 and the core of scene 2 are here; each part of the game adds its rooms,
// screens, dialogs, prefabs and mini-game scenes from its own file. Fields the inspector would set are
// filled by Inspektor.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static partial class Scene
{
	public const int Rooms = 13, Screens = 27, Dialogs = 34;

	public static void Register()
	{
		Player.Scenes[0] = Scene0;
		Player.Scenes[1] = Scene1;
		Player.Scenes[2] = Scene2;
		RegistrujKuhinju();
		RegistrujNegu();
		RegistrujProdavnice();
		RegistrujMiniIgre();
		RegistrujMiniIgre2();
	}

	/// <summary>True when scene 2 shows the living room (room 0 of the 3D rooms and the HUD).</summary>
	public static bool LivingRoomShown()
	{
		GameObject soba = GameObject.Find("Soba3D0"), hud = GameObject.Find("Hud0");
		return Application.loadedLevel == 2 && soba != null && hud != null && Konstante.kojaSoba == 0;
	}

	// Scene 0: the start. Komunikacija, Google Play, the mission counter with its banner, the save control and the loader.
	static void Scene0()
	{
		var kom = Add<Komunikacija>("Komunikacija");
		kom.xmlObjekat = Obj("xmlObjekat", null, false);
		kom.xmlObjekat.AddComponent<xmlParser>();
		kom.loader = Obj("Loader", null, false);
		kom.loader.AddComponent<LoaderMiniIgre>();
		Add<GPlaySkripta>("GooglePlay").kom = kom;
		var ach = Add<AchCounter>("AchCounter");
		Misije(ach);
		Add<Animator>("MisijeNotifikacija", ach.transform);   // the mission-done banner, kept into scene 2 with its counter
		Add<SaveLoadControll>("SaveGame");
		Inspektor.FillScene();
	}

	// Scene 1: the in-between loader.
	static void Scene1()
	{
		Add<MedjuScenaLoader>("MedjuScenaLoader");
		Inspektor.FillScene();
	}

	// Scene 2: the main game. Controllers, cameras, the rooms (room 0 is the living room), the HUDs,
	// the fullscreen screens and the dialogs.
	static void Scene2()
	{
		var kamera = Add<Camera>("Main Camera");
		kamera.tag = "MainCamera";
		var hudKamera = Add<Camera>("HudKamera");
		hudKamera.orthographic = true;
		hudKamera.transform.position = new Vector3(HudX, 0f, 0f);   // the HUD is kept apart from the 3D rooms
		mesto = 0;

		var protok = Add<KontrolaProtokaKrozEkrane>("KontrolaProtokaKrozEkrane");
		Transform t = protok.transform;
		var ekrani3d = Add<KontrolaEkrana3D>("KontrolaEkrana3D", t);
		ekrani3d.sve3D = Obj("Sve3D", t);
		ekrani3d.sobe3D = Many("Soba3D", Rooms, ekrani3d.sve3D.transform);
		protok.ZajednickoZaSobe = Obj("ZajednickoZaSobe", ekrani3d.sve3D.transform);
		var hud = Add<KontrolaEkranaHUD>("KontrolaEkranaHUD", t);
		hud.sobe2D = Many("Hud", Rooms, hud.transform);
		// One catalogue controller a room and one for dress-up; their catalogues are scene data.
		Katalog(Add<DecorDnevna>("DecorDnevna", t), "KonzolaSlike KonzolaGames Pod Prozor Tepih Zid");
		Katalog(Add<DecorKuhinja>("DecorKuhinja", t), "Elementi Frizideri Pod Prozor Stoljnak Zid");
		Katalog(Add<DecorKupatilo>("DecorKupatilo", t), "Lavaboi Kade Pod Prozor Tepih Zid");
		Katalog(Add<DecorSpavaca>("DecorSpavaca", t), "Lampe Kreveti Pod Prozor Tepih Zid Posteljina Orman Slike");
		Garderoba(Add<DressCharacter>("DressCharacter", t));
		var dnevna = hud.sobe2D[0].AddComponent<DnevnaSoba>();
		dnevna.Model = Obj("Model", protok.ZajednickoZaSobe.transform).transform;
		var avatar = Obj("Avatar", dnevna.Model);
		avatar.AddComponent<Animation>();
		Obj("Telo", Obj("Skala", avatar.transform).transform);
		// The pet's colliders: head, belly and eyes, in front of the main camera.
		Kol("GlavaKol", dnevna.Model, 0f, 0.5f, 3f, 0.3f);
		Kol("StomakKol", dnevna.Model, 0f, -0.5f, 3f, 0.3f);
		Kol("DesnoOkoKol", dnevna.Model, 0.4f, 0.9f, 3f, 0.3f);
		Kol("LevoOkoKol", dnevna.Model, -0.4f, 0.9f, 3f, 0.3f);
		Kol("KonzoleGames", ekrani3d.sobe3D[0].transform, 0.8f, -0.9f, 3f, 0.3f);
		Kol("Kanvasi", ekrani3d.sobe3D[0].transform, -0.8f, -0.9f, 3f, 0.3f);
		Dugmad(dnevna.transform, "KuhinjaSobaDugme", "KupatiloSobaDugme", "SpavacaSobaDugme", "SalonDugme", "DressUpDugme", "DecorDugme", "SlikanjeKameromDugme",
			"LevelDugme", "CoinsHolderDugme", "DijamantHolderDugme", "SettingsDugme", "MiniGamesDugme", "ShopCoinsDugme", "MisijeDugme", "DnevnaNagradaDugme",
			"ScreenshotDugme", "WatchVideosDugme", "RecordVideosDugme", "IgranjeDugme", "HodanjeDugme", "LetenjeDugme");
		dnevna.pointeri = Many("Pointer", 2, dnevna.transform);
		dnevna.pozProzora = Many("Prozor", 2, ekrani3d.sobe3D[0].transform);
		dnevna.OptionsDugme = Dugme("OptionsDugme", dnevna.transform);
		dnevna.OptionsDugme2 = Dugme("OptionsDugme2", dnevna.transform);
		var spavaca = hud.sobe2D[3].AddComponent<SpavacaSoba>();
		spavaca.Model = dnevna.Model;
		spavaca.pozProzora = Many("Prozor", 2, ekrani3d.sobe3D[3].transform);
		spavaca.OptionsDugme = Dugme("OptionsDugme", spavaca.transform);
		spavaca.OptionsDugme2 = Dugme("OptionsDugme2", spavaca.transform);
		Dugmad(spavaca.transform, "DnevnaSobaDugme", "KuhinjaSobaDugme", "KupatiloSobaDugme", "SalonDugme", "DressUpDugme", "DecorDugme", "SlikanjeKameromDugme",
			"LevelDugme", "CoinsHolderDugme", "DijamantHolderDugme", "SettingsDugme", "ShopCoinsDugme", "MisijeDugme", "DnevnaNagradaDugme", "ScreenshotDugme");
		var full = Add<KontrolaFullScreenEkrana>("KontrolaFullScreenEkrana", t);
		full.ekraniFullScreen = Many("Ekran", Screens, full.transform);
		full.ekraniFullScreen[0].name = "0SettingsEkran";
		full.ekraniFullScreen[4].name = "4MiniGamesEkran";
		var dijalozi = Add<KontrolaDijaloga>("KontrolaDijaloga", t);
		dijalozi.sve3D = ekrani3d.sve3D;
		dijalozi.dijaloziSvi = Many("Dijalog", Dialogs, dijalozi.transform);
		dijalozi.dijaloziSvi[2].name = "2ToTiredDialog";
		dijalozi.dijaloziSvi[27].name = "27.SharePonude";
		var bubbles = Add<KontrolaBubbles>("KontrolaBubbles", t);
		bubbles.bubbles = Many("Bubble", 9, bubbles.transform);
		var animacije = Add<KontrolaAnimacija>("KontrolaAnimacija", t);
		animacije.niz_animacija = new KontrolaAnimacija.Animacija[71];
		for (int i = 0; i < 71; i++)
			animacije.niz_animacija[i] = new KontrolaAnimacija.Animacija { brojka_animacije = i, ubrzanje_animacije = 1f, clip = new AnimationClip { name = "Animacija" + i }, blokirajKlik = i > 15 };
		var zvuci = Add<KontrolaZvuka>("KontrolaZvuka", t);
		zvuci.sviZvuci = new KontrolaZvuka.Zvuci[86];
		for (int i = 0; i < 86; i++)
			zvuci.sviZvuci[i] = new KontrolaZvuka.Zvuci { clip = Obj("Zvuk" + i, zvuci.transform).AddComponent<AudioSource>() };
		foreach (var zvuk in zvuci.sviZvuci) zvuk.clip.clip = new AudioClip();
		Add<LevelKontroler>("LevelKontroler", t);
		Add<CoinsKontroler>("CoinsKontroler");
		var nagrade = Add<KontrolaDnevnihNagrada>("KontrolaDnevnihNagrada", t);
		var misije = Add<KontrolaZadataka>("KontrolaZadatakaMisija", t);
		Add<xmlParserText>("xmlParserText", t);
		var energija = Add<KontrolaEnergija>("KontrolaEnergija", t);
		Add<KontrolaNotifikacija>("KontrolaNotifikacija", t);
		full.ekraniFullScreen[23].AddComponent<DialyRewardEkran>();
		protok.Tutorijal = Obj("Tutorijal", t, false);
		protok.rewardObjekti = Many("RewardIkonica", 2, t);
		var tutorijal = protok.Tutorijal.AddComponent<TutorijalGlavnaScena>();
		tutorijal.rukeTutorijal = Many("Ruka", 20, protok.Tutorijal.transform);
		tutorijal.blokeri2D = Many("Bloker2D", 17, protok.Tutorijal.transform);
		tutorijal.blokeri3D = Many("Bloker3D", 4, protok.Tutorijal.transform);
		// The parts below reach the rooms, screens, dialogs and controllers through the flow control.
		(protok.ekrani3d, protok.hudEkrani, protok.fullscreenEkrani, protok.dijalozi) = (ekrani3d, hud, full, dijalozi);
		(protok.animacije, protok.kontrolaNagrada, protok.kontrolaMisija) = (animacije, nagrade, misije);
		Kuhinja(protok);
		Nega(protok);
		Dekor(protok);
		Prodavnice(protok);
		Podesavanja(protok);
		MiniIgre(protok);
		Inspektor.FillScene();
		// A room's own button is the one whose bar shows that room's need.
		dnevna.stanjeDugmeta = energija.dnevnaDugme;
		spavaca.stanjeDugmeta = energija.spavacaDugme;
		hud.sobe2D[1].GetComponent<KuhinjaSoba>().stanjeDugmeta = energija.kuhinjaDugme;
	}

	/// <summary>The scene's mission list (scene 0's data, as many as the Misije table's entries): entry 0 the
	/// tutorial's own mission paying 5 diamonds, entry i a mission done once paying i+1.</summary>
	static void Misije(AchCounter ach)
	{
		ach.spisakZadataka = new AchCounter.ZadaciFinalno();
		ach.spisakZadataka.Add(new AchCounter.Zadaci { ime_zadatka = "Tutorijal", samoJedanZadatak = true, brojMisijaKojeTrebaIzvrsiti = 1, brojDijamanata = 5 });
		for (int i = 1; i < 102; i++)
			ach.spisakZadataka.Add(new AchCounter.Zadaci { ime_zadatka = "Misija" + i, xmlBrojZaImeMisije = i, samoJedanZadatak = true, brojMisijaKojeTrebaIzvrsiti = 1, brojDijamanata = i + 1 });
	}

	/// <summary>The x of the HUD camera: the HUD's buttons stand in front of it, away from the 3D rooms.</summary>
	public const float HudX = 1000f;
	static int mesto;

	/// <summary>A HUD button: a box collider on its own spot of a grid in front of the HUD camera, so no two
	/// buttons of the scene overlap. The grid fills the left and right sides of the landscape screen; the
	/// middle is left to the 3D rooms.</summary>
	public static GameObject Taster(string name, Transform parent, bool active = true)
	{
		var go = Obj(name, parent, active);
		int kolona = mesto % 24, red = mesto++ / 24;
		go.transform.position = new Vector3(HudX + (kolona < 12 ? -8.65f : 0.6f) + kolona * 0.35f, 4.75f - red * 0.35f, 5f);
		go.AddComponent<BoxCollider>().size = new Vector3(0.3f, 0.3f, 0.1f);
		return go;
	}

	public static void Dugmad(Transform parent, params string[] names)
	{
		foreach (string name in names) Taster(name, parent);
	}

	/// <summary>A 3D object with a box collider of side size at a world position.</summary>
	public static GameObject Kol(string name, Transform parent, float x, float y, float z, float size = 0.2f)
	{
		var go = Obj(name, parent);
		go.transform.position = new Vector3(x, y, z);
		go.AddComponent<BoxCollider>().size = new Vector3(size, size, size);
		return go;
	}

	/// <summary>A prefab template under its Resources path; a template never runs as a live object.</summary>
	public static GameObject Prefab(string path, string name)
	{
		var go = new GameObject(name);
		Player.Prefabs[path] = go;
		return go;
	}

	public static GameObject Obj(string name, Transform parent = null, bool active = true)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		else Inspektor.Roots.Add(go);
		go.SetActive(active);
		return go;
	}

	public static T Add<T>(string name, Transform parent = null) where T : Component
	{
		return Obj(name, parent).AddComponent<T>();
	}

	/// <summary>A HUD button whose press animation sits on its grandchild, as the options buttons hold it.</summary>
	public static GameObject Dugme(string name, Transform parent)
	{
		var dugme = Taster(name, parent);
		Obj("Grafika", Obj("Pivot", dugme.transform).transform).AddComponent<Animation>();
		return dugme;
	}

	/// <summary>count plain inactive objects named name0, name1, ...</summary>
	public static GameObject[] Many(string name, int count, Transform parent)
	{
		var list = new GameObject[count];
		for (int i = 0; i < count; i++) list[i] = Obj(name + i, parent, false);
		return list;
	}
}

/// <summary>
/// Does the inspector's part for a built scene: every serialized field of a script that the scene did
/// not set points at the scene's object of that type (the one named after the field, else one the scene
/// built itself) or at a new child object named after the field, as a scene would hold one there.
/// </summary>
public static class Inspektor
{
	/// <summary>The root objects of the scene being built.</summary>
	public static readonly List<GameObject> Roots = new List<GameObject>();

	public static void FillScene()
	{
		var all = new List<Component>();
		foreach (var go in Roots) if (go != null) Collect(go.transform, all);
		Roots.Clear();
		var made = new HashSet<Component>();
		for (int i = 0; i < all.Count; i++) if (all[i] is MonoBehaviour) Fill(all[i], all, made);
	}

	static void Collect(Transform t, List<Component> all)
	{
		all.AddRange(t.gameObject.GetComponents<Component>());
		for (int i = 0; i < t.childCount; i++) Collect(t.GetChild(i), all);
	}

	static void Fill(Component c, List<Component> all, HashSet<Component> made)
	{
		for (Type type = c.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
			foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
				if (!typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType) || f.GetValue(c) as UnityEngine.Object != null) continue;
				object value = Find(f.FieldType, f.Name, all, made) ?? Make(f.FieldType, f.Name, c.transform, all, made);
				if (value != null) f.SetValue(c, value);
			}
	}

	static object Find(Type type, string name, List<Component> all, HashSet<Component> made)
	{
		if (!typeof(MonoBehaviour).IsAssignableFrom(type) && type != typeof(Camera)) return null;
		bool hud = name.IndexOf("hud", StringComparison.OrdinalIgnoreCase) >= 0 || name.Contains("2D") || name.Contains("2d");
		Component first = null;
		foreach (var other in all)
			if (type.IsInstanceOfType(other))
			{
				if (string.Equals(other.name, name, StringComparison.OrdinalIgnoreCase)) return other;
				if (type == typeof(Camera) ? hud == ((Camera)other).orthographic : !made.Contains(other)) first ??= other;
			}
		return first;
	}

	static object Make(Type type, string name, Transform parent, List<Component> all, HashSet<Component> made)
	{
		if (type == typeof(GameObject)) return Scene.Obj(name, parent, false);
		if (type == typeof(Transform)) return Scene.Obj(name, parent).transform;
		if (typeof(Component).IsAssignableFrom(type))
		{
			var c = Scene.Obj(name, parent).AddComponent(type);
			made.Add(c);
			all.Add(c);
			return c;
		}
		if (type == typeof(Material)) return new Material();
		if (type == typeof(AnimationClip) || type == typeof(Texture2D) || type == typeof(Sprite) || type == typeof(AudioClip) || type == typeof(Font))
			return Resources.Load(name, type);
		return null;
	}
}
