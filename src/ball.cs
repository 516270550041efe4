/*
 * Moves a projectile: Start pushes it along negative z, BallStart aims it at the point (f,0,0),
 * and Update moves it at 10 units per second. OnDeadKan2 switches it to rising and pulls z toward
 * zero. It is destroyed after 4 seconds of updates.
 */
using UnityEngine;




[System.Serializable] public class ball : MonoBehaviour
{
bool kirikae;
float Zposi;
Vector3 vec;
GameObject DeadC;
float time;








public virtual void  Start (){
rigidbody.AddForce (new Vector3 (0,0,-550)) ;
}

public virtual void  BallStart ( float f  ){

// The direction is taken from the current position, so it depends on where the ball already is.
vec =new Vector3(f,0,0) - transform.position;

// 単位ベクトルに変換
vec = vec.normalized;
}

public virtual void  Update (){










time += Time.deltaTime;


if(time >=4 ){
Destroy(gameObject);
}




if (kirikae == false ){


// x座標を移動距離分右にずらす
transform.position = new Vector3(transform.position.x + vec.x*10*Time.deltaTime ,
transform.position.y ,
transform.position.z);

transform.position = new Vector3 (transform.position.x,transform.position.y + vec.y*10*Time.deltaTime ,
transform.position.z);




}else if (kirikae == true ){



transform.position = new Vector3 (transform.position.x , transform.position.y + 20 * Time.deltaTime ,
transform.position.z);

// Depth follows height: at y 5, z becomes -1.8; at y 15, z is 0.
Zposi = Mathf.Abs(transform.position.y - 15) * -0.18f;

transform.position = new Vector3(transform.position.x,transform.position.y,Zposi );




}



}

public virtual void  OnDeadKan2 (){




kirikae = true;
rigidbody.isKinematic = true;
St._player.SendMessage("PAttackKan" , name , SendMessageOptions.DontRequireReceiver ) ;
Destroy(DeadC);



}

public virtual void  DeadCKan ( GameObject obj  ){


DeadC  =  obj ;


}

public virtual void  Main (){








}
}
