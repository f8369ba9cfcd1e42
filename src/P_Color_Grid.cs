/// <summary>
/// One layer 19 cell (grid colour).
/// </summary>
public class P_Color_Grid
{
    public int row_Color_Grid;
    public int column_Color_Grid;
    public string color_Color_Grid;
}
