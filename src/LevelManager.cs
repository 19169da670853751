/*
 * Runs levels through a swappable command. LevelManager picks the level config, and the command
 * decides which scene loads on create, load and reset. The base command loads the current level's
 * scene path. The transition-scene command first loads a fixed scene and loads the level's own
 * scene only on LoadLevel. Init must be called before creating levels; it also subscribes to the
 * win event, which passes the current level ID to the user data manager.
 */
using SunX;

public class LevelBaseCommand
{
    public virtual void CreateLevel()
    {
        createLevel();
    }

    public virtual void LoadLevel()
    {
    }

    public virtual void ResetLevel()
    {
        createLevel();
    }

    protected void createLevel()
    {
        LevelVo vo = LevelManager.SP.CurLevelVo;
        SXDirector.SP.LoadScene(vo.Path);
    }
}

public class LevelTransitionSceneCommand : LevelBaseCommand
{
    private string m_SceneName;

    public LevelTransitionSceneCommand(string sceneName)
        : base()
    {
        m_SceneName = sceneName;
    }

    public override void CreateLevel()
    {
        SXDirector.SP.LoadScene(m_SceneName);
    }

    public override void LoadLevel()
    {
        createLevel();
    }
}

public class LevelManager : SXSingleton<LevelManager>
{
    public delegate void LevelOverHandle();

    public event LevelOverHandle LevelOverAction;

    private LevelBaseCommand m_Command;

    private bool m_ImmediateCreate;

    private LevelVo m_CurLevelVo;

    public void Init(LevelBaseCommand command = null)
    {
        m_ImmediateCreate = false;

        if (command == null)
        {
            command = new LevelBaseCommand();
        }
        m_Command = command;

        SXEventManager.SP.AddEvent(EXEvent.LevelWin, onLevelWin, this);
    }

    public void CreateLevel(string levelID)
    {
        // A clone is kept, so later changes to CurLevelVo do not touch the shared config row.
        m_CurLevelVo = SXSingleton<LevelVoCfgMgr>.SP.GetConfig(levelID).Clone();
        m_Command.CreateLevel();
    }

    public void LoadLevel()
    {
        m_Command.LoadLevel();
    }

    public void NextLevel()
    {
        if (string.IsNullOrEmpty(m_CurLevelVo.NextID))
        {
            //没有下一关,进入下一大关
            if (LevelOverAction != null)
            {
                LevelOverAction();
            }
            return;
        }
        // Otherwise the next level is created the same way as the first, replacing CurLevelVo.
        CreateLevel(m_CurLevelVo.NextID);
    }

    public void ResetLevel()
    {
        m_Command.ResetLevel();
    }

    public void BackLevelScene()
    {
        SXDirector.SP.LoadScene("StageScene");

    }

    public LevelVo CurLevelVo
    {
        get
        {
            return m_CurLevelVo;
        }
    }

    private void onLevelWin(string tag, params object[] args)
    {
        if (m_ImmediateCreate)
        {
            return;
        }

        SXSingleton<EXUserDataManager>.SP.ChangeLevelDataType(m_CurLevelVo.ID);
    }
}
