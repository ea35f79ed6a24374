// Plain stand-in for the ad plug-in: only the flag that the scripts set to ask for a full-screen ad.
// No ad is shown.
public class AndroidGoogleAdsExample
{
	public static bool isfullScreenAdShow;
}
