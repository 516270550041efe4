/*
 * Passes the resume click on to St.Stobj as "pause_NeoPlayKan", which handles un-pausing if a
 * receiver exists.
 */
using UnityEngine;

[System.Serializable]/// <summary>
/// Reopen_button plugin.
/// 再開処理
public class reopen  : MonoBehaviour{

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
		St.Stobj.SendMessage("pause_NeoPlayKan",SendMessageOptions.DontRequireReceiver);
	}

	public virtual void Main(){}
}
