using UnityEngine;

/// <summary>
/// The Snake board's control (the board itself is not in the project). The pause dialog stops
/// the game's time; leaving the pause lets the board run on.
/// </summary>
public class KontrolaMatriceExpert : MonoBehaviour
{
    public void NastaviIzPauze()
    {
        Time.timeScale = 1;
    }
}
