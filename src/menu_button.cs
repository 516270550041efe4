/*
 * Passes a click on this UI button on to the shared St.Stobj object as a "menu_button2" message,
 * which is ignored if no receiver exists.
 */
using UnityEngine;

[System.Serializable]/// <summary>
/// Menu_超汎用クラス
public class menu_button : MonoBehaviour{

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
		St.Stobj.SendMessage("menu_button2",SendMessageOptions.DontRequireReceiver);
	}

	public virtual void Main(){}
}
