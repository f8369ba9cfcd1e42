/*
 * Drives a GamePlayScene through the same Act words the console host uses. After each step it
 * checks the static state in Contance, GameManager, PlayerPrefs, Time and Application, and the
 * popup's objects. All of that state is static, so it outlives a test, and the assembly attribute
 * in ReadJsonTests runs the tests one at a time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GamePlaySceneTests
{
    GamePlayScene scene;
    PopupGame popup;

    public GamePlaySceneTests()
    {
        // The stub keeps PlayerPrefs in static memory, so coins, stars, best scores and the SOUND
        // and MUSIC choices stored by an earlier test would otherwise carry over.
        PlayerPrefs.DeleteAll();
        // Button_Next raises this to 2 in another test. The controller reads index NUMBER_LEVEL -
        // 1, so 1 picks the file's first level.
        Contance.NUMBER_LEVEL = 1;
        scene = new GamePlayScene();
        popup = scene.popupGame;
    }

    [Fact]
    public void StartReadsTheLevelInPlayAndShowsItsMoves()
    {
        Assert.Equal("Level 1", Contance.TITLE);
        // Level 1 has LIMIT 20, and GamePlayController.Start copies LIMIT into MOVE.
        Assert.Equal(20, GameManager.MOVE);
        Assert.Equal("20", scene.gamePlayController.textMove.text);
        Assert.True(scene.gamePlayController.isReceivingInput);
    }

    [Fact]
    public void EscapePausesAndASecondEscapeContinues()
    {
        scene.Act("Escape");
        Assert.True(Contance.GAME_PAUSE);
        Assert.True(scene.Showing(popup.dialogPause));
        Assert.Equal(0, Time.timeScale);

        scene.Act("Escape");
        Assert.False(Contance.GAME_PAUSE);
        Assert.Equal(1, Time.timeScale);
        Assert.False(popup.panelPopup.activeSelf);
    }

    [Fact]
    public void EscapeClosesOpenPanelsFirstAndDoesNothingOnceWon()
    {
        popup.coinPanle.SetActive(true);
        popup.bg_2.SetActive(true);
        scene.Act("Escape");
        Assert.False(popup.coinPanle.activeSelf);
        Assert.False(popup.bg_2.activeSelf);
        Assert.True(scene.Showing(popup.dialogPause));

        // Continue ends the pause first, so the next Escape shows that a won game does not pause
        // again.
        scene.Act("Button_Continue");
        Contance.GAME_WIN = true;
        scene.Act("Escape");
        Assert.False(Contance.GAME_PAUSE);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void WinShowsTheScoresAndStarsAndStoredOnesNeverGoDown()
    {
        // Level 1's thresholds are 100, 200 and 300. A score of 250 passes the first two, so two
        // stars show and NumberStar1 holds 2.
        Contance.SCORE = 250;
        scene.Act("Win");
        Assert.True(scene.Showing(popup.dialogWin));
        Assert.Equal("Level 1", popup.title.text);
        Assert.Equal("Your score: 250", popup.score.text);
        Assert.Equal("Best your score: 250", popup.bestScore.text);
        Assert.Equal(new[] { true, true, false }, new[] { popup.star1, popup.star2, popup.star3 }.Select(s => s.activeSelf));
        Assert.Equal(2, PlayerPrefs.GetInt("NumberStar1"));

        // Replay builds a new popup, so the field must be fetched again.
        scene.Act("Button_Replay");
        popup = scene.popupGame;
        // A score of 150 passes only the 100 threshold, so one star shows. The stored 2 stars and
        // the best score of 250 stay.
        Contance.SCORE = 150;
        scene.Act("Win");
        Assert.Equal(new[] { true, false, false }, new[] { popup.star1, popup.star2, popup.star3 }.Select(s => s.activeSelf));
        Assert.Equal(2, PlayerPrefs.GetInt("NumberStar1"));
        Assert.Equal("Best your score: 250", popup.bestScore.text);
        Assert.False(PopupGame.isNewBest);
    }

    [Fact]
    public void BeforeLoseOffersFiveMovesForTwentyCoins()
    {
        // After DeleteAll there are 0 coins, so the dialog offers ways to get coins instead of the
        // buy button.
        scene.Act("BeforeLose");
        Assert.Equal("You don't have enough coins.", popup.content_dialogBuyMove.text);
        Assert.True(popup.getFreeCoinsBT.gameObject.activeSelf);
        Assert.True(popup.buyCoinsBT.gameObject.activeSelf);
        Assert.False(popup.dialogBuyMoveBT.gameObject.activeSelf);

        // 25 coins covers the price of 20. Buying leaves 5 coins and raises the 20 moves to 25.
        PlayerPrefs.SetInt("coins", 25);
        Contance.GAME_LOSE = true;
        scene.Act("BeforeLose");
        Assert.True(popup.dialogBuyMoveBT.gameObject.activeSelf);
        scene.Act("Button_Yes_BuyMove");
        Assert.Equal(5, PlayerPrefs.GetInt("coins"));
        Assert.Equal(25, GameManager.MOVE);
        Assert.Equal("25", scene.gamePlayController.textMove.text);
        Assert.False(Contance.GAME_LOSE);
        Assert.False(popup.panelPopup.activeSelf);
    }

    [Fact]
    public void NoMoveLeftOffersMovesAndDecliningLoses()
    {
        GameManager.MOVE = 0;
        // CheckStateGame yields once before it checks. The stub's StartCoroutine runs it to the
        // end at once, so the asserts see its result; any MonoBehaviour can run it.
        popup.StartCoroutine(scene.gamePlayController.CheckStateGame());
        Assert.True(scene.Showing(popup.dialogBuyMove));
        Assert.True(Contance.GAME_LOSE);
        Assert.False(scene.gamePlayController.isReceivingInput);

        // Declining the first offer goes straight to the lose dialog.
        scene.Act("Button_Close_BuyMove");
        Assert.False(popup.dialogBuyMove.activeSelf);
        Assert.True(scene.Showing(popup.dialogLose));
    }

    [Fact]
    public void TogglesStoreTheChoiceAndSwitchSoundAndMusic()
    {
        // Nothing is stored after DeleteAll, yet the first press gives ON and the second gives
        // OFF.
        scene.Act("Toggle_Sound");
        Assert.Equal("ON", PlayerPrefs.GetString("SOUND"));
        Assert.False(SoundController.sound.audioSource.mute);
        scene.Act("Toggle_Sound");
        Assert.Equal("OFF", PlayerPrefs.GetString("SOUND"));
        Assert.True(SoundController.sound.audioSource.mute);

        scene.Act("Toggle_Music");
        Assert.Equal("ON", PlayerPrefs.GetString("MUSIC"));
        Assert.True(MusicController.music.audioSource.isPlaying);
        scene.Act("Toggle_Music");
        Assert.Equal("OFF", PlayerPrefs.GetString("MUSIC"));
        Assert.False(MusicController.music.audioSource.isPlaying);
    }

    [Fact]
    public void SceneButtonsResetTheFlagsAndAskForTheirScene()
    {
        // Pausing first lets the test show that Home clears the pause and restores timeScale. The
        // stub only records the scene name.
        scene.Act("Escape");
        scene.Act("Button_Home");
        Assert.Equal("MapLevel", Application.levelAsked);
        Assert.False(Contance.GAME_PAUSE);
        Assert.Equal(1, Time.timeScale);

        Contance.GAME_WIN = true;
        scene.Act("Button_Replay");
        Assert.NotSame(popup, scene.popupGame);
        Assert.False(Contance.GAME_WIN);

        // Next moves to level 2, whose LIMIT of 25 becomes the moves.
        scene.Act("Button_Next");
        Assert.Equal(2, Contance.NUMBER_LEVEL);
        Assert.Equal("Level 2", Contance.TITLE);
        Assert.Equal(25, GameManager.MOVE);
    }

    [Fact]
    public void HandleNoMoreMoveDealsThePiecesColoursAgain()
    {
        // A fixed seed makes the shuffle repeatable, so NotEqual cannot fail by a deal that
        // happens to keep the old order.
        Random.InitState(1);
        string[] before = Contance.LIST_OBJECT.Select(o => o.color_Object).ToArray();
        scene.Act("HandleNoMoreMove");
        string[] after = Contance.LIST_OBJECT.Select(o => o.color_Object).ToArray();

        Assert.NotEqual(before, after);
        // Colours are only swapped between pieces, so the sorted lists match.
        Assert.Equal(before.OrderBy(c => c), after.OrderBy(c => c));
        // Piece 4 is the box, whose colour is "". The shuffle skips pieces with an empty colour,
        // so it keeps "".
        Assert.Equal("", after[4]);
    }

    [Fact]
    public void SortTextSetsItsRenderersLayerAndOrder()
    {
        Renderer renderer = scene.sortText.GetComponent<Renderer>();
        Assert.Equal("UI", renderer.sortingLayerName);
        Assert.Equal(10, renderer.sortingOrder);
    }
}
