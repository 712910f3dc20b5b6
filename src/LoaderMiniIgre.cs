/*
 * Runs the loading screen that leaves a mini game. OnEnable picks a splash sprite by
 * Konstante.randomSplash and a logo by saved language. Start then switches to landscape, tells
 * Komunikacija, hides Ugasi, and loads build scene 1 asynchronously after setting
 * MedjuScenaLoader.sceneForLoadMedjuscena to 2.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class LoaderMiniIgre : MonoBehaviour {

	public GameObject Ugasi;
	private AsyncOperation async;

	void OnEnable(){
		// Only when the current level index is 14, the saved TutorijalTapTheColor key is deleted.
		if (Application.loadedLevel == 14) {
			PlayerPrefs.DeleteKey ("TutorijalTapTheColor");
		}
		splash.sprite = Resources.Load<Sprite> ("Splash/" + Konstante.randomSplash.ToString ());
		string pomJez = PlayerPrefs.GetString ("jezik", "Engleski");
		// Portugalski uses Logo/1, Ruski uses Logo/2, and every other language, including a
		// missing key, uses Logo/0.
		if (pomJez == "Portugalski") {
			logo.sprite = Resources.Load<Sprite> ("Logo/" + 1.ToString());
		} else if (pomJez == "Ruski") {
			logo.sprite = Resources.Load<Sprite> ("Logo/" + 2.ToString());
		} else {
			logo.sprite = Resources.Load<Sprite> ("Logo/" + 0.ToString());
		} 
	}

	public SpriteRenderer splash;
	public SpriteRenderer logo;

	IEnumerator Start () {
		Screen.orientation = ScreenOrientation.LandscapeLeft;

		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().PodesiOrjentaciju ("land");
		}
		if (Ugasi != null) {
			Ugasi.SetActive (false);	
		}

		MedjuScenaLoader.sceneForLoadMedjuscena = 2;
		async = SceneManager.LoadSceneAsync (1);
		// Yielding the AsyncOperation resumes this coroutine only once scene 1 has finished
		// loading.
		yield return async;
		Debug.Log ("Loading complete MedjuScena");
	}
}
