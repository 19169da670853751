/*
 * Visual shown while a bag item is dragged. When the drag starts, it shows the item's icon sprite
 * at native size. When the item is dropped, it raises the bag-item-drop event with the drop data's
 * delete flag and then destroys itself.
 */
using UnityEngine.UI;
using SunX;

public class EXItemDragEntry : UIDragEntry {
    public override void BeginDrag(object data)
    {
        BagItemVo vo = data as BagItemVo;

        Image image = GetComponent<Image>();
        image.sprite = SXSingleton<EXAtlasManager>.SP.GetSprite(vo.IconUrl);
        image.SetNativeSize();
    }

    public override void OnDrop(bool isDrop, DragDataInfo dragDataInfo)
    {
        EXItemDragDataObject data = dragDataInfo.Data as EXItemDragDataObject;
        SXEventManager.SP.ExecuteEvent(EXEvent.BagItemDrop, data.IsDelete);

        Destroy(gameObject);
    }

    public override void ForceDestroy()
    {
        Destroy(gameObject);
    }
}
