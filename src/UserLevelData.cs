/// <summary>
/// One level's saved progress.
/// </summary>
public class UserLevelData
{
    public bool[] IsTip;
    public bool IsAnswer;
    public int SayId;
    public int Type;
}
