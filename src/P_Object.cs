/// <summary>
/// One board cell of the "objects" section or of layers 8, 10 and 12; a class, so its colour can
/// be changed in place.
/// </summary>
public class P_Object
{
    public int row_Object;
    public int col_Object;
    public string type_Object;
    public int data_Object;
    public string color_Object;
    public string modifierType_Object;
}
