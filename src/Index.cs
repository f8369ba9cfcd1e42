/// <summary>
/// A board cell read from a "col_row" key.
/// </summary>
public struct Index
{
    public int col;
    public int row;
}
