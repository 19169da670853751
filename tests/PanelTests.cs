/*
 * Exercises the game's panels (tip, answer, settings, win, lose, energy, sign-in) through taps and
 * UI events, then checks the data manager, the saved UserData.json, the ads and audio singletons,
 * and the active scene. Boot resets the world, optionally writes a save file first so the boot
 * loads it, and boots. Say goes further by creating a level and starting one of its says. Run ends
 * a say by adding a PlayMaker state that holds a win or lose action. Panels are located by
 * component type under the UI root, which also shows when they have closed.
 */
using System;
using System.IO;
using System.Linq;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using SolsaVia;
using SunX;
using SXPluginSDK;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class PanelTests
{
    static EXUserDataManager Data => SXSingleton<EXUserDataManager>.SP;
    /// <summary>
    /// Unix seconds, the unit in which LastTime is saved.
    /// </summary>
    static long Now => DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    static string SavedPath => Path.Combine(Application.persistentDataPath, "UserData.json");
    /// <summary>
    /// Gives an empty string while no save exists, so DoesNotContain still works before the first
    /// write.
    /// </summary>
    static string Saved() => File.Exists(SavedPath) ? File.ReadAllText(SavedPath) : "";
    /// <summary>
    /// Returns the first matching component under UIRoot, or null when that panel is not open.
    /// </summary>
    static T View<T>() where T : Component => SXUIManager.SP.UIRoot.GetComponentInChildren<T>();
    static void Ui(string tag, params object[] a) => SXEventManager.SP.ExecuteEvent(tag, a);
    static void Show(int ui) => Ui(SXUIEvent.UIShow, ui);

    static void Tap(Component c)
    {
        Assert.True(Engine.Tap(c.gameObject));
        Engine.Step();
    }

    static void Boot(string saved = null)
    {
        World.Fresh();
        // The file is written before Boot so that loading reads it as the previous run's save.
        if (saved != null) File.WriteAllText(SavedPath, saved);
        World.Boot();
    }

    static void Say(string level, int say)
    {
        Boot();
        LevelManager.SP.CreateLevel(level);
        // Starts the given say of the level just created, for example 101 for L1's first; the Step
        // lets it set up.
        SXSingleton<WordTGameCtrl>.SP.InitStory(say);
        Engine.Step();
    }

    static void Run(FsmStateAction end)
    {
        // A new "Level" object gets an FSM whose End state holds the action, and the Step lets
        // that action take effect.
        new GameObject("Level").AddComponent<PlayMakerFSM>().Fsm.AddState("End", end);
        Engine.Step();
    }

    /// <summary>
    /// False means taps on scene objects are switched off, as happens after a win or a loss.
    /// </summary>
    static bool SceneInput => SXDirector.SP.MainCamera.GetComponent<Physics2DRaycaster>().enabled;

    // A sign-in day's shown texts and colour.
    static string Day(SignItem d) => string.Join(",", d.GetComponentsInChildren<Text>(true).Where(t => t.gameObject.activeSelf).Select(t => t.text)) + (d.GetComponent<Image>().color == Color.white ? " white" : " grey");

    [Fact]
    public void Job9_TipPanel_TipFreesAnswer_AnswerOpensAnswerPanel()
    {
        Say("L1", 101);
        // The language is changed after the say has started but before the panel opens, which is
        // when the tip text is picked.
        Environment.SetEnvironmentVariable("LANG", "ko_KR.UTF-8"); // no Korean text: English
        Show(EXUIConfig.TipPanel);
        TipPanel tip = View<TipPanel>();
        Assert.False(tip.tipBox.activeSelf);
        // The answer button starts grey and not interactable until a tip has been used.
        Assert.Equal((false, Color.grey), (tip.getAnswerBtn.interactable, tip.getAnswerBtn.GetComponent<Image>().color));
        Tap(tip.getTipBtn);
        // Say 101 is L1's first say, so the tip is recorded at index 0, its text appears and the
        // tip button hides.
        Assert.Equal((true, "Look under the mat.", false), (Data.GetLevelData("L1").IsTip[0], tip.tipTxt.text, tip.getTipBtn.gameObject.activeSelf));
        Assert.Equal((true, Color.white), (tip.getAnswerBtn.interactable, tip.getAnswerBtn.GetComponent<Image>().color));
        Tap(tip.getAnswerBtn);
        // Taking the answer records IsAnswer and closes TipPanel, opening AnswerPanel.
        Assert.Equal((true, false), (Data.GetLevelData("L1").IsAnswer, tip.gameObject.activeSelf));
        Tap(View<AnswerPanel>().CloseBtn);
        Show(EXUIConfig.TipPanel);
        // Once the answer is taken, TipPanel offers showAnswerBtn in place of getAnswerBtn.
        Assert.False(tip.getAnswerBtn.gameObject.activeSelf);
        Tap(tip.showAnswerBtn);
        Assert.NotNull(View<AnswerPanel>());
    }

    [Fact] // Job 9 rule
    public void TipText_InDeviceLanguage()
    {
        Say("L1", 101);
        Environment.SetEnvironmentVariable("LANG", "zh_CN.UTF-8");
        World.Tap("TipBtn");
        // With zh_CN, the same tip appears in Chinese.
        Assert.Equal("看看垫子下面。", View<TipPanel>().tipTxt.text);
    }

    [Fact]
    public void Job10_AnswerPanel_PagesLevelAnswers()
    {
        Say("L3", 301);
        World.Tap("TipBtn");
        Tap(View<TipPanel>().getAnswerBtn);
        AnswerPanel a = View<AnswerPanel>();
        // The arrows read "<" when the previous button shows and ">" when the next button shows.
        string Page() => a.TipImg.sprite.name + " " + a.TipText.text + " " + (a.PreBtn.gameObject.activeSelf ? "<" : "") + (a.NextBtn.gameObject.activeSelf ? ">" : "");
        // L3 has three answers, so the first page has only next, the middle page has both and the
        // last has only previous.
        Assert.Equal("a3_1 Cut the rope. >", Page());
        Tap(a.NextBtn);
        Assert.Equal("a3_2 Push the boat. <>", Page());
        Tap(a.NextBtn);
        Assert.Equal("a3_3 Raise the sail. <", Page());
        Tap(a.PreBtn);
        Assert.Equal("a3_2 Push the boat. <>", Page());
        Tap(a.NextBtn); // the last page, then a level with one answer
        LevelManager.SP.CreateLevel("L2");
        SXSingleton<WordTGameCtrl>.SP.InitStory(201);
        Engine.Step();
        World.Tap("TipBtn");
        Tap(View<TipPanel>().getAnswerBtn);
        // L2's panel opens on its first page even though L3's was left on its last. Its single
        // answer shows neither arrow.
        Assert.Equal("a2_1 Tap the cloud. ", Page());
    }

    [Fact]
    public void Job11_Settings_VolumeSaved_AnswerReplayHome()
    {
        Say("L1", 101);
        Show(EXUIConfig.SetUpPanel);
        SetUpPanel set = View<SetUpPanel>();
        // A saved volume of 100 appears on the slider as 1.
        Assert.Equal(1f, set.SoundSlider.value);
        set.SoundSlider.value = 0;
        Assert.Equal((0, true), (SXAudioManager.SP.MusicVolume, set.SoundToggle.isDisable));
        // Moving the slider mutes the music and flips the toggle straight away, but nothing is
        // saved until the panel closes.
        Assert.DoesNotContain("\"IsSound\":true", Saved());
        Tap(set.CloseBtn);
        // The save writes IsSound directly before SoundVolume, which lets one Contains check both.
        Assert.Contains("\"IsSound\":true,\"SoundVolume\":0", Saved());
        Show(EXUIConfig.SetUpPanel);
        Tap(set.AnswerBtn);
        // Answer closes the settings and opens the TipPanel.
        Assert.Equal((false, true), (set.gameObject.activeSelf, View<TipPanel>() != null));
        Show(EXUIConfig.SetUpPanel);
        GameObject room = new GameObject("Room");
        Tap(set.ReplayBtn);
        // Replay destroys objects of the current scene, closes settings and stays on Level1.
        Assert.Equal((false, false, "Level1"), ((bool)room, set.gameObject.activeSelf, SceneManager.GetActiveScene().name));
        Show(EXUIConfig.SetUpPanel);
        Show(WordGameUIConfig.StagePanel);
        Tap(set.HomeBtn);
        Assert.Null(View<StagePanel>());
        Assert.Equal("Welcome", SceneManager.GetActiveScene().name);
        Show(EXUIConfig.SetUpPanel);
        set.SoundSlider.value = 0.5f;
        // Destroying the panel through UIDestory saves as well: a slider value of 0.5 becomes
        // SoundVolume 50 with IsSound false.
        Ui(SXUIEvent.UIDestory, EXUIConfig.SetUpPanel);
        Assert.Contains("\"IsSound\":false,\"SoundVolume\":50", Saved());
    }

    [Fact]
    public void Job12_Win_ShowsPanel_NextPlaysNextSay()
    {
        Say("L1", 101);
        SXAdsToEXAdsAdpater ads = new SXAdsToEXAdsAdpater();
        ads.Init("<ads interstitial=\"int\" rect=\"rect\" interval=\"-1\"/>", 1, true);
        EXADSManager.Init(ads);
        Run(new EXGameWin());
        // After a win, scene input and the next-stage button are both off.
        Assert.Equal((false, false), (SceneInput, View<GameUI>().NextStageBtn.enabled));
        // L1 is marked won (Type 1) and its saved SayId moves from 101 to 102.
        Assert.Equal((1, 102), (Data.GetLevelData("L1").Type, Data.GetLevelData("L1").SayId));
        GameWinPanel win = View<GameWinPanel>();
        // The panel's end text, win image, head sprite and badge all come from say 101.
        Assert.Equal(("The door opens.", "win_101", "104", "xyz"), (win.endText.text, win.WinImg.sprite.name, win.head.sprite.name, win.xyg.sprite.name));
        // The rect banner and one interstitial appear with the win panel, even with interval -1.
        Assert.Equal(new[] { "rect" }, SXAdsManager.SP.Banners.Keys);
        Assert.Equal(new[] { "int" }, SXAdsManager.SP.Shown);
        Assert.Contains((win.audioClip, false), SXAudioManager.SP.Playing);
        Tap(win.NextBtn);
        // Next starts say 102 at index 1 in Level1, destroys the win panel and removes the banner.
        Assert.Equal((1, "Level1"), (SXSingleton<WordTGameCtrl>.SP.m_index, SceneManager.GetActiveScene().name));
        Assert.False(win);
        Assert.Empty(SXAdsManager.SP.Banners);
    }

    [Fact] // Job 12 rule: xyz for heads x4 (not 9x4), x5, 10x2
    public void WinBadge_ByHeadNumber()
    {
        Say("L1", 101);
        string Badge(string head)
        {
            // UIUserData hands the panel its SayInit before UIShow, so the badge is worked out
            // from the head sprite's name.
            Ui(SXUIEvent.UIUserData, EXUIConfig.GameWinPanel, new SayInit { endTextId = 101, head = Resources.Load<Sprite>("Art/Data/Head/" + head) });
            Show(EXUIConfig.GameWinPanel);
            return View<GameWinPanel>().xyg.sprite.name;
        }
        // Traced: 104 ends in 4, giving xyz; 904 is a 9x4 case, giving xygodd; 205 ends in 5,
        // giving xyz; 1002 is a 10x2 case, giving xyz; 1003 and 101 give xygodd.
        Assert.Equal(new[] { "xyz", "xygodd", "xyz", "xyz", "xygodd", "xygodd" }, new[] { "104", "904", "205", "1002", "1003", "101" }.Select(Badge).ToArray());
    }

    [Fact] // Job 12 rule
    public void NextAfterLastSay_OpensNextLevelsStageList()
    {
        Say("L1", 103);
        Run(new EXGameWin());
        Tap(View<GameWinPanel>().NextBtn);
        // 103 is L1's last say, so Next moves to StageScene for L2, whose list has two says.
        Assert.Equal(("StageScene", "L2"), (SceneManager.GetActiveScene().name, LevelManager.SP.CurLevelVo.ID));
        Assert.Equal(2, View<StagePanel>().box.GetComponentsInChildren<LevelStageItem>().Length);
    }

    [Fact] // Job 12 rule
    public void FinalWinImage_OpensLastWinPanel_EndsGame()
    {
        Say("L4", 402);
        Run(new EXGameWin());
        GameWinPanel win = View<GameWinPanel>();
        // Say 402 uses the final win image.
        Assert.Equal("jbcqdnrm_d45_bing", win.WinImg.sprite.name);
        int over = 0;
        SXEventManager.SP.AddEvent(EXEvent.GameOver, (t, a) => over++, this);
        Tap(win.NextBtn);
        Assert.Equal((true, false), (View<GameLastWinPanel>() != null, win.gameObject.activeSelf));
        // GameLastWinPanel replaces the win panel, GameOver is raised exactly once and the scene
        // stays on Level4.
        Assert.Equal((1, "Level4"), (over, SceneManager.GetActiveScene().name));
    }

    [Fact]
    public void Job13_Lose_StopsDragAndInput_ShowsPanel()
    {
        Say("L1", 101);
        DragManager.SP.BeginDrag(new GameObject("Drag").AddComponent<UIDragEntry>(), null, null);
        GameObject target = new GameObject("Target", typeof(DropComponent));
        // Before the loss, the target accepts the dragged item.
        Assert.True(DragManager.SP.DragOver(target));
        Run(new EXGameLose());
        // After the loss the same drop is refused, which shows the drag was cancelled.
        Assert.False(DragManager.SP.DragOver(target));
        Assert.Equal((false, false), (SceneInput, View<GameUI>().PreStageBtn.enabled));
        Assert.NotNull(World.Find("LoseText"));
    }

    [Fact]
    public void Job14_Energy_Refill_Countdown_AddFive_TimeSaved()
    {
        Boot("{\"Energy\":15,\"LastTime\":" + (Now - 7300) + "}");
        EnergyPanel e = View<EnergyPanel>();
        // A save 7300 s old with 15 energy loads as 17 and shows 03:00 until the next point.
        Assert.Equal(("17", "03:00"), (e.energyNum.text, e.LastTime.text));
        // Running 180.5 s passes that countdown, giving 18 with the countdown still shown.
        Engine.Run(180.5f);
        Assert.Equal(("18", true), (e.energyNum.text, e.LastTime.gameObject.activeSelf));
        Tap(e.AddEnergyBtn);
        // Adding five goes from 18 to 23, and above the cap the countdown hides.
        Assert.Equal(("23", false), (e.energyNum.text, e.LastTime.gameObject.activeSelf));
        Ui(SXDirector.Application_EnterForeground);
        // Entering the foreground stamps LastTime with the current time.
        Assert.InRange(Data.LastTime, Now - 5, Now);
        Data.LastTime = 0;
        // Quit stamps LastTime again even after it was zeroed, and writes it to the save.
        Application.Quit();
        Assert.InRange(Data.LastTime, Now - 5, Now);
        Assert.Contains("\"LastTime\":" + Data.LastTime, Saved());
    }

    [Fact] // Job 14 rule
    public void EnergyRefill_CappedAt20_NoneWithoutSavedTime()
    {
        Boot("{\"Energy\":18,\"LastTime\":" + (Now - 5 * 3600) + "}");
        // Five hours at 18 stops at 20 and hides the countdown.
        Assert.Equal(("20", false), (View<EnergyPanel>().energyNum.text, View<EnergyPanel>().LastTime.gameObject.activeSelf));
        // Without a saved LastTime, no refill is added.
        Boot("{\"Energy\":10}");
        Assert.Equal("10", View<EnergyPanel>().energyNum.text);
        // An energy of 23, above the cap, is neither cut nor refilled.
        Boot("{\"Energy\":23,\"LastTime\":" + (Now - 3600) + "}");
        Assert.Equal("23", View<EnergyPanel>().energyNum.text);
    }

    [Fact]
    public void Job15_SignIn_ClaimsTodayOnce()
    {
        Boot("{\"SignNumber\":2,\"LastSign\":\"2000/01/01\"}");
        SignPanel s = View<SignPanel>();
        // With SignNumber 2 and an old LastSign, day 1 shows as claimed, day 2 is today's claim
        // and day 3 is grey.
        Assert.Equal(new[] { "Claimed,,1 white", "Today,2,2 white", "3,3 grey" }, s.item.Take(3).Select(Day));
        Tap(s.SignBtn);
        // Signing gives 2 energy (20→22), moves SignNumber to 3 and closes the panel.
        Assert.Equal((22, 3), (Data.GetEnergy, Data.SignNumber));
        Assert.Equal(("Claimed,2,2 white", false), (Day(s.item[1]), s.gameObject.activeSelf));
        SXDirector.SP.LoadScene("Welcome");
        Engine.Step();
        // Reloading Welcome does not reopen the panel on the same day.
        Assert.False(s.gameObject.activeSelf);
    }

    [Fact] // Job 15 rules
    public void SignIn_DoubleClaim_ThenGreyAndDeafThatDay()
    {
        Boot();
        Tap(View<SignPanel>().SBBtn);
        // The double claim gives 4 energy, from 20 to 24.
        Assert.Equal(24, Data.GetEnergy);
        Ui(SXUIEvent.UIDestory, WordGameUIConfig.SignPanel);
        Show(WordGameUIConfig.SignPanel);
        SignPanel s = View<SignPanel>();
        // After claiming, both buttons are grey for the rest of that day.
        Assert.Equal((Color.grey, Color.grey), (s.SignBtn.GetComponent<Image>().color, s.SBBtn.GetComponent<Image>().color));
        Assert.Equal(new[] { "Claimed,,1 white", "2,2 grey" }, s.item.Take(2).Select(Day));
        Tap(s.SignBtn);
        Tap(s.SBBtn);
        // Neither button pays again that day, so energy stays at 24.
        Assert.Equal(24, Data.GetEnergy);
    }
}
