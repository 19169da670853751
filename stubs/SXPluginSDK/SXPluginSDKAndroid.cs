// Stand-in for the maker's Android plug-in platform object; no device behind it.
namespace SXPluginSDK.Android
{
    public class SXPluginSDKAndroid
    {
    }
}
