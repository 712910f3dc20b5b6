/*
 * Plays, stops or pauses AudioSources from an indexed array for other scripts. PustiZvuk and
 * PustiLoop skip a source that is already playing, so repeated calls don't restart it.
 */
using UnityEngine;

public class kontrolaZvukaMajmuni : MonoBehaviour {

	public AudioSource[] Zvuci;
	
	void Start () {
	}
		

	public void PustiLoop(int zvuk){
		if(Zvuci[zvuk].isPlaying == false)
			Zvuci[zvuk].Play();
	}
	
	public void ZaustaviLoop(int zvuk){
		Zvuci[zvuk].Stop();
	}
	
	public void PuzirajLoop(int zvuk){
		Zvuci[zvuk].Pause();
	}
	
	
	public void PustiZvuk(int zvuk){
		if(Zvuci[zvuk].isPlaying == false)
			Zvuci[zvuk].Play();
	}
	
	public void ZaustaviZvuk(int zvuk){
		Zvuci[zvuk].Stop();
	}

}
