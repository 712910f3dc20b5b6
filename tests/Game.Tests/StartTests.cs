/*
 * Starts the game twice from one folder: the first start must set the initial values and turn on
 * TutorijalGlavnaScena.tutorijalAktivan, and the second start must raise Sesija to 2, keep the
 * same values, leave the tutorial off and make an OnemoguciResume native call.
 */
using UnityEngine;
using Xunit;

// Start and first launch.
public class StartTests
{
	[Fact]
	public void FirstLaunchEndsInTheLivingRoomAndTheSecondKeepsTheProgress()
	{
		string folder = Launch.NewFolder();
		Assert.True(Launch.Start(folder));
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(0, Konstante.kojaSoba);
		Assert.Equal(100, Konstante.brojKoina);
		Assert.Equal(2, Konstante.brojDijamanata);
		Assert.Equal(1, PlayerPrefs.GetInt("TrenutniLevel"));
		Assert.Equal(1, PlayerPrefs.GetInt("Sesija"));
		Assert.True(TutorijalGlavnaScena.tutorijalAktivan);
		Launch.NoErrors();
		Launch.Quit();

		// The same folder is used again, so the values saved by the first run carry over into this
		// start.
		Assert.True(Launch.Start(folder));
		Assert.Equal(2, PlayerPrefs.GetInt("Sesija"));
		Assert.Equal(100, Konstante.brojKoina);
		Assert.Equal(2, Konstante.brojDijamanata);
		Assert.Equal(1, PlayerPrefs.GetInt("TrenutniLevel"));
		Assert.False(TutorijalGlavnaScena.tutorijalAktivan);
		Assert.Contains(Player.NativeCalls, c => c.StartsWith("OnemoguciResume"));
		Launch.NoErrors();
	}
}
