using SolsaVia;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Guide panel controller; it adds nothing to the base template.
/// </summary>
public class GuidePanelCtrl : SXUICtrlTemplate<GuidePanel>
{
    public GuidePanelCtrl(SXUIVo vo) : base(vo) { }

}
