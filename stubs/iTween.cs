// Stand-in for the iTween library: no frames pass here, so a move lands at once and then sends
// its "oncomplete" message.
using System.Collections;
using UnityEngine;

public class iTween
{
    public enum EaseType
    {
        easeOutBack,
        easeOutBounce,
        linear
    }

    /// <summary>
    /// Pairs of name and value, e.g. Hash("position", p, "time", 0.25f).
    /// </summary>
    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    /// <summary>
    /// Puts target at "position", then sends "oncomplete" to "oncompletetarget", or to target when
    /// none is given.
    /// </summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        target.transform.position = (Vector3)args["position"];
        if (args.ContainsKey("oncomplete"))
        {
            GameObject receiver = (GameObject)(args["oncompletetarget"] ?? target);
            receiver.SendMessage((string)args["oncomplete"]);
        }
    }
}
