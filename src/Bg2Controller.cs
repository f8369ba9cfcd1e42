using UnityEngine;

/// <summary>
/// The bg_2 panel behind a secondary popup.
/// </summary>
public class Bg2Controller : MonoBehaviour
{
    /// <summary>
    /// Hides the panel; nothing here reads the flag.
    /// </summary>
    public void CloseButton(bool isClose)
    {
        gameObject.SetActive(false);
    }
}
