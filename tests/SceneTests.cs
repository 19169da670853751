/*
 * Xunit tests that drive scene components, PlayMaker actions, audio, drag-and-drop and small UI
 * helpers frame by frame through Engine and check what they visibly do. Each test first resets the
 * world with World.Fresh, and some also boot the game and show the game bar through Bar. The tests
 * then build objects and FSMs with the helpers at the top. Engine.Step advances a frame so that
 * the actions in a state run. Most assertions pack several readings into one tuple, so a single
 * comparison checks the whole observed state at once.
 */
using System.Collections.Generic;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using SolsaVia;
using SunX;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class SceneTests
{
    /// <summary>
    /// The tests read which stage is on screen from this: stage 1 sits at 0, and each step to the
    /// next stage is expected 8.55 units further along x.
    /// </summary>
    static float CamX => SXDirector.SP.MainCamera.transform.position.x;
    /// <summary>
    /// Encodes which stage arrows are active: "&lt;" for previous and "&gt;" for next, so "" means
    /// neither and "&lt;&gt;" means both.
    /// </summary>
    static string Btns(GameUI ui) => (ui.PreStageBtn.gameObject.activeSelf ? "<" : "") + (ui.NextStageBtn.gameObject.activeSelf ? ">" : "");
    static string State(PlayMakerFSM f) => f.Fsm.ActiveStateName;
    /// <summary>
    /// Builds an event from its name and raises it on the FSM, firing whatever transition the
    /// active state has for that name.
    /// </summary>
    static void Send(PlayMakerFSM f, string e) => f.Fsm.Event(new FsmEvent(e));

    /// <summary>
    /// The tests treat "A" as the state the FSM starts in, expecting its actions to have run after
    /// the first Engine.Step.
    /// </summary>
    static PlayMakerFSM Fsm(string name, params FsmStateAction[] actions)
    {
        PlayMakerFSM f = new GameObject(name).AddComponent<PlayMakerFSM>();
        f.Fsm.AddState("A", actions);
        return f;
    }

    /// <summary>
    /// Each call creates the target state, so a second transition into a state that already exists
    /// is added with AddTransition directly, as Job18 does.
    /// </summary>
    static void Then(PlayMakerFSM f, string from, string e, string to, params FsmStateAction[] actions)
    {
        f.Fsm.AddState(to, actions);
        f.Fsm.AddTransition(from, e, to);
    }

    /// <summary>
    /// The returned list gains one argument array per executed event with this tag, so tests can
    /// check both the count and the payload.
    /// </summary>
    static List<object[]> Listen(string tag)
    {
        List<object[]> got = new List<object[]>();
        SXEventManager.SP.AddEvent(tag, (t, a) => got.Add(a), got);
        return got;
    }

    /// <summary>
    /// Returns the GameUI found under the UI root after level "L1" exists and the UIShow event has
    /// run; the stage and touch tests read its buttons.
    /// </summary>
    static GameUI Bar()
    {
        World.Fresh();
        World.Boot();
        LevelManager.SP.CreateLevel("L1");
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIShow, EXUIConfig.GameUI);
        return SXUIManager.SP.UIRoot.GetComponentInChildren<GameUI>();
    }

    /// <summary>
    /// Loads the item table, takes a clone of the entry for id, and starts a drag that carries that
    /// item both on the entry and in its data object.
    /// </summary>
    static UIDragEntry Drag(int id)
    {
        BagItemVoCfgMgr.SP.Init(Resources.Load<TextAsset>("Config/BagItemVo"));
        BagItemVo vo = BagItemVoCfgMgr.SP.GetConfig(id).Clone();
        // The icon gets an Image because Job20 reads the dragged sprite from the entry.
        GameObject icon = new GameObject("Icon", typeof(RectTransform));
        icon.AddComponent<Image>();
        return DragManager.SP.BeginDrag(icon.AddComponent<EXItemDragEntry>(), vo, new DragDataInfo { Data = new EXItemDragDataObject { Vo = vo } });
    }

    [Fact]
    public void Job8_StageButtonsAndSetStage_MoveCamera()
    {
        GameUI ui = Bar();
        // Three stages, starting on stage 1: the camera is at 0 and only the next arrow shows.
        new GameObject("Stage").AddComponent<EXStageTransitionDefault>().Init(1, 3);
        Assert.Equal((0f, ">"), (CamX, Btns(ui)));
        World.Tap("NextStageBtn");
        Assert.Equal((8.55f, "<>"), (CamX, Btns(ui)));
        World.Tap("NextStageBtn");
        // On the last of three stages only "<" remains, at 2 × 8.55 = 17.1, and the button box
        // stays shown.
        Assert.Equal((17.1f, "<", true), (CamX, Btns(ui), ui.StageBtnBox.activeSelf));
        // The step lets state A enter, so EXSetStage jumps straight back to stage 1.
        Fsm("Set", new EXSetStage { Stage = 1 });
        Engine.Step();
        Assert.Equal((0f, ">"), (CamX, Btns(ui)));
    }

    [Fact]
    public void Job8_PlayMakerTransition_HandsMoveToFsm()
    {
        GameUI ui = Bar();
        PlayMakerFSM fsm = Fsm("Stage");
        // The PlayMaker transition sends the FSM into this state when next is tapped, so the state
        // is added before Init.
        fsm.Fsm.AddState("StartStageTransform");
        EXStageTransitionPlayMaker stage = fsm.gameObject.AddComponent<EXStageTransitionPlayMaker>();
        stage.Init(1, 2);
        Engine.Step();
        World.Tap("NextStageBtn");
        // While the transition runs, the camera has not moved yet and the button box is hidden.
        Assert.Equal(("StartStageTransform", 0f, false), (State(fsm), CamX, ui.StageBtnBox.activeSelf));
        // TransformMiddle completes the move to stage 2 of 2 and brings the box back with only the
        // previous arrow.
        stage.TransformMiddle();
        Assert.Equal((8.55f, "<", true), (CamX, Btns(ui), ui.StageBtnBox.activeSelf));
    }

    [Fact]
    public void GameBar_OneStage_BoxMask_TouchBan_Flag()
    {
        GameUI ui = Bar();
        new GameObject("Stage").AddComponent<EXStageTransitionDefault>().Init(1, 1);
        Assert.Equal("", Btns(ui));
        // State A hides the box, sets stage 2 and bans touch; the check covers the box, the 2D
        // raycaster and the next button.
        PlayMakerFSM f = Fsm("F", new EXCameraVisbleStageBox { Visble = false }, new EXSetStage { Stage = 2 }, new EXTouchBan { Ban = true });
        Then(f, "A", "a", "B", new EXCameraVisbleStageBox { Visble = true }, new EXTouchBan { Ban = false });
        // The global ban in state C stops even the tip button from taking a tap.
        Then(f, "B", "b", "C", new EXTouchBan { IsGlobal = true, Ban = true });
        Engine.Step();
        Physics2DRaycaster ray = Camera.main.GetComponent<Physics2DRaycaster>();
        Assert.Equal((false, false, false), (ui.StageBtnBox.activeSelf, ray.enabled, ui.NextStageBtn.enabled));
        Send(f, "a");
        Assert.Equal((true, true, true), (ui.StageBtnBox.activeSelf, ray.enabled, ui.NextStageBtn.enabled));
        Send(f, "b");
        Assert.False(Engine.Tap(ui.TipBtn.gameObject));
        // Each call flips the animator's "open" flag: the first sets it true, the second sets it
        // false.
        ui.setAnimatorBool();
        Assert.True(ui.GetComponent<Animator>().GetBool("open"));
        ui.setAnimatorBool();
        Assert.False(ui.GetComponent<Animator>().GetBool("open"));
    }

    [Fact]
    public void Job17_AudioActions_PlayAndStop()
    {
        World.Fresh();
        AudioClip win = Resources.Load<AudioClip>("Audio/UI/win");
        // Playing holds (clip, loop) pairs for the clips that are sounding.
        var playing = SXAudioManager.SP.Playing;
        PlayMakerFSM f = Fsm("Sfx", new EXAudioPlay { audioClip = win, isLoop = true, stopOnExit = true });
        // B's looped play replaces A's clip, which A stops on exit, so one looped entry remains.
        Then(f, "A", "n", "B", new EXAudioIDPlay { audioID = "UI/win", isLoop = true, stopOnExit = true });
        Then(f, "B", "n", "C", new EXAudioIDPlay { audioID = "UI/win" });
        Then(f, "C", "n", "D", new EXAudioIDStop { audioID = "UI/win" });
        Then(f, "D", "n", "E", new EXAudioIDStop { audioID = "UI/none" });
        // Reaching F through FINISHED shows that state E completes even though its stop names an
        // id that is not playing.
        Then(f, "E", "FINISHED", "F");
        Engine.Step();
        Assert.Equal(new[] { (win, true) }, playing);
        Send(f, "n");
        Assert.Equal(new[] { (win, true) }, playing);
        // Leaving B stops its looped clip, and C adds a one-shot, which leaves (win, false).
        Send(f, "n");
        Assert.Equal(new[] { (win, false) }, playing);
        Send(f, "n");
        Assert.Empty(playing);
        Send(f, "n"); // no such clip: still finishes
        Assert.Equal("F", State(f));
    }

    [Fact]
    public void AudioCtrl_DelayLoopTrackingDisable()
    {
        World.Fresh();
        var playing = SXAudioManager.SP.Playing;
        EXAudioCtrl audio = new GameObject("Audio").AddComponent<EXAudioCtrl>();
        // The delayed play adds nothing until the 0.1 seconds have passed.
        audio.PlaySFXFSMAction("UI/win", 0.1f, true);
        Assert.Empty(playing);
        Engine.Step(0.1f);
        Assert.Single(playing);
        audio.PlayLoopSFX("UI/win");
        audio.PlaySFX("UI/win");
        Assert.Equal(2, playing.Count);
        // Disabling the component clears every sound it started.
        audio.enabled = false;
        Assert.Empty(playing);
    }

    [Fact]
    public void Job18_FsmHelpers()
    {
        World.Fresh();
        PlayMakerFSM door = Fsm("Door", new EXInitState());
        Animator lid = door.gameObject.AddComponent<Animator>();
        // Open stops the animator at normalized time 0.5; Shut goes through EXAnimatorStopStart.
        door.Fsm.AddState("Open", new EXAnimatorStop { stateName = "Lid", normalizedTime = 0.5f });
        door.Fsm.AddState("Shut", new EXAnimatorStopStart { stateName = "Lid" });
        // Both listeners sit in state A: knock moves the door to Open and, because eatEvents is
        // set, anim stays in A despite its own A→B transition on knock; ring does not eat, so anim
        // also moves to B.
        PlayMakerFSM anim = Fsm("Anim",
            new EXAnimatorEventToState { FsmComponent = door, StateName = "Open", listenerEvent = "knock", eatEvents = true },
            new EXAnimatorEventToState { FsmComponent = door, StateName = "Shut", listenerEvent = "ring" });
        Then(anim, "A", "knock", "B");
        anim.Fsm.AddTransition("A", "ring", "B");
        Engine.Step();
        Send(anim, "knock");
        // Stopping in Open leaves the animator at time 0.5 and disabled.
        Assert.Equal(("Open", "A", 0.5f, false), (State(door), State(anim), lid.NormalizedTime, lid.enabled));
        Send(anim, "ring");
        // The door is toggled inactive and active again before the check, and still reads Shut
        // with time back at 0.
        door.gameObject.SetActive(false);
        door.gameObject.SetActive(true);
        Assert.Equal(("Shut", "B", 0f), (State(door), State(anim), lid.NormalizedTime));
    }

    [Fact]
    public void FsmChangeState_BeforeStart_Registry()
    {
        World.Fresh();
        PlayMakerFSM door = Fsm("Door");
        door.Fsm.AddState("Open");
        // The door is inactive when the change is requested; once reactivated and stepped, it
        // still ends in Open.
        door.gameObject.SetActive(false);
        Fsm("Ctrl", new EXFsmChangeState { FsmComponent = door, StateName = "Open" });
        Engine.Step();
        door.gameObject.SetActive(true);
        Engine.Step();
        Assert.Equal("Open", State(door));
        EXFsmController reg = new GameObject("Reg").AddComponent<EXFsmController>();
        reg.AddFsm(door);
        // State changes through EXFsmController.SP apply only while the FSM is registered; after
        // RemoveFsm the door stays in A.
        EXFsmController.SP.ChangeFSMState(door, "A");
        Assert.Equal("A", State(door));
        reg.RemoveFsm(door);
        EXFsmController.SP.ChangeFSMState(door, "Open");
        Assert.Equal("A", State(door));
    }

    [Fact]
    public void Job19_SceneActions()
    {
        World.Fresh();
        // The property is read and discarded, so only its getter's effect matters here.
        _ = SXDirector.SP.MainCamera;
        List<object[]> picked = Listen(EXEvent.PickUpItem), deleted = Listen(EXEvent.DeleteItem);
        // The distance reads x and y only: from (3,4,9) the once value is √(9+16) = 5, with z
        // ignored, and after the move to (6,8,0) the every-frame value becomes √(36+64) = 10.
        FsmVector3 hand = new Vector3(3, 4, 9);
        FsmFloat once = 0f, every = 0f;
        PlayMakerFSM lever = Fsm("Lever", new EXClickEvent { Event = new FsmEvent("click") },
            new EXVector2Distance { oneVariable = hand, storeDistance = once },
            new EXVector2Distance { oneVariable = hand, storeDistance = every, everyFrame = true });
        Then(lever, "A", "click", "Pick", new EXPickUpItem { ItemID = 2, PickUpEvent = new FsmEvent("got") });
        Then(lever, "Pick", "got", "Gone", new EXDeleteBagItem { itemID = 2, deleteAll = true }, new EXDestroySelf { delay = 0.5f });
        Engine.Step();
        hand.Value = new Vector3(6, 8, 0);
        Engine.Step();
        // The first tap only moves the lever to Pick, so nothing has been picked yet.
        World.Tap("Lever");
        Assert.Equal(("Pick", 0, 5f, 10f), (State(lever), picked.Count, once.Value, every.Value));
        // The second tap fires the pick-up with [2]; "got" leads to Gone, which deletes all of
        // item 2 and schedules the lever's destruction.
        World.Tap("Lever");
        Assert.Equal(new object[] { 2 }, Assert.Single(picked));
        Assert.Equal(new object[] { 2, true }, Assert.Single(deleted));
        Assert.False(Engine.Tap(lever.gameObject));
        // Unity's bool conversion on the lever stays true until the 0.5-second delay has run out.
        Assert.True(lever);
        Engine.Run(0.5f);
        Assert.False(lever);
    }

    [Fact]
    public void Job20_DragItemOntoTarget()
    {
        World.Fresh();
        World.Boot();
        List<object[]> drops = Listen(EXEvent.BagItemDrop);
        // EXItemDrop writes the dropped item's id into the variable Item of the FSM named "FSM"
        // and sends open.
        PlayMakerFSM door = Fsm("Door", new EXItemDrop { fsmName = "FSM", variableName = "Item", Event = new FsmEvent("open") });
        FsmInt item = door.FsmVariables.Add(new FsmInt { Name = "Item" });
        Then(door, "A", "open", "Open");
        Engine.Step();
        UIDragEntry entry = Drag(1);
        Sprite icon = entry.GetComponent<Image>().sprite;
        Assert.True(DragManager.SP.DragOver(door.gameObject));
        DragManager.SP.Drop();
        // After the drop, Item holds 1, the door is Open and the drag entry has been destroyed.
        Assert.Equal((1, "Open", false), (item.Value, State(door), (bool)entry));
        Assert.Equal(new object[] { true }, Assert.Single(drops));
        // The sprite was captured before the drop because the entry no longer exists afterwards.
        Assert.Equal("key", icon ? icon.name : null);
    }

    [Fact]
    public void DropJudge_UseTargetAndRaycastFlag()
    {
        World.Fresh();
        List<object[]> drops = Listen(EXEvent.BagItemDrop);
        EXItemDropComponent tree = new GameObject("Tree").AddComponent<EXItemDropComponent>();
        UIDragEntry entry = Drag(2);
        // Item 2 is accepted over Tree but not over Door, and clearing RaycasetValid makes Tree
        // refuse it as well.
        Assert.False(DragManager.SP.DragOver(new GameObject("Door").AddComponent<EXItemDropComponent>().gameObject));
        Assert.True(DragManager.SP.DragOver(tree.gameObject));
        tree.RaycasetValid = false;
        Assert.False(DragManager.SP.DragOver(tree.gameObject));
        // Dropping after a refused drag-over reports false and still destroys the entry.
        DragManager.SP.Drop();
        Assert.Equal(new object[] { false }, Assert.Single(drops));
        Assert.False(entry);
    }

    [Fact]
    public void DragTrigger_EnterOnFirstMatchExitOnLast()
    {
        World.Fresh();
        BagItemVoCfgMgr.SP.Init(Resources.Load<TextAsset>("Config/BagItemVo"));
        GameObject item = new GameObject("Item");
        Animator anim = item.AddComponent<Animator>();
        EXItemDragTriggerAnimate trigger = item.AddComponent<EXItemDragTriggerAnimate>();
        // The private animation-name fields are set to their own names, so anim.State shows which
        // clip played.
        foreach (string f in new[] { "EnterAnimateName", "ExitAnimateName" })
            typeof(EXItemDragTriggerAnimate).GetField(f, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(trigger, f);
        trigger.SetBagItemVo(BagItemVoCfgMgr.SP.GetConfig(2));
        Collider2D boat = new GameObject("Boat").AddComponent<Collider2D>(), boat2 = new GameObject("Boat").AddComponent<Collider2D>();
        // For item 2, Tree starts no animation; of the two Boats, entering the first plays enter,
        // and exit plays only once the last Boat has left.
        Engine.Trigger(item, new GameObject("Tree").AddComponent<Collider2D>(), true);
        Assert.Null(anim.State);
        Engine.Trigger(item, boat, true);
        Engine.Trigger(item, boat2, true);
        Engine.Trigger(item, boat, false);
        Assert.Equal("EnterAnimateName", anim.State);
        Engine.Trigger(item, boat2, false);
        Assert.Equal("ExitAnimateName", anim.State);
        // Item 3 does not react to Boat, so the exit animation is still the last one played.
        trigger.SetBagItemVo(BagItemVoCfgMgr.SP.GetConfig(3));
        Engine.Trigger(item, boat, true);
        Assert.Equal("ExitAnimateName", anim.State);
    }

    [Fact]
    public void Job21_SmallComponents()
    {
        World.Fresh();
        GameObject rate = new GameObject("Rate", typeof(RectTransform)), hint = new GameObject("Hint"), link = new GameObject("Link", typeof(RectTransform));
        rate.AddComponent<Button>();
        // Tapping Rate opens the link stored under Key1.
        rate.AddComponent<RateOpenUrlScript>().ChannelLink(new Dictionary<string, string> { { "Key1", "market://w" } });
        hint.AddComponent<HideGameObjectScript>();
        link.AddComponent<Text>().text = "Privacy";
        link.AddComponent<TextUnderLine>();
        Animator anim = new GameObject("Bot").AddComponent<Animator>();
        BotAnimationControl bot = anim.gameObject.AddComponent<BotAnimationControl>();
        Engine.Step();
        World.Tap("Rate");
        Assert.Equal(new[] { "market://w" }, Application.openedURLs);
        // The hint hides itself, and the underline child holds seven underscores, one for each
        // letter of "Privacy".
        Assert.Equal((false, "_______"), (hint.activeSelf, link.transform.GetChild(0).GetComponent<Text>().text));
        // Open followed by Close leaves only the Close trigger.
        bot.Open();
        bot.Close();
        Assert.Equal("Close", Assert.Single(anim.Triggers));
    }

    [Fact]
    public void TweenValueTo_QuadOutHalfway()
    {
        World.Fresh();
        Vector3 got = default;
        bool done = false;
        // With quad-out easing, halfway through gives 1 − (1 − 0.5)² = 0.75, so x reads 75 and the
        // tween is not done until the full second has passed.
        Tween.ValueTo(new GameObject("T"), Vector3.zero, new Vector3(100, 0, 0), 1f, v => got = v, () => done = true);
        Engine.Step(0.5f);
        Assert.Equal((75f, false), (got.x, done));
        Engine.Step(0.5f);
        Assert.Equal((100f, true), (got.x, done));
    }
}
