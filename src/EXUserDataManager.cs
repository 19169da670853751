/*
 * Keeps one UserData object that is read from a JSON file by Load and written back whole by Save.
 * ChangeEnergy and the three level methods save at once. The plain setters only change memory, so
 * their values are stored on the next Save: from a later change, from the SaveUserData handler
 * that WordGameStart registers, or on quit. Load must run before any member is used, because
 * m_data stays null until then. GetLevelData sizes a new level entry from ChapterVoCfgMgr, so that
 * table must be loaded first.
 */
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;
using SunX;

/// <summary>
/// Player data, kept as JSON in persistentDataPath between runs.
/// </summary>
public class EXUserDataManager : SXSingleton<EXUserDataManager>
{
    private class UserData
    {
        /// <summary>
        /// These are the defaults for a new player. Fields missing from an older JSON file also
        /// keep these initial values, since the deserializer only sets the fields it finds.
        /// </summary>
        public int Energy = 20;
        public long LastTime;
        public bool IsSound;
        public int SoundVolume = 100;
        public string LastSign = "";
        public int SignNumber = 1;
        public Dictionary<string, UserLevelData> Levels = new Dictionary<string, UserLevelData>();
    }

    /// <summary>
    /// UserData and UserLevelData use public fields, which System.Text.Json skips unless
    /// IncludeFields is set.
    /// </summary>
    private static readonly JsonSerializerOptions m_options = new JsonSerializerOptions { IncludeFields = true };

    private UserData m_data;

    private string FilePath
    {
        get
        {
            return Path.Combine(Application.persistentDataPath, "UserData.json");
        }
    }

    public void Load()
    {
        if (File.Exists(FilePath))
        {
            m_data = JsonSerializer.Deserialize<UserData>(File.ReadAllText(FilePath), m_options);
        }
        else
        {
            m_data = new UserData();
        }
        // On quit, Save stores changes made through the setters, which do not save themselves.
        Application.quitting += Save;
    }

    public void Save()
    {
        File.WriteAllText(FilePath, JsonSerializer.Serialize(m_data, m_options));
    }

    public int GetEnergy
    {
        get
        {
            return m_data.Energy;
        }
    }

    /// <summary>
    /// num is added as given and is negative to spend energy; for example, 20 and -5 give 15. After
    /// saving, it raises RefreshEnergy so listeners read the new total.
    /// </summary>
    public void ChangeEnergy(int num)
    {
        m_data.Energy += num;
        Save();
        SXEventManager.SP.ExecuteEvent(WordPlugins.RefreshEnergy);
    }

    public long LastTime
    {
        get
        {
            return m_data.LastTime;
        }
        set
        {
            m_data.LastTime = value;
        }
    }

    public bool IsSound
    {
        get
        {
            return m_data.IsSound;
        }
        set
        {
            m_data.IsSound = value;
        }
    }

    public int SoundVolume
    {
        get
        {
            return m_data.SoundVolume;
        }
        set
        {
            m_data.SoundVolume = value;
        }
    }

    /// <summary>
    /// Setting a new day claims that day's sign-in, so SignNumber moves on by one.
    /// </summary>
    public string LastSign
    {
        get
        {
            return m_data.LastSign;
        }
        set
        {
            // Only a different string counts as a new day. Starting from the defaults "" and 1,
            // the first day set gives SignNumber 2, and setting that same day again leaves it at
            // 2.
            if (m_data.LastSign != value)
            {
                m_data.SignNumber++;
            }
            m_data.LastSign = value;
        }
    }

    public int SignNumber
    {
        get
        {
            return m_data.SignNumber;
        }
    }

    public UserLevelData GetLevelData(string levelID)
    {
        UserLevelData data;
        // An entry is created on first request and is only written to the file by the next Save.
        if (!m_data.Levels.TryGetValue(levelID, out data))
        {
            data = new UserLevelData();
            // One tip flag per say of the level; for example, a Describe of three ids gives three
            // false flags. GetConfig must find the level here.
            data.IsTip = new bool[SXSingleton<ChapterVoCfgMgr>.SP.GetConfig(levelID).Describe.Length];
            m_data.Levels.Add(levelID, data);
        }
        return data;
    }

    public void ChangeLevelDataTip(string levelID, int index)
    {
        // index must fall within the tip array as first sized, or IndexOutOfRangeException is
        // thrown.
        GetLevelData(levelID).IsTip[index] = true;
        Save();
    }

    public void ChangeLevelDataAnswer(string levelID)
    {
        GetLevelData(levelID).IsAnswer = true;
        Save();
    }

    public void ChangeLevelDataType(string levelID)
    {
        // Welcome treats Type 1 as a won level when it decides whether the next chapter is
        // unlocked.
        GetLevelData(levelID).Type = 1;
        Save();
    }
}
