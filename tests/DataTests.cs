/*
 * Checks EXUserDataManager defaults, its saving across Application.Quit and reload, sign-in
 * counting, per-level data and energy events, plus lookups in the config tables. Fresh resets the
 * world, optionally keeping saved data, initialises the ChapterVo table before calling Load, and
 * returns the singleton. A second Fresh(keepData: true) after Quit therefore acts as a new run
 * reading the first run's save. The config tests load their own tables from Resources.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DataTests
{
    /// <summary>
    /// keepData is passed through to World.Fresh, which lets the reload read what the previous run
    /// wrote.
    /// </summary>
    static EXUserDataManager Fresh(bool keepData = false)
    {
        World.Fresh(keepData);
        SXSingleton<ChapterVoCfgMgr>.SP.Init(Resources.Load<TextAsset>("Config/ChapterVo"));
        SXSingleton<EXUserDataManager>.SP.Load();
        return SXSingleton<EXUserDataManager>.SP;
    }

    [Fact]
    public void UserDataLastsBetweenRuns()
    {
        EXUserDataManager data = Fresh();
        // Energy starts at 20, so -3 gives the 17 checked after the restart.
        data.ChangeEnergy(-3);
        data.LastTime = 1700000000;
        // Setting LastSign also moves SignNumber from 1 to 2, which is why 2 is expected after the
        // reload.
        data.LastSign = "2024/01/02";
        data.SoundVolume = 0;
        data.IsSound = true;
        // Index 1 marks the second of L1's three tips, giving {false, true, false}.
        data.ChangeLevelDataTip("L1", 1);
        data.ChangeLevelDataAnswer("L1");
        // Only L2's Type becomes 1; L1 was never passed here and keeps Type 0.
        data.ChangeLevelDataType("L2");
        data.GetLevelData("L1").SayId = 102;
        // Quit triggers the save that the keepData run reads back.
        Application.Quit();

        data = Fresh(keepData: true);
        Assert.Equal(17, data.GetEnergy);
        Assert.Equal(1700000000, data.LastTime);
        Assert.Equal("2024/01/02", data.LastSign);
        Assert.Equal(2, data.SignNumber);
        Assert.Equal(0, data.SoundVolume);
        Assert.True(data.IsSound);
        Assert.Equal(new[] { false, true, false }, data.GetLevelData("L1").IsTip);
        Assert.True(data.GetLevelData("L1").IsAnswer);
        Assert.Equal(102, data.GetLevelData("L1").SayId);
        Assert.Equal(1, data.GetLevelData("L2").Type);
        Assert.Equal(0, data.GetLevelData("L1").Type);
    }

    [Fact]
    public void NewDataHasDefaults()
    {
        EXUserDataManager data = Fresh();
        Assert.Equal(20, data.GetEnergy);
        Assert.Equal(1, data.SignNumber);
        Assert.Equal(100, data.SoundVolume);
        Assert.False(data.IsSound);
        Assert.Equal(0, data.LastTime);
        Assert.Equal("", data.LastSign);
    }

    [Fact]
    public void SignClaimMovesSignNumberOnceADay()
    {
        EXUserDataManager data = Fresh();
        // Setting the same date twice counts only once (1→2), while a different date counts again
        // (2→3).
        data.LastSign = "2024/01/01";
        data.LastSign = "2024/01/01";
        Assert.Equal(2, data.SignNumber);
        data.LastSign = "2024/01/02";
        Assert.Equal(3, data.SignNumber);
    }

    [Fact]
    public void LevelDataIsMadeOnFirstUseWithATipASay()
    {
        EXUserDataManager data = Fresh();
        UserLevelData l1 = data.GetLevelData("L1");
        Assert.Equal(3, l1.IsTip.Length);
        // The tip array length is per level: 3 for L1 and 2 for L2.
        Assert.Equal(2, data.GetLevelData("L2").IsTip.Length);
        // Later calls return the same object, so edits made through it, such as SayId, are kept.
        Assert.Same(l1, data.GetLevelData("L1"));
        Assert.Equal(0, l1.SayId);
    }

    [Fact]
    public void ChangeEnergyRaisesRefreshEnergy()
    {
        EXUserDataManager data = Fresh();
        int raised = 0;
        // The counter shows that one ChangeEnergy raises RefreshEnergy exactly once.
        SXEventManager.SP.AddEvent(WordPlugins.RefreshEnergy, (tag, args) => raised++, this);
        data.ChangeEnergy(5);
        Assert.Equal(1, raised);
        // 20 + 5 = 25, so ChangeEnergy itself applies no cap at 20.
        Assert.Equal(25, data.GetEnergy);
    }

    [Fact]
    public void ConfigTablesLookUpByKeyAndGroup()
    {
        World.Fresh();
        SXSingleton<LevelVoCfgMgr>.SP.Init(Resources.Load<TextAsset>("Config/LevelVo"));
        SXSingleton<AnswerVoCfgMgr>.SP.Init(Resources.Load<TextAsset>("Config/AnswerVo"));
        SXSingleton<SayTextVoCfgMgr>.SP.Init(Resources.Load<TextAsset>("Config/SayTextVo"));
        SXSingleton<SignVoCfgMgr>.SP.Init(Resources.Load<TextAsset>("Config/SignVoCfg"));

        // Rows keep the order in which they appear in the table.
        Assert.Equal(new[] { "L1", "L2", "L3", "L4" }, SXSingleton<LevelVoCfgMgr>.SP.LevelVoLists.Select(v => v.ID));
        Assert.Equal("L3", SXSingleton<LevelVoCfgMgr>.SP.GetConfig("L2").NextID);
        // Group 3 holds three answers, the same three that L3's answer panel pages through.
        Assert.Equal(3, SXSingleton<AnswerVoCfgMgr>.SP.GetGroup(3).Count);
        Assert.Equal("The war is over.", SXSingleton<SayTextVoCfgMgr>.SP.GetConfig(402).GetLang("jp"));
        Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7 }, SXSingleton<SignVoCfgMgr>.SP.signVoList.Select(v => v.ID));
    }

    [Fact]
    public void CurrentLevelAndBagItemsAreCopiesOfTheirRows()
    {
        World.Fresh();
        SXSingleton<LevelVoCfgMgr>.SP.Init(Resources.Load<TextAsset>("Config/LevelVo"));
        SXSingleton<BagItemVoCfgMgr>.SP.Init(Resources.Load<TextAsset>("Config/BagItemVo"));
        LevelManager.SP.Init(new LevelTransitionSceneCommand("StageScene"));
        LevelManager.SP.CreateLevel("L1");
        // Editing the current level's NextID must leave the table row at "L2", so CreateLevel
        // keeps a copy of the row.
        LevelManager.SP.CurLevelVo.NextID = "";
        Assert.Equal("L2", SXSingleton<LevelVoCfgMgr>.SP.GetConfig("L1").NextID);

        BagItemVo row = SXSingleton<BagItemVoCfgMgr>.SP.GetConfig(2);
        // Clone copies the arrays as well, so writing into the copy's UseTarget and Triggers
        // leaves the row's arrays unchanged.
        BagItemVo copy = row.Clone();
        copy.UseTarget[0] = "Sea";
        copy.Triggers[0] = "Sea";
        Assert.Equal(new[] { "Boat", "Tree" }, row.UseTarget);
        Assert.Equal(new[] { "Boat" }, row.Triggers);
        // A null Triggers stays null in the clone instead of becoming an empty array.
        Assert.Null(new BagItemVo { UseTarget = new string[0] }.Clone().Triggers);
    }
}
