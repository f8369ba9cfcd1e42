/// <summary>
/// One spawn-table entry: a type, a percent read as a float, and an integer data value that stays 0
/// when the entry has no data key.
/// </summary>
public class P_SpawnTable
{
    private string type_SpawnTable;
    public string Type_SpawnTable
    {
        get { return type_SpawnTable; }
        set { type_SpawnTable = value; }
    }
    private float value_SpawnTable;
    public float Value_SpawnTable
    {
        get { return value_SpawnTable; }
        set { value_SpawnTable = value; }
    }
    private int data;
    public int Data
    {
        get { return data; }
        set { data = value; }
    }
}
