/// <summary>
/// The word game's UI ids, after EXUIConfig's.
/// </summary>
public class WordGameUIConfig
{
    public static readonly int StagePanel = 10;

    public static readonly int StoryPanel = 11;

    public static readonly int GameLastWinPanel = 12;

    public static readonly int SignPanel = 13;

    public static readonly int EnergyPanel = 14;
}
