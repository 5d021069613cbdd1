/*
 * Each test begins from cleared PlayerPrefs and a zero ad count, restarts the engine at MainScene
 * and runs one frame so the menu's scripts have started. It then drives the game through Host.Run
 * commands and checks fields of the returned status line. Level picks a level on the menu and
 * loads it through the LoadScene scene. Frame counts convert at 60 frames to one game second.
 */
using System.Linq;
using EasyMobile;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One class, as the engine stand-in and the game keep static state: these must not run in parallel.
public class GameTests {
    /// <summary>
    /// xUnit runs this before each test; statics of the game's scripts, such as GamePlay.ListView
    /// or HoverEngine.MaxHeight, are not reset here.
    /// </summary>
    public GameTests() {
        PlayerPrefs.DeleteAll();
        AdManager.interstitialRequests = 0;
        Host.Start();
        Host.Run("frames 1");
    }

    static string Run(params string[] commands) => commands.Select(Host.Run).ToList().Last();

    /// <summary>
    /// PlaySelectedLevel's own frame already opens LoadScene, whose Start requests the chosen
    /// level; the last frame opens that level.
    /// </summary>
    static string Level(string name) => Run("click GamePlay.LevelPaly " + name, "click GamePlay.PlaySelectedLevel", "frames 1");

    static GamePlay Menu => GameObject.Find("Menu").GetComponent<GamePlay>();

    /// <summary>
    /// Prints the sprite names of the two buttons, e.g. SoundOn,SoundOff, and an empty name for a
    /// sprite never set.
    /// </summary>
    static string Sprites() => Menu.SoundButton.GetComponent<Image>().sprite + "," + Menu.vibrationButton.GetComponent<Image>().sprite;

    [Fact]
    public void MenuStartsWithNoCoinsAndSettingsOffUntilSavedOn() {
        // Keys never saved read as 0, so only the home screen shows and both settings read as off.
        Assert.Contains("screens=[HomeScreen] TotalCoin=0 LevelClear=0 SystemVol=0 Vibration=0", Run("frames 1"));
        Assert.Equal("SoundOff,SoundOff", Sprites());
        PlayerPrefs.SetFloat("SystemVol", 1);
        PlayerPrefs.SetFloat("Vibration", 1);
        GamePlay.ListView = true;
        // PlayerPrefs and the static ListView outlast Host.Start, so the restarted menu reads
        // both.
        Host.Start();
        Assert.Contains("screens=[JetpackSelection]", Run("frames 1"));
        Assert.Equal("SoundOn,SoundOn", Sprites());
    }

