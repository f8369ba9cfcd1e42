/// <summary>
/// One layer 18 cell whose type is not "spawner", read as a portal with an int data.
/// </summary>
public class P_Portal
{
    public int row;
    public int column;
    public int data;
    public string type;
}
