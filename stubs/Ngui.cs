// Stand-in for NGUI (the interface kit): the sprite and label components that the scripts set.
// NGUI's touch and button messages (OnClick, OnPress, a named method) are the start's part.
using UnityEngine;

public class UISprite : MonoBehaviour {
	public float fillAmount = 1;
	public string spriteName;
}

public class UILabel : MonoBehaviour {
	string shown;
	public string text {
		get => shown;
		set { if (value != shown) Engine.Say("label " + name + ": " + value); shown = value; }
	}
}
