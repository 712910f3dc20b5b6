/*
 * Exposes UgasiSe, which deactivates this component's own GameObject.
 */
using UnityEngine;

public class Odbrojavanje : MonoBehaviour
{
    public void UgasiSe()
    {
        gameObject.SetActive(false);
    }
}
