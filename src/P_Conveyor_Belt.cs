/// <summary>
/// One conveyor belt of a level's "data" section, running from one cell to another.
/// </summary>
public class P_Conveyor_Belt
{
    public string type_Conveyor_Belt;
    public int to_column;
    public int from_column;
    public int to_row;
    public int from_row;
}
