/*
 * Passes a click on this button on to St.Stobj as "repeat_button2"; nothing fails if no receiver
 * exists.
 */
using UnityEngine;

[System.Serializable]/// <summary>
/// Repeat_buttonクラスクラス
public class repeat_button : MonoBehaviour{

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
		St.Stobj.SendMessage("repeat_button2",SendMessageOptions.DontRequireReceiver);
	}

	public virtual void Main(){}
}
