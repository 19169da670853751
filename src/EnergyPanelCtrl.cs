/*
 * Keeps the energy counter and its refill timer in step with the user data. On creation it grants
 * one energy per whole hour since the stored LastTime, capped at 20, then subscribes to the
 * foreground event, the refresh event and the add button. RefreshData redraws the count and either
 * stops the named countdown at 20 or more or starts it with _onLastTime as callback, which adds
 * one energy and runs RefreshData again.
 */
using SolsaVia;
using System;
using UnityEngine;
using UnityEngine.UI;
public class EnergyPanelCtrl : SXUICtrlTemplate<EnergyPanel>
{
    /// <summary>
    /// Shared key so the AddLastTime and RemoveTimer calls address the same countdown.
    /// </summary>
    public static readonly string LastTimeName = "LastTime";

    public EnergyPanelCtrl(SXUIVo vo) : base(vo)
    {
    }

    protected override void created()
    {
        base.created();
        long lastTimeSync;
        int resTime;
        // Seconds since the Unix epoch.
        lastTimeSync = (DateTime.Now.ToUniversalTime().Ticks - DateTime.UnixEpoch.Ticks) / TimeSpan.TicksPerSecond;
        // A LastTime of 0 means no timestamp was ever stored, so no offline refill is granted.
        if (SXSingleton<EXUserDataManager>.SP.LastTime != 0)
        {
            lastTimeSync -= SXSingleton<EXUserDataManager>.SP.LastTime;
            // Integer division keeps whole hours only: 7,199 seconds elapsed gives 1 energy.
            lastTimeSync /= 3600;
        }
        else
        {
            lastTimeSync = 0;
        }
        resTime = (int)lastTimeSync;
        if (resTime + SXSingleton<EXUserDataManager>.SP.GetEnergy >= 20)
        {
            // Caps the refill so energy reaches at most 20; at energy 18 with 5 hours gone, only 2
            // are added, and energy already above 20 is kept.
            resTime = Math.Max(20 - SXSingleton<EXUserDataManager>.SP.GetEnergy, 0);
        }
        SXSingleton<EXUserDataManager>.SP.ChangeEnergy(resTime);
        // Each foreground event overwrites LastTime with the current time, which becomes the
        // baseline for the next hourly refill count.
        SXEventManager.SP.AddEvent(SXDirector.Application_EnterForeground, _onGameQuit, this);
        m_view.AddEnergyBtn.onClick.AddListener(BtnOnclick);
        SXEventManager.SP.AddEvent(WordPlugins.RefreshEnergy, _onRefresh, this);

        init();
    }

    void _onGameQuit(string tag, params object[] args)
    {
        SXSingleton<EXUserDataManager>.SP.LastTime = (DateTime.Now.ToUniversalTime().Ticks - DateTime.UnixEpoch.Ticks) / TimeSpan.TicksPerSecond;
    }
    protected override void showed()
    {
        init();
    }

    void init()
    {

        RefreshData();
    }
    private void _onRefresh(string target, params object[] args)
    {
        RefreshData();
    }
    void BtnOnclick()
    {
        SXSingleton<EXUserDataManager>.SP.ChangeEnergy(5);
    }
    void onADDEnergyAds(string tag, params object[] args)
    {
        if ((bool)args[0])
        {
            SXSingleton<EXUserDataManager>.SP.ChangeEnergy(5);
        }
    }

    private void AddLastTime()
    {
        if (SXSingleton<EXUserDataManager>.SP.GetEnergy >= 20)
        {
            //计时器移除
            WordGameTool.SP.timer.RemoveTimer(LastTimeName);
            m_view.LastTime.gameObject.SetActive(false);
        }
        else
        {
            m_view.LastTime.gameObject.SetActive(true);
            m_view.AddEnergyBtn.gameObject.SetActive(true);
            // While energy is below 20, the countdown text is bound to the named timer; when it
            // fires, _onLastTime adds 1 energy and re-runs this method.
            WordGameTool.SP.timer.AddLastTime(180, LastTimeName, m_view.LastTime, _onLastTime);
        }
    }

    //刷新数据
    public void RefreshData()
    {
        m_view.energyNum.text = SXSingleton<EXUserDataManager>.SP.GetEnergy.ToString();
        AddLastTime();
    }

    private void _onLastTime()
    {
        SXSingleton<EXUserDataManager>.SP.ChangeEnergy(1);
        RefreshData();
    }
}
