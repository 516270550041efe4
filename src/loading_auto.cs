/*
 * Loads the scene named in level, menu unless set, on the first frame its Start runs, so nothing
 * happens while it is disabled or inactive.
 */
using UnityEngine;

[System.Serializable]/// <summary>
/// Loading_autoのクラス
/// 有効になったらシーンをロードする
public class loading_auto : MonoBehaviour{

//========================
// variable
//========================
	public string level = "menu";//ロードするシーン名

//========================
// function
//========================
	public virtual void Start(){
		Application.LoadLevel(level);
	}

	public virtual void Main(){}
}
