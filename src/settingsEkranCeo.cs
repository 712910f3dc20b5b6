/*
 * Whenever the settings screen is enabled, hides every restore button if the PlayerPrefs key
 * InAppFullGame exists, otherwise shows them all.
 */
using UnityEngine;

public class settingsEkranCeo : MonoBehaviour {
	
	public GameObject[] restoreDugme;

	void OnEnable()
	{
		ProveriDaLiJeIgraKupljena();	
	}
	
	public void ProveriDaLiJeIgraKupljena()
	{
		if(PlayerPrefs.HasKey("InAppFullGame"))
				{
					for(int i=0;i<restoreDugme.Length;i++)
						restoreDugme[i].SetActive(false);
				}else{
						for(int i=0;i<restoreDugme.Length;i++)
						restoreDugme[i].SetActive(true);
				}
	}
}
