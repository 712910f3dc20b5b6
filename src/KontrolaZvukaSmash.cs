using UnityEngine;

/// <summary>
/// Sounds of the Smash game by index into Zvuci, and its background music.
/// </summary>
public class KontrolaZvukaSmash : MonoBehaviour {

	public AudioSource[] Zvuci;
	public AudioSource pozadinskaMuzika;

	/// <summary>
	/// A sound already playing is not restarted, so fast repeats do not stack.
	/// </summary>
	public void PustiZvuk(int zvuk){
		if(Zvuci[zvuk].isPlaying == false)
			Zvuci[zvuk].Play();
	}

	public void ZaustaviLoop(int zvuk){
		Zvuci[zvuk].Stop();
	}

	/// <summary>
	/// Stops every sound and the music, before the game is left.
	/// </summary>
	public void ZaustaviZvuk(){
		for(int i = 0; i < Zvuci.Length; i++){
			Zvuci[i].Stop();
		}
		pozadinskaMuzika.Stop();
	}

	public void PauzirajPozadinskuMuziku(){
		pozadinskaMuzika.Pause();
	}

	public void PustiPozadinskuMuziku(){
		if(pozadinskaMuzika.isPlaying == false)
			pozadinskaMuzika.Play();
	}
}
