// The host's scene 7, WatchOut.
using UnityEngine;

public static partial class Scene
{
	/// <summary>Scene 7: the tutorial (ObjasnjenjeWatch) that switches on Kontrola (KontrolaWatchOut); the two
	/// sides Levo and Desno, each with a big figure and a small one (TriggerMali hit by a "Veliki"), whose jump
	/// ends with the Hop event (ZavrshioSkok); SkriptaOpet at the edges; the effect, coin and stars; the HUD
	/// with its pause button, the pause menu, the revive and end screens (leaderboard 5, its coin number) with the
	/// loader; the texts.</summary>
	static void WatchOut()
	{
		KameraZaIgru();
		var k = Obj("Kontrola", null, false).AddComponent<KontrolaWatchOut>();
		Add<ObjasnjenjeWatch>("Objasnjenje").Kontrola = k.gameObject;
		k.Levo = Obj("Levo").transform;
		k.Desno = Obj("Desno").transform;
		k.Delovi = new GameObject[4];
		string[] imena = { "LevoVeliki", "LevoMali", "DesnoVeliki", "DesnoMali" };
		for (int i = 0; i < 4; i++)
		{
			var deo = k.Delovi[i] = Obj(imena[i], i < 2 ? k.Levo : k.Desno, i == 0 || i == 3);
			deo.AddComponent<Animation>();
			deo.AddComponent<ZavrshioSkok>();
			if (i == 0 || i == 2) deo.AddComponent<BoxCollider>();
			else OkidacIgrice("Mali", deo.transform, 0f, 0f).AddComponent<TriggerMali>();
		}
		k.Levo.position = new Vector3(-8f, 1f, 0f);
		k.Desno.position = new Vector3(8f, 1f, 0f);
		k.Levo1 = k.Delovi[0]; k.Levo2 = k.Delovi[1]; k.Desno1 = k.Delovi[2]; k.Desno2 = k.Delovi[3];
		OkidacIgrice("OpetLevo", null, -11f, 1f).AddComponent<SkriptaOpet>();
		OkidacIgrice("OpetDesno", null, 11f, 1f).AddComponent<SkriptaOpet>();
		Obj("Efekat", Add<PustiEfekat>("PustiEfekat").transform, false);
		k.novcic = Obj("Novcic", null, false);
		Obj("Zvezda", k.novcic.transform);
		k.zvezdice = Player.Prefabs["WatchOut/Zvezdice"];
		k.HUD = Obj("HUD");
		Kol("PauzaDugme", k.HUD.transform, -7f, 4f, 0f, 1f);
		var loader = LoaderZaIgru();
		k.PauzaEkran = Obj("PauzaEkran", null, false);
		var pauza = k.PauzaEkran.AddComponent<PauseScript>();
		pauza.HUD = k.HUD;
		pauza.loader = loader;
		DugmadIgrice(k.PauzaEkran.transform, 3f, "ResumeDugme", "RestartDugme", "ExitDugme", "HowToDugme", "SoundOnOffDugme");
		PauzaIgrice(k.PauzaEkran);
		k.revievEkran = Obj("revievEkran", null, false);
		k.revievEkran.AddComponent<ReviveEkranWatchOut>();
		DugmadIgrice(k.revievEkran.transform, 3f, "YesDugme", "NoDugme");
		k.KrajEkran = Obj("KrajEkran", null, false);
		var kraj = k.KrajEkran.AddComponent<KrajIgrice>();
		kraj.loader = loader;
		kraj.KojaIgrica = 5;
		kraj.brojKoina = k.BrojkaCoinsFinal = Add<TextMesh>("BrojkaCoinsFinal", k.KrajEkran.transform);
		DugmadIgrice(k.KrajEkran.transform, 3f, "QuitDugme", "RestartDugme", "LeaderboardDugme", "DoubleCoinsDugme");
		Add<XMLWatchOut>("XMLWatchOut").Tekstovi = NatpisiZaIgru(null, 11);
		Inspektor.FillScene();
	}

	/// <summary>A trigger body: a trigger box with a kinematic rigidbody.</summary>
	static GameObject OkidacIgrice(string name, Transform parent, float x, float y)
	{
		var go = Kol(name, parent, x, y, 0f, 1f);
		go.GetComponent<BoxCollider>().isTrigger = true;
		go.AddComponent<Rigidbody>().isKinematic = true;
		return go;
	}
}
