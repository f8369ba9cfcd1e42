/// <summary>
/// One layer 2 cell (conveyor); its data is kept as text.
/// </summary>
public class P_Conveyor
{
    public int row_Conveyor;
    public int column_Conveyor;
    public string type_Conveyor;
    public string data_Conveyor;
}
