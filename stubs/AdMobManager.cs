// Stand-in for the ad service's AdMobManager: shows no ads, only says when the banner would be
// shown or hidden.
using UnityEngine;

public class AdMobManager {
	public static AdMobManager instance = new();
	bool shown;
	public void show() => Set(true);
	public void hide() => Set(false);
	void Set(bool state) {
		if (state != shown) Engine.Say(state ? "ad shown" : "ad hidden");
		shown = state;
	}
}
