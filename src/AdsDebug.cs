using UnityEngine;
using SolsaVia;

public class AdsDebug : IADSAdapter
{
    public bool AdsIsPermission(string adsID)
    {
        return true;
    }
    public bool AdsIsReady(string adsID)
    {
        return true;
    }

    public void ForceUpdatePosition(string adsID, int x, int y)
    {
        // ... do nothing
    }

    public void HideBanner(string adsID)
    {
        // ... do nothing
    }

    public void PreLoadInterstitial()
    {
        // ... do nothing
    }

    public void PreLoadRewardedVideo()
    {
        // ... do nothing
    }

    public void ShowBanner(string adsID)
    {
        // ... do nothing
    }

    public void ShowBanner(string adsID, Vector2 pos, Camera camera)
    {
        // ... do nothing
    }

    public int ShowInterstitial()
    {
        return (int)AD_RESULT.NOT_READY;
    }

    public int ShowRewardedVideo()
    {
        // Raises the rewarded-video-over event with true before returning, so subscribers run as
        // if a video had finished even though NOT_READY is returned.
        SXEventManager.SP.ExecuteEvent(EXADSManager.RewardedVideoOver_ADS, true);
        return (int)AD_RESULT.NOT_READY;
    }
}
