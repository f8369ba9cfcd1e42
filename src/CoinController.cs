using UnityEngine;

/// <summary>
/// The coin panel that slides down over the level.
/// </summary>
public class CoinController : MonoBehaviour
{
    /// <summary>
    /// Slides the panel up off screen and hides it when the slide ends.
    /// </summary>
    public void MoveUp()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0f, 11f, 0f), "time", 0.25f, "easetype", iTween.EaseType.linear, "oncomplete", "Hide"));
    }

    void Hide()
    {
        gameObject.SetActive(false);
    }
}
