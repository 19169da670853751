/*
 * Init must run first. It keeps the key bytes and hands an Android SDK instance to SXPluginSDKMgr.
 * It then decrypts three resource configs with that key: other-SDK and analytics setup at once,
 * ads 0.1 seconds later in a coroutine. A missing resource skips only its own step.
 */
using System.Collections;
using UnityEngine;
using SXPluginSDK;
using SXPluginSDK.Android;
using SolsaVia;
public class EXPluginSDKUtil
{
	private static byte[] m_Key;
	public static void Init(string key)
	{
		// Encoding.Default depends on the platform, so the key bytes can differ between machines
		// for non-ASCII keys.
		m_Key = System.Text.Encoding.Default.GetBytes(key);

		SXPluginSDKMgr.Init(new SXPluginSDKAndroid());
		
		_initOtherSDKCfg();
		_initAnalytics();
		SXDirector.SP.StartCoroutine(delayInitADS());
	}
	
	private static void _initOtherSDKCfg()
	{
		TextAsset text = Resources.Load<TextAsset>("SXOtherSDKCfg");
		if(text == null )
		{
			return;
		}
		
		SXPluginSDKMgr.InitOtherSDK(SXEncrypt.DecryptToString(text.bytes,m_Key));
		
		SXDirector.EscapeButtonMethod += SXPluginSDKMgr.ExiteGame;
	}
	
	private static void _initAnalytics()
	{
		TextAsset text = Resources.Load<TextAsset>("SXAnalyticsCfg");
		if(text == null)
		{
			return;
		}
		
		SXPluginSDKMgr.InitAnalysis(SXEncrypt.DecryptToString(text.bytes,m_Key));
		EXAnalysis.Init(new EXAnalysisAdpater());
	}
	
	private static IEnumerator delayInitADS()
	{
		yield return new WaitForSeconds(0.1f);
		TextAsset text = Resources.Load<TextAsset>("SXADSCfg");
		if(text != null)
		{
			string xml = SXEncrypt.DecryptToString(text.bytes,m_Key);
			SXAdsToEXAdsAdpater adpater = new SXAdsToEXAdsAdpater();
			// The scale is the reciprocal of UIScale; for example, UIScale 2 gives 0.5. The last
			// argument is true on every platform except Android.
			adpater.Init(xml,1f/SXDirector.SP.UIScale,Application.platform != RuntimePlatform.Android);
			EXADSManager.Init(adpater);
		}
	}
}
