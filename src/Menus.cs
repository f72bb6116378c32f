/*
 * Drives the game's menu flow across the main panel, the game-over panel, the character-select
 * screen and Chartboost ads. Play, Retry and SaveMe put the player back at its start point, set
 * TouchMove.gameOn and hide a panel after a 0.6-second coroutine. Update polls the static gameOver
 * flag every frame. When it is set, GameOverScreen clears it, pays any pending free gift and saves
 * coins, high score and crossings with ES2. A completed rewarded video started by RewardVideo sets
 * freeGift, so the gift is paid at the next game over. The static saved flag carries the score
 * across a SaveMe continue until Home clears it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using ChartboostSDK;

public class Menus : MonoBehaviour
{

    /// <summary>
    /// Set by SaveMe and consumed by the next GameOverScreen, which then hides the save button so
    /// the continue is not offered again.
    /// </summary>
    public static bool wasSaved;

    /// <summary>
    /// Stays true from SaveMe until Home, and while it is set Play and Retry keep the current score
    /// and leave the save button alone.
    /// </summary>
    public static bool saved = false;

    public GameObject savedButton;

    public GameObject player;
    public GameObject playerStart;

    public GameObject mainPanel;
    public GameObject GOPanel;


    public Animator mainPanelAnim;
    public Animator GOPanelAnim;

    public GameObject enemiesGO;
    public Text coinGame;

    public Text TotalCrossings;


    public GameObject mainCameras;
    public GameObject mainCanvas;
    public GameObject charSelectScreen;

    /// <summary>
    /// GameOverScreen clears this at once, so the screen is built only once for each game over even
    /// though Update checks it every frame.
    /// </summary>
    public static bool gameOver;
    /// <summary>
    /// Set only by RewardVideo, so only videos started from this menu grant a gift.
    /// </summary>
    public static bool rewardedVid;

    public static bool freeGift;
    public GameObject freeGiftWindow;
    public Text freeGiftText;
    public int freeGiftAmount;

    void Start()
    {
        // Registers the handler that turns a completed rewarded video into a pending gift.
        Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
    }

    // A finished rewarded video that RewardVideo asked for earns the gift the next game over pays.
    void didCompleteRewardedVideo(CBLocation location, int reward)
    {
        if (rewardedVid == true)
        {
            rewardedVid = false;
            freeGift = true;
        }
    }

    void Update()
    {
        if (gameOver == true)
        {
            GameOverScreen();
        }
        // Rewritten every frame, so the label follows highCrossings without any other code having
        // to update it.
        TotalCrossings.text = "TOTAL CROSSINGS  :  " + GameManager.highCrossings;
    }

    public void Play()
    {
        player.transform.position = playerStart.transform.position;
        TouchMove.gameOn = true;
        mainPanelAnim.SetBool("exit", true);
        StartCoroutine("FadeOutMain");
        enemiesGO.SetActive(true);

        // A fresh run resets the score to 0. After a SaveMe continue the score carries over and
        // the save button is left as it is.
        if (saved == false)
        {
            GameManager.score = 0;
            savedButton.SetActive(true);
        }

        // Preloads a rewarded video so a later RewardVideo call has one ready to show.
        Chartboost.cacheRewardedVideo(CBLocation.HomeScreen);
    }

    public void Retry()
    {
        player.transform.position = playerStart.transform.position;
        freeGiftWindow.SetActive(false);
        TouchMove.gameOn = true;
        GOPanelAnim.SetBool("exit", true);
        StartCoroutine("FadeOutGO");
        enemiesGO.SetActive(true);

        if (saved == false)
        {
            GameManager.score = 0;
            savedButton.SetActive(true);
        }

    }

    public void SaveMe()
    {
        player.transform.position = playerStart.transform.position;
        freeGiftWindow.SetActive(false);
        TouchMove.gameOn = true;
        GOPanelAnim.SetBool("exit", true);
        StartCoroutine("FadeOutGO");
        enemiesGO.SetActive(true);
        // saved keeps the score across the continue, and wasSaved lets the next game over hide the
        // save button, so one continue is offered per trip from Home.
        saved = true;
        wasSaved = true;
    }

    public void Quit()
    {
        Application.Quit();
    }

    public void GameOverScreen()
    {
        GOPanel.SetActive(true);
        GOPanelAnim.SetBool("enter", true);
        gameOver = false;

        if (freeGift == true)
        {
            // Random.Range with ints excludes the upper bound, so the gift is 5 to 20 coins.
            freeGiftAmount = Random.Range(5, 21);
            freeGiftText.text = "+ " + freeGiftAmount;
            freeGiftWindow.SetActive(true);
            GameManager.coins += freeGiftAmount;
            ES2.Save<int>(GameManager.coins, "coins");
            freeGift = false;
        }

        if (wasSaved)
        {
            savedButton.SetActive(false);
            wasSaved = false;
        }


        ES2.Save<int>(GameManager.coins, "coins");
        // Raises highScore to the current score and saves it only when the score has reached it.
        // Otherwise the saved record stays unchanged.
        if (GameManager.score >= GameManager.highScore)
        {
            GameManager.highScore = GameManager.score;
            ES2.Save<long>(GameManager.highScore, "highScore");
        }

        // Saved on every game over with no comparison, because it is a running total rather than a
        // best value.
        ES2.Save<long>(GameManager.highCrossings, "highCrossings");


    }

    public void Home()
    {
        freeGiftWindow.SetActive(false);
        GOPanelAnim.SetBool("exit", true);
        StartCoroutine("FadeOutGO");

        mainPanel.SetActive(true);
        mainPanelAnim.SetBool("enter", true);
        player.transform.position = playerStart.transform.position;

        // Gives 0 to 3, and only 2 or 3 show an interstitial, so about half of the returns to Home
        // show an ad.
        int intertitialDisplay = Random.Range(0, 4);

        if (intertitialDisplay > 1)
        {
            Chartboost.showInterstitial(CBLocation.HomeScreen);
            // Caches the next interstitial right after one is shown so a later Home has an ad
            // loaded.
            Chartboost.cacheInterstitial(CBLocation.HomeScreen);
        }
        // Returning home ends the run, so the next Play starts from score 0 and offers the
        // continue again.
        saved = false;
        savedButton.SetActive(true);

    }

    /// <summary>
    /// Hides the main cameras and canvas while the select screen is up; WalkersMenuEXIT restores
    /// all three.
    /// </summary>
    public void WalkersMenu()
    {
        mainCameras.SetActive(false);
        mainCanvas.SetActive(false);
        charSelectScreen.SetActive(true);
    }

    public void WalkersMenuEXIT()
    {
        mainCameras.SetActive(true);
        mainCanvas.SetActive(true);
        charSelectScreen.SetActive(false);
    }

    /// <summary>
    /// The 0.6-second wait lets the exit animation play before the panel is deactivated.
    /// </summary>
    IEnumerator FadeOutMain()
    {
        yield return new WaitForSeconds(0.6f);
        mainPanel.SetActive(false);
    }

    IEnumerator FadeOutGO()
    {
        yield return new WaitForSeconds(0.6f);
        GOPanel.SetActive(false);
    }

    public void RewardVideo()
    {
        rewardedVid = true;
        Chartboost.showRewardedVideo(CBLocation.HomeScreen);
    }

    public void SelbeRen()
    {
        Application.OpenURL("http://selberen.example");
    }

    public void Rate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.selberen.crosswalkers");
    }
}
