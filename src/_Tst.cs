/*
 * Hides GameStartObj on load. On click it shows GameStartObj, triggers EnterBgmKan on BgmObj and
 * destroys destroyObj. Both steps try to show an ad and ignore any exception.
 */
using UnityEngine;

[System.Serializable]
public class _Tst : MonoBehaviour {

	public GameObject destroyObj;
	public GameObject GameStartObj;
	public GameObject BgmObj;

	[System.NonSerialized]
	public static bool TutorialOn;
	public _Tst () {
	}
	static _Tst () {
		TutorialOn = false;
	}

	public virtual void Start () {
		try { 
			AdMobManager.instance.show();
		}catch{ 
		}
		GameStartObj.SetActiveRecursively(false);
	}
	
	public virtual void OnClick () {
		try { 
			AdMobManager.instance.show();
		}catch{
		}
		GameStartObj.SetActiveRecursively(true);
		BgmObj.SendMessage("EnterBgmKan",SendMessageOptions.DontRequireReceiver);
		Destroy(destroyObj);
	}
	
	public virtual void Main () {
	}
}
