/*
 * Copies the press state of a UI button into the shared St.jumpbutton and St.sora_jump flags:
 * pressing sets both to true and releasing clears both.
 */
using UnityEngine;

[System.Serializable]/// <summary>
/// ジャンプボタンクラス
public class jump_button : MonoBehaviour{

//========================
// variable
//========================

//========================
// function
//========================
	public virtual void OnPress(bool EnterOn){
		if(EnterOn == true){
			St.jumpbutton = true;
			St.sora_jump = true;
		}else if(EnterOn == false){
			St.jumpbutton = false;
			St.sora_jump = false;
		}
	}

	public virtual void Main(){}
}
