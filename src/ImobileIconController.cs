/*
 * Static wrappers that forward icon-ad requests to an Android Java plugin class, passing the
 * current activity from UnityPlayer with each call.
 */
using UnityEngine;

public class ImobileIconController : MonoBehaviour
{
	// i-mobile ids (placeholders)
	private const int PUBLISHER_ID = 0;
	private const int MEDIA_ID = 0;

	public ImobileIconController ()
	{

	}

	public static void createAdIcon (int adIconViewId, int iconNumber, int adLayoutWidth, int marginTop, int marginLeft, int marginRight, int iconSize, int iconSpace, bool titleEnable)
	{
		AndroidJavaClass jc = new AndroidJavaClass ("com.uran.imoblieiconplugin.IconController");
		AndroidJavaClass jc2 = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc2.GetStatic<AndroidJavaObject> ("currentActivity");
		// Arguments go in the plugin's order: the two ID constants, then the view ID and layout
		// values, then titleEnable and a fixed false.
		jc.CallStatic ("createAdIcon", jo, PUBLISHER_ID, MEDIA_ID, adIconViewId, iconNumber, adLayoutWidth, marginTop, marginLeft, marginRight, iconSize, iconSpace, titleEnable, false);
	}

	public static void setIconViewEnabled (int viewId, bool enable)
	{
		AndroidJavaClass jc = new AndroidJavaClass ("com.uran.imoblieiconplugin.IconController");
		AndroidJavaClass jc2 = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc2.GetStatic<AndroidJavaObject> ("currentActivity");
		// viewId selects which created icon view is shown or hidden.
		jc.CallStatic ("enableAdIcon", jo, viewId, enable);
	}
}
