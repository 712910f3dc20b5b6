using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
public class MedjuScenaLoader: MonoBehaviour {
	public Transform loader_bar;
	public SpriteRenderer splash;
	public SpriteRenderer logo;
	public static int sceneForLoadMedjuscena = 2;
	private AsyncOperation async;
	private float procenat;
	private int i_test = 1;
	void OnEnable()
	{
		//da ne overidmo splash cao randomovski
		//jer ono sa Load Scene se desava pre ostailh
		if(Konstante.prviPutNePodesavajSplash)
		{
			Konstante.prviPutNePodesavajSplash = false;
			splash.sprite = Resources.Load<Sprite>("Splash/" + 0);
		}
		else
		{
			splash.sprite = Resources.Load<Sprite>("Splash/" + Konstante.randomSplash);
		}
		// Only Portugalski and Ruski get their own logos; every other language value, and a
		// missing key, falls back to logo 0.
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
	// Use this for initialization
	IEnumerator Start(){
		// The scene index is read once here, so changing it after Start has no effect on this
		// load.
		async = SceneManager.LoadSceneAsync (sceneForLoadMedjuscena);
		yield return async;
		Debug.Log ("Loading complete");
	}
	
	// Update is called once per frame
	void Update () {
		// The bar's x scale is progress times 11.6, so the bar's full width is reached at roughly
		// progress 0.9 or more.
		procenat = async.progress * 11.6f;
		//buraz *11.6f je jer nece da ode do kraja kako treba
		loader_bar.transform.localScale = new Vector3(procenat,loader_bar.transform.localScale.y,loader_bar.transform.localScale.z);
	}
}
