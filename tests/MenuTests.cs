/*
 * Drives the chapter menu, the level stage list and the in-game bar through taps and checks what
 * each screen shows. Menu resets and boots to Welcome, marks the given levels won, and reloads
 * Welcome so the won state appears. Stages continues from there into L1's stage list with a chosen
 * SayId. The helpers read sprite names, child lists or whether a view can be found, and
 * Engine.Step or Engine.Run advances frames after taps whose effects take time.
 */
using SolsaVia;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    // Boots to Welcome with these levels won, the menu rebuilt from the saved progress.
    static void Menu(params string[] won)
    {
        World.Fresh();
        World.Boot();
        foreach (string id in won) SXSingleton<EXUserDataManager>.SP.ChangeLevelDataType(id);
        // With no won levels, the booted Welcome is used as it is. Otherwise the Step after
        // LoadScene lets the load finish before anything is checked.
        if (won.Length > 0) { SXDirector.SP.LoadScene("Welcome"); Engine.Step(); }
    }

    static string Sprite(string name) => World.Find(name).GetComponent<Image>().sprite.name;
    /// <summary>
    /// Reads each LevelStageItem's sprite in child order; "say_lock" marks a locked say.
    /// </summary>
    static string[] Says() => World.Find("box").GetComponentsInChildren<LevelStageItem>().Select(s => s.Img.sprite.name).ToArray();
    static string[] Levels() => World.Find("levelContent").GetComponentsInChildren<ChapterStageItem>().Select(l => l.name).ToArray();
    /// <summary>
    /// Relies on Find giving null for a view that is not present.
    /// </summary>
    static bool Shown(string view) => World.Find(view) != null;

    // Opens level L1's stage list with the say saved so far.
    static void Stages(int sayId)
    {
        Menu();
        // SayId is set before the taps so the stage list is built from it.
        SXSingleton<EXUserDataManager>.SP.GetLevelData("L1").SayId = sayId;
        World.Tap("C1");
        World.Tap("L1");
    }

    static void TapSay(int n)
    {
        // GetChild counts every child of box, not only stage items. The tap must be taken
        // (Engine.Tap returns true) before one Step runs.
        Assert.True(Engine.Tap(World.Find("box").transform.GetChild(n).gameObject));
        Engine.Step();
    }

    [Fact] // Job 1
    public void StartBootsOnceAndLoadsWelcome()
    {
        Menu();
        Assert.Equal("Welcome", SceneManager.GetActiveScene().name);
        Assert.True(Shown("EnergyPanel"));
        World.Tap("C1");
        // A second WordGameStart after boot must not reload or reset anything: the scene stays
        // Welcome, and the open chapter's L1 and L2 list survives the Step.
        new GameObject("Start").AddComponent<WordGameStart>();
        Engine.Step();
        Assert.Equal("Welcome", SceneManager.GetActiveScene().name);
        Assert.Equal(new[] { "L1", "L2" }, Levels());
    }

    [Fact] // Job 2
    public void MenuShowsChaptersAndLockedOneIsGreyAndDeaf()
    {
        Menu();
        Assert.Equal("c1", Sprite("C1"));
        Assert.Equal("c2", Sprite("C2"));
        Assert.Equal(Color.white, World.Find("C1").GetComponent<Image>().color);
        // The locked chapter is tinted grey. Tapping it lists no levels and leaves C1's button
        // enabled.
        Assert.Equal(Color.gray, World.Find("C2").GetComponent<Image>().color);
        World.Tap("C2");
        Assert.Empty(Levels());
        Assert.True(World.Find("C1").GetComponent<Button>().enabled);
    }

    [Fact] // Job 2 rule
    public void ChapterOpensOnceTheChapterBeforeIsAllWon()
    {
        Menu("L1");
        Assert.Equal(Color.gray, World.Find("C2").GetComponent<Image>().color);
        // Menu resets the world each time, so this second state is built fresh rather than on top
        // of the first. Winning L1 alone keeps C2 grey, and winning both L1 and L2 turns it white.
        Menu("L1", "L2");
        Assert.Equal(Color.white, World.Find("C2").GetComponent<Image>().color);
        World.Tap("C2");
        Assert.Equal(new[] { "L3", "L4" }, Levels());
    }

    [Fact] // Job 3
    public void ChapterTapListsLevelsAndSecondTapBringsOthersBack()
    {
        Menu();
        World.Tap("C1");
        // One second of running lets the opening finish. The other chapter then has zero size and
        // a disabled button, and a second tap restores its 200 by 300 size and clears the list.
        Engine.Run(1);
        Assert.False(World.Find("C2").GetComponent<Button>().enabled);
        Assert.Equal(Vector2.zero, World.Find("C2").GetComponent<RectTransform>().sizeDelta);
        Assert.Equal(new[] { "L1", "L2" }, Levels());
        Assert.Equal("level1", Sprite("L1"));
        World.Tap("C1");
        Engine.Run(1);
        Assert.True(World.Find("C2").GetComponent<Button>().enabled);
        Assert.Equal(new Vector2(200, 300), World.Find("C2").GetComponent<RectTransform>().sizeDelta);
        Assert.Empty(Levels());
    }

    [Fact] // Job 4
    public void LevelPickOpensStageListButLockType0IgnoresTap()
    {
        Menu("L1", "L2");
        World.Tap("C2");
        Assert.Equal("level2_lock", Sprite("L4"));
        // L4 shows the lock sprite and a tap on it leaves the scene at Welcome, while L3 opens
        // StageScene with only its first say open.
        World.Tap("L4");
        Assert.Equal("Welcome", SceneManager.GetActiveScene().name);
        World.Tap("L3");
        Assert.Equal("StageScene", SceneManager.GetActiveScene().name);
        Assert.Equal(new[] { "say1", "say_lock", "say_lock" }, Says());
    }

    [Fact] // Job 5
    public void StageListOpensOnlyFirstSayAndOpenTapStartsIt()
    {
        Stages(0);
        Assert.Equal(new[] { "say1", "say_lock", "say_lock" }, Says());
        TapSay(1);
        Assert.Equal("StageScene", SceneManager.GetActiveScene().name);
        Assert.True(Shown("StagePanel"));
        World.Tap("Say");
        Assert.Equal("Level1", SceneManager.GetActiveScene().name);
        Assert.False(Shown("StagePanel"));
    }

    [Fact] // Job 6, with job 5's rule: says up to the saved SayId are open, those after it locked
    public void SayStartsLevelSceneWithBarAndIndex()
    {
        Stages(102);
        // With 102 saved, say1 and say2 are open; with 0, only say1 is open.
        Assert.Equal(new[] { "say1", "say2", "say_lock" }, Says());
        TapSay(1);
        Assert.Equal("Level1", SceneManager.GetActiveScene().name);
        Assert.Equal("1", World.Find("LevelTxt").GetComponent<Text>().text);
        // Tapping child 1 starts the say at index 1, which LevelTxt shows as "1".
        Assert.Equal(1, SXSingleton<WordTGameCtrl>.SP.m_index);
    }

    [Fact] // Job 7
    public void GameBarTipReplayStoryHome()
    {
        Stages(102);
        TapSay(1);
        World.Tap("TipBtn");
        // The tip is recorded at IsTip[1], the index of the say being played, and the button
        // switches to its lit sprite.
        Assert.Equal(new[] { false, true, false }, SXSingleton<EXUserDataManager>.SP.GetLevelData("L1").IsTip);
        Assert.Equal("tip_light", Sprite("TipBtn"));
        Assert.True(Shown("TipPanel"));

        World.Find("GameUI").GetComponent<GameUI>().setAnimatorBool();
        GameObject room = new GameObject("Room");
        // Replay reloads Level1, so Room, made in the old scene, is destroyed and converts to
        // false. The "open" bool set just before is also false afterwards.
        World.Tap("ReplayBtn");
        Assert.False(room);
        Assert.Equal("Level1", SceneManager.GetActiveScene().name);
        Assert.False(World.Find("GameUI").GetComponent<Animator>().GetBool("open"));

        World.Tap("StoryBtn");
        Assert.True(Shown("StoryPanel"));

        // StagePanel is shown over the level first so the Home tap can be seen to close it as well
        // as return to Welcome.
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow, WordGameUIConfig.StagePanel);
        World.Tap("HomeBtn");
        Assert.False(Shown("StagePanel"));
        Assert.Equal("Welcome", SceneManager.GetActiveScene().name);
        Assert.True(Shown("C1"));
    }
}
