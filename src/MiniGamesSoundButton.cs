/*
 * Keeps the sound on/off toggle in the "MuzikaOn" pref, where 1 or a missing key means on and 2
 * means off. It shows SoundOFFLabel while sound is off.
 */
using UnityEngine;

public class MiniGamesSoundButton : MonoBehaviour {

	public GameObject SoundOFFLabel;
	/// <summary>
	/// This is set in Start and never cleared, so it stays null until a button has started. Both
	/// pause scripts check it for null before use.
	/// </summary>
	public static GameObject soundButtonInstance = null;
	// Use this for initialization
	void Start () {
		soundButtonInstance = this.gameObject;
	}
	
	void OnEnable()
	{
		SetUpButtonLook ();
	}

	void SetUpButtonLook()
	{
		if (PlayerPrefs.GetInt ("MuzikaOn", 1) == 1) {
			SoundOFFLabel.SetActive (false);
		} else {
			SoundOFFLabel.SetActive (true);
		}
	}

	public void SoundButtonClicked()
	{
		// Flips the stored state and applies it at once through AudioListener.volume and
		// Konstante.muzika, then refreshes the label.
		if (PlayerPrefs.GetInt ("MuzikaOn", 1) == 1) {
			PlayerPrefs.SetInt ("MuzikaOn", 2);
			AudioListener.volume = 0;
			Konstante.muzika = false;
		} else {
			PlayerPrefs.SetInt ("MuzikaOn", 1);
			AudioListener.volume = 1;
			Konstante.muzika = true;
		}
		SetUpButtonLook ();
	}
}
