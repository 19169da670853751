using SolsaVia;
using UnityEngine;

/// <summary>
/// 启动: the first scene's object; loads the tables, UI, levels, user data and SDK, then the Welcome scene.
/// </summary>
public class WordGameStart : MonoBehaviour
{
    private void Start()
    {
        // Once per run: the tables are loaded only while the level list is still empty.
        if (SXSingleton<LevelVoCfgMgr>.SP.LevelVoLists != null)
        {
            return;
        }
        SXSingleton<LevelVoCfgMgr>.SP.Init(Resources.Load<TextAsset>("Config/LevelVo"));
        SXSingleton<LevelChapterVoMgr>.SP.Init(Resources.Load<TextAsset>("Config/LevelChapterVo"));
        SXSingleton<WelcomeVoCfgMgr>.SP.Init(Resources.Load<TextAsset>("Config/WelcomeVoCfg"));
        SXSingleton<ChapterVoCfgMgr>.SP.Init(Resources.Load<TextAsset>("Config/ChapterVo"));
        SXSingleton<SayTextVoCfgMgr>.SP.Init(Resources.Load<TextAsset>("Config/SayTextVo"));
        SXSingleton<TipVoCfgMgr>.SP.Init(Resources.Load<TextAsset>("Config/TipVo"));
        SXSingleton<AnswerVoCfgMgr>.SP.Init(Resources.Load<TextAsset>("Config/AnswerVo"));
        SXSingleton<SignVoCfgMgr>.SP.Init(Resources.Load<TextAsset>("Config/SignVoCfg"));
        SXSingleton<BagItemVoCfgMgr>.SP.Init(Resources.Load<TextAsset>("Config/BagItemVo"));
        SXSingleton<BagItemCombineVoCfgMgr>.SP.Init(Resources.Load<TextAsset>("Config/BagItemCombineVo"));
        SXSingleton<EXAtlasManager>.SP.LoadAtlas("Art/Item");
        SXUIManager.SP.Init(Resources.Load<TextAsset>("Config/UI"));

        LevelManager.SP.Init(new LevelTransitionSceneCommand("StageScene"));
        SXSingleton<EXUserDataManager>.SP.Load();
        SXSingleton<SXExecuteMgr>.SP.AddHandler(EXExecuteTag.SaveUserData, SXSingleton<EXUserDataManager>.SP.Save);
        EXPluginSDKUtil.Init("");
        SXDirector.SP.LoadScene("Welcome");
    }
}
