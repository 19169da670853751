/*
 * Shows a rewarded video ad only when ads have permission and one is ready. If either check fails,
 * it shows a close-only dialog with text chosen by system language (zh-cn, otherwise English).
 * Otherwise it stores the caller's handler, registers a listener for the video-over event and
 * starts the ad. When that event fires, the listener unregisters itself and passes the tag and
 * first argument to the handler once.
 */
using UnityEngine;
using SunX;

public class AdsUtils : SXSingleton<AdsUtils> {
    private bool m_IsInit;

    private string m_NoPermission;
    private string m_NoReady;
    private string m_CloseBtn;

    private SXEventHandler m_Handler;

    public void ShowRewardedVideo(SXEventHandler handler)
    {
        Init();

        if (!EXADSManager.AdsIsPermission(EXADSManager.RewardedvideoAdsID))
        {
            SXDialogManager.SP.ShowDialogClose("",m_NoPermission ,m_CloseBtn,null) ;
            return;
        }
        if (!EXADSManager.AdsIsReady(EXADSManager.RewardedvideoAdsID))
        {
            SXDialogManager.SP.ShowDialogClose("",m_NoReady,m_CloseBtn, null);
            return;
        }

        // Only one handler is kept, so a second call before the video ends replaces the first.
        m_Handler = handler;
        SXEventManager.SP.AddEvent(EXADSManager.RewardedVideoOver_ADS, onRewardedVideoOverADS, this);

        EXADSManager.ShowRewardedVideo();
    }

    private void onRewardedVideoOverADS(string tag, params object[] args)
    {
        SXEventManager.SP.RemoveEvent(EXADSManager.RewardedVideoOver_ADS, this);

        if (m_Handler != null)
        {
            m_Handler.Invoke(tag, args[0]);
            m_Handler = null;
        }
    }

    private void Init()
    {
        if (m_IsInit)
        {
            return;
        }
        m_IsInit = true;

        if (EXHelpUtils.SystemLanguage == "zh-cn")
        {
            m_NoPermission = "没有权限，无法获得广告!";
            m_NoReady = "视频广告未填充!";
            m_CloseBtn = "关闭";
        }
        else
        {
            m_NoPermission = "No Permission!";
            m_NoReady = "No RewardedVideo!";
            m_CloseBtn = "close";
        }
    }
}
