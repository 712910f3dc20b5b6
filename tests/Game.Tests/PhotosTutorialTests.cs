using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Notifications, photos and sharing, the tutorial.
public class PhotosTutorialTests
{
	// The first time the game goes to the background after a launch it schedules the soonest need
	// and the fixed reminders with their texts from the Notifikacije table; with notifications off none,
	// and the launch cancels the old.
	[Fact]
	public void LeavingTheGameSchedulesTheNeedAndTheFixedReminders()
	{
		string folder = Launch.Returning();
		Player.NativeCalls.Clear();
		Player.Pause(true);
		var zakazane = Player.NativeCalls.Where(c => c.StartsWith("NotifikacijaStandardna(")).ToList();
		Assert.Contains("BrisiSveNotifikacije(sss)", Player.NativeCalls);
		Assert.Equal(new[] { "115", "108", "107" }, zakazane.Select(c => c.Split(", ")[1]).Where(id => id != "113"));   // 113: only when sleepy
		Assert.StartsWith("NotifikacijaStandardna(Your pet needs the toilet!, 115, ", zakazane[0]);
		Assert.Contains("NotifikacijaStandardna(Your pet misses you!, 108, 604800)", zakazane);
		Assert.Contains(zakazane, c => c.StartsWith("NotifikacijaStandardna(It's bedtime for your pet!, 107, "));

		PlayerPrefs.SetInt("NotificationOn", 2);
		Launch.Quit();
		Assert.True(Launch.Start(folder));
		Assert.Contains("BrisiSveNotifikacije(sss)", Player.NativeCalls);
		Player.Pause(true);
		Assert.DoesNotContain(Player.NativeCalls, c => c.StartsWith("NotifikacijaStandardna"));
		Launch.NoErrors();
	}

	// The camera room shows the stand-in webcam, Done takes the photo and opens the share
	// screen; each share stamps the watermark into the PNG and calls the native share; browse and
	// delete until no photo is left.
	[Fact]
	public void CameraPhotoIsSharedWithTheWatermarkBrowsedAndDeleted()
	{
		string folder = Launch.Returning();
		var protok = GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>();
		int log = Player.Log.Count;
		// The watermark's art, blank in the start, is painted red so its stamp shows.
		var watermark = GameObject.Find("Komunikacija").GetComponent<Komunikacija>().watermark;
		for (int i = 0; i < 4; i++) watermark.SetPixel(i % 2, i / 2, Color.red);
		GameObject ekran = protok.fullscreenEkrani.ekraniFullScreen[7], hud = protok.hudEkrani.sobe2D[11];
		var kamera = hud.GetComponent<SlikanjeSaKameru>();
		string foto1 = Path.Combine(folder, "MyVirtualPet", "Photo01.png"), foto2 = Path.Combine(folder, "MyVirtualPet", "Photo02.png");

		Tapni("SlikanjeKameromDugme");
		Player.Run(0.5f);
		Assert.True(hud.activeSelf);
		Assert.True(((WebCamTexture)kamera.Slika.mainTexture).isPlaying);
		Assert.True(kamera.SlikaPrava.activeSelf);
		Assert.False(kamera.switchCameraDugme.activeSelf);   // one stand-in camera: nothing to switch to
		Tapni("DonePhotoDugme");
		Player.Run(1f);
		Assert.True(File.Exists(foto1));
		Assert.True(ekran.activeSelf);
		Assert.False(hud.activeSelf);
		Assert.Contains("OsveziGaleriju(" + Application.persistentDataPath + "/MyVirtualPet/Photo01.png)", Player.NativeCalls);

		string[] dugmeZaShare = { "FaceDugme", "TwitterDugme", "InstagramDugme", "TumblrDugme", "DefaultDugme" };
		string[] nativeShare = { "ShareSlikeFB(", "ShareSlikeTW(", "ShareSlikeIN(", "ShareSlikeTU(", "DefaultShareSlike(" };
		for (int i = 0; i < dugmeZaShare.Length; i++)
		{
			File.WriteAllBytes(foto1, new Texture2D(Screen.width, Screen.height).EncodeToPNG());   // the photo as taken
			Tapni(dugmeZaShare[i]);
			Player.Run(0.6f);
			Assert.Contains(Player.NativeCalls, c => c.StartsWith(nativeShare[i]) && c.Contains("Photo01.png"));
			var slika = new Texture2D(2, 2);
			slika.LoadImage(File.ReadAllBytes(foto1));
			Assert.Equal(Color.red, slika.GetPixel(slika.width - 1, 0));
			Assert.Equal(Color.red, slika.GetPixel(slika.width - 2, 1));
			Assert.NotEqual(Color.red, slika.GetPixel(slika.width - 3, 2));
		}

		Tapni("xDugmeShareSlike");
		Assert.True(GameObject.Find("Soba3D0") != null && !ekran.activeSelf);
		Tapni("SlikanjeKameromDugme");
		Player.Run(0.5f);
		Tapni("DonePhotoDugme");
		Player.Run(1f);
		Assert.True(File.Exists(foto2));
		Tapni("StrelicaLevoDugme");   // back to the first photo
		Tapni("DeleteDugme");
		Assert.False(File.Exists(foto1));
		Assert.True(File.Exists(foto2));
		Assert.True(ekran.activeSelf);
		Tapni("DeleteDugme");
		Assert.False(File.Exists(foto2));
		Assert.False(ekran.activeSelf);   // no photo left: back to the living room
		Assert.True(GameObject.Find("Soba3D0") != null);
		Launch.NoErrors(log);
	}

