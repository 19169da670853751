/*
 * An empty view; everything it does comes from SXUIBaseView.
 */
using SolsaVia;
using UnityEngine.UI;

public class GuidePanel : SXUIBaseView
{
}
