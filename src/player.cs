/*
 * Runs the player's swing-and-fly loop. RotationObj swings between plus and minus 35 degrees until
 * PEnterButtonKan freezes it, takes DirObj's position as the goal and sets the stage scroll speed.
 * Update then flies the player toward the goal at 10 units per second and reports height as score.
 * On arrival it snaps the player to the goal, lands on the first Floor found under PlayerIsGound,
 * and re-arms the swing and the button. The St stop flags gate all of this, and P_GameOverKan or a
 * Dead trigger set them to end play.
 */
using UnityEngine;
using System.Collections;




[System.Serializable] public class player : MonoBehaviour
{

public SphereCollider  PlayerIsGound ;
/// <summary>
/// Only the shown visual is active; every swap turns the old one off before the new one on.
/// </summary>
GameObject P_Shown;
public GameObject  P_Start ;
public GameObject  P_Idol ;
public GameObject  P_Run ;
public GameObject  P_Attack ;
public GameObject  P_Jump ;
public GameObject  P_Dead ;
public GameObject  AddForceObj ;
public GameObject  P_JumpEff ;
public GameObject  P_DeadEff ;
public GameObject  TapNgui ;
public float  RotaSpeed  =  0.5f ;

//真ん中DownBodanの変数と関数

bool ButtonTrue;

//ボードを回転させる親

public GameObject  RotationObj ;

//ルート矢印の一番先の親

public GameObject  DirObj ;

//かぎ縄を伸ばし切った時の親オブジェクトに必要な

public GameObject  KaginawaObj ;

//縄によって動かすためにステージを持っている

public GameObject  StageObj ;

//目標をポジションを示す矢印

    public LineRenderer lineRenderer;
/// <summary>
/// True from an accepted tap until arrival at VecGoal.
/// </summary>
bool PMoveTrue;

//ステージを動かす速さ

float StageSpeed;
public float  _StageSpeed ;

/// <summary>
/// Total board angle in degrees, written to RotationObj's z rotation.
/// </summary>
float RotaTotal;
int RotatInt;

//RatationObjの回転停止と移動開始
bool RotaTrue;
bool DirMoveTrue;

//y座標の加算に使用
 Vector3 vec ;

bool RotaStopTrue;
Vector3 VecGoal;

public GameObject  hasigo ;
public GameObject hasigoC;
public Animation  anime ;

public float StopperLeft;
public float StopperRight;


//タッチシステム
bool TouchFalse = true;
bool TouchTrue;

Vector3 PTouchVec;
Vector3 TouchStart;
float DelT;


bool PAttackBoo;

public virtual IEnumerator  Start (){


St.PlayerStopBoo =  false ;
St.EnemyStopBoo = false;

P_Shown = P_Idol;

P_Shown.SetActiveRecursively(true);
yield return new WaitForSeconds(0.1f);







}

public virtual void  Update (){


if(St.PlayerStopBoo == false ){
// A sleeping rigidbody is woken each frame while play continues, so it keeps being simulated.
if( rigidbody.IsSleeping() == true  )
{
		    // 静止状態を解除
			    rigidbody.WakeUp () ;

}



DelT = Time.deltaTime;






//木の枝を掴んで回転できる管理
if( RotaStopTrue == false ){

//回転をさせている
RotaTotal += RotaSpeed * DelT;
RotationObj.transform.eulerAngles = new Vector3(RotationObj.transform.eulerAngles.x,
RotationObj.transform.eulerAngles.y,RotaTotal);

//回転の角度を+-35度に留める

if(RotaTotal >=35 && RotaTrue == false){
// RotaTrue records which limit was last passed, so the sign flips once per limit. Example: speed
// 0.5 climbs until RotaTotal reaches 35, flips to -0.5, and descends to -35.
RotaTrue = true;
RotaSpeed *= -1 ;

}else if(RotaTotal <= -35 && RotaTrue == true){
RotaTrue = false;
RotaSpeed *=-1 ;
}

}








if( DirMoveTrue == true){



}




//指示された場所に移動する



if( PMoveTrue == true){

// 目的地までのベクトルを取得
vec = VecGoal - transform.position;

// 単位ベクトルに変換
vec = vec.normalized;

// Faces the direction of travel; a straight-up vec (0,1) gives 90 degrees.
transform.rotation = Quaternion.Euler( new Vector3( 0, 0, Mathf.Atan2( vec.y, vec.x ) * Mathf.Rad2Deg ) );


// Score is whole metres of height; y -12.7 gives 12, and both language branches produce the text
// 12M.
St.St_ScoreInt = Mathf.Floor(Mathf.Abs(transform.position.y));



if(St.Languag == true ){
St.Ltext = string.Empty + St.St_ScoreInt + "M";
}else{
St.Ltext = string.Empty + St.St_ScoreInt + "M";

}

St.Stobj.SendMessage("ScoreKan",St.Ltext,SendMessageOptions.DontRequireReceiver) ;




//目的地との距離を測る
// Arrival counts within 0.5 units, after which the player snaps to the goal.
if( Vector3.Distance(VecGoal ,transform.position) < 0.5f)
{




PMoveTrue = false;

// Becomes a trigger before the landing search; only a found Floor turns it back to solid.
collider.isTrigger = true;


P_Shown.SetActiveRecursively(false);

P_Shown = P_Idol;
P_Shown.SetActiveRecursively(true);




transform.position = VecGoal;



// The first overlapping Floor sets the position. If none is found, the collider stays a trigger
// and ButtonTrue stays true, which blocks further taps.
Collider[] groundCollider = Physics.OverlapSphere(PlayerIsGound.transform.position,PlayerIsGound.radius);
    for(int i=0;i<groundCollider.Length;i++){
        if(groundCollider[i].tag == "Floor"){



// Takes the floor's x and y, keeps the player's z and clears any tilt from flying.
transform.position =new Vector3(groundCollider[i].transform.position.x,groundCollider[i].transform.position.y
,transform.position.z);
transform.eulerAngles = Vector3.zero;


//ボタンを押したら縄の位置を行先に置き飛ぶように見えるように



Instantiate(hasigoC,hasigo.transform.position,hasigo.transform.rotation);
// A copy of hasigoC is left at hasigo's old spot before hasigo moves to the player's x and y.
hasigo.transform.position = new Vector3(transform.position.x , hasigo.transform.position.y , hasigo.transform.position.z);
hasigo.transform.position = new Vector3(hasigo.transform.position.x , transform.position.y, hasigo.transform.position.z);



// Restarts the swing and lets the next tap through.
RotaStopTrue = false;
DirMoveTrue = false;
ButtonTrue = false;

collider.isTrigger = false;

break;

        }
    }





}



// The step runs only while travelling, not on the arrival frame.
if( PMoveTrue == true){
transform.position = new Vector3(transform.position.x + vec.x*DelT*10 ,
transform.position.y + vec.y*DelT*10 ,
transform.position.z);
}



}

//最初に画面をスクロールさせる
if(ButtonTrue == false ){




// StageSpeed is zero until the first tap sets it, so the stage scrolls only after that and only
// while the player is not flying.
StageObj.transform.position = new Vector3(StageObj.transform.position.x,
StageObj.transform.position.y + StageSpeed *DelT , StageObj.transform.position.z);



}



}


}

public virtual void  P_GameOverKan (){

// The flag check makes the game-over steps run once.
if(St.PlayerStopBoo == false ){



St.PlayerStopBoo = true;

St.EnemyStopBoo = true;



collider.enabled = false;

P_Shown.SetActiveRecursively(false);
P_Shown = P_Dead;
P_Shown.SetActiveRecursively(true);





St.Stobj.SendMessage("GameEndKan",SendMessageOptions.DontRequireReceiver);



}


}

public virtual void  OnTriggerEnter ( Collider  other  ){





// Turning off the collider stops further trigger hits; this path sets the stop flags but keeps the
// current visual.
if ( other.gameObject.tag == "Dead" && St.muteki_boo == false  && St.PlayerStopBoo == false) {

collider.enabled = false;



St.Stobj.SendMessage("Pdead_bgm",SendMessageOptions.DontRequireReceiver);


St.Stobj.SendMessage("GameEndKan",SendMessageOptions.DontRequireReceiver);
St.MoveStopBoo = true;
St.PlayerStopBoo = true;
St.EnemyStopBoo = true;



}




if(other.gameObject.tag == "Enemy"  && St.muteki_boo == false  && St.PlayerStopBoo == false){




St.Stobj.SendMessage("ItemGetKan",SendMessageOptions.DontRequireReceiver);
// The touched object receives OnDeadKan2, which enemy and ball react to.
other.gameObject.SendMessage("OnDeadKan2",SendMessageOptions.DontRequireReceiver);


}



if(other.gameObject.tag == "Score"){


}





if(other.gameObject.tag == "Top"  ){

anime.Play("Up");


}

if(other.gameObject.tag == "Left" ){


anime.Play("down");


}

}

public virtual void  OnCollisionEnter ( Collision  collision  ){


if(collision.gameObject.tag == "suck" ){




}

}

public virtual void  OnTriggerExit ( Collider  other  ){




}

public virtual void  PEnterButtonKan (){


// Hides TapNgui on every tap, even while a flight is under way.
TapNgui.SetActiveRecursively(false);





// Taps during a flight are ignored until landing clears ButtonTrue.
if(ButtonTrue == false){



VecGoal = DirObj.transform.position ;




RotaStopTrue = true;

DirMoveTrue = true;

ButtonTrue= true;


P_Shown.SetActiveRecursively(false);

P_Shown = P_Run;
P_Shown.SetActiveRecursively(true);






PMoveTrue = true;


// Speed grows with stage height: stage y 4000 and _StageSpeed 1 give 4000 * 0.00025 + 1 = 2.
StageSpeed = StageObj.transform.position.y * 0.00025f + _StageSpeed;


St.Stobj.SendMessage("succesOnKan",SendMessageOptions.DontRequireReceiver);






}





}

public virtual void  PDownButtonKan (){



}

public virtual void  PPressButtonKan (){






}

public virtual void  PAttackKan ( string  str  ){




}

public virtual void  LAstObjKan (){



// Raises speed by 20 percent, e.g. 2 to 2.4, until the next tap recomputes it.
StageSpeed *= 1.2f;


}

public virtual void  Main (){




}
}
