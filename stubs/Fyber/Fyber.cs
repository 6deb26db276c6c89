// Stand-in for the Fyber ads SDK (namespace FyberPlugin). The game imports the namespace; its videos
// are shown through MinoVo.Ads, so nothing of the SDK is called.
namespace FyberPlugin
{
	public static class Fyber
	{
	}
}
