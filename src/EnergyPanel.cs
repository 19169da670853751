/*
 * Energy display view with a count, an add button and countdown text; on quit it stores the
 * current Unix time in seconds as the user's LastTime.
 */
using SolsaVia;
using UnityEngine;
using UnityEngine.UI;
public class EnergyPanel : SXUIBaseView
{
    public Text energyNum;
    public Button AddEnergyBtn;
    public Text LastTime;

    private void OnApplicationQuit()
    {
        SXSingleton<EXUserDataManager>.SP.LastTime = (System.DateTime.Now.ToUniversalTime().Ticks -
                System.DateTime.UnixEpoch.Ticks) / System.TimeSpan.TicksPerSecond;
    }
}
