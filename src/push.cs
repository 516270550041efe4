/*
 * Handles collisions of a physics object. If EnemyHit is checked, an "Enemy" hit at relative speed
 * 0.4 or more on either axis kills the enemy and tells St. Any vertical impact of 3 or more asks
 * St to play a fall sound named after this object. visible_off moves rigid_zero to this spot and
 * then hides the object.
 */
using UnityEngine;

[System.Serializable]/// <summary>
/// 物理演算オブジェクトとプレイヤーが接触したときにオブジェクトに補正をかけるコード
public class push : MonoBehaviour{

//========================
// variable
//========================
	//敵に当たったらtrueにする処理を取り入れる場合はチェックを入れる
	public bool EnemyHit;
	public GameObject rigid_zero;

//========================
// function
//========================
	public virtual void visible_off(){//不要になった時、親の処理を待ちに変更する	
		// rigid_zero takes over the current position before this object is deactivated.
		rigid_zero.transform.position = transform.position;
		gameObject.SetActiveRecursively(false);
	}

	public virtual void OnCollisionEnter(Collision hit){
		if(EnemyHit){
			switch(hit.collider.tag){
				// Either axis passing 0.4 is enough; for example, x 0.1 and y 0.5 still kills the
				// enemy.
				case "Enemy":if( Mathf.Abs(hit.relativeVelocity.x) >= 0.4f || Mathf.Abs(hit.relativeVelocity.y) >= 0.4f ) {St.Stobj.SendMessage("Jump_hit",SendMessageOptions.DontRequireReceiver);hit.gameObject.SendMessage("enemy_dead",SendMessageOptions.DontRequireReceiver);};break;
			}
		}
		//プレイヤーが物体にぶつかった時落下音を再生する
		if( Mathf.Abs(hit.relativeVelocity.y) >= 3) {
			// Only vertical speed counts here, so a fast sideways hit with y under 3 plays no
			// sound.
			St.Stobj.SendMessage("RigidFall_BGM1",gameObject.name,SendMessageOptions.DontRequireReceiver);		}
	}

	public virtual void Main(){}
}
