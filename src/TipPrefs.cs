/// <summary>
/// Tags a preference value as float (0), integer (1) or string (2).
/// </summary>
public enum TipPrefs
{
    FLOATING = 0,
    INTEGER = 1,
    STRINGTYPE = 2,
}
