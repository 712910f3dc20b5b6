/*
 * Plays and stops the AudioSources configured in sviZvuci, addressed by index; each entry's flags
 * decide which other sounds stop when it starts.
 */
using UnityEngine;
using System.Collections;

public class KontrolaZvuka : MonoBehaviour {

	[System.Serializable]
	public class Zvuci
	{
		public string ime_animacije;
		public AudioSource clip;
		public bool zaustaviOstaleZvuke;
		public bool zaustaviJedanZvuk;
		public int kojiZvukZaustaviti;
		public bool zvukZaAnimaciju;
	}

	public Zvuci[] sviZvuci;

	public void PustiZvuk(int zvuk)
	{
		// Stopping all sounds is skipped while aktivanModZaSalon is set; in that case only the
		// single-sound flag counts.
		if(sviZvuci[zvuk].zaustaviOstaleZvuke==true && Konstante.aktivanModZaSalon==false)
		{
			ZaustaviSveZvuke();
		}
		else if(sviZvuci[zvuk].zaustaviJedanZvuk==true)
		{
			ZaustaviJedanZvuk(sviZvuci[zvuk].kojiZvukZaustaviti);
		}

		if(sviZvuci[zvuk].clip!=null)
		{
			sviZvuci[zvuk].clip.Play ();
		}
	}



	public void PustiLoop(int zvuk)
	{
		// Calling this every frame keeps a loop going without restarting it.
		if(sviZvuci[zvuk].clip.isPlaying==false)
		{
			sviZvuci[zvuk].clip.Play();
		}
	}

	public void ZaustaviJedanZvuk(int zvuk)
	{
		if(sviZvuci[zvuk].clip!=null)
		{
			sviZvuci[zvuk].clip.Stop ();
		}else
		{
			Debug.Log ("!!!!!!!!!!!!! Nije dodat zvuk:  " +zvuk);
		}
	}

	public void ZaustaviSveZvuke()
	{
		for(int i=0;i<sviZvuci.Length;i++)
		{
			if(sviZvuci[i].clip!=null)
			{
				sviZvuci[i].clip.Stop();
			}
		}
	}

	public void FadeOutZvuk(int zvuk)
	{
		// Fades over a fifth of the clip's length, e.g. 2 s for a 10 s clip.
		StartCoroutine(FadeOut (sviZvuci [zvuk].clip, sviZvuci [zvuk].clip.clip.length / 5f));
	}

	public static IEnumerator FadeOut (AudioSource audioSource, float FadeTime) {
		float startVolume = audioSource.volume;
		
		// Volume falls linearly and reaches zero after FadeTime seconds; it is then restored, so a
		// later Play starts at the old volume.
		while (audioSource.volume > 0) {
			audioSource.volume -= startVolume * Time.deltaTime / FadeTime;
			
			yield return null;
		}
		
		audioSource.Stop ();
		audioSource.volume = startVolume;
	}

	public void ZaustaviZvukeZaAnimacije()
	{
		// Walks the first 42 entries, so sviZvuci needs at least 42 elements, and each flagged
		// entry needs a clip.
		for(int i=0;i<42;i++)
		{
		if(sviZvuci[i].zvukZaAnimaciju==true)
			{
				sviZvuci[i].clip.Stop();
			}
		}
	}

}
