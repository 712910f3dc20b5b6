/// <summary>
/// Level goal kinds: reach a number, timed, or unlimited, valued 0 to 2.
/// </summary>
public enum TypeOfLevel
{
    ReachNumberLevel = 0,
    TimedLevel = 1,
    UnlimitedLevel = 2,
}
