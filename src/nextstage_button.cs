/*
 * Passes a click on to the shared St.Stobj object as "nextstage_button2"; the message is ignored
 * if nothing there handles it.
 */
using UnityEngine;

[System.Serializable]/// <summary>
/// Nextstage_button plugin.
/// 次のステージへのボタン処理
public class nextstage_button : MonoBehaviour{

//========================
// variable
//========================
//========================
// delegate
//========================
//========================
// function
//========================
	public virtual void OnClick () {
		St.Stobj.SendMessage("nextstage_button2",SendMessageOptions.DontRequireReceiver);
	}

	public virtual void Main(){}
}
