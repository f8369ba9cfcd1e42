/*
 * Holds one forced-spawn entry as two strings, a type and a value. The level reader fills the
 * value from each entry's color field.
 */
using UnityEngine;

public class P_ForcedSpawnQueue 
{
    private string type_ForcedSpawnQueue;

    public string Type_ForcedSpawnQueue
    {
        get { return type_ForcedSpawnQueue; }
        set { type_ForcedSpawnQueue = value; }
    }
    private string value_ForcedSpawnQueue;

    public string Value_ForcedSpawnQueue
    {
        get { return value_ForcedSpawnQueue; }
        set { value_ForcedSpawnQueue = value; }
    }
}
