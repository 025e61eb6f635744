/*
 * Keeps only the variant of an object that fits the device's screen class. On a small screen,
 * non-phone objects are destroyed; on a large one, phone objects are destroyed. A matching object
 * only loses this component. The class comes from IsSmallScreen, which works out the screen
 * diagonal in inches from pixel size and dpi, caches it in a static field shared by every
 * instance, and compares it with a 7-inch threshold.
 */
using UnityEngine;

public class AssetSwitcher : MonoBehaviour {
	public bool isPhoneAsset;
	private static float screensize;
	private static float mobileDiameterThreshold = 7;
	private static int DEFAULT_DPI = 160;

	// Use this for initialization
	void Awake () {
		if (IsSmallScreen()){
			//this is a SMALL screen
			if (!isPhoneAsset){
				//if an iPad asset is attached to a small screen device -> destroy this child
				DestroyAsset();
			} else {
				// Removing only this component leaves the matching object alive and stops any
				// further checks on it.
				RemoveScript();
			}
		} else {
			if (isPhoneAsset){
				DestroyAsset();
			} else {
				RemoveScript();
			}
		}
	}

	private void DestroyAsset(){
		Destroy(gameObject);
	}

	private void RemoveScript(){
		Destroy(this);
	}

	public static bool IsSmallScreen(){
		// Zero means not yet measured, so the first call does the measurement and later calls
		// reuse the cached value.
		if(screensize == 0) {
			float result = 0;
			float screenwidth = 0;
			float screenheight = 0;
			float screendpi = 0;

			if (Application.platform == RuntimePlatform.Android) {
				CalcAndroid(out screenwidth, out screenheight, out screendpi);
			} else {
				//calc ios
				screenwidth = Screen.width;
				screenheight = Screen.height;
				screendpi = Screen.dpi;
			}

			result += Mathf.Pow(screenwidth,2);
			result += Mathf.Pow(screenheight,2);
			result = Mathf.Sqrt(result);
			if (screendpi == 0){screendpi = DEFAULT_DPI;} //if no dpi is given -> set default
			// Diagonal pixels over dpi gives inches: 1080x1920 at 400 dpi is about 2203 / 400 =
			// 5.5, which is below 7, so the screen counts as small.
			result = result/screendpi;
			screensize = result;

			// This runs after the cache is set and overrides it, so any height under 750 pixels is
			// stored as 5 inches and always counts as small.
			if(screenheight < 750){
				//low resolution screens are always treated as small screens
				screensize = 5;
			}
		}

        return screensize < mobileDiameterThreshold;
	}

	private static void CalcAndroid(out float width, out float height, out float dpi){
		width = 0;
		height = 0;
		dpi = 0;
		using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using (AndroidJavaClass displayMetricsClass = new AndroidJavaClass("android.util.DisplayMetrics"))
		using (AndroidJavaObject displayMetrics = new AndroidJavaObject ("android.util.DisplayMetrics"))
		using (AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity"))
		using (AndroidJavaObject windowManager = activity.Call<AndroidJavaObject> ("getWindowManager"))
		using (AndroidJavaObject display = windowManager.Call<AndroidJavaObject> ("getDefaultDisplay"))
		{
			display.Call("getMetrics", displayMetrics);

			//get density from given resources
			int densityDPI = displayMetrics.Get<int> ("densityDpi");
			var heightPixels = displayMetrics.Get<int> ("heightPixels");
			var widthPixels = displayMetrics.Get<int> ("widthPixels");
			float displayDensity = displayMetrics.Get<float> ("xdpi");

			width = widthPixels;
			height = heightPixels;
			// Takes the mean of the measured horizontal dpi and the density bucket, e.g. 420 and
			// 440 give 430.
			dpi = (displayDensity + densityDPI) / 2;
		}
	}
}
