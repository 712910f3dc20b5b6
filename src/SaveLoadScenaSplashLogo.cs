/*
 * On enable, loads the splash sprite for Konstante.randomSplash and a logo by the stored language:
 * "Portugalski" gives Logo/1, "Ruski" gives Logo/2, anything else (default "Engleski") gives
 * Logo/0.
 */
using UnityEngine;

public class SaveLoadScenaSplashLogo : MonoBehaviour {
	public SpriteRenderer splash;
	public SpriteRenderer logo;
	void OnEnable()
	{
		splash.sprite = Resources.Load<Sprite>("Splash/" + Konstante.randomSplash);
		string izabraniJezik = PlayerPrefs.GetString("jezik","Engleski");
		
		if(izabraniJezik == "Portugalski")
		{
			logo.sprite = Resources.Load<Sprite>("Logo/" + 1);
		}
		else if(izabraniJezik == "Ruski")
		{
			logo.sprite = Resources.Load<Sprite>("Logo/" + 2);
		}
		else
		{
			logo.sprite = Resources.Load<Sprite>("Logo/" + 0);
		}
		Resources.UnloadUnusedAssets();
	}
}
