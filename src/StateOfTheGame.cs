/// <summary>
/// Game phases: NotStarted is 0, Active is 1, then Paused through Unpausing are 2–6.
/// </summary>
public enum StateOfTheGame
{
    Active = 1,
    NotStarted = 0,
    Paused = 2,
    Revival = 3,
    GameOver = 4,
    ClickDisabled = 5,
    Unpausing = 6,
}
