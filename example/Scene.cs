// The host's scenes: what the Unity scenes 0, 1 and 2 and the inspector would hold, built as plain
// objects for the game's scripts. Fields the inspector would set are filled by Inspektor.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Scene
{
	public const int Rooms = 13, Screens = 25, Dialogs = 34;

	public static void Register()
	{
		Player.Scenes[0] = Scene0;
		Player.Scenes[1] = Scene1;
		Player.Scenes[2] = Scene2;
	}

	/// <summary>True when scene 2 shows the living room (room 0 of the 3D rooms and the HUD).</summary>
	public static bool LivingRoomShown()
	{
		GameObject soba = GameObject.Find("Soba3D0"), hud = GameObject.Find("Hud0");
		return Application.loadedLevel == 2 && soba != null && hud != null && Konstante.kojaSoba == 0;
	}

	// Scene 0: the start. Komunikacija, Google Play, the mission counter, the save control and the loader.
	static void Scene0()
	{
		var kom = Add<Komunikacija>("Komunikacija");
		kom.xmlObjekat = Obj("xmlObjekat", null, false);
		kom.xmlObjekat.AddComponent<xmlParser>();
		kom.loader = Obj("Loader", null, false);
		kom.loader.AddComponent<LoaderMiniIgre>();
		Add<GPlaySkripta>("GooglePlay").kom = kom;
		Add<AchCounter>("AchCounter");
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

		var protok = Add<KontrolaProtokaKrozEkrane>("KontrolaProtokaKrozEkrane");
		Transform t = protok.transform;
		var ekrani3d = Add<KontrolaEkrana3D>("KontrolaEkrana3D", t);
		ekrani3d.sve3D = Obj("Sve3D", t);
		ekrani3d.sobe3D = Many("Soba3D", Rooms, ekrani3d.sve3D.transform);
		protok.ZajednickoZaSobe = Obj("ZajednickoZaSobe", ekrani3d.sve3D.transform);
		var hud = Add<KontrolaEkranaHUD>("KontrolaEkranaHUD", t);
		hud.sobe2D = Many("Hud", Rooms, hud.transform);
		// One catalogue controller a room and one for dress-up; their catalogues are scene data.
		Add<DecorDnevna>("DecorDnevna", t);
		Add<DecorKuhinja>("DecorKuhinja", t);
		Add<DecorKupatilo>("DecorKupatilo", t);
		Add<DecorSpavaca>("DecorSpavaca", t);
		Add<DressCharacter>("DressCharacter", t);
		var dnevna = hud.sobe2D[0].AddComponent<DnevnaSoba>();
		dnevna.Model = Obj("Model", protok.ZajednickoZaSobe.transform).transform;
		Obj("Telo", Obj("Skala", Obj("Avatar", dnevna.Model).transform).transform);
		dnevna.pointeri = Many("Pointer", 2, dnevna.transform);
		dnevna.pozProzora = Many("Prozor", 2, ekrani3d.sobe3D[0].transform);
		dnevna.OptionsDugme = Dugme("OptionsDugme", dnevna.transform);
		dnevna.OptionsDugme2 = Dugme("OptionsDugme2", dnevna.transform);
		var spavaca = hud.sobe2D[3].AddComponent<SpavacaSoba>();
		spavaca.Model = dnevna.Model;
		spavaca.pozProzora = Many("Prozor", 2, ekrani3d.sobe3D[3].transform);
		spavaca.OptionsDugme = Dugme("OptionsDugme", spavaca.transform);
		spavaca.OptionsDugme2 = Dugme("OptionsDugme2", spavaca.transform);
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
		Add<LevelKontroler>("LevelKontroler", t);
		Add<CoinsKontroler>("CoinsKontroler");
		Add<KontrolaDnevnihNagrada>("KontrolaDnevnihNagrada", t);
		Add<KontrolaZadataka>("KontrolaZadatakaMisija", t);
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
		Inspektor.FillScene();
		// A room's own button is the one whose bar shows that room's need.
		dnevna.stanjeDugmeta = energija.dnevnaDugme;
		spavaca.stanjeDugmeta = energija.spavacaDugme;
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
		var dugme = Obj(name, parent);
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
