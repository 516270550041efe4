/*
 * Passes the pause click on to St.Stobj as "pause_NeoKan"; that receiver does the pausing.
 */
using UnityEngine;

[System.Serializable]/// <summary>
/// Pause_button plugin.
/// ポーズボタン処理
public class pause : MonoBehaviour{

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
		//ポーズ処理を記述する
		St.Stobj.SendMessage("pause_NeoKan",SendMessageOptions.DontRequireReceiver);
	}

	public virtual void Main(){}
}
