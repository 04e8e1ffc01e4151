// Stand-in for the device's display metrics: the density is the engine stand-in's dpi / 160.
public static class DisplayMetricsAndroid
{
	public static float Density { get { return UnityEngine.Screen.dpi / 160; } }
}
