using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The board of the level in play.
/// </summary>
public class MapController : MonoBehaviour
{
    /// <summary>
    /// The board has no move left, so the colours of its pieces are dealt out again at random
    /// among those pieces.
    /// </summary>
    public void NoMoreMove()
    {
        List<P_Object> pieces = Contance.LIST_OBJECT.FindAll(p => !string.IsNullOrEmpty(p.color_Object));
        for (int i = pieces.Count - 1; i > 0; i--)
        {
            int j = Random.Range(0, i + 1);
            string color = pieces[i].color_Object;
            pieces[i].color_Object = pieces[j].color_Object;
            pieces[j].color_Object = color;
        }
    }
}
