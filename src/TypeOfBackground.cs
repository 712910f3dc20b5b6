/// <summary>
/// Background themes, numbered 0 to 8 in declaration order.
/// </summary>
public enum TypeOfBackground
{
    MystickForest = 0,
    Garden = 1,
    Swamp = 2,
    Undredwater = 3,
    Jungle = 4,
    IceAge = 5,
    Mars = 6,
    SpookyCastle = 7,
    EndlessTheme = 8,
}
