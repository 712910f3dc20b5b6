/*
 * Wraps Google Play Games sign-in, achievements, leaderboards and cloud saved games on a Unity
 * object that survives scene loads. Start configures and activates the platform and, depending on
 * PlayerPrefs keys, calls LogujSe; a successful sign-in ends in LogovanCallback or the
 * already-authenticated branch of LogujSe, which set Logovan, persist "LogovanSaGoogle" and notify
 * a settings screen object found by name. Achievement, score and autosave calls do nothing while
 * Logovan is false. Cloud saving and loading share the mSaving flag: it is set before the select
 * or open request and read later in SavedGameSelected and SavedGameOpened to choose between
 * committing GetPlayerData bytes and reading bytes into SetPlayerData.
 */
using GooglePlayGames;
using UnityEngine;
using System;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.Events;
using GooglePlayGames.BasicApi.SavedGame;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using GooglePlayGames.BasicApi;

public class GPlaySkripta : MonoBehaviour
{

    /// <summary>
    /// Receives OnemoguciResume before sign-in and cloud operations; most paths null-check it, but
    /// ShowLeaderBoard calls it directly, so it must be assigned before that method is used.
    /// </summary>
    public Komunikacija kom;
   bool loguje_se=false;
	/// <summary>
	/// Local sign-in flag, separate from Social.localUser.authenticated; set by LogovanCallback, by
	/// the authenticated branch of LogujSe and by the achievement and leaderboard success
	/// callbacks, and cleared by IzlogujSe.
	/// </summary>
	bool Logovan=false;

    /// <summary>
    /// One-shot request that LogovanJe consumes: it resets the flag to false before starting the
    /// network-only fetch of all saved games.
    /// </summary>
    public bool loadujIgruPoLoginu = false;

    public Transform LogintoSaveloadgame;

    public GameObject LoaderGoogle;
    public GameObject LoaderGoogleGlavna;

    public static bool mozeDisable = true;

	void Start () {

		// Keeps this object and its flags alive across scene changes, so platform callbacks that
		// arrive after a scene load still reach it.
		DontDestroyOnLoad(this.gameObject);
		
		if (Logovan  ||  loguje_se )
		{
			Debug.LogWarning ("Ignoring repeated call to Authenticate().");
			return;
		}
		
		// The SavedGame client used throughout this class depends on saved games being enabled in
		// this configuration before InitializeInstance and Activate run.
		PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder ().EnableSavedGames ().Build ();
		PlayGamesPlatform.InitializeInstance (config);

		PlayGamesPlatform.DebugLogEnabled = true;
		
		// Activate makes PlayGamesPlatform the Social.Active implementation, which is why the rest
		// of the class casts Social.Active to PlayGamesPlatform.
		PlayGamesPlatform.Activate ();

		// Sign-in at launch happens once on the launch where the stored "Sesija" value is 2 (the
		// "LogujSePrviPut" key then blocks repeats), and on every launch after a successful
		// sign-in wrote "LogovanSaGoogle"; when both hold, LogujSe runs twice.
		int sesija = PlayerPrefs.GetInt("Sesija", 0);
		if (!PlayerPrefs.HasKey("LogujSePrviPut") && sesija == 2)
		{
			PlayerPrefs.SetString("LogujSePrviPut", "aaa");
			LogujSe(false);
		}
		if (PlayerPrefs.HasKey("LogovanSaGoogle"))
		{
            LogujSe(false);
        }


	}

  

	/// <summary>
	/// Reads the platform's state, not the Logovan field, so it can be true while Logovan is still
	/// false, for example during a ProveraLogovanjaKorutina poll before LogovanCallback runs.
	/// </summary>
	public bool JelLogovan()
	{
       
		return Social.localUser.authenticated;
    }
    /// <summary>
    /// LogovanJe and NijeLogovan each already call SettingsProvera, so one call here runs
    /// SettingsProvera twice.
    /// </summary>
    public void ProveriSignIn()
    {
        if (JelLogovan())
        {
            LogovanJe();
        }
        else
        {
            NijeLogovan();
        }
        SettingsProvera();
    }

    private void LogovanJe()
    {
        if (loadujIgruPoLoginu)
        {
            loadujIgruPoLoginu = false;
            ((PlayGamesPlatform)Social.Active).SavedGame.FetchAllSavedGames(GooglePlayGames.BasicApi.DataSource.ReadNetworkOnly, FetchCallback);
        }

        if (GameObject.Find("0SettingsEkran") != null)
        {
            GameObject.Find("0SettingsEkran").SendMessage("ProverioGoogle", "logovan");
            
        }
        SettingsProvera();
    }

