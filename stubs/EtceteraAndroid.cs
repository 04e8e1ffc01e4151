// Stand-in for the web-view plug-in: it fetches and shows nothing, but writes what it would show.
public static class EtceteraAndroid
{
	public static void inlineWebViewShow (string url, int x, int y, int width, int height) {
		UnityEngine.Host.Write("webview show " + url + " at " + x + "," + y + " size " + width + "x" + height);
	}

	public static void inlineWebViewClose () { UnityEngine.Host.Write("webview close"); }
}
