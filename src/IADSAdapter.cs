/*
 * Show methods return these results as ints. EXADSManager relays them from the adapter.
 */
using UnityEngine;

public enum AD_RESULT
{
    OK,
    NOT_READY,
    NO_PERMISSION,
}

public interface IADSAdapter
{
    bool AdsIsPermission(string adsID);
    bool AdsIsReady(string adsID);
    void HideBanner(string adsID);
    void ShowBanner(string adsID, Vector2 pos, Camera camera);
    int ShowInterstitial();
    int ShowRewardedVideo();
}
