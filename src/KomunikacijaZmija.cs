/// <summary>
/// What the Snake board tells the screens: this run's score and coins.
/// </summary>
public static class KomunikacijaZmija
{
    public static int trenutanSkor = 0;
    public static int brojKoina = 0;
}
