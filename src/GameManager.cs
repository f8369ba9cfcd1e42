/// <summary>
/// Holds the moves left in the level in play.
/// </summary>
public class GameManager
{
    static public int MOVE;
}
