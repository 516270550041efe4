/*
 * Button handler that opens a store review page chosen by the saved "device" value, sets
 * RevieCount to 1 and hides obj.
 */
using UnityEngine; 

[System.Serializable]
public class revueYes : MonoBehaviour {

	public GameObject obj;
	public revueYes () {
	}
	public virtual void OnClick () {
		
		// Any other value, including an unset key read as 0, opens nothing but still saves
		// RevieCount.
		if (PlayerPrefs.GetInt("device") == 1) {
			Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_ANDROID_PACKAGE_NAME");
		}
		else if (PlayerPrefs.GetInt("device") == 2) {
			Application.OpenURL("itms-apps://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?id=YOUR_IOS_APP_ID&onlyLatestVersion=true&pageNumber=0&sortOrdering=1&type=Purple+Software");
		}
		PlayerPrefs.SetInt("RevieCount", 1);
		obj.SetActiveRecursively(false);
	}
	
	public virtual void Main () {
	}
}
