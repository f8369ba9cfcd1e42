/// <summary>
/// One layer 4 cell (popsicle); its data is kept as text.
/// </summary>
public class P_Popsicle
{
    public int row_Popsicle;
    public int col_Popsicle;
    public string type_Popsicle;
    public string data_Popsicle;
}
