/// <summary>
/// Movement direction; Desno is 0 and Levo is 1, not in declaration order.
/// </summary>
public enum SmerKretanja
{
    Levo = 1,
    Desno = 0,
    Gore = 2,
    Dole = 3,
}