    [Fact]
    public void MenuEscapeClosesSettingsThenLevelThenJetpackThenQuits() {
        // Each Escape is expected to close one screen, settings first, then level, then jetpack,
        // and to request quit only when home is left alone.
        new[] { Menu.SettingScreen, Menu.levelScreen, Menu.jetpackSelction }.ToList().ForEach(s => s.SetActive(true));
        Assert.Contains("[HomeScreen,LevelScreen,JetpackSelection]", Run("key Escape"));
        Assert.Contains("[HomeScreen,JetpackSelection]", Run("key Escape"));
        Assert.Contains("[HomeScreen]", Run("key Escape"));
        Assert.False(Application.quitRequested);
        Run("key Escape");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void SoundAndVibrationTogglesSaveAndSwapSprites() {
        Assert.Contains("SystemVol=1 Vibration=0", Run("click GamePlay.SoundButtonFun"));
        Assert.Contains("SystemVol=1 Vibration=1", Run("click GamePlay.VirationButtonFun"));
        Assert.Equal("SoundOn,SoundOn", Sprites());
        Assert.Contains("SystemVol=0 Vibration=0", Run("click GamePlay.SoundButtonFun", "click GamePlay.VirationButtonFun"));
        Assert.Equal("SoundOff,SoundOff", Sprites());
    }

    [Fact]
    public void PlayShowsIntroOnceThenLoadsChosenLevelThroughLoadScene() {
        Assert.Contains("scene=Intro", Run("click GamePlay.FirstFun", "frames 1"));
        // Intro's SoundManager has saved IsIntro as 1, and Host.Start keeps PlayerPrefs, so Play
        // now opens the level screen.
        Host.Start();
        Assert.Contains("scene=MainScene timeScale=1 screens=[LevelScreen]", Run("frames 1", "click GamePlay.FirstFun"));
        Assert.Contains("scene=LoadScene", Run("click GamePlay.LevelPaly level2", "click GamePlay.PlaySelectedLevel"));
        Assert.Contains("scene=level2", Run("frames 1"));
        Assert.Equal(1, AdManager.interstitialRequests);
    }

    [Fact]
    public void OneMusicPlayerKeepsSavedVolumeAndPlaysEachScenesClip() {
        AudioSource music = GameObject.FindGameObjectWithTag("BGMusic").GetComponent<AudioSource>();
        Assert.Contains("music=menu/0/True", Run("click GamePlay.SoundButtonFun"));
        Assert.Contains("music=level1/1/True", Level("level1"));
        // The level's own BGMusic object must not outlive the load beside the kept one: exactly
        // one remains, and it is the menu's.
        Assert.Same(music, GameObject.FindGameObjectsWithTag("BGMusic").Single().GetComponent<AudioSource>());
    }

    [Fact]
    public void CountdownStartsRaceAndRemovesItsPanel() {
        Level("level1");
        Assert.Contains("GameStart=False GameComplete=False opponents=[Enemy1(0.0, 2.0, 0.0)", Run("frames 5", "finish"));
        // Fun's click frame starts the race and moves Enemy1 from z 0.0 to 0.3, toward its first
        // waypoint at (0, 2, 6).
        Assert.Contains("GameStart=True GameComplete=False opponents=[Enemy1(0.0, 2.0, 0.3)", Run("click CountDownAnim.Fun"));
        Assert.Null(GameObject.Find("Countdown"));
    }

    [Fact]
    public void OpponentsFollowTheirOwnLoopAndWrapToTheFirstWaypoint() {
        Level("level1");
        // On the legs from their last waypoints back to their first.
        Assert.Contains("opponents=[Enemy1(2.8, 2.0, 8.8) Enemy2(12.8, 2.0, 8.8)]", Run("click CountDownAnim.Fun", "frames 74"));
    }

    [Fact]
    public void JetpackClimbsToCeilingAndDropsStraightToFloor() {
        Level("level1");
        HoverEngine.MaxHeight = 1.05f; // off the 1/12 a frame grid, so the climb passes the ceiling
        // The climb is climbSpeed 5 times deltaTime 1/60, so 1/12 a frame, up to the expected
        // ceiling of 5. After release, MaxHeight falls to 1, and the 4 units down take 48 frames,
        // within the 60.
        Assert.Contains("player=5.00 MaxHeight=5.00", Run("hold UpArrow 120"));
        Assert.Contains("player=5.00 MaxHeight=1.00", Run("frames 1"));
        Assert.Contains("player=1.00 MaxHeight=1.00", Run("frames 60"));
    }

    [Fact]
    public void CameraStaysAtHeightSeven() {
        Assert.Contains("camera=7.00", Level("level1"));
    }

    [Fact]
    public void HeldButtonFiresEveryFrameUntilReleased() {
        Level("level1");
        int fired = 0;
        GameObject.Find("HeldButton").GetComponent<DragEventControl>().OnButtonHeld.AddListener(() => fired++);
        Run("click DragEventControl.SetPressed true", "frames 2");
        // SetPressed's click runs a frame too, so the listener fires once in each of three frames;
        // after release it never fires.
        Assert.Equal(3, fired);
        Run("click DragEventControl.SetPressed false", "frames 2");
        Assert.Equal(3, fired);
    }

    [Fact]
    public void TimerCountsDownOnlyAfterStartAndTimesOutAtZero() {
        Level("level1");
        Assert.Contains("timeLeft=60 TimeOutGame=False", Run("frames 120"));
        // Fun's click frame plus 60 more make 61/60 of a second, leaving about 58.98 seconds,
        // which the int cast shows as 58.
        Assert.Contains("timeLeft=58 TimeOutGame=False", Run("click CountDownAnim.Fun", "frames 60"));
        Assert.Contains("timeLeft=0 TimeOutGame=True", Run("frames 3600"));
    }

    [Fact]
    public void FinishShowsCompleteScreenAndRewardsOnce() {
        Level("level1");
        // The reward is counted once, though five frames run after the finish.
        Assert.Contains("timeScale=0 screens=[CompleteScreen] TotalCoin=2160 LevelClear=3", Run("click CountDownAnim.Fun", "frames 60", "finish", "frames 5"));
    }

    [Fact]
    public void LevelClearOnlyGrowsAndTimeOutGivesNoReward() {
        Level("level2");
        Run("click CountDownAnim.Fun", "finish", "click GameController.LoadScene level1", "frames 1");
        // Timing out on level1 earns nothing and keeps LevelClear at 4; TotalCoin is level2's 2180
        // alone.
        Assert.Contains("screens=[] TotalCoin=2180 LevelClear=4", Run("click CountDownAnim.Fun", "frames 3600", "finish"));
        // Finishing level1 at once adds another 2180, yet LevelClear stays 4.
        Assert.Contains("TotalCoin=4360 LevelClear=4", Run("click GameController.ReStart", "click CountDownAnim.Fun", "finish"));
    }

    [Fact]
    public void EscapeInLevelAsksToExitUnlessAnOverlayIsOpenAndYesGoesToMenu() {
        Level("level1");
        GameController game = GameObject.Find("GameController").GetComponent<GameController>();
        foreach (GameObject overlay in new[] { game.CompleteSreen, game.failedScreen, game.ContinueScreen, game.PauseScreen }) {
            overlay.SetActive(true);
            // An overlay prints as its name through Object.ToString, so the status must show that
            // overlay alone, with time still running.
            Assert.Contains($"timeScale=1 screens=[{overlay}]", Run("key Escape"));
            overlay.SetActive(false);
        }
        Assert.Contains("timeScale=0 screens=[ExitScreen]", Run("key Escape"));
        Assert.Contains("scene=MainScene timeScale=1", Run("click GameController.Yes"));
    }

    [Fact]
    public void PauseResumeRestartAndSceneButtons() {
        Level("level1");
        Assert.Contains("timeScale=0", Run("click GameController.Pause"));
        Assert.Contains("timeScale=1", Run("click GameController.ReSume"));
        // ReStart from pause reloads level1 at timeScale 1 and clears GameStart.
        Assert.Contains("scene=level1 timeScale=1", Run("click CountDownAnim.Fun", "click GameController.Pause", "click GameController.ReStart"));
        Assert.False(PlayerController.GameStart);
        Assert.Contains("scene=LoadScene", Run("click GameController.LoadScene level2"));
        Assert.Contains("scene=level2", Run("frames 1"));
        Assert.Contains("scene=MainScene timeScale=1 screens=[JetpackSelection]", Run("click GameController.LoadlistView", "frames 1"));
        Assert.Equal(3, AdManager.interstitialRequests);
    }
}
