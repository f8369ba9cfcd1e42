using System.Collections.Generic;

/// <summary>
/// The game's shared state: the level that ReadJson read and the flags of the level in play.
/// </summary>
public class Contance
{
    /// <summary>
    /// The level id in play, starting at 1.
    /// </summary>
    public static int NUMBER_LEVEL = 1;
    public static bool GAME_WIN;
    public static bool GAME_LOSE;
    public static bool GAME_PAUSE;
    public static int SCORE;
    /// <summary>
    /// The scores for one, two and three stars.
    /// </summary>
    public static int[] SCORES = new int[3];

    public static string TITLE;
    public static int width;
    public static int height;
    public static int LIMIT;
    public static int bossMaxHealth;
    public static string MODE;
    public static int EPISODE;
    public static int CRACK;
    public static int popsiclesToCollect;
    public static P_BossScripts bossScripts;
    public static List<P_SpawnTable> LIST_SPAWNTABLE;
    public static List<P_ForcedSpawnQueue> LIST_FORCEDSPAWNQUEUE;
    public static List<P_Object> LIST_OBJECT;
    public static List<P_Color> LIST_COLOR;
    public static List<P_Goal_Object> LIST_GOAL_OBJECT;
    public static List<P_Conveyor_Belt> LIST_CONVEYOR_BELT;
    public static List<P_Conveyor> LIST_OBJECT_CONVEYOR;
    public static List<P_Color_Grid> LIST_OBJECT_GRID_COLOR;
    public static List<P_Popsicle> LIST_POPSICLE;
    public static List<P_Object> LIST_OBJECT_ICE;
    public static List<P_Object> LIST_OBJECT_CRACKER;
    public static List<P_Object> LIST_OBJECT_HONEY;
    public static List<Index> LIST_INDEX_BLOCKER;
    public static List<P_Object_18> LIST_OBJECT_18;
    public static List<P_Portal> LIST_PORTAL_INFO_18;

    /// <summary>
    /// Empties what ReadDataJson fills only when a section has entries, and sets SCORE to 0; SCORES
    /// keeps its old thresholds.
    /// </summary>
    public static void ResetData()
    {
        LIST_SPAWNTABLE = new List<P_SpawnTable>();
        LIST_FORCEDSPAWNQUEUE = new List<P_ForcedSpawnQueue>();
        LIST_COLOR = new List<P_Color>();
        LIST_GOAL_OBJECT = new List<P_Goal_Object>();
        LIST_INDEX_BLOCKER = new List<Index>();
        LIST_OBJECT_18 = new List<P_Object_18>();
        LIST_PORTAL_INFO_18 = new List<P_Portal>();
        bossScripts = new P_BossScripts();
        popsiclesToCollect = 0;
        CRACK = 0;
        SCORE = 0;
    }
}