	// The first launch walks the tutorial's 27 steps through the rooms, each step showing its
	// hand, blockers and bubble, and ends with the bonus, the tutorial's mission and the mini games.
	[Fact]
	public void FirstLaunchWalksTheTutorialThroughTheRoomsToTheBonus()
	{
		Assert.True(Launch.Start(Launch.NewFolder()));
		var tut = TutorijalGlavnaScena.tutorijalGlavnaSkripta;
		var protok = GameObject.Find("KontrolaProtokaKrozEkrane").GetComponent<KontrolaProtokaKrozEkrane>();
		Action<int, int, int, int> stanje = (ruka, blok2D, blok3D, bubble) => Assert.Equal((ruka, blok2D, blok3D, bubble),
			(Array.FindIndex(tut.rukeTutorijal, o => o.activeSelf), Array.FindIndex(tut.blokeri2D, o => o.activeSelf),
			Array.FindIndex(tut.blokeri3D, o => o.activeSelf), Array.FindIndex(protok.kontrolaBubbles.bubbles, o => o.activeSelf)));
		var kamera = Camera.main;
		Action<string> tapni3D = ime => Player.Tap(kamera, GameObject.Find(ime));
		stanje(0, 0, 1, 0);

		// The living room: a finger held on the pet's stomach pets it; then to the kitchen.
		Vector3 s = kamera.WorldToScreenPoint(GameObject.Find("StomakKol").transform.position);
		Player.Press(new Vector3(s.x, s.y, 0f));
		Player.Run(1.5f);
		Player.Release(new Vector3(s.x, s.y, 0f));
		Player.Step();
		stanje(1, 1, -1, 1);
		Tapni("KuhinjaSobaDugme");
		stanje(2, 2, -1, -1);
		// The kitchen: the food on the plate dragged to the mouth; then to the bathroom and its toilet.
		Vegla(GameObject.Find("HranaFast1"), GameObject.Find("Usta"));
		stanje(3, 3, -1, 2);
		Tapni("KupatiloSobaDugme");
		stanje(4, 0, 2, -1);
		tapni3D("Vrata");
		stanje(-1, 0, 0, -1);
		Player.Run(12f);
		stanje(-1, 0, 0, 4);
		Player.Run(3f);
		stanje(5, 4, 0, 5);
		// Dress-up: the boys' costumes, buy, close (back to the bathroom); then to the bedroom.
		Tapni("DressUpDugme");
		stanje(6, 5, 0, -1);
		var dressUp = protok.hudEkrani.sobe2D[6].GetComponent<DressUpSoba>();
		Player.Tap(HudKamera(), dressUp.btn3_KostimiBoys.gameObject);
		stanje(7, 6, 0, -1);
		Player.Tap(HudKamera(), dressUp.btnSelect.gameObject);
		stanje(8, 7, 0, 6);
		Player.Tap(HudKamera(), dressUp.btnExit.gameObject);
		stanje(9, 8, 0, 7);
		Tapni("SpavacaSobaDugme");
		stanje(10, 0, -1, -1);
		// The bedroom: the lamp puts the pet to sleep; 2 diamonds do not pay the 12 to wake it.
		tapni3D("PLANES_Lampe");
		Player.Run(0.5f);
		stanje(11, 9, 0, -1);
		Assert.True(protok.dijalozi.dijaloziSvi[25].activeSelf);
		// The diamond shop: 20 free diamonds, close; the sleep dialog takes 12 and wakes the pet.
		Tapni("ShopDugme");
		stanje(12, 10, 0, -1);
		Tapni("FreeDiamondsDugme");
		stanje(13, 11, 0, -1);
		Tapni("xDugmeShop");
		stanje(14, 12, 0, -1);
		Assert.True(protok.dijalozi.dijaloziSvi[24].activeSelf);
		Tapni("DijamantDugme");
		Player.Run(3.5f);
		stanje(-1, 0, 0, -1);
		Assert.Equal(10, Konstante.brojDijamanata);
		Assert.Equal("ne", PlayerPrefs.GetString("OstavljenDaSpava"));
		// Level 2: the level-up screen; its tap opens the thanks dialog with the 500-coin bonus.
		Player.Run(3.5f);
		stanje(15, 13, 0, -1);
		Assert.Equal(2, PlayerPrefs.GetInt("TrenutniLevel"));
		Player.Run(4f);
		int koini = Konstante.brojKoina;
		Tapni("DaljeDugme");
		stanje(-1, -1, 0, -1);
		Assert.Equal(koini + 500, Konstante.brojKoina);
		Player.Key(KeyCode.Escape);   // ignored during the tutorial
		Player.Run(1f);
		Assert.True(protok.dijalozi.dijaloziSvi[28].activeSelf);
		Tapni("ThanksDugme");
		Player.Run(1f);
		stanje(16, 14, 0, -1);
		Assert.True(protok.ekrani3d.sobe3D[0].activeSelf);
		// Missions: the tutorial's own mission is done and pays; closing points at the mini games.
		Tapni("MisijeDugme");
		stanje(17, 15, 0, -1);
		Tapni("CollectDugme0");
		stanje(18, 16, 0, -1);
		Player.Run(1f);
		Assert.Equal(15, Konstante.brojDijamanata);
		Tapni("xDugmeMisije");
		stanje(19, 0, 3, 8);
		tapni3D("KonzoleGames");
		Assert.False(TutorijalGlavnaScena.tutorijalAktivan);
		Assert.False(protok.Tutorijal.activeSelf);
		Assert.True(protok.fullscreenEkrani.ekraniFullScreen[4].activeSelf);
		Launch.NoErrors();
	}

	// Drags an object from its place to another on the HUD.
	static void Vegla(GameObject sta, GameObject gde)
	{
		Vector3 od = HudKamera().WorldToScreenPoint(sta.transform.position), ka = HudKamera().WorldToScreenPoint(gde.transform.position);
		Player.Press(new Vector3(od.x, od.y, 0f)); Player.Step();
		Player.Press(new Vector3(ka.x, ka.y, 0f)); Player.Step();
		Player.Release(new Vector3(ka.x, ka.y, 0f)); Player.Step();
	}

	static Camera HudKamera() => GameObject.Find("HudKamera").GetComponent<Camera>();

	static void Tapni(string name) => Player.Tap(HudKamera(), GameObject.Find(name));
}
