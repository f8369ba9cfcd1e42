/// <summary>
/// Pairs a color key from level JSON with its float value.
/// </summary>
public struct P_Color
{
    public string color;
    public float value;
    public P_Color(string color,float value) 
    {
        this.color = color;
        this.value = value;
    }
}
