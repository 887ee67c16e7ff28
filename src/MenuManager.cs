/*
 * Runs the main menu scene. Start seeds first-run defaults in PlayerPrefs and picks the opening
 * panel from GamePlay.NextButtonClicked. After that the button handlers only change the pnl
 * string, and Update shows the panel that string names while hiding the other three. Level buttons
 * log a Firebase select_content event through EventSelectContent, and LevelSelect stores the
 * chosen level and loads the GamePlay scene. Some handlers also ask AdsManager to show or handle
 * ads.
 */
using UnityEngine;
using UnityEngine.UI;
using Firebase.Analytics;

public class MenuManager : MonoBehaviour
{

    /// <summary>
    /// Static, so it keeps its value when LevelSelect loads another scene and can be read there
    /// without a reference to this menu.
    /// </summary>
    public static int LevelNo;
    public GameObject MenuPnl, settingPnl, LoadingPnl, EscapePnl, LevelPnl;
    /// <summary>
    /// Name of the panel Update should show. It is null until Start runs, and Update's switch does
    /// nothing for null.
    /// </summary>
    string pnl;

    // Use this for initialization
    void Start()
    {
        // Time.timeScale persists across scene loads, so this restores normal speed if the
        // previous scene left time paused or scaled.
        Time.timeScale = 1f;

        // "First" reads as 0 only before it has ever been written, so these defaults are written
        // once per install and later launches keep saved progress.
        if (PlayerPrefs.GetInt("First", 0) == 0)
        {
            PlayerPrefs.SetInt("First", 1);
            PlayerPrefs.SetInt("TotalCash", 77237723);
            PlayerPrefs.SetInt("LevelNumber", 1);
            PlayerPrefs.SetInt("ToatalUnlockLevels", 15);
            PlayerPrefs.SetInt("RateUs", 0);
        }

        // NextButtonClicked is a static flag on GamePlay. When it is true the menu opens straight
        // on level selection; otherwise it opens on the main menu.
        if (GamePlay.NextButtonClicked == false)
        {
            pnl = "MenuPnl";
        }
        else if (GamePlay.NextButtonClicked == true)
        {
            pnl = "LevelPnl";
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame, so a handler's change to pnl shows up on the next frame. A value with
        // no case here, such as "LoadingPnl", leaves the panels as they were.
        switch (pnl)
        {
            case "MenuPnl":
                MenuPnl.gameObject.SetActive(true);
                settingPnl.gameObject.SetActive(false);
                EscapePnl.gameObject.SetActive(false);
                LevelPnl.gameObject.SetActive(false);
                break;
            case "settingPnl":
                MenuPnl.gameObject.SetActive(false);
                settingPnl.gameObject.SetActive(true);
                EscapePnl.gameObject.SetActive(false);
                LevelPnl.gameObject.SetActive(false);
                break;
            case "EscapePnl":
                MenuPnl.gameObject.SetActive(false);
                settingPnl.gameObject.SetActive(false);
                EscapePnl.gameObject.SetActive(true);
                LevelPnl.gameObject.SetActive(false);
                break;
            case "LevelPnl":
                MenuPnl.gameObject.SetActive(false);
                settingPnl.gameObject.SetActive(false);
                EscapePnl.gameObject.SetActive(false);
                LevelPnl.gameObject.SetActive(true);
                break;
        }
    }

    public void setting()
    {
        pnl = "settingPnl";
        // The interstitial is requested each time the settings panel is opened.
        AdsManager.Instance.ShowAdmobInterstitial();
    }
    public void play()
    {
        pnl = "LoadingPnl";

        // Update only sees the last assignment, so play ends on the level panel.
        pnl = "LevelPnl";
    }

    public void Exit()
    {
        // Opens the exit confirmation. The No handler returns to the main menu and yes quits.
        pnl = "EscapePnl";
        AdsManager.Instance.PauseAndExitNoButtonFnWithoutChartboost();
    }
    public void rate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.flyingspider.ironhero.fighting.adventure.freegame");
    }
    public void more()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Developer");
    }
    public void Privacy()
    {
        Application.OpenURL("https://privacy.example/policy");
    }
    public void Back()
    {
        pnl = "MenuPnl";
    }
    public void No()
    {
        pnl = "MenuPnl";
        AdsManager.Instance.PauseAndExitNoButtonFnWithoutChartboost();
    }
    public void yes()
    {
        // Application.Quit has no effect in the editor; it only closes a built player.
        Application.Quit();
    }
    //Analytics Start

    public void Level1()
    {
        EventSelectContent("User Satrt Playing Level No. 1", "Level 1 Button");
    }

    public void Level2()
    {
        EventSelectContent("User Satrt Playing Level No. 2", "Level 2 Button");
    }
    public void Level3()
    {
        EventSelectContent("User Satrt Playing Level No. 3", "Level 3 Button");
    }
    public void Level4()
    {
        EventSelectContent("User Satrt Playing Level No. 4", "Level 4 Button");
    }
    public void Level5()
    {
        EventSelectContent("User Satrt Playing Level No. 5", "Level 5 Button");
    }
    public void Level6()
    {
        EventSelectContent("User Satrt Playing Level No. 6", "Level 6 Button");
    }
    public void Level7()
    {
        EventSelectContent("User Satrt Playing Level No. 7", "Level 7 Button");
    }
    public void Level8()
    {
        EventSelectContent("User Satrt Playing Level No. 8", "Level 8 Button");
    }
    public void Level9()
    {
        EventSelectContent("User Satrt Playing Level No. 9", "Level 9 Button");
    }
    public void Level10()
    {
        EventSelectContent("User Satrt Playing Level No. 10", "Level 10 Button");
    }
    public void Level11()
    {
        EventSelectContent("User Satrt Playing Level No. 11", "Level 11 Button");
    }
    public void Level12()
    {
        EventSelectContent("User Satrt Playing Level No. 12", "Level 12 Button");
    }
    public void Level13()
    {
        EventSelectContent("User Satrt Playing Level No. 13", "Level 13 Button");
    }
    public void Level14()
    {
        EventSelectContent("User Satrt Playing Level No. 14", "Level 14 Button");
    }
    public void Level15()
    {
        EventSelectContent("User Satrt Playing Level No. 15", "Level 15 Button");
    }
    // The level buttons call this after their analytics: GamePlay reads the level from
    // "LevelNumber", and its unlocks read LevelNo.
    public void LevelSelect(int level)
    {
        LevelNo = level;
        PlayerPrefs.SetInt("LevelNumber", level);
        Application.LoadLevel("GamePlay");
    }
    public void PlayButtonEvent()
    {
        EventSelectContent("User Start Playing Game", "Play Button Clicked");
    }

    

    //Analytics End

    public void EventSelectContent(string contentType, string id)
    {
        // Logs Firebase's standard select_content event, with contentType as content_type and id
        // as item_id. For example, Level5 sends item_id "Level 5 Button".
        FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventSelectContent, new Parameter[]
        {
            new Parameter(FirebaseAnalytics.ParameterContentType,  contentType),
            new Parameter(FirebaseAnalytics.ParameterItemId,       id)
        });
    }
    //Admob Integration Start

    public void Admob()
    {
        // Gives UI buttons a direct way to request an interstitial.
        AdsManager.Instance.ShowAdmobInterstitial();
    }

    //Admob Integration End


}
