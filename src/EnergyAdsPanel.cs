/*
 * View holding the two buttons of the ad-for-energy panel: ad and close.
 */
using SolsaVia;
using UnityEngine;
using UnityEngine.UI;
public class EnergyAdsPanel : SXUIBaseView
{
    public SXButtonScale AdsBtn;
    public SXButtonScale CloseBtn;

}
