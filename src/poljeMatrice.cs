/// <summary>
/// Integer x/y pair addressing one cell of a matrix.
/// </summary>
public struct poljeMatrice {
    public int x;
    public int y;
}
