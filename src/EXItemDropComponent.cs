/*
 * Drop target for dragged bag items. It accepts a drag only when the item's use-target list
 * contains this object's name. Actual drops are forwarded to OnDropHandle subscribers, and
 * RaycasetValid lets raycasts be switched off.
 */
using System;
using SunX;

public class EXItemDropComponent :DropComponent, ISXRaycastFilter {
    public delegate void VoidDelegate(DragDataInfo dragDataInfo);
    public event VoidDelegate OnDropHandle;

    public bool RaycasetValid = true;

    //移动过程判断是否有用
    public override bool DropJudge(DragDataInfo dragDataInfo)
    {
        EXItemDragDataObject data = dragDataInfo.Data as EXItemDragDataObject;
        // Drags carrying any other data type are rejected.
        if (data == null)
        {
            return false;
        }

        if (Array.IndexOf<string>(data.Vo.UseTarget, gameObject.name) >= 0)
        {
            return true;
        }

        return false;
    }

    //放下去调用
    public override void OnDrop(DragDataInfo dragDataInfo)
    {
        if (OnDropHandle != null)
        {
            OnDropHandle(dragDataInfo);
        }
    }

    public bool IsRaycastValid()
    {
        return RaycasetValid;
    }
}
