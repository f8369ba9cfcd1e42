using UnityEngine;
using System.Collections;

/// <summary>
/// Starts the GamePlay scene: reads the level in play and shows its moves, and decides when the
/// moves run out whether to offer more or to lose.
/// </summary>
public class GamePlayController : MonoBehaviour
{
    static public GamePlayController gamePlayController;
    public MapController mapController;
    public ReadJson readJson;
    public PopupGame popupGame;
    public UnityEngine.UI.Text textMove;
    public bool isReceivingInput;
    public bool isShowBuyMove;

    void Awake()
    {
        gamePlayController = this;
    }

    void Start()
    {
        readJson.ReadDataJson(readJson.level.text, Contance.NUMBER_LEVEL - 1);
        GameManager.MOVE = Contance.LIMIT;
        UpdateMoveDisplay();
        isReceivingInput = true;
    }

    public void UpdateMoveDisplay()
    {
        textMove.text = "" + GameManager.MOVE;
    }

    /// <summary>
    /// With no move left the level is lost: the first time five more moves are offered, after that
    /// the lose dialog shows.
    /// </summary>
    public IEnumerator CheckStateGame()
    {
        yield return null;
        if (GameManager.MOVE <= 0)
        {
            isReceivingInput = false;
            Contance.GAME_LOSE = true;
            if (!isShowBuyMove)
            {
                isShowBuyMove = true;
                popupGame.BeforeLose();
            }
            else
            {
                popupGame.Lose();
            }
        }
    }
}
