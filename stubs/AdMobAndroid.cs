// Stand-in for the AdMob Android plug-in: a phone of screen density 1, and no ads.
public static class AdMobAndroid
{
	public static float getScreenDensity() { return 1; }
}
