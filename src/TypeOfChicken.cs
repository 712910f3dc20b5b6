/// <summary>
/// Seven variants, Tip1 to Tip7, numbered 0 to 6.
/// </summary>
public enum TypeOfChicken
{
    Tip1 = 0,
    Tip2 = 1,
    Tip3 = 2,
    Tip4 = 3,
    Tip5 = 4,
    Tip6 = 5,
    Tip7 = 6,
}
