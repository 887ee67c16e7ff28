/*
 * Runs one level of the game. Awake reads the saved LevelNumber, places the player, sets the
 * level's target score and countdown, and shows the level's description; on level 1 with the
 * tutorial unfinished, it also hides the action buttons for a timed tutorial. Each Update ticks
 * the countdown, copies the static Health into the slider, applies the panel named by the Pnl
 * string and checks the end conditions. The public handlers and the coroutines only change Pnl, so
 * each screen change takes effect on the next frame. Score and Health are static, so pickup
 * scripts such as Health and Hospital change them directly.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Firebase.Analytics;

public class GamePlay : MonoBehaviour
{
    //Panels Variables
    public GameObject GamePnl, LoadingPnl, CompletePnl, FailPnl,PausePnl;
    public GameObject RatePnl,DesPnl;
	public GameObject Player;
	/// <summary>
	/// Spawn points are indexed by level minus one: level 1 uses element 0 and level 15 uses
	/// element 14, so the array needs at least 15 entries.
	/// </summary>
	public GameObject[] PlayerPoints;
    //Timer Variables
    public float Timer;
    public Text TimerText,TutorialText,DiscriptionText;
    //Health Variables
    public static float Health;
    public Slider sliderH;
    //Score Variables
    public static int Score;
    public Text ScoreText;
    public GameObject TutorialButton;
    public Text LevelCashText, Levelfailcashtext;
    public GameObject TutorialPnl;
    public GameObject ArrowRun;
    public GameObject ArrowMap;
    public GameObject ArrowKick;
    public GameObject  ArrowPunch;
    public GameObject  ArrowJump;
    public GameObject ArrowWalk;
    public GameObject ArrowFly;


    public int TotalEnemy;
    public int Level;
    /// <summary>
    /// Name of the panel that Update should show. It is null until a handler or coroutine sets it,
    /// and a null or unknown name matches no case, so the panels keep their scene state.
    /// </summary>
    string Pnl;
    Text TimeText;
    /// <summary>
    /// Stays true until the player's Death call has been made once, because the game-over check
    /// repeats every frame.
    /// </summary>
    bool DeathPlayer;
    /// <summary>
    /// Here TotalCash is the level's target score, not the saved wallet stored under the
    /// "TotalCash" preference key.
    /// </summary>
    int TotalCash, LevelCash,failCash;
    /// <summary>
    /// Level root objects; Awake activates only the one for the current level number.
    /// </summary>
    public GameObject L1,L2,L3,L4,L5,L6,L7,L8,L9,L10,L11,L12,L13,L14,L15;
    public Text TotalCashText;
    public Text TotalfailText;
    /// <summary>
    /// Static, so it keeps its value after Next loads the menu scene; Awake sets it back to false.
    /// </summary>
    public static bool NextButtonClicked;
    public AudioSource Gamesource;
    public AudioClip Levelcomp;
    public AudioClip LevelFail;
    /// <summary>
    /// These guards let the complete and fail branches of the switch bank the score and play their
    /// sound only once, even though those branches run every frame while their panel is up.
    /// </summary>
    bool boolCmp, boolFail;
    public GameObject Run;
    public GameObject Jump;
    public GameObject Map;
    public GameObject Kick;
    public GameObject Punch;
    public GameObject Fly;
    public GameObject flyDes;
    private int totalcash;
    MoveBehaviour moveBehaviourScript;

    void Awake()
    {
        DesPnl.gameObject.SetActive(true);
        NextButtonClicked = false;
        DeathPlayer = true;
        // Health starts at whatever value the slider holds in the scene.
        Health =sliderH.value;
        // GameOver
        boolCmp = true;
        boolFail = true;
        moveBehaviourScript = FindObjectOfType<MoveBehaviour>();
        Score = 0;
        Timer = 0;
        // A stored Tutorial value of 0 means the tutorial has not finished; Update stores 1 when
        // the timeline ends.
        if (PlayerPrefs.GetInt("Tutorial") == 0)
        {
            
            Invoke("Tutorial",0f);
            // On level 1 the map stays visible, but the action buttons, arrows and tutorial
            // controls are hidden so that the Update timeline can reveal them one at a time.
            if (PlayerPrefs.GetInt("LevelNumber") == 1)
            {
                Run.SetActive(false);
                Jump.SetActive(false);
                Fly.SetActive(false);
                Map.SetActive(true);
                
                Kick.SetActive(false);
                Punch.SetActive(false);
                
                TutorialButton.SetActive(false);
                TutorialPnl.SetActive(false);
                ArrowRun.SetActive(false);
                ArrowJump.SetActive(false);
                ArrowWalk.SetActive(false);
                ArrowPunch.SetActive(false);
                ArrowKick.SetActive(false);
                ArrowMap.SetActive(false);
            }
        }
        // Level1
        if (PlayerPrefs.GetInt("LevelNumber") == 1)
        {
            Timer = 240;
            TotalCash = 60;
            DiscriptionText.text = "Hello Spider Hero, your task is to fight with 2 enemies to clear this level";
            Player.transform.position = PlayerPoints[0].transform.position;
			Player.transform.rotation = PlayerPoints[0].transform.rotation;
            L1.gameObject.SetActive(true);
            
           
        }
        // Level2
        if (PlayerPrefs.GetInt("LevelNumber") == 2)
        {
            TotalCash = 90;
            Timer = 240;
            DiscriptionText.text = "Hero, we believe in your super fighting skills fight with 3 dangerous enemies to clear this level.";
            Player.transform.position = PlayerPoints[1].transform.position;
			Player.transform.rotation = PlayerPoints[1].transform.rotation;
            L2.gameObject.SetActive(true);
           
            

        }
        // level3
        if (PlayerPrefs.GetInt("LevelNumber") == 3)
        {
            TotalCash = 240;
            Timer = 240;
            // Level 3 is the only level that also shows the fly arrow and the extra flying
            // description object.
            ArrowFly.gameObject.SetActive(true);
            Fly.gameObject.SetActive(true);
            DiscriptionText.text = "Flying is best ability of Super Spider Hero, Show your flying skills by moving through the points over city to complete this awesome level";
            Player.transform.position = PlayerPoints[2].transform.position;
			Player.transform.rotation = PlayerPoints[2].transform.rotation;
            L3.gameObject.SetActive(true);
            flyDes.gameObject.SetActive(true);
           


        }
        // level4
        if (PlayerPrefs.GetInt("LevelNumber") == 4)
        {
            TotalCash = 120;
            Timer =240;
            Fly.gameObject.SetActive(true);
            DiscriptionText.text = "Flying is best ability of Super Spider Hero, Show your flying skills by moving through the Rings";
            Player.transform.position = PlayerPoints[3].transform.position;
			Player.transform.rotation = PlayerPoints[3].transform.rotation;
            L4.gameObject.SetActive(true);
           


        }
        // level5
        if (PlayerPrefs.GetInt("LevelNumber") == 5)
        {
            TotalCash = 60;
            Timer = 240;
            Fly.gameObject.SetActive(true);
            DiscriptionText.text = " Hero, we have an emergency somewhere in the city, please rescue the citizen to hospital immediately";
            Player.transform.position = PlayerPoints[4].transform.position;
			Player.transform.rotation = PlayerPoints[4].transform.rotation;
            L5.gameObject.SetActive(true);
            

        }
        // level6
        if (PlayerPrefs.GetInt("LevelNumber") == 6)
        {
            TotalCash = 150;
            Timer = 210;
            Fly.gameObject.SetActive(true);
            DiscriptionText.text = " City police is calling for support. Hero, we need you to help them out against gangsters";
            Player.transform.position = PlayerPoints[5].transform.position;
			Player.transform.rotation = PlayerPoints[5].transform.rotation;
            L6.gameObject.SetActive(true);

        }
        // level7
        if (PlayerPrefs.GetInt("LevelNumber") == 7)
        {
            TotalCash = 180;
            Timer = 210;
            
            DiscriptionText.text = " Hero, its your duty to fly around the city and fight with criminals to provide safety";
            Fly.gameObject.SetActive(true);
            Player.transform.position = PlayerPoints[6].transform.position;
			Player.transform.rotation = PlayerPoints[6].transform.rotation;
           L7.gameObject.SetActive(true);

        }
        // level8
        if (PlayerPrefs.GetInt("LevelNumber") == 8)
        {
            TotalCash = 150;
            Timer = 210;
            Fly.gameObject.SetActive(true);
            DiscriptionText.text = "Gangster Boss is continuously making trouble in the city. Hero, teach them a lesson by fighting with them and taking them down";
            Player.transform.position = PlayerPoints[7].transform.position;
			Player.transform.rotation = PlayerPoints[7].transform.rotation;
            L8.gameObject.SetActive(true);

        }
        // level9
        if (PlayerPrefs.GetInt("LevelNumber") == 9)
        {
            TotalCash = 210;
            Timer = 210;
            Fly.gameObject.SetActive(true);
            DiscriptionText.text = "Hero, your task to complete this level is to rescue the citizen and fight with gangster boss";

            Player.transform.position = PlayerPoints[8].transform.position;
			Player.transform.rotation = PlayerPoints[8].transform.rotation;
            L9.gameObject.SetActive(true);

        }
        // level10
        if (PlayerPrefs.GetInt("LevelNumber") == 10)
        {
            TotalCash = 300;
            Timer =210;
            Fly.gameObject.SetActive(true);
            DiscriptionText.text = "Lets have a final fight with Criminals in the given time to complete this super fighting mission";
            Player.transform.position = PlayerPoints[9].transform.position;
			Player.transform.rotation = PlayerPoints[9].transform.rotation;
            L10.gameObject.SetActive(true);
          

        }
        // level11
        if (PlayerPrefs.GetInt("LevelNumber") == 11)
        {

            TotalCash = 360;
            Timer = 400;
            Fly.gameObject.SetActive(true);
            DiscriptionText.text = "Flying is best ability of Super Spider Hero, Show your flying skills by moving through the Rings";
            Player.transform.position = PlayerPoints[10].transform.position;
			Player.transform.rotation = PlayerPoints[10].transform.rotation;
            L11.gameObject.SetActive(true);
           

        }
        // level12
        if (PlayerPrefs.GetInt("LevelNumber") == 12)
        {
            TotalCash = 240;
            Timer = 400;
            Fly.gameObject.SetActive(true);
            DiscriptionText.text = "Hello Spider Hero, your task is to fight with Criminals to clear this level";
            Player.transform.position = PlayerPoints[11].transform.position;
			Player.transform.rotation = PlayerPoints[11].transform.rotation;
            L12.gameObject.SetActive(true);

        
        }
        // level13
        if (PlayerPrefs.GetInt("LevelNumber") == 13)
        {
            TotalCash = 540;
            Timer = 400;
            Fly.gameObject.SetActive(true);
            DiscriptionText.text = "Flying is best ability of Super Spider Hero, Show your flying skills by moving through the Rings";

            Player.transform.position = PlayerPoints[12].transform.position;
			Player.transform.rotation = PlayerPoints[12].transform.rotation;
            L13.gameObject.SetActive(true);
        }
        // level14
        if (PlayerPrefs.GetInt("LevelNumber") == 14)
        {
            TotalCash = 300;
            Timer = 400;
            Fly.gameObject.SetActive(true);
            DiscriptionText.text = "Hello Spider Hero, your task is to fight with enemies to clear this level";
            Player.transform.position = PlayerPoints[13].transform.position;
			Player.transform.rotation = PlayerPoints[13].transform.rotation;
            L14.gameObject.SetActive(true);
        }
        // level15
        if (PlayerPrefs.GetInt("LevelNumber") == 15)
        {
            TotalCash = 210;
            Timer = 400;
            Fly.gameObject.SetActive(true);
            DiscriptionText.text = " City police is calling for support. Hero, we need you to help them out against gangsters";
            Player.transform.position = PlayerPoints[14].transform.position;
			Player.transform.rotation = PlayerPoints[14].transform.rotation;
            L15.gameObject.SetActive(true);

        }
        
    }
    /// <summary>
    /// Logs the Firebase level-up event with the level number, a level name and the time, the last
    /// under the custom key "Time Spend".
    /// </summary>
    public void AnalyticsLevelup(int LevelNo, string LevelName, float Time)
    {
        FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventLevelUp,
          new Parameter(FirebaseAnalytics.ParameterLevel, LevelNo),
          new Parameter(FirebaseAnalytics.ParameterItemName, LevelName),
          new Parameter("Time Spend", Time));
    }
    void Start()
    {
    }

    void Update()
    {
        // The tutorial timeline runs only on level 1 while the tutorial is unfinished, and it is
        // keyed to seconds since the scene loaded.
        if (PlayerPrefs.GetInt("Tutorial") == 0) {
            
            if (PlayerPrefs.GetInt("LevelNumber") == 1)
            {

                // The checks below are not exclusive: every block whose threshold has passed runs
                // in order each frame, so the latest one decides what is shown. At 12 seconds the
                // 3, 7 and 11 second blocks all run, which leaves the punch hint on screen with
                // only the punch arrow active.
                if (Time.timeSinceLevelLoad > 0.7f)
                {
                    if (Time.timeSinceLevelLoad < 23)
                    {
                        TutorialPnl.SetActive(true);
                        TutorialText.text = "Use This Map to locate Enemies with Red Dots";
                        Map.SetActive(true);
                        ArrowMap.SetActive(true);
                       
                    }
                    if (Time.timeSinceLevelLoad > 3)
                    {
                        TutorialText.text = "Move Your Player Using JoyStick";
                        ArrowMap.SetActive(false);
                        ArrowWalk.SetActive(true);
                    }
                    if (Time.timeSinceLevelLoad > 7)
                    {
                        TutorialText.text = "Use this Button to Run faster";
                        Run.SetActive(true);
                        ArrowMap.SetActive(false);
                        ArrowWalk.SetActive(false);
                        ArrowRun.SetActive(true);
                    }
                    if (Time.timeSinceLevelLoad > 11)
                    {
                        TutorialText.text = "Punch Enemy by Pressing this Button";
                        Punch.SetActive(true);
                        Run.SetActive(false);
                        ArrowMap.SetActive(false);
                        ArrowWalk.SetActive(false);
                        ArrowRun.SetActive(false);
                        ArrowPunch.SetActive(true);
                    }
                    if (Time.timeSinceLevelLoad > 15)
                    {
                        TutorialText.text = "Kick Enemy by Pressing this Button";
                        Kick.SetActive(true);
                        Punch.SetActive(false);
                        Run.SetActive(false);
                        ArrowMap.SetActive(false);
                        ArrowWalk.SetActive(false);
                        ArrowRun.SetActive(false);
                        ArrowPunch.SetActive(false);
                        ArrowKick.SetActive(true);
                    }
                    if (Time.timeSinceLevelLoad > 19)
                    {
                        TutorialText.text = "Press this button to Jump.";
                        Jump.SetActive(true);
                        Kick.SetActive(false);
                        Punch.SetActive(false);
                        Run.SetActive(false);
                        ArrowMap.SetActive(false);
                        ArrowWalk.SetActive(false);
                        ArrowRun.SetActive(false);
                        ArrowPunch.SetActive(false);
                        ArrowKick.SetActive(false);
                         ArrowJump.SetActive(true);
                    }
                    if (Time.timeSinceLevelLoad > 23)
                    {
                        TutorialText.text = "Good luck hero, you are good to go ";
                        TutorialButton.SetActive(true);
                        Jump.SetActive(false);
                        Kick.SetActive(false);
                        Punch.SetActive(false);
                        Run.SetActive(false);
                        ArrowMap.SetActive(false);
                        ArrowWalk.SetActive(false);
                        ArrowRun.SetActive(false);
                        ArrowPunch.SetActive(false);
                        ArrowKick.SetActive(false);
                        ArrowJump.SetActive(false);
                    }
                    // After 27 seconds the flag is saved, so the whole timeline stops from the
                    // next frame, and all four action buttons are turned back on.
                    if (Time.timeSinceLevelLoad > 27)
                    {
                        PlayerPrefs.SetInt("Tutorial", 1);
                        Jump.SetActive(true);
                        Kick.SetActive(true);
                        Punch.SetActive(true);
                        Run.SetActive(true);
                        TutorialPnl.SetActive(false);
                    }
                }
            }
        }

        //Timer Here
        Timer -= Time.deltaTime;
        // Example: Timer 125.4 gives minutes 2 and seconds 5, so the text reads " 02 : 05".
        float minutes = Mathf.Floor(Timer / 60);
        float seconds = Mathf.Floor(Timer % 60);
        TimerText.text = " " + minutes.ToString("00") + " : " + seconds.ToString("00");
		
        // Copies the shared health into the slider every frame, including while the game is
        // paused.
        sliderH.value = Health;

        //Switch Here
        switch (Pnl)
        {
            case "GamePnl":
                {
                    Time.timeScale = 1;
                    GamePnl.gameObject.SetActive(true);
                    LoadingPnl.gameObject.SetActive(false);
                    CompletePnl.gameObject.SetActive(false);
                    FailPnl.gameObject.SetActive(false);
                    PausePnl.gameObject.SetActive(false);
                    RatePnl.gameObject.SetActive(false);
                }
                break;
            case "LoadingPnl":
                {
                    GamePnl.gameObject.SetActive(false);
                    LoadingPnl.gameObject.SetActive(true);
                    CompletePnl.gameObject.SetActive(false);
                    FailPnl.gameObject.SetActive(false);
                    PausePnl.gameObject.SetActive(false);
                }
                break;
            case "CompletePnl":
                {
                    // Adds this level's score to the saved wallet and plays the win sound once.
                    // Without boolCmp the addition would repeat every frame while this panel is
                    // up. For example, a saved 500 and a score of 90 become 590 once.
                    Time.timeScale = 0;
                    if (boolCmp)
                    {
						PlayerPrefs.SetInt("TotalCash",PlayerPrefs.GetInt("TotalCash")+Score);
                        LevelComp();

                        boolCmp = false;
                    }
                    GamePnl.gameObject.SetActive(false);
                    LoadingPnl.gameObject.SetActive(false);
                    CompletePnl.gameObject.SetActive(true);
                    FailPnl.gameObject.SetActive(false);
                    PausePnl.gameObject.SetActive(false);
                    TotalCashText.text = "TotalCash : " + PlayerPrefs.GetInt("TotalCash");
                    LevelCashText.text = " LevelCash : " + Score;
                    RatePnl.gameObject.SetActive(false);
                    
                }
                break;
            case "FailPnl":
                {
                    // A failed level also banks the score collected so far, once, guarded by
                    // boolFail.
                    Time.timeScale = 0;
                    if (boolFail)
                    {

                        PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + Score);
                        Levelfail();
                        boolFail = false;
                    }
                    GamePnl.gameObject.SetActive(false);
                    LoadingPnl.gameObject.SetActive(false);
                    CompletePnl.gameObject.SetActive(false);
                    FailPnl.gameObject.SetActive(true);
                    PausePnl.gameObject.SetActive(false);
                    RatePnl.gameObject.SetActive(false);
                    TotalfailText.text = "TotalCash : " + PlayerPrefs.GetInt("TotalCash");
                    Levelfailcashtext.text = "LevelCash : " + Score;
                }
                break;
            case "PausePnl":
                {
                    Time.timeScale = 0;
                    GamePnl.gameObject.SetActive(false);
                    LoadingPnl.gameObject.SetActive(false);
                    CompletePnl.gameObject.SetActive(false);
                    FailPnl.gameObject.SetActive(false);
                    PausePnl.gameObject.SetActive(true);
                }
                break;

        }
        // Game Over
        if (Health <= 0 || Timer < 1)
        {
            StartCoroutine(GameOver());
            if (DeathPlayer)
            {
                moveBehaviourScript.Death();
                DeathPlayer = false;
            }
        }
        else if (Score == TotalCash)
        {
            StartCoroutine(LevelComplete());
            // Raises the unlocked-level count only when the player is on the highest unlocked
            // level, which also prevents repeats. With a count of 3 on level 3, the count becomes
            // 4, and on the next frame 4 no longer equals 3.
            if (PlayerPrefs.GetInt("ToatalUnlockLevels") == PlayerPrefs.GetInt("LevelNumber")) {
                PlayerPrefs.SetInt("ToatalUnlockLevels", PlayerPrefs.GetInt("ToatalUnlockLevels")+1);
            }
          

        }

        // Unlock Next Level

        if (MenuManager.LevelNo ==1)
        {
            PlayerPrefs.SetInt("level2", 1);

        }
        else if (MenuManager.LevelNo == 2)
        {
            PlayerPrefs.SetInt("level3", 1);

        }
        else if (MenuManager.LevelNo == 3)
        {
            PlayerPrefs.SetInt("level4", 1);
        }
        else if (MenuManager.LevelNo == 4)
        {
            PlayerPrefs.SetInt("level5", 1);

        }
        else if (MenuManager.LevelNo == 5)
        {
            PlayerPrefs.SetInt("level6", 1);

        }
        else if (MenuManager.LevelNo == 6)
        {
            PlayerPrefs.SetInt("level7", 1);

        }
        else if (MenuManager.LevelNo == 7)
        {
            PlayerPrefs.SetInt("level8", 1);

        }
        else if (MenuManager.LevelNo == 8)
        {
            PlayerPrefs.SetInt("level9", 1);

        }
        else if (MenuManager.LevelNo == 9)
        {
            PlayerPrefs.SetInt("level10", 1);
        }
        else if (MenuManager.LevelNo == 10)
        {
            PlayerPrefs.SetInt("level11", 1);
        }
        else if (MenuManager.LevelNo == 11)
        {
            PlayerPrefs.SetInt("level12", 1);
        }
        else if (MenuManager.LevelNo == 12)
        {
            PlayerPrefs.SetInt("level13", 1);
        }
        else if (MenuManager.LevelNo == 13)
        {
            PlayerPrefs.SetInt("level14", 1);
        }
        else if (MenuManager.LevelNo == 14)
        {
            PlayerPrefs.SetInt("level15", 1);
        }
       
        

    }
    //Game Panles
    public void pause()
    {
        // Only names the panel. The switch in the next Update shows it and sets timeScale to 0,
        // and the countdown then stops because scaled delta time is 0.
        Pnl = "PausePnl";
        AdsManager.Instance.PauseAndExitNoButtonFnWithoutChartboost();
    }
    public void Desok()
    {
        // Dismisses the description panel that Awake shows and restores normal time.
        Time.timeScale = 1;
        DesPnl.gameObject.SetActive(false);
    }

    public void Restart()
    {
        AdsManager.Instance.PauseAndExitNoButtonFnWithoutChartboost();
        // Time is reset before the reload because timeScale is global, so a frozen value would
        // carry into the reloaded scene. The loading panel shows while the current scene loads
        // again asynchronously.
        Time.timeScale = 1;
        Pnl = "LoadingPnl";
        Application.LoadLevelAsync(Application.loadedLevel);
    }

    public void Resume()
    {
        Pnl = "GamePnl";
        // On the next frame the GamePnl branch of Update sets timeScale back to 1, overriding the
        // 0 set here.
        Time.timeScale = 0;
    }

    public void Menu()
    {
        AdsManager.Instance.PauseAndExitNoButtonFnWithoutChartboost();
        Pnl = "LoadingPnl";
        Application.LoadLevel("Menu");
    }

    public void Next()
    {
        // Time is reset first because the complete panel froze it. The static flag is set before
        // the menu scene loads, so it still holds there.
        Time.timeScale = 1;
        NextButtonClicked = true;
        Pnl = "LoadingPnl";
        Application.LoadLevel("Menu");
        AdsManager.Instance.PauseAndExitNoButtonFnWithoutChartboost();
    }
    public void Rate()
    {
        RatePnl.SetActive(false);
        Pnl = "CompletePnl";
         Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.flyinghero");
         // Storing RateUs as 1 sends LevelComplete straight to the complete panel on later
         // even-numbered levels.
         PlayerPrefs.SetInt("RateUs", 1);
       
    }

    //Game Over
    IEnumerator GameOver()
    {
        // WaitForSeconds uses scaled time, so this wait does not advance while timeScale is 0.
        yield return new WaitForSeconds(3f);
        Pnl = "FailPnl";
    }

    IEnumerator LevelComplete()
    {
        yield return new WaitForSeconds(3);
        // Even-numbered levels show the rate prompt until the player has rated. Pnl names the rate
        // panel, which has no branch in the switch, so nothing hides it or restores timescale, and
        // the complete panel only appears after Rate or RateNo.
        if (PlayerPrefs.GetInt("LevelNumber") % 2 == 0 && PlayerPrefs.GetInt("RateUs") == 0)
        {
            Time.timeScale = 0;
            RatePnl.SetActive(true);
            Pnl = "RatePnl";
        }
        else
        {
            Pnl = "CompletePnl";
        }

        
        
    }
  public void RateNo()
    {
        // Declining moves on to the complete panel without storing RateUs, so the prompt appears
        // again on the next even-numbered level.
        Pnl = "CompletePnl";
    }


    public void LevelComp()
    {
        // Sets the clip and then plays it once through PlayOneShot; Levelfail does the same with
        // the fail clip.
        Gamesource.clip = Levelcomp;
        Gamesource.PlayOneShot(Levelcomp);

    }

    public void Levelfail()
    {
        Gamesource.clip = LevelFail;
        Gamesource.PlayOneShot(LevelFail);

    }

    public void Tutorial()
    {
        // Awake calls this through Invoke by name, so any rename must be matched in that string.
        TutorialPnl.SetActive(true);
    }
    public void ok()
    {
        TutorialPnl.SetActive(false);
    }
}