    private void NijeLogovan()
    {
        if (GameObject.Find("0SettingsEkran") != null)
        {
            GameObject.Find("0SettingsEkran").SendMessage("ProverioGoogle", "nijelogovan");
        }
        SettingsProvera();
    }

    /// <summary>
    /// With Logovan true the result comes from FetchCallback2: a Success status with at least one
    /// entry reports true, while Success with zero entries or any other status reports false; with
    /// Logovan false it reports false at once.
    /// </summary>
    public void SettingsProvera()
    {

        if (Logovan)
        {
            Debug.Log("Settings provera");
            ((PlayGamesPlatform)Social.Active).SavedGame.FetchAllSavedGames(GooglePlayGames.BasicApi.DataSource.ReadNetworkOnly, FetchCallback2);
        }
        else
        {
            Debug.Log("Settings provera -> nije logovan -> nema saveove");
            ImaSaveove(false);
        }
     
    }
    private void FetchCallback(SavedGameRequestStatus status, List<ISavedGameMetadata> game)
    {
        
    }

    /// <summary>
    /// The result is dropped when no "0SettingsEkran" object exists in the loaded scene.
    /// </summary>
    void ImaSaveove(bool imasaveove)
    {
        Debug.Log("Application.loadedLevel == 1 GPlaySkripta -> imasaveove : " + imasaveove);
        if (GameObject.Find("0SettingsEkran") != null)
        {
            GameObject.Find("0SettingsEkran").transform.GetComponent<SettingsEkran>().ImaSaveove(imasaveove);
        }
       
    }
    private void FetchCallback2(SavedGameRequestStatus status, List<ISavedGameMetadata> game)
    {
        if (status == SavedGameRequestStatus.Success)
        {
            if (game.Count > 0)
            {
                ImaSaveove(true);
            }
            else
            {
                ImaSaveove(false);
            }
        }
        else
        {
            ImaSaveove(false);
        }
    }



