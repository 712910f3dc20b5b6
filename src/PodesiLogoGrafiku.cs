/*
 * Each time the object is enabled, picks the logo sprite by the saved "jezik" preference:
 * Resources "Logo/1" for Portugalski, "Logo/2" for Ruski, and "Logo/0" for anything else,
 * including when nothing is saved.
 */
using UnityEngine;

public class PodesiLogoGrafiku : MonoBehaviour {

    public SpriteRenderer logo;

    void OnEnable()
    {
        string jezik = PlayerPrefs.GetString("jezik", "Engleski");

        if (jezik == "Portugalski")
        {
            logo.sprite = Resources.Load<Sprite>("Logo/"+1);
        }
        else if (jezik == "Ruski")
        {
            logo.sprite = Resources.Load<Sprite>("Logo/" + 2);
        }
        else
        {
            int index = 0;
            logo.sprite = Resources.Load<Sprite>("Logo/" + index);
        }
    }

	
}
