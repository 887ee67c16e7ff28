/*
 * Plays the game end to end through the Play base class and checks what it leaves behind. Play
 * launches the game on its own PlayerPrefs file, and Do feeds it text commands such as "press",
 * "enter", "exit", "move" and "wait". Level reaches a level through the menu. The tests then check
 * which objects are active, saved prefs, public statics and whole lines the game printed, which
 * Printed collects. The test classes cover the menu, level flow, pickups, enemies and traffic in
 * turn.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// These tests stay on the scene that Program.Launch leaves open, which starts with MenuPnl active,
/// so they never call Level.
/// </summary>
public class MenuTests : Play
{
    [Fact]
    public void FirstLaunchSetsTheSavedValuesOnceAndALaterLaunchKeepsThem()
    {
        // Select(Pref) reads each key with PlayerPrefs.GetInt, so the two arrays are compared key
        // by key on a fresh prefs file. For example, "ToatalUnlockLevels" must already be 15 and
        // "RateUs" must be 0.
        Assert.Equal(new[] { 1, 77237723, 1, 15, 0 }, new[] { "First", "TotalCash", "LevelNumber", "ToatalUnlockLevels", "RateUs" }.Select(Pref));
        // Quit and Launch reuse the same PlayerPrefs.path, so TotalCash still being 5 shows that a
        // second launch keeps saved values instead of writing the first-launch ones again.
        PlayerPrefs.SetInt("TotalCash", 5);
        Application.Quit();
        Program.Launch();
        Assert.Equal(5, Pref("TotalCash"));
    }

    [Fact]
    public void PanelsFollowTheButtons()
    {
        Assert.True(Active("MenuPnl"));
        Do("press play");
        Assert.True(Active("LevelPnl"));
        Assert.False(Active("MenuPnl"));
        // Back is pressed before each new button so that every panel is reached from the menu, as
        // the Play and Exit steps are.
        Do("press Back", "press setting");
        Assert.True(Active("settingPnl"));
        // A predicate is used here because the printed line carries more text than the method
        // name.
        Assert.Contains(Printed, l => l.Contains("ShowAdmobInterstitial"));
        Do("press Back", "press Exit");
        Assert.True(Active("EscapePnl"));
        Do("press No");
        Assert.True(Active("MenuPnl"));
        Assert.False(Active("EscapePnl"));
        // Pressing yes quits the game, which is seen only through the Engine.quit flag.
        Do("press yes");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void LinksOpenTheirAddresses()
    {
        // Assert.Contains searches all printed lines, so the three links can be pressed in one
        // batch and checked in any order.
        Do("press rate", "press more", "press Privacy");
        Assert.Contains("open url: https://play.google.com/store/apps/details?id=com.example.flyingspider.ironhero.fighting.adventure.freegame", Printed);
        Assert.Contains("open url: https://play.google.com/store/apps/developer?id=Example+Developer", Printed);
        Assert.Contains("open url: https://privacy.example/policy", Printed);
    }

    [Fact]
    public void LevelAndPlayButtonsLogSelectContentAndAdmobShowsAnInterstitial()
    {
        Do("press Level7", "press PlayButtonEvent", "press Admob");
        // Assert.Contains with a string needs an exact whole-line match, so the expected text must
        // equal the printed line character for character.
        Assert.Contains("analytics: select_content content_type=User Satrt Playing Level No. 7, item_id=Level 7 Button", Printed);
        Assert.Contains("analytics: select_content content_type=User Start Playing Game, item_id=Play Button Clicked", Printed);
        Assert.Contains(Printed, l => l.Contains("ShowAdmobInterstitial"));
    }

    [Fact]
    public void ChoosingALevelStartsGamePlayAtThatLevel()
    {
        // Choosing level 6 must load scene index 1 and store 6 in both the LevelNumber pref and
        // the static MenuManager.LevelNo, and L6 must be active.
        Do("press LevelSelect 6");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(6, Pref("LevelNumber"));
        Assert.Equal(6, MenuManager.LevelNo);
        Assert.True(Active("L6"));
    }

    [Fact]
    public void TheSlidersSetAndSaveTheVolumesAndALaterLaunchRestoresThem()
    {
        // The sliders are set directly, and the 0.1 second wait gives the volume code frames to
        // copy them into the VolumeControl source and AudioListener.volume.
        Get<Slider>("MusicSlider").value = 0.25f;
        Get<Slider>("soundSlider").value = 0.5f;
        Do("wait 0.1");
        Assert.Equal(0.25f, Get<AudioSource>("VolumeControl").volume);
        Assert.Equal(0.5f, AudioListener.volume);
        // The relaunch reads the same prefs file, so 0.25 must come back in both the music source
        // and its slider, and 0.5 in the listener.
        Application.Quit();
        Program.Launch();
        Assert.Equal(0.25f, Get<AudioSource>("VolumeControl").volume);
        Assert.Equal(0.25f, Get<Slider>("MusicSlider").value);
        Assert.Equal(0.5f, AudioListener.volume);
    }

    [Fact]
    public void WithoutASoundSliderTheListenerVolumeIsLeftAlone()
    {
        // With soundSlider set to null, the 0.75 written by hand must survive the frames, so the
        // listener is left alone.
        Get<VolumeControl>("VolumeControl").soundSlider = null;
        AudioListener.volume = 0.75f;
        Do("wait 0.1");
        Assert.Equal(0.75f, AudioListener.volume);
    }
}

public class LevelTests : Play
{
    [Fact]
    public void EachLevelSetsItsTimerTargetDescriptionSpawnPointLevelAndFlyButton()
    {
        // Both tables are indexed by level minus one. For level 6 the timer must lie between 209.9
        // and 210 and the target must be 150.
        int[] timers = { 240, 240, 240, 240, 240, 210, 210, 210, 210, 210, 400, 400, 400, 400, 400 };
        int[] targets = { 60, 90, 240, 120, 60, 150, 180, 150, 210, 300, 360, 240, 540, 300, 210 };
        for (int level = 1; level <= 15; level++)
        {
            Level(level);
            GamePlay game = Object.FindObjectOfType<GamePlay>();
            // Level runs one frame after loading, which may already have ticked the timer down, so
            // up to 0.1 below the start value is allowed.
            Assert.InRange(game.Timer, timers[level - 1] - 0.1f, timers[level - 1]);
            // TotalCash is a non-public instance field of GamePlay, so it is read by reflection.
            // It holds the level's target score.
            Assert.Equal(targets[level - 1], typeof(GamePlay).GetField("TotalCash", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(game));
            Assert.NotEqual("", Get<Text>("DiscriptionText").text);
            Assert.Equal(Find("Point" + level).transform.position, Find("Player").transform.position);
            // Filtering L1 to L15 by Active and comparing the result with { level } requires
            // exactly one level object to be active.
            Assert.Equal(new[] { level }, Enumerable.Range(1, 15).Where(i => Active("L" + i)));
            // Fly is active from level 3 on, so level 2 expects false and level 3 expects true.
            Assert.Equal(level >= 3, Active("Fly"));
        }
        // DesPnl is still up from the last level loaded in the loop, and Desok hides it.
        Assert.True(Active("DesPnl"));
        Do("press Desok");
        Assert.False(Active("DesPnl"));
    }

    [Fact]
    public void TheFirstPlayOfLevelOneStepsThroughTheTutorialAndSavesItsFlag()
    {
        // The level is chosen without Level, which would set Tutorial to 1, so the tutorial runs
        // on the fresh prefs.
        Do("press LevelSelect 1", "wait 1");
        Assert.Equal("Use This Map to locate Enemies with Red Dots", Get<Text>("TutorialText").text);
        Assert.True(Active("TutorialPnl") && Active("ArrowMap"));
        Assert.False(Active("Run"));
        // Elapsed time is cumulative: the map step shows at 1 s, the run step by 8 s, the tutorial
        // button by 24 s with the pref still 0, and by 28 s the pref is 1.
        Do("wait 7");
        Assert.Equal("Use this Button to Run faster", Get<Text>("TutorialText").text);
        Assert.True(Active("Run") && Active("ArrowRun"));
        Assert.False(Active("ArrowWalk"));
        Do("wait 16");
        Assert.True(Active("TutorialButton"));
        Assert.False(Active("Jump"));
        Assert.Equal(0, Pref("Tutorial"));
        Do("wait 4");
        Assert.Equal(1, Pref("Tutorial"));
        Assert.False(Active("TutorialPnl"));
        Assert.True(new[] { "Jump", "Kick", "Punch", "Run" }.All(Active));
        // After the steps are done, the Tutorial button reopens the panel and ok closes it.
        Do("press Tutorial");
        Assert.True(Active("TutorialPnl"));
        Do("press ok");
        Assert.False(Active("TutorialPnl"));
    }

    [Fact]
    public void TheTimerCountsDownAsMinutesAndSecondsAndTheSliderFollowsHealth()
    {
        Level(1);
        Do("wait 0.25");
        // After 0.25 s the 240 s timer shows " 03 : 59", with a leading space and two-digit
        // fields. After another 60 s it shows " 02 : 59".
        Assert.Equal(" 03 : 59", Get<Text>("TimerText").text);
        Do("wait 60");
        Assert.Equal(" 02 : 59", Get<Text>("TimerText").text);
        // The slider copies the static GamePlay.Health on a later frame, which the 0.1 second wait
        // provides.
        GamePlay.Health = 40;
        Do("wait 0.1");
        Assert.Equal(40, Get<Slider>("sliderH").value);
    }

    [Fact]
    public void PauseResumeRestartMenuAndNext()
    {
        Level(3);
        Do("press pause");
        Assert.True(Active("PausePnl"));
        // Pausing sets Time.timeScale to 0 and Resume sets it back to 1, so later waits advance
        // the game again.
        Assert.Equal(0, Time.timeScale);
        Assert.Contains(Printed, l => l.Contains("PauseAndExitNoButtonFnWithoutChartboost"));
        Do("press Resume");
        Assert.True(Active("GamePnl"));
        Assert.False(Active("PausePnl"));
        Assert.Equal(1, Time.timeScale);
        // Restart reloads scene 1, so timeSinceLevelLoad is 0 again, and the level 3 object is
        // still the one chosen.
        Do("wait 1", "press Restart");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(0, Time.timeSinceLevelLoad);
        Assert.True(Active("L3"));
        Do("press Menu", "wait 0.1");
        Assert.True(Active("MenuPnl"));
        Do("press LevelSelect 3", "press Next", "wait 0.1");
        Assert.True(Active("LevelPnl"));
    }

    [Fact]
    public void ReachingTheTargetBanksTheLevelCashOnceThreeSecondsLaterWithTheCompletePanel()
    {
        Level(1);
        // The cash is read after the level loads, so only this level's payout is measured.
        int cash = Pref("TotalCash");
        // A Coin and a Ring are worth 30 each, giving 60, the level 1 target. The complete panel
        // must not show at 2.8 s but must show by 3.2 s.
        Do("enter Player Coin", "enter Player Ring", "wait 2.8");
        Assert.False(Active("CompletePnl"));
        Do("wait 0.4");
        Assert.True(Active("CompletePnl"));
        Assert.Equal(0, Time.timeScale);
        // The extra 2 s make sure the cash goes up by 60 and Levelcomp plays only once, not once
        // per frame. The level2 pref unlocks the next level.
        Do("wait 2");
        Assert.Equal(cash + 60, Pref("TotalCash"));
        Assert.Equal("TotalCash : " + (cash + 60), Get<Text>("TotalCashText").text);
        Assert.Single(Printed, l => l == "sound: Gamesource plays Levelcomp");
        Assert.Equal(1, Pref("level2"));
    }

    [Fact]
    public void CompletingTheHighestUnlockedLevelStepsTheUnlockCountOnce()
    {
        PlayerPrefs.SetInt("ToatalUnlockLevels", 5);
        Level(5);
        // 60 is the level 5 target. Starting with 5 unlocked levels, the count must step to 6 and
        // not further.
        GamePlay.Score = 60;
        Do("wait 4");
        Assert.Equal(6, Pref("ToatalUnlockLevels"));
    }

    [Fact]
    public void EvenLevelsAskForARatingUntilRated()
    {
        Level(2);
        Do("press pause", "press Resume");
        // 90 is the level 2 target. With RateUs at 0 this even level shows RatePnl in place of
        // CompletePnl and keeps the game paused.
        GamePlay.Score = 90;
        Do("wait 3.2");
        Assert.True(Active("RatePnl"));
        Assert.False(Active("CompletePnl"));
        Assert.Equal(0, Time.timeScale);
        // One more frame must leave the rate panel up, not swap it for the complete panel.
        Engine.Frame();
        Assert.True(Active("RatePnl"));
        Do("press RateNo");
        Assert.True(Active("CompletePnl"));
        // Level 4's target is 120. Rate stores RateUs=1 and opens the store page, so at level 6
        // (target 150) no rate panel appears.
        Level(4);
        GamePlay.Score = 120;
        Do("wait 3.2", "press Rate");
        Assert.True(Active("CompletePnl"));
        Assert.Equal(1, Pref("RateUs"));
        Assert.Contains("open url: https://play.google.com/store/apps/details?id=com.example.flyinghero", Printed);
        Level(6);
        GamePlay.Score = 150;
        Do("wait 3.2");
        Assert.False(Active("RatePnl"));
        Assert.True(Active("CompletePnl"));
    }

    [Fact]
    public void LosingAllHealthKillsThePlayerOnceAndThreeSecondsLaterShowsTheFailPanel()
    {
        Level(2);
        int cash = Pref("TotalCash");
        Do("enter Player Coin");
        // Each entry takes 1 health from the starting 100, so 100 entries bring it to 0. The 30
        // from the coin is still banked on failure.
        for (int i = 0; i < 100; i++)
        {
            Do("enter Player DamageZone");
        }
        Do("wait 3.2");
        Assert.True(Active("FailPnl"));
        Assert.Equal(cash + 30, Pref("TotalCash"));
        // Only one Death trigger and one fail sound are allowed, even though the player died
        // inside a string of damage entries.
        Assert.Single(Get<Animator>("Player").triggers, t => t == "Death");
        Assert.Single(Printed, l => l == "sound: Gamesource plays LevelFail");
    }

    [Fact]
    public void RunningOutOfTimeFailsTheLevel()
    {
        Level(1);
        // With 1.05 s left, the timer runs out after about a second, and the fail panel is up by
        // 3.2 s.
        Object.FindObjectOfType<GamePlay>().Timer = 1.05f;
        Do("wait 3.2");
        Assert.True(Active("FailPnl"));
    }

    [Fact]
    public void LevelUpAnalyticsLogsTheLevelItsNameAndTheTime()
    {
        Level(1);
        // The arguments are the level number, the level name and the time spent, which appear in
        // that order in the printed line.
        Do("press AnalyticsLevelup 3 Level3 12.5");
        Assert.Contains("analytics: level_up level=3, item_name=Level3, Time Spend=12.5", Printed);
    }
}

public class PickupTests : Play
{
    [Fact]
    public void ParticlesScoreForThePlayerAndGoOffTheMinimap()
    {
        Level(1);
        // The item is fetched before pickup because Find returns null once the Coin is destroyed.
        bl_MiniMapItem item = Get<bl_MiniMapItem>("Coin");
        // The enemy touching the coin must not score or remove it. Only the player's entry gives
        // 30.
        Do("enter Enemy1 Coin", "enter Player Coin");
        Assert.Equal(30, GamePlay.Score);
        Assert.False(item.OnMiniMap);
        Assert.Null(Find("Coin"));
        Assert.Contains("sound: Player plays TriggerSound", Printed);
    }

    [Theory]
    [InlineData(3, 180, true)]
    [InlineData(7, 30, true)]
    [InlineData(11, 300, true)]
    [InlineData(13, 480, true)]
    [InlineData(3, 150, false)]
    [InlineData(1, 180, false)]
    public void ParticlesShowTheNextGoalOnlyAtTheExactScoreOfTheirLevel(int level, int score, bool shown)
    {
        Level(level);
        GamePlay.Score = score;
        Do("enter Player Coin");
        // The score is set before the coin is taken. Level 3 at 150 and level 1 at 180 show that
        // only the listed score for each level reveals the goal.
        Assert.Equal(shown, Active("InGameDes"));
        Assert.Equal(shown, Active("GreenPoint"));
    }

    [Fact]
    public void RingsScoreAndAtSixtyShowTheGoalAndAnEnemy()
    {
        Level(4);
        Do("enter Player Coin");
        Assert.False(Active("Enemy"));
        // Enemy1 entering the ring adds nothing. The player's ring brings 30 to 60, which reveals
        // both the goal text and the enemy.
        Do("enter Enemy1 Ring", "enter Player Ring");
        Assert.Equal(60, GamePlay.Score);
        Assert.True(Active("InGameDes") && Active("Enemy"));
    }

    [Fact]
    public void TheHealthPickupAddsTwentyFiveAndHides()
    {
        Level(1);
        GamePlay.Health = 50;
        Do("enter Player HealthC");
        // 50 plus the pickup's 25 gives 75.
        Assert.Equal(75, GamePlay.Health);
        Assert.False(Active("HealthC"));
    }

    [Fact]
    public void RescuingTheInjuredAndReachingTheHospitalScoreOnceEach()
    {
        Level(5);
        Assert.False(Active("Hospital"));
        Do("enter Player Citizen");
        Assert.Equal(30, GamePlay.Score);
        Assert.True(new[] { "Hospital", "hospital2", "Injured", "PickDes" }.All(Active));
        // Picking up the citizen switches the task: the hospital and injured markers show and the
        // particle markers hide.
        Assert.False(Active("Particles") || Active("particle9"));
        Assert.Null(Find("Citizen"));
        Assert.Contains("sound: Player plays MoneySound", Printed);
        // The hospital is looked up before it is destroyed, so both trigger messages can be sent
        // to it in the same frame.
        GameObject hospital = Find("Hospital");
        Engine.Frame(() =>
        {
            hospital.SendMessage("OnTriggerEnter", Get<Collider>("Player"));
            hospital.SendMessage("OnTriggerEnter", Get<Collider>("Player"));
        });
        // Two entries in one frame still add only 30 once, giving 60.
        Assert.Equal(60, GamePlay.Score);
        Assert.True(Active("Enemy") && Active("DroDes"));
        Assert.False(Active("Injured"));
        Assert.Null(Find("Hospital"));
    }

    [Fact]
    public void EachEntryIntoTheDamageZoneTakesOneHealthWithTheHitReaction()
    {
        Level(1);
        // The exit between entries makes each entry count: 100 drops to 98, with two Hit triggers
        // and two hit sounds.
        Do("enter Player DamageZone", "exit Player DamageZone", "enter Player DamageZone");
        Assert.Equal(98, GamePlay.Health);
        Assert.Equal(2, Get<Animator>("Player").triggers.Count(t => t == "Hit"));
        Assert.Equal(2, Printed.Count(l => l == "sound: Player plays HitSound"));
    }
}

public class EnemyTests : Play
{
    /// <summary>
    /// The property looks the enemy up again on each use, so after it is destroyed Find returns
    /// null.
    /// </summary>
    static PoliceMan Enemy1 { get { return Get<PoliceMan>("Enemy1"); } }

    [Fact]
    public void KicksHitTheEnemyUntilItDiesOnceAndDropsMoney()
    {
        Level(1);
        GamePlay game = Object.FindObjectOfType<GamePlay>();
        // Kick arms the kick box. Each hit takes 3, so the enemy's 6 drops to 3 and a punch
        // particle appears.
        Do("press Kick", "enter KickBox Enemy1");
        Assert.Equal(3, Enemy1.Health);
        Assert.NotNull(Find("PunchParticle(Clone)"));
        // The second hit kills the enemy, and the third hits a dead enemy. The single death sound
        // and TotalEnemy at -1 show the death ran once.
        Do("enter KickBox Enemy1", "enter KickBox Enemy1");
        Assert.True(Enemy1.Death);
        Assert.False(Enemy1.enabled);
        // CapsuleCollider direction 0 is the X axis, so the capsule lies down.
        Assert.Equal(0, Get<CapsuleCollider>("Enemy1").direction);
        Assert.False(Get<bl_MiniMapItem>("Enemy1").OnMiniMap);
        Assert.Equal(-1, game.TotalEnemy);
        Assert.Single(Printed, l => l == "sound: Enemy1 plays DeathSound");
        // After 5 s the body is gone, and the Money it dropped gives 30.
        Do("wait 5");
        Assert.Null(Find("Enemy1"));
        Do("enter Player Money(Clone)");
        Assert.Equal(30, GamePlay.Score);
    }

    [Fact]
    public void TheKickBoxHitsOnlyWhileTheKickLasts()
    {
        Level(1);
        // The first entry comes before Kick, and the last one comes after the kick has ended, so
        // health stays at 6.
        Do("enter KickBox Enemy1", "press Kick", "wait 1", "enter KickBox Enemy1");
        Assert.Equal(6, Enemy1.Health);
    }

    [Fact]
    public void KickAndFlyButtonsSetTheirFlagsUntilThePlayerDies()
    {
        Level(1);
        Do("press Kick");
        Assert.True(MoveBehaviour.IsFightKick);
        Do("press Fly");
        Assert.True(FlyBehaviour.SpiderFly);
        Do("press Fly");
        Assert.False(FlyBehaviour.SpiderFly);
        GamePlay.Health = 0;
        // Health 0 kills the player on the next frame, and Kick afterwards leaves IsFightKick
        // false.
        Do("wait 0.1", "press Kick");
        Assert.False(MoveBehaviour.IsFightKick);
        Assert.Contains("sound: Player plays DeathSound", Printed);
    }

    [Fact]
    public void HitsPlayTheMaleSoundAgainOrTheFemaleSoundTwoSecondsLater()
    {
        Level(1);
        Enemy1.gotHit();
        Get<PoliceMan>("Enemy2").gotHit();
        Assert.Contains("sound: Enemy2 plays HitSoundF", Printed);
        Do("wait 2.1");
        // After 2.1 s each enemy has played its hit sound twice: HitSound for Enemy1 and HitSoundF
        // for Enemy2.
        Assert.Equal(2, Printed.Count(l => l == "sound: Enemy1 plays HitSound"));
        Assert.Equal(2, Printed.Count(l => l == "sound: Enemy2 plays HitSoundF"));
    }

    [Fact]
    public void TheEnemyStandsRunsOrAttacksByDistanceAndThePlayersHeight()
    {
        Level(1);
        Animator animator = Get<Animator>("Enemy2");
        NavMeshAgent agent = Get<NavMeshAgent>("Enemy2");
        Assert.False(animator.bools["KickPunch"] || animator.bools["Run"]);
        Do("move Enemy2 0 10 5");
        Assert.True(animator.bools["Run"]);
        Assert.Equal(5, agent.speed);
        // Along the last coordinate, a gap of 4 at height 15 leaves Enemy2 standing, while the
        // same gap at height 30 makes it run.
        Do("move Player 0 15 1", "move Enemy2 0 15 5");
        Assert.False(animator.bools["Run"]);
        Assert.Equal(0, agent.speed);
        Do("move Player 0 30 1", "move Enemy2 0 30 5");
        Assert.True(animator.bools["Run"]);
        // A gap of 1.5 makes it attack with speed 0, and a gap of 2 makes it run again. Once the
        // player flies, it attacks.
        Do("move Enemy2 0 30 2.5");
        Assert.True(animator.bools["KickPunch"]);
        Assert.False(animator.bools["Run"]);
        Assert.Equal(0, agent.speed);
        Do("move Enemy2 0 30 3");
        Assert.True(animator.bools["Run"]);
        Do("press Fly");
        Assert.True(animator.bools["KickPunch"]);
    }

    [Fact]
    public void FncAttackSwitchesBothAttackColliders()
    {
        Level(1);
        Do("press FncAttack true");
        Assert.True(Active("Enemy1Hand") && Active("Enemy1Leg"));
        // While FncAttack true has the hand collider active, touching it takes 1 health.
        Do("enter Player Enemy1Hand");
        Assert.Equal(99, GamePlay.Health);
        Do("press FncAttack false");
        Assert.False(Active("Enemy1Hand") || Active("Enemy1Leg"));
    }
}

public class TrafficTests : Play
{
    [Fact]
    public void TheVehicleDrivesItsWaypointsAndStandsWhileSomeoneIsInItsTrigger()
    {
        Level(1);
        Transform car = Find("Car").transform, wheel = Find("Wheel1").transform;
        // The car heads for CarPoint1 and passes x = 50 within 2 s.
        Assert.Equal(Find("CarPoint1").transform.position, Get<NavMeshAgent>("Car").destination);
        Do("wait 2");
        Assert.True(car.position.x > 50);
        // While the Player is inside the car's trigger, neither the car's position nor the wheel's
        // rotation changes. After the exit, both change again.
        Do("enter Car Player");
        Vector3 stopped = car.position;
        Quaternion turned = wheel.rotation;
        Do("wait 1");
        Assert.Equal(stopped, car.position);
        Assert.Equal(turned, wheel.rotation);
        Do("exit Car Player", "wait 0.5");
        Assert.NotEqual(stopped, car.position);
        Assert.NotEqual(turned, wheel.rotation);
    }

    [Fact]
    public void PedestriansWalkTheirPointsInALoopOrStandWithoutThem()
    {
        Level(1);
        NavMeshAgent walker = Get<NavMeshAgent>("Walker");
        Assert.Equal(Find("WalkPoint1").transform.position, walker.destination);
        // The walker switches to WalkPoint2 by 3.4 s and back to WalkPoint1 3 s later, so the
        // points loop.
        Do("wait 3.4");
        Assert.Equal(Find("WalkPoint2").transform.position, walker.destination);
        Do("wait 3");
        Assert.Equal(Find("WalkPoint1").transform.position, walker.destination);
        GameObject idle = new GameObject("Idle");
        idle.AddComponent<NavMeshAgent>();
        // A HumanAI with no points is added at the origin and must stay there through a second of
        // frames.
        idle.AddComponent<HumanAI>().Points = new Transform[0];
        Do("wait 1");
        Assert.Equal(new Vector3(0, 0, 0), idle.transform.position);
    }
}