    /// <summary>
    /// LogujSePrviPut stays set after this, so once "LogovanSaGoogle" is deleted Start no longer
    /// signs in on later launches.
    /// </summary>
    public void IzlogujSe()
	{
		Logovan = false;
		PlayerPrefs.DeleteKey("LogovanSaGoogle");

		((PlayGamesPlatform)Social.Active).SignOut();
		Debug.Log("izlogovao se");
	}

    
    /// <summary>
    /// When the platform is already authenticated this marks the user signed in synchronously and
    /// ignores save and the source flags; otherwise it authenticates asynchronously and handles
    /// them in the callback.
    /// </summary>
    public void LogujSe(bool save)
	{

		Debug.Log ("krece logovanje");
        if (kom != null)
        {
            kom.OnemoguciResume();
        }
		
		if (!Social.localUser.authenticated)
		{
			Social.localUser.Authenticate((bool success) =>
			                              {
				if (success)
                {
						// LogovanCallback runs first so Logovan is already true when _SaveToCloud
						// reaches SaveToCloud, which does nothing while Logovan is false.
						LogovanCallback();
						if (save)
                    {
                     
                        _SaveToCloud();
                    }

                    // The source flags only choose which analytics event is sent; when both are
                    // true the mini games event wins.
                    if (izMiniGames)
                    {
                        if (GameObject.Find("Komunikacija") != null)
                        {
                            GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "Logovao se iz Mini Games");
                        }
                    }
                    else
                    {
                        if (izSettingsa)
                        {
                            if (GameObject.Find("Komunikacija") != null)
                            {
                                GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj", "Logovao se iz Settings");
                            }
                        }
                    }

                    
                }
				else
                {
					
						Debug.Log("greska u logovanju");
					loguje_se=false;
					NijeLogovan();
                    // Polls JelLogovan up to 10 times at 0.5 s intervals, about 5 s in all, and
                    // hands over to LogovanCallback on the first true result.
                    StartCoroutine(ProveraLogovanjaKorutina());
                    
				}
                return;
            });
		}
		else
		{

					// LogovanJe runs before Logovan is set here, so the SettingsProvera inside it
					// still reads the previous value of Logovan.
					LogovanJe();
            
                       
            Debug.Log("logovao se konacno");
			Logovan=true;

            if (kom != null)
            {
                kom.OnemoguciResume();
            }
            PlayerPrefs.SetString("LogovanSaGoogle", "aaa");
            loguje_se=false;


		}
                
	}

    bool izSettingsa;
    bool izMiniGames;

    private IEnumerator ProveraLogovanjaKorutina()
    {
        for (int i = 0; i < 10; i++)
        {
            if (!JelLogovan())
            {
                NijeLogovan();
                yield return new WaitForSeconds(0.5f);
            }
            else
            {
                LogovanCallback();
                yield return null;
                break;
            }
        }
    }

    /// <summary>
    /// LogovanJe at the start still sees the old Logovan value; the SettingsProvera at the end runs
    /// after Logovan is true and so queries the cloud.
    /// </summary>
    void LogovanCallback()
    {
        LogovanJe();
        Debug.Log("logovao se konacno");
        Logovan = true;
        PlayerPrefs.SetString("LogovanSaGoogle", "aaa");
        Debug.Log("logovao se");

        loguje_se = false;
        SettingsProvera();

    }

    #region ACHIVMENTS CODE

    /// <summary>
    /// ach indexes AchIDs, which has 5 entries (0 to 4); any other value throws
    /// IndexOutOfRangeException. A progress of 100.0 reports the achievement as fully unlocked, and
    /// the result is ignored.
    /// </summary>
    public void OtkljucajAch(int ach)
	{
		Debug.Log("PozivaFunkciju Otkljucavam ACH "+ach);

		if(Logovan){
			Debug.Log("Ako je logovan Otkljucavam ACH "+ach);
			Social.ReportProgress(AchIDs[ach], 100.0, (bool success) => {});}
	}

	public void PodesiProgress(int steps, int ach)
	{
		Debug.Log("PozivaFunkciju PodesiProgress ACH "+ach+" za koraka: "+steps);

		if(Logovan){
			Debug.Log("achGGG: "+ach+" prog: "+ steps);
			((PlayGamesPlatform)Social.Active).IncrementAchievement(AchIDs[ach], steps, (bool success) => {});}
	}

	/// <summary>
	/// When Logovan is false this starts authentication and shows the UI only on success; the log
	/// line at the end runs before that callback.
	/// </summary>
	public void PrikaziAchivmente()
	{



		if (Logovan==true)
        {
			((PlayGamesPlatform)Social.Active).ShowAchievementsUI(); 
		}
		else
        {
			Social.localUser.Authenticate ((bool success) => {

				if(success){
                        kom.OnemoguciResume();
						Logovan=true;
						((PlayGamesPlatform)Social.Active).ShowAchievementsUI();}
                        
			         return;});	
		}
		Debug.Log(" Prikazuje se Achivmente ");

	}


    #endregion

    #region LEADERBOARD REGION CODE

    /// <summary>
    /// Nine IDs, so leaderBoardID must be 0 to 8.
    /// </summary>
    string[] LeaderBoardIds = { "LEADERBOARD_ID_1", "LEADERBOARD_ID_2", "LEADERBOARD_ID_3", "LEADERBOARD_ID_4", "LEADERBOARD_ID_5", "LEADERBOARD_ID_6", "LEADERBOARD_ID_7", "LEADERBOARD_ID_8","LEADERBOARD_ID_9"};

	/// <summary>
	/// Scores are dropped without retry when Logovan is false.
	/// </summary>
	public void PublishScore(int leaderBoardID, int Score)
	{
		Debug.Log("GP Publish Score id:" +leaderBoardID + " Score:"+ Score);

		if(Logovan)
		{
		Social.ReportScore(Score, LeaderBoardIds[leaderBoardID], (bool success) => {Debug.Log("-------Logovan Sam i saljem skor success: "+success); });}
	}

	public void ShowLeaderBoard(int leaderBoardID)
	{
		Debug.Log("PrikaziLeaderBoard za igricu "+leaderBoardID+" Logovan je: "+Logovan);

        kom.OnemoguciResume();

        if (Logovan==true)
        {
           
            ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(LeaderBoardIds[leaderBoardID]);
   
        }
		else
		{
			Social.localUser.Authenticate ((bool success) => {

				if(success){
                    kom.OnemoguciResume();
					Logovan=true;
					((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(LeaderBoardIds[leaderBoardID]);}

				return;});

			}

		}

    #endregion

    #region GPSAVELOAD

    string[] AchIDs = { "ACHIEVEMENT_ID_1", "ACHIEVEMENT_ID_2", "ACHIEVEMENT_ID_3", "ACHIEVEMENT_ID_4","ACHIEVEMENT_ID_5"};


    /// <summary>
    /// A null filename makes SaveToCloud show the selection UI instead of opening a fixed file.
    /// </summary>
    public void _SaveToCloud()
    {
        if (kom != null)
        {
            kom.OnemoguciResume();
        }
        SaveToCloud(null);
    }

    public void _LoadFromCloud()
    {
        if (kom != null)
        {
            kom.OnemoguciResume();
        }
        LoadFromCloud();
    }


    /// <summary>
    /// Used by AutoSave and compared in SavedGameOpened to pick the description; a successful load
    /// overwrites it with the loaded file's name, so later autosaves go to that file.
    /// </summary>
    string mAutoSaveName = "Autosave";

    public void AutoSave()
    {
        Debug.Log("Pozvana Autosave funkcija");

        if (Logovan)
        {
            SaveToCloud(mAutoSaveName);
        }


    }

    /// <summary>
    /// A null array means nothing was stored; otherwise the bytes go unchanged to
    /// SaveLoadControll.control.SetPlayerData.
    /// </summary>
    void ProcessCloudData(byte[] cloudData)
    {
        if (cloudData == null)
        {
            Debug.Log("No data saved to the cloud yet...");
            return;
        }

        Debug.Log("Decoding cloud data from bytes. cloudData lenght = " + cloudData.Length);

         // Actually read data
        SaveLoadControll.control.SetPlayerData(cloudData);


        Debug.Log("Merging with existing game progress.");

    }


    /// <summary>
    /// Shared mode flag: true for the save path, false for the load path, read by the callbacks
    /// after the UI or open request finishes.
    /// </summary>
    bool mSaving = false;


    /// <summary>
    /// Clears mSaving before the UI, shows at most one saved game, and does not check Logovan.
    /// </summary>
    public void LoadFromCloud()
    {
        Debug.Log("Loading game progress from the cloud.");

     
        // Enable the Saved Game UI and show the window to allow saving
        mSaving = false;
        ((PlayGamesPlatform)Social.Active).SavedGame.ShowSelectSavedGameUI("Select saved game to load",
                                                                           1,
                                                                           false, // Don't show the "NEW" button
                                                                           true, // Do show the "Delete" button
                                                                           SavedGameSelected);
    }


    /// <summary>
    /// A null filename shows up to 4 slots with a "NEW" button; a name opens that file directly
    /// with longest-playtime conflict resolution. When Logovan is false nothing happens and mSaving
    /// is left unchanged.
    /// </summary>
    private void SaveToCloud(string filename)
    {
        
        if (Logovan)
        {

            Debug.Log("Saving progress to the cloud...");

            mSaving = true;
            if (filename == null)
            {
                ((PlayGamesPlatform)Social.Active).SavedGame.ShowSelectSavedGameUI("Save game progress",
                                                                                   4, // Display a maximum of 4 saves
                                                                                   true, // Show "NEW" (add) button
                                                                                   true, // Show "Delete" button
                                                                                   SavedGameSelected);
            }
            else
            {
                ((PlayGamesPlatform)Social.Active).SavedGame.OpenWithAutomaticConflictResolution(filename,
                                                                                                 DataSource.ReadCacheOrNetwork,
                                                                                                 ConflictResolutionStrategy.UseLongestPlaytime,
                                                                                                 SavedGameOpened);
            }
        }
    }

    /// <summary>
    /// When saving, a null or empty filename is replaced by "save" plus DateTime.Now.ToBinary(), a
    /// 64-bit value, so each new slot gets its own name; when loading the filename is used as
    /// given.
    /// </summary>
    public void SavedGameSelected(SelectUIStatus status, ISavedGameMetadata game)
    {
        if (status == SelectUIStatus.SavedGameSelected)
        {
            // handle selected game save
            string filename = game.Filename;
            Debug.Log("opening saved game:  " + game);

            if (mSaving)
            {
                if (filename == null || filename.Length == 0)
                {
                    filename = "save" + DateTime.Now.ToBinary();
                }


            }

            ((PlayGamesPlatform)Social.Active).SavedGame.OpenWithAutomaticConflictResolution(filename, DataSource.ReadCacheOrNetwork, ConflictResolutionStrategy.UseLongestPlaytime, SavedGameOpened);

        }
        else
        {
            // handle cancel or error
            Debug.LogWarning("Error selecting save game: " + status);
        }
    }


    /// <summary>
    /// Copies raw UTF-16 code units, two bytes per char, so "ab" becomes 4 bytes.
    /// </summary>
    public byte[] GetBytes(string str)
    {
        byte[] bytes = new byte[str.Length * sizeof(char)];
        System.Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);
        return bytes;
    }

    /// <summary>
    /// With an odd length, e.g. 5 bytes, the array holds 2 chars (4 bytes) while BlockCopy is asked
    /// to copy 5, so Buffer.BlockCopy throws ArgumentException.
    /// </summary>
    public string GetString(byte[] bytes)
    {
        char[] chars = new char[bytes.Length / sizeof(char)];
        System.Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);
        return new string(chars);
    }

    /// <summary>
    /// On the save path this commits GetPlayerData bytes with a description built from
    /// Konstante.level and the current time, prefixed "AutoSave_" for the autosave file; on the
    /// load path it records the filename and reads the bytes into SavedGameLoaded.
    /// </summary>
    public void SavedGameOpened(SavedGameRequestStatus status, ISavedGameMetadata game)
    {
        if (status == SavedGameRequestStatus.Success)
        {
            if (mSaving)
            {
                // handle reading or writing of saved game. game is of type ISavedGameMetadata

                byte[] pngCover = null;



                Debug.Log("Saving to " + game);


                byte[] data = SaveLoadControll.control.GetPlayerData();


                string desc = string.Empty;



                if (game.Filename == mAutoSaveName)
                {

                    desc = "AutoSave_ Level : " + Konstante.level + " at " + System.DateTime.Now;
                }
                else
                {
                    desc = "Level : " + Konstante.level + " at " + System.DateTime.Now;
                }


                // How long have we been playing since launching the game?
                // How long was this session alone? (since tapping on "Save" perhaps)
                var totalPlaytime = PlayerPrefs.GetFloat("ukupnoVremeUApplikaciji");
                // Played time is stored seconds from "ukupnoVremeUApplikaciji", or time since
                // startup when that is 0 or missing; 90 becomes 1:30. This value is what
                // UseLongestPlaytime compares when later opens hit a conflict.
                if (totalPlaytime == 0)  totalPlaytime = Time.realtimeSinceStartup;
                var howlong = System.TimeSpan.FromSeconds(totalPlaytime);


                SavedGameMetadataUpdate.Builder builder =
                    new SavedGameMetadataUpdate.Builder().WithUpdatedPlayedTime(howlong).WithUpdatedDescription(desc);

                // Did we get a saved image?

                if (pngCover != null)
                {
                    Debug.Log("Save image of len " + pngCover.Length);
                    builder = builder.WithUpdatedPngCoverImage(pngCover);
                }
                else
                {
                    Debug.Log("No image avail");
                }

                SavedGameMetadataUpdate updatedMetadata = builder.Build();

                ((PlayGamesPlatform)Social.Active).SavedGame.CommitUpdate(game, updatedMetadata, data, SavedGameWritten);








            }
            else
            {
                // handle reading or writing of saved game.

                mAutoSaveName = game.Filename;



                ((PlayGamesPlatform)Social.Active).SavedGame.ReadBinaryData(game, SavedGameLoaded);
            }





        }
        else
        {
            // handle error
            Debug.LogWarning("Error opening game: " + status);
        }
    }


    /// <summary>
    /// Only a Success status reaches ProcessCloudData; failures are only logged and leave game data
    /// unchanged.
    /// </summary>
    public void SavedGameLoaded(SavedGameRequestStatus status, byte[] data)
    {
        if (status == SavedGameRequestStatus.Success)
        {
            // handle processing the byte array data
            Debug.Log("SaveGameLoaded, success=" + status);
            ProcessCloudData(data);
        }
        else
        {
            // handle error
            Debug.LogWarning("Error reading game: " + status);
        }
    }

    /// <summary>
    /// Autosaves also trigger these messages; if no "KontrolaProtokaKrozEkrane" object exists, the
    /// outcome is only logged.
    /// </summary>
    public void SavedGameWritten(SavedGameRequestStatus status, ISavedGameMetadata game)
    {
        if (status == SavedGameRequestStatus.Success)
        {
            // handle reading or writing of saved game.
            Debug.Log("Game " + game.Description + " written");
            if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
            {
                GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UspesnoSnimljenoNaClaud");
            }
        }
        else
        {
            // handle error
            Debug.LogWarning("Error saving game: " + status);
            if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
            {
                GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("GreskaUSnimanjuNaClaud");
            }
        }
    }

    #endregion

    /// <summary>
    /// Marks the request as coming from settings so a successful Authenticate in LogujSe logs the
    /// matching analytics event.
    /// </summary>
    public void LogujSeIzSettings(bool param)
    {
        izSettingsa = true;
        LogujSe(param);
    }
    public void LogujSeIzMiniGames(bool param)
    {
        izMiniGames = true;
        LogujSe(param);
    }


    
}
