/*
 * Copies the chosen sorting layer name and order onto this object's Renderer at Start, setting
 * where it draws.
 */
using UnityEngine;
using UnityEngine.UI;

public class SortText : MonoBehaviour
{
    public int sortingOrder;
    public string sortingLayerName = string.Empty;

    // Use this for initialization
    void Start()
    {
        GetComponent<Renderer>().sortingLayerName = sortingLayerName;
        GetComponent<Renderer>().sortingOrder = sortingOrder;

    }
}
