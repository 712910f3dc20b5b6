// The host's scene 3, Flappy.
using UnityEngine;

public static partial class Scene
{
	/// <summary>Scene 3: the controller Kontrola with the bird Ptica (its collider MajmunCol ends the run on a
	/// pole or the ground), ten poles Bandera0..9 3.5 apart from x 9 (a gap of 3 around the pole's height),
	/// the ground, the HUD with its pause button, the pause menu (PauseScript), the revive screen and the end
	/// screen (KrajIgrice, leaderboard 3) with the loader back to scene 2.</summary>
	static void Flappy()
	{
		KameraZaIgru();
		var k = Add<Kontrola>("Kontrola");
		Transform t = k.transform;
		k.Ptica = Kol("Ptica", t, 0f, 0f, 0f, 0.6f);
		k.Ptica.AddComponent<Rigidbody>().isKinematic = true;
		k.Ptica.AddComponent<SudarPtice>();
		k.MajmunCol = k.Ptica.GetComponent<BoxCollider>();
		k.MajmunSlika = Obj("MajmunSlika", k.Ptica.transform);
		k.MajmunSlika.AddComponent<KriviSe>();
		k.Bandere = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			float x = 9f + 3.5f * i;
			k.Bandere[i] = Obj("Bandera" + i, t);
			k.Bandere[i].transform.position = new Vector3(x, 0f, 0f);
			Kol("BanderaGore", k.Bandere[i].transform, x, 6.5f, 0f).GetComponent<BoxCollider>().size = new Vector3(1f, 10f, 1f);
			Kol("BanderaDole", k.Bandere[i].transform, x, -6.5f, 0f).GetComponent<BoxCollider>().size = new Vector3(1f, 10f, 1f);
		}
		Kol("Zemlja", t, 490f, -4.75f, 0f).GetComponent<BoxCollider>().size = new Vector3(1000f, 0.5f, 1f);
		k.Bombone = Many("Bombona", 10, t);
		k.HUD = Obj("HUD", t);
		Kol("PauzaDugme", k.HUD.transform, -7f, 4f, 0f, 1f);   // behind the bird's start, out of its way
		var loader = LoaderZaIgru();
		var muzika = k.pozadinskaMuzika = Add<AudioSource>("Muzika", t);
		k.PauzaMeni = Obj("PauzaMeni", t, false);
		var pauza = k.PauzaMeni.AddComponent<PauseScript>();
		pauza.HUD = k.HUD;
		pauza.loader = loader;
		pauza.pozZvuk = muzika;
		DugmadIgrice(k.PauzaMeni.transform, 3f, "ResumeDugme", "RestartDugme", "ExitDugme", "HowToDugme", "SoundOnOffDugme");
		PauzaIgrice(k.PauzaMeni);
		k.KrajEkran = Obj("KrajEkran", t, false);
		var kraj = k.KrajEkran.AddComponent<KrajIgrice>();
		kraj.loader = loader;
		kraj.pozadinskiZvuk = muzika;
		kraj.KojaIgrica = 3;
		kraj.brojKoina = k.coinsWon = Add<TextMesh>("coinsWon", k.KrajEkran.transform);
		DugmadIgrice(k.KrajEkran.transform, 3f, "QuitDugme", "RestartDugme", "LeaderboardDugme", "DoubleCoinsDugme");
		k.revievEkran = Obj("revievEkran", t, false);
		k.revievEkran.AddComponent<ReviveEkranFlappy>();
		k.revievEkran.AddComponent<KontrolaPozadinskogZvuka>().pozadinskaMuz = muzika;
		DugmadIgrice(k.revievEkran.transform, 3f, "YesDugme", "NoDugme");
		Inspektor.FillScene();
	}
}
