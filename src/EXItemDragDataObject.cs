/// <summary>
/// Pairs a BagItemVo with an IsDelete flag in one object.
/// </summary>
public class EXItemDragDataObject
{
	public BagItemVo Vo;
	public bool IsDelete;
}
