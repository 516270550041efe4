using UnityEngine;
using System.Collections;

[System.Serializable]/// <summary>
/// 点滅するためのスクリプト
/// PlayerのMutekiに配置する
public class mutekiCoroutine : MonoBehaviour{

//========================
// variable
//========================
	public tenmetu tenmetu;
//========================
// function
//========================
	/// <summary>
	/// Muteki this instance.
	/// playerがダメージを受けたとき無敵になるコルーチンなので無敵にしたいときはこのコルーチンを実行する
	/// </summary>
	public virtual IEnumerator muteki(){
		// Start this with StartCoroutine. The flag clears after one second of scaled time, so a
		// paused game stretches it.
		tenmetu.enabled = true;//点滅する
		St.muteki_boo=true;//敵に当たり判定なしにする
		yield return new WaitForSeconds(1.0f);//一秒間
		St.muteki_boo=false;//当たり判定復活
	}

	public virtual void Main(){}
}
