/*
 * While St.muteki_boo holds, flips obj between shown and hidden every 0.1 s of scaled time; once
 * it is false, shows obj, resets and disables itself, so it needs enabling again for the next
 * spell.
 */
using UnityEngine;

[System.Serializable]/// <summary>
/// 点滅クラス
/// 無敵の間objを0.1秒毎に点滅させる
public class tenmetu : MonoBehaviour{

//========================
// variable
//========================
	public GameObject obj;
	private float time_update;
	private bool hide;

//========================
// function
//========================
	public virtual void Update(){
		if(St.muteki_boo == true){
			time_update += Time.deltaTime;
			if( !( time_update < 0.1f ) ){	// 0.1秒毎に切り替える
				time_update -= 0.1f;
				hide = !hide;
				obj.SetActiveRecursively(!hide);
			}
		}else{//無敵が終わったら表示して止める
			time_update = 0;
			hide = false;
			obj.SetActiveRecursively(true);
			enabled = false;
		}
	}

	public virtual void Main(){}
}
