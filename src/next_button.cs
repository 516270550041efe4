/*
 * Sends the next stage number, saved CompNo plus one as a string ("5" when CompNo is 4), to
 * menu_ngui's stage_select0 as a scene name to load.
 */
using UnityEngine;

[System.Serializable]/// <summary>
/// Next_button plugin.
/// 次へのボタン挙動に使われる
public class next_button : MonoBehaviour{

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
	menu_ngui.Stobj.SendMessage("stage_select0",(PlayerPrefs.GetInt ("CompNo")+1).ToString(),SendMessageOptions.DontRequireReceiver);
	}

	public virtual void Main(){}
}
