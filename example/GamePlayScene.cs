/*
 * Builds the GamePlay scene as a list of GameObjects, sets each component's references by hand,
 * and sends Awake, OnEnable and Start to every object in that order. Act turns one command word
 * into either a single Escape key frame or a PopupGame message, then rebuilds the scene if
 * GamePlay was asked for. Describe reads the dialogs, stars, panels and text fields back into one
 * line. The static Application, Input and Time classes carry the state this class shares with the
 * game code.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays Unity's part for the GamePlay scene: builds its objects as the scene file holds them, with
/// the inspector's references set, starts them, and hands them the player's keys and clicks.
/// </summary>
public class GamePlayScene
{
    /// <summary>
    /// Send walks this list, so each message reaches objects in the order Load created them.
    /// </summary>
    public List<GameObject> objects;
    public GamePlayController gamePlayController;
    public PopupGame popupGame;
    public SortText sortText;

    public GamePlayScene()
    {
        Load();
    }

    /// <summary>
    /// Builds the scene's objects, then sends Awake to all, then OnEnable, then Start.
    /// </summary>
    public void Load()
    {
        objects = new List<GameObject>();
        // Load(int) maps an index to a name through this array; levelAsked is cleared so a later
        // Act does not rebuild the scene again.
        Application.levels = new string[] { "MapLevel", "GamePlay" };
        Application.loadedLevel = 1;
        Application.levelAsked = null;

        gamePlayController = Add<GamePlayController>("GamePlayController");
        gamePlayController.readJson = gamePlayController.gameObject.AddComponent<ReadJson>();
        // The level file is read from the executable's folder; if it is missing, ReadAllText
        // throws and the scene is never built.
        gamePlayController.readJson.level = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "levels.json")));
        gamePlayController.mapController = gamePlayController.gameObject.AddComponent<MapController>();
        gamePlayController.textMove = Add<Text>("TextMove");

        SoundController sound = Add<SoundController>("SoundController");
        sound.audioSource = sound.gameObject.AddComponent<AudioSource>();
        sound.click = new AudioClip("click");
        sound.winStar = new AudioClip("win_star");
        MusicController music = Add<MusicController>("MusicController");
        music.audioSource = music.gameObject.AddComponent<AudioSource>();
        music.audioSource.clip = new AudioClip("music");

        popupGame = Add<PopupGame>("PopupGame");
        gamePlayController.popupGame = popupGame;
        // Hidden objects start inactive, so no dialog or star shows until PopupGame turns it on.
        popupGame.panelPopup = Hidden("PanelPopup");
        popupGame.dialogPause = Hidden("DialogPause");
        popupGame.dialogWin = Hidden("DialogWin");
        popupGame.dialogLose = Hidden("DialogLose");
        popupGame.dialogBuyMove = Hidden("DialogBuyMove");
        popupGame.tgSound = Add<Toggle>("ToggleSound");
        popupGame.tgMusic = Add<Toggle>("ToggleMusic");
        popupGame.coint = Add<Text>("Coins");
        popupGame.textCoins_dialogBuyMove = Add<Text>("Coins_DialogBuyMove");
        popupGame.content_dialogBuyMove = Add<Text>("Content_DialogBuyMove");
        popupGame.dialogBuyMoveBT = Add<Button>("ButtonBuyMove");
        popupGame.getFreeCoinsBT = Add<Button>("ButtonGetFreeCoins");
        popupGame.buyCoinsBT = Add<Button>("ButtonBuyCoins");
        popupGame.title = Add<Text>("Title");
        popupGame.score = Add<Text>("Score");
        popupGame.bestScore = Add<Text>("BestScore");
        popupGame.star1 = Hidden("Star1");
        popupGame.star2 = Hidden("Star2");
        popupGame.star3 = Hidden("Star3");
        popupGame.coinController = Add<CoinController>("CoinPanel");
        // The panel objects are switched off only after their controllers exist, so PopupGame can
        // still call the controllers.
        popupGame.coinPanle = popupGame.coinController.gameObject;
        popupGame.coinPanle.SetActive(false);
        popupGame.bg2Controller = Add<Bg2Controller>("Bg_2");
        popupGame.bg_2 = popupGame.bg2Controller.gameObject;
        popupGame.bg_2.SetActive(false);

        sortText = Add<SortText>("Text");
        sortText.gameObject.AddComponent<Renderer>();
        sortText.sortingLayerName = "UI";
        sortText.sortingOrder = 10;

        // Awake has to reach every object before Start, because GamePlayController.Start reads
        // what Awake and Load set up.
        Send("Awake");
        Send("OnEnable");
        Send("Start");
    }

    /// <summary>
    /// Registers the object before adding its component, so every component Load creates takes part
    /// in Send.
    /// </summary>
    T Add<T>(string name) where T : Component, new()
    {
        GameObject gameObject = new GameObject(name);
        objects.Add(gameObject);
        return gameObject.AddComponent<T>();
    }

    GameObject Hidden(string name)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.SetActive(false);
        objects.Add(gameObject);
        return gameObject;
    }

    /// <summary>
    /// An object whose components lack the method is skipped by SendMessage, so every message can
    /// go to all objects.
    /// </summary>
    void Send(string message)
    {
        foreach (GameObject gameObject in objects)
        {
            gameObject.SendMessage(message);
        }
    }

    /// <summary>
    /// One action of the player: "Escape" presses Escape for one frame; any other word is the
    /// PopupGame method that a button, toggle or event calls, and a toggle's word flips it first.
    /// When GamePlay is asked for, the scene is built and started again.
    /// </summary>
    public void Act(string word)
    {
        if (word == "Escape")
        {
            // The key is down for one Update pass only; resetting it keeps later passes from
            // seeing Escape again.
            Input.keyDown = KeyCode.Escape;
            Send("Update");
            Input.keyDown = KeyCode.None;
        }
        else if (typeof(PopupGame).GetMethod(word, Type.EmptyTypes) == null)
        {
            // Only public PopupGame methods with no parameters are accepted; any other word throws
            // before anything changes.
            throw new ArgumentException("No such action: " + word);
        }
        else
        {
            if (word == "Toggle_Sound")
            {
                // The toggle flips before its handler runs, so the handler reads the new isOn
                // value.
                popupGame.tgSound.isOn = !popupGame.tgSound.isOn;
            }
            if (word == "Toggle_Music")
            {
                popupGame.tgMusic.isOn = !popupGame.tgMusic.isOn;
            }
            popupGame.gameObject.SendMessage(word);
        }
        // Only a request for GamePlay rebuilds the scene here, and Load clears the request; other
        // scene names stay set for the caller to see.
        if (Application.levelAsked == "GamePlay")
        {
            Load();
        }
    }

    /// <summary>
    /// Whether the dialog is on screen: active, under the active panel, and slid in.
    /// </summary>
    public bool Showing(GameObject dialog)
    {
        // The exact comparison holds because iTween.MoveTo sets the position outright; a dialog
        // left at any other y counts as not showing.
        return popupGame.panelPopup.activeSelf && dialog.activeSelf && dialog.transform.position.y == 0f;
    }

    /// <summary>
    /// One line of what the screen shows.
    /// </summary>
    public string Describe()
    {
        List<string> showing = new List<string>();
        foreach (GameObject dialog in new GameObject[] { popupGame.dialogPause, popupGame.dialogWin, popupGame.dialogLose, popupGame.dialogBuyMove })
        {
            if (Showing(dialog))
            {
                showing.Add(dialog.name);
            }
        }
        foreach (GameObject shown in new GameObject[] { popupGame.star1, popupGame.star2, popupGame.star3, popupGame.coinPanle, popupGame.bg_2 })
        {
            if (shown.activeSelf)
            {
                showing.Add(shown.name);
            }
        }
        // For example, with no dialog up and no scene asked for, this returns "showing: [] title:
        // …", with no scene part at the end.
        return "showing: [" + string.Join(", ", showing) + "] title: " + popupGame.title.text
            + " | moves: " + gamePlayController.textMove.text + " | " + popupGame.score.text + " | " + popupGame.bestScore.text
            + " | coins: " + popupGame.coint.text + " | buy-move: " + popupGame.content_dialogBuyMove.text
            + " | timeScale: " + Time.timeScale + (Application.levelAsked == null ? "" : " | scene asked for: " + Application.levelAsked);
    }
}
