/*
 * Works like LoaderMiniIgre, but sets portrait orientation and only hides Ugasi before loading
 * build scene 1 asynchronously. It sets no splash, logo or scene hand-off value.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class LoaderZaBojanku : MonoBehaviour {

	public GameObject Ugasi;

	private AsyncOperation async;

	void OnEnable(){
	}

	IEnumerator Start () {
		Screen.orientation = ScreenOrientation.Portrait;

		if (GameObject.Find ("Komunikacija") != null) {
			GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().PodesiOrjentaciju ("portret");
		}
		if (Ugasi != null) {
			Ugasi.SetActive (false);	
		}

		async = SceneManager.LoadSceneAsync (1);
		yield return async;
		Debug.Log ("Loading complete MedjuScena");
	}
}
