/*
 * Shows one 3D room object and hides the rest. The shared sve3D object is switched on for ordinary
 * rooms and off for room indices 7 to 10.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class KontrolaEkrana3D : MonoBehaviour
{
    public GameObject[] sobe3D;
    public GameObject sve3D;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Indices 7 to 10 reuse objects 0 to 3 with sve3D hidden. For example, soba 8 turns object 1
    /// off at i = 1 and back on at i = 8, so the array must be longer than soba or everything stays
    /// off.
    /// </summary>
    private void UkljuciSobu(int soba)
    {
        for (int i = 0; i < sobe3D.Length; i++)
        {
            if (soba == i)
            {
                if(soba == 7)
                {
                    sve3D.SetActive(false);
                    sobe3D[0].SetActive(true);
                }else if(soba == 8)
                {
                    sve3D.SetActive(false);
                    sobe3D[1].SetActive(true);
                }else if(soba == 9)
                {
                    sve3D.SetActive(false);
                    sobe3D[2].SetActive(true);
                }else if(soba == 10)
                {
                    sve3D.SetActive(false);
                    sobe3D[3].SetActive(true);
                }
                else
                {
                    sve3D.SetActive(true);
                    sobe3D[i].SetActive(true);
                }
                

                
            }

            else
            {              
                sobe3D[i].SetActive(false);
            }
        }
    }

    public void PromeniSobu(int soba)
    {
        UkljuciSobu(soba);
    }

    private void UgasiSveSobe()
    {
        for (int i = 0; i < sobe3D.Length; i++)
        {
            
            sobe3D[i].SetActive(false);
            
        }
    }

    /// <summary>
    /// Also hides sve3D, which UgasiSveSobe leaves as it was.
    /// </summary>
    public void UgasiSve()
    {
        UgasiSveSobe();
        sve3D.SetActive(false);
    }
}
