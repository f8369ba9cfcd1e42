/// <summary>
/// One goal of a level; fields the JSON leaves out keep their defaults.
/// </summary>
public class P_Goal_Object
{
    public string type_Goal_Object;
    public string object_type_Goal_Object;
    public string color_Goal_Object;
    public int value_Goal_Object;
}
