/// <summary>
/// Integer tag constants: SaveUserData is 0 and TagMaxNum is 1, one above the highest tag defined
/// here.
/// </summary>
public class EXExecuteTag
{
    public static readonly int SaveUserData = 0;

    public static readonly int TagMaxNum = 1;
}
