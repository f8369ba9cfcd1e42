/*
 * Drives the in-game popup dialogs for pause, win, lose and buying moves. Each dialog is switched
 * on under panelPopup and slid to the origin with iTween. Closing slides it off screen, and an
 * oncomplete callback such as FinishMove or Hide_BuyMove then hides it. Game state sits in static
 * flags on Contance (GAME_PAUSE, GAME_WIN, GAME_LOSE), which Reset clears together with
 * Time.timeScale before each scene load. Coins, best scores, star counts and the sound and music
 * settings are kept in PlayerPrefs under string keys, some suffixed with the level number.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PopupGame : MonoBehaviour
{


    public GameObject panelPopup;
    public GameObject dialogPause;
    public GameObject dialogWin;
    public GameObject dialogLose;
    public GameObject dialogBuyMove;
    public UnityEngine.UI.Toggle tgSound;
    public UnityEngine.UI.Toggle tgMusic;
    public UnityEngine.UI.Text coint;
    /// <summary>
    /// Static, so it outlives this object; CheckTitleAndScore sets it on every Win, true only when
    /// the score beat the stored best for this level.
    /// </summary>
    static public bool isNewBest;
    public UnityEngine.UI.Text textCoins_dialogBuyMove;
    /// <summary>
    /// _Coins shows dialogBuyMoveBT when the player can pay, or getFreeCoinsBT and buyCoinsBT when
    /// not; one group is active after each call.
    /// </summary>
    public UnityEngine.UI.Button dialogBuyMoveBT, getFreeCoinsBT, buyCoinsBT;
    public UnityEngine.UI.Text content_dialogBuyMove;

    /// <summary>
    /// Overlays that Update closes before pausing, so the pause dialog opens alone when Escape is
    /// pressed while one of them is up.
    /// </summary>
    public GameObject coinPanle, bg_2;
    public CoinController coinController;
    public Bg2Controller bg2Controller;
    // Use this for initialization
    void Start()
    {
        // Static Contance flags keep their values across scene loads, so Start clears any pause,
        // win or lose state and restores Time.timeScale before syncing the audio toggles.
        Reset();
        HandleAudio();

    }
    void OnEnable()
    {
        // Runs on every enable, so the coin label is refreshed each time the popup comes back;
        // PlayerPrefs.GetInt gives 0 when no coins were ever saved.
        int coins = PlayerPrefs.GetInt("coins");
        coint.text = coins + "";
    }
    void HandleAudio()
    {
        // Only the exact stored string "ON" turns a toggle on; a missing key reads as an empty
        // string and leaves it off.
        if (PlayerPrefs.GetString("MUSIC").Equals("ON"))
        {
            tgMusic.isOn = true;
        }
        else
        {
            tgMusic.isOn = false;
        }

        if (PlayerPrefs.GetString("SOUND").Equals("ON"))
        {
            tgSound.isOn = true;
        }
        else
        {
            tgSound.isOn = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Escape does nothing after a win or loss; otherwise it pauses when running and resumes
        // when paused.
        if (Input.GetKeyDown(KeyCode.Escape) && !Contance.GAME_WIN && !Contance.GAME_LOSE)
        {
            if (!Contance.GAME_PAUSE)
            {
                if (coinPanle.activeInHierarchy)
                {
                    coinController.MoveUp();
                }
                if (bg_2.activeInHierarchy)
                {
                    bg2Controller.CloseButton(true);
                }
                ButtonPause();
            }
            else
            {
                Button_Continue();
            }
        }
    }

    public void ButtonPause()
    {
        SoundController.sound.Click();
        Contance.GAME_PAUSE = true;
        panelPopup.SetActive(true);
        dialogPause.SetActive(true);
        // The dialog slides to the origin in 0.25 s, and Time.timeScale is set to 0 only in the
        // TimeScalePause callback, so the slide plays at normal speed before the game freezes.
        iTween.MoveTo(dialogPause, iTween.Hash("position", new Vector3(0f, 0f, 0f), "time", 0.25f, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "TimeScalePause", "oncompletetarget", gameObject));
    }

    /// <summary>
    /// Called by iTween when the pause dialog finishes sliding in; it stops the game under the
    /// pause dialog by setting Time.timeScale to 0.
    /// </summary>
    public void TimeScalePause()
    {
        Time.timeScale = 0;
    }

    public void HandleNoMoreMove()
    {
        // Hands off to the map controller through the static GamePlayController instance; no popup
        // state changes here.
        GamePlayController.gamePlayController.mapController.NoMoreMove();

    }

    public UnityEngine.UI.Text title, score, bestScore;
    public GameObject star1, star2, star3;
    public void Win()
    {

        // Title and score text are filled before the slide starts, and CheckStars then schedules
        // the star reveals, which play while the dialog bounces in.
        panelPopup.SetActive(true);
        dialogWin.SetActive(true);

        // kiem tra title và score
        CheckTitleAndScore();
        iTween.MoveTo(dialogWin, iTween.Hash("position", new Vector3(0f, 0f, 0f), "time", 0.55f, "easetype", iTween.EaseType.easeOutBounce));
        CheckStars();
    }
    //kiểm tra sao tương xứng với điểm
    void CheckStars()
    {
        // SCORES holds rising thresholds for one, two and three stars. Example: with SCORES =
        // {1000, 2000, 3000} and SCORE = 2500, the first test fails and the second passes, so two
        // stars show and 2 is stored. A score under SCORES[0] shows no star and stores nothing.
        if (Contance.SCORE >= Contance.SCORES[2])
        {
            StartCoroutine(EffectStars(star1, 1f));
            StartCoroutine(EffectStars(star2, 1.5f));
            StartCoroutine(EffectStars(star3, 2f));
            PlayerPrefs.SetInt("NumberStar" + Contance.NUMBER_LEVEL, 3);
            return;

        }
        else if (Contance.SCORE >= Contance.SCORES[1])
        {
            StartCoroutine(EffectStars(star1, 1f));
            StartCoroutine(EffectStars(star2, 1.5f));
            // A stored star count is only raised, never lowered here; a level with no record reads
            // as 0, so a first clear always saves.
            int checkNumberStar = PlayerPrefs.GetInt("NumberStar" + Contance.NUMBER_LEVEL);
            if (checkNumberStar < 2)
            {
                PlayerPrefs.SetInt("NumberStar" + Contance.NUMBER_LEVEL, 2);
            }
            return;

        }
        else if (Contance.SCORE >= Contance.SCORES[0])
        {
            StartCoroutine(EffectStars(star1, 1f));
            int checkNumberStar = PlayerPrefs.GetInt("NumberStar" + Contance.NUMBER_LEVEL);
            if (checkNumberStar < 1)
            {
                PlayerPrefs.SetInt("NumberStar" + Contance.NUMBER_LEVEL, 1);
            }
            return;
        }
    }
    IEnumerator EffectStars(GameObject star, float delay)
    {
        // WaitForSeconds counts scaled time, so a reveal waits while Time.timeScale is 0; the 1,
        // 1.5 and 2 s delays stagger the three stars.
        yield return new WaitForSeconds(delay);
        star.SetActive(true);
        SoundController.sound.WinStarSoundPlay();
    }
    void CheckTitleAndScore()
    {
        title.text = Contance.TITLE + "";

        // The test is strictly greater, so matching the stored best is not a new best. Save writes
        // PlayerPrefs to disk at once.
        if (Contance.SCORE > PlayerPrefs.GetInt("BestScore" + Contance.NUMBER_LEVEL))
        {
            PlayerPrefs.SetInt("BestScore" + Contance.NUMBER_LEVEL, Contance.SCORE);
            PlayerPrefs.Save();
            isNewBest = true;
        }
        else
        {
            isNewBest = false;
        }
        score.text = "Your score: " + Contance.SCORE;
        // Read back after the possible update, so it shows the new best when one was just set.
        bestScore.text = "Best your score: " + PlayerPrefs.GetInt("BestScore" + Contance.NUMBER_LEVEL);
    }

    public void BeforeLose()
    {
        panelPopup.SetActive(true);
        dialogBuyMove.SetActive(true);
        // _Coins picks the buttons and message from the current balance before the dialog slides
        // in.
        _Coins();
        int coins = PlayerPrefs.GetInt("coins");
        textCoins_dialogBuyMove.text = "" + coins;
        iTween.MoveTo(dialogBuyMove, iTween.Hash("position", new Vector3(0f, 0f, 0f), "time", 0.55f, "easetype", iTween.EaseType.easeOutBounce));
    }
    public void _Coins()
    {
        int coins = PlayerPrefs.GetInt("coins");
        // 20 coins is the price charged in Button_Yes_BuyMove. Example: 19 coins shows the
        // not-enough message with the free-coins and buy-coins buttons, while 20 or more shows the
        // buy button.
        if (coins >= 20)
        {
            dialogBuyMoveBT.gameObject.SetActive(true);
            getFreeCoinsBT.gameObject.SetActive(false);
            content_dialogBuyMove.text = "Buy 5 moves for 20 coins";
            buyCoinsBT.gameObject.SetActive(false);
        }
        else
        {
            dialogBuyMoveBT.gameObject.SetActive(false);
            getFreeCoinsBT.gameObject.SetActive(true);
            content_dialogBuyMove.text = "You don't have enough coins.";
            buyCoinsBT.gameObject.SetActive(true);
        }
    }
    public void Lose()
    {
        panelPopup.SetActive(true);
        dialogLose.SetActive(true);
        iTween.MoveTo(dialogLose, iTween.Hash("position", new Vector3(0f, 0f, 0f), "time", 0.55f, "easetype", iTween.EaseType.easeOutBounce));

    }

    public void Button_Continue()
    {
        SoundController.sound.Click();
        // Time.timeScale is restored before the slide-out, so the tween runs at normal speed. The
        // dialog ends at y = 11, off screen, and FinishMove then hides panelPopup while
        // dialogPause itself stays active.
        Time.timeScale = 1;
        Contance.GAME_PAUSE = false;
        iTween.MoveTo(dialogPause, iTween.Hash("position", new Vector3(0f, 11f, 0f), "time", 0.25f, "easetype", iTween.EaseType.linear, "oncomplete", "FinishMove", "oncompletetarget", gameObject));
    }

    public void Button_Replay()
    {
        SoundController.sound.Click();
        // Reset runs before the current scene reloads because the static Contance flags would
        // otherwise carry into it.
        Reset();
        Application.LoadLevel(Application.loadedLevel);
    }

    public void Button_Home()
    {
        SoundController.sound.Click();
        Reset();
        Time.timeScale = 1;
        Application.LoadLevel("MapLevel");
    }

    public void FinishMove()
    {
        panelPopup.SetActive(false);
    }
    public void Button_Yes()
    {
        SoundController.sound.Click();
        Reset();
        Application.LoadLevel(Application.loadedLevel);
    }

    public void Button_No()
    {
        SoundController.sound.Click();
        Reset();
        Application.LoadLevel("MapLevel");
    }
    public void Button_Reset()
    {
        SoundController.sound.Click();
        Reset();
        Application.LoadLevel(Application.loadedLevel);
    }
    public void Button_Next()
    {
        SoundController.sound.Click();
        Time.timeScale = 1;
        Reset();
        // The level number is raised before GamePlay loads; being static, it survives the load and
        // selects the next level there.
        Contance.NUMBER_LEVEL++;

        Application.LoadLevel("GamePlay");
    }
    public void Button_Menu()
    {
        SoundController.sound.Click();
        Reset();
        Application.LoadLevel("MapLevel");
    }

    public void Toggle_Sound()
    {
        // Switching sound on is saved and applied at once; switching it off goes through
        // waitClick.
        if (tgSound.isOn)
        {
            PlayerPrefs.SetString("SOUND", "ON");
            SoundController.sound.SoundOn();
        }
        else
        {
            StartCoroutine(waitClick());

        }
    }
    IEnumerator waitClick()
    {
        // This uses scaled time, so when the toggle is switched off while paused, the sound turns
        // off and OFF is saved only after Time.timeScale is nonzero again.
        yield return new WaitForSeconds(0.2f);
        //dung dể đầu vì click bat amtj thanh ra on nen ko có tac dụng
        SoundController.sound.SoundOff();
        PlayerPrefs.SetString("SOUND", "OFF");
    }
    public void Toggle_Music()
    {
        // The click plays before the branch, so it sounds whichever way the toggle moved.
        SoundController.sound.Click();
        if (tgMusic.isOn)
        {
            PlayerPrefs.SetString("MUSIC", "ON");
            MusicController.music.MusicOn();
        }
        else
        {
            PlayerPrefs.SetString("MUSIC", "OFF");
            MusicController.music.MusicOff();
        }
    }
    public void Button_Yes_Rate()
    {


    }

    public void Button_No_Rate()
    {

    }
    // nút dialogBuyMove
    public void Button_Yes_BuyMove()
    {
        int coins = PlayerPrefs.GetInt("coins");
        // The balance is checked again here, and with fewer than 20 coins the button does nothing.
        // Example: 35 coins becomes 15, saved at once, and MOVE grows by 5.
        if (coins >= 20)
        {
            // trừ coin
            coins -= 20;
            PlayerPrefs.SetInt("coins", coins);
            PlayerPrefs.Save();
            // cộng thêm move
            GameManager.MOVE += 5;
            // Refreshes the shown move count after MOVE is raised.
            GamePlayController.gamePlayController.UpdateMoveDisplay();

            // thuc hien move
            iTween.MoveTo(dialogBuyMove, iTween.Hash("position", new Vector3(0f, -11f, 0f), "time", 0.55f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "FinishMove", "oncompletetarget", gameObject));
            // Once the dialog has slid down, FinishMove hides panelPopup. Meanwhile input is
            // re-enabled, GAME_LOSE is cleared and isShowBuyMove is set, so play resumes with the
            // extra moves.
            GamePlayController.gamePlayController.isReceivingInput = true;
            textCoins_dialogBuyMove.text = "" + coins;



            Contance.GAME_LOSE = false;
            GamePlayController.gamePlayController.isShowBuyMove = true;
        }
    }
    public void Button_Close_BuyMove()
    {

        // The dialog slides to y = -11 in 0.55 s and Hide_BuyMove then disables it. The 0.65 s
        // delayed call starts CheckStateGame on this component after that slide has ended.
        iTween.MoveTo(dialogBuyMove, iTween.Hash("position", new Vector3(0f, -11f, 0f), "time", 0.55f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "Hide_BuyMove", "oncompletetarget", gameObject));
        LeanTween.delayedCall(0.65f, () =>
        {
            StartCoroutine(GamePlayController.gamePlayController.CheckStateGame());
        });
    }


    void Hide_BuyMove()
    {
        dialogBuyMove.SetActive(false);
    }
    public void MoveDown_dialogBuyMove()
    {
        // Only moves the dialog off screen; nothing is hidden and no callback runs.
        iTween.MoveTo(dialogBuyMove, iTween.Hash("position", new Vector3(0f, -11f, 0f), "time", 0.55f, "easetype", iTween.EaseType.easeOutBounce));
    }

    void Reset()
    {
        // Clears every Contance state flag this popup uses and restores Time.timeScale, so a
        // reload or a new scene starts unpaused.
        Time.timeScale = 1;
        Contance.GAME_LOSE = false;
        Contance.GAME_PAUSE = false;
        Contance.GAME_WIN = false;
    }
}
