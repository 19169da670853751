/*
 * Runs the daily sign-in panel. It builds today's local date as yyyy/MM/dd and hooks two claim
 * buttons if that date differs from LastSign and SignNumber is at most 7; otherwise it greys both
 * buttons and adds no listeners. Each claim grants the current item's energy, either once or
 * doubled. It then stores today as LastSign, greys and unhooks both buttons, and hides the panel.
 */
using SolsaVia;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SignPanelCtrl : SXUICtrlTemplate<SignPanel>
{
    private string timeStr;
    private SignItem curItem;

    private bool isQD;
    public SignPanelCtrl(SXUIVo vo) : base(vo) { }
    protected override void created()
    {
        base.created();

        // Adds the time since the epoch to the epoch converted to local time, which yields today's
        // local date.
        TimeSpan sinceEpoch = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0);
        DateTime date = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        DateTime dt = date.Add(sinceEpoch);
        timeStr = dt.ToString("yyyy/MM/dd");

        if (SXSingleton<EXUserDataManager>.SP.LastSign != timeStr && SXSingleton<EXUserDataManager>.SP.SignNumber <= 7)
        {
            m_view.SignBtn.onClick.AddListener(QD);
            m_view.SBBtn.onClick.AddListener(sbqd);
        }
        else
        {
            m_view.SignBtn.GetComponent<Image>().color = Color.grey;
            m_view.SBBtn.GetComponent<Image>().color = Color.grey;
            isQD = true;
        }


        List<SignVoCfg> lis = SXSingleton<SignVoCfgMgr>.SP.signVoList;
        for (int i = 0; i < lis.Count; i++)
        {
            // Items whose config ID is below SignNumber show as passed; with SignNumber 3, IDs
            // below 3 are passed and ID 3 becomes curItem. m_view.item needs at least as many
            // entries as the config list.
            m_view.item[i].Init(lis[i].ID < SXSingleton<EXUserDataManager>.SP.SignNumber, lis[i].tlNum, lis[i].ID + "");
            if (lis[i].ID == SXSingleton<EXUserDataManager>.SP.SignNumber)
            {
                curItem = m_view.item[i];
            }
        }

        // The current day is highlighted only while it can still be claimed.
        if (curItem != null && !isQD)
        {
            curItem.IsCurDay();
        }

    }

    void sbqd()
    {
        sbqdqd();
    }

    void _AddEnergy(string tag, params object[] args)
    {
        if ((bool)args[0])
        {
            sbqdqd();
        }
    }

    void sbqdqd()
    {
        if (curItem != null)
        {
            // Doubled reward: an item worth 5 grants 10, where QD grants 5.
            SXSingleton<EXUserDataManager>.SP.ChangeEnergy(curItem.GetTlNum * 2);
            curItem.IsPass();
            isQD = true;
        }
        // LastSign is set even without a current item, so reopening the panel the same day takes
        // the greyed branch.
        SXSingleton<EXUserDataManager>.SP.LastSign = timeStr;
        m_view.SignBtn.onClick.RemoveAllListeners();
        m_view.SBBtn.onClick.RemoveAllListeners();
        m_view.SBBtn.GetComponent<Image>().color = Color.grey;
        m_view.SignBtn.GetComponent<Image>().color = Color.grey;
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIHide, WordGameUIConfig.SignPanel);
    }

    void QD()
    {
        if (curItem != null)
        {
            SXSingleton<EXUserDataManager>.SP.ChangeEnergy(curItem.GetTlNum);
            curItem.IsPass();
            isQD = true;
        }
        SXSingleton<EXUserDataManager>.SP.LastSign = timeStr;
        m_view.SignBtn.onClick.RemoveAllListeners();
        m_view.SBBtn.onClick.RemoveAllListeners();
        m_view.SBBtn.GetComponent<Image>().color = Color.grey;
        m_view.SignBtn.GetComponent<Image>().color = Color.grey;
        SXEventManager.SP.ExecuteEvent(SXUIEvent.UIHide, WordGameUIConfig.SignPanel);
    }
}
