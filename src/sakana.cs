/*
 * Swims a fish across the screen in fixed 0.04 second steps, bobbing on a sine wave and turning at
 * bounds 20 percent past each screen edge. EOffKan makes it follow St._player. GetKan sets its
 * final pose, stops the following and destroys it after a delay.
 */
using UnityEngine;
using System.Collections;






[System.Serializable] public class sakana : MonoBehaviour
{
public float sokudo  =  (1) ;
public float x ;
public float y ;

Vector3 ScreenX;
Vector3 ScreenLeft;

bool leftboo ;
bool DeadBoo;
bool GetBoo;
float time_update;
public float yiesec;



public sakana (){
// Starting at 0.04 makes the first Update take a step at once.
time_update = (0.04f) ;

}





public virtual void  Start (){










ScreenX = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width*1.2f , 0 ,0));

ScreenLeft = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width*(-0.2f) , 0 ,0));

// ScreenX.y is reused to hold the left bound's x.
ScreenX.y = ScreenLeft.x;

// Step size scales with screen width: width 1000 gives 0.06 to 0.08 units per step.
x = Random.Range(Screen.width*0.00006f ,Screen.width*0.00008f );


// Half of fish start heading left, mirrored by a 180 degree y turn.
if(Random.Range(0 , 2)==0 ){
leftboo = true;
x*= -1 ; 
transform.eulerAngles = new Vector3(0,180f,0);
}



}

public virtual void  Update (){

time_update += Time.deltaTime;


if ( time_update >= 0.04f){

// Subtracting keeps the leftover time, so stepping averages 25 times per second.
time_update -= 0.04f;





if(DeadBoo == false){


// Vertical motion per step is y times a sine of time, and tilt follows the same wave within 10
// degrees.
float y_dis = Mathf.Sin(Time.time * sokudo)* y;
transform.position = transform.position + new Vector3(x ,y_dis , 0);
transform.rotation = Quaternion.Euler(0 , transform.eulerAngles.y , Mathf.Sin(Time.time * sokudo)*10);




//画面の端に行くと反転

if(ScreenX.x <= transform.position.x && leftboo == false ){

leftboo = true ;
x*= -1;

transform.eulerAngles = new Vector3(0,180f,0);

}else if(ScreenX.y >= transform.position.x && leftboo == true ){

leftboo = false ;
x*= -1;

transform.eulerAngles = Vector3.zero;



}



}else if(DeadBoo == true && GetBoo == false){

transform.parent = St._player.transform;
transform.localPosition = Vector3.zero;
// The integer Range gives 88 to 91 degrees.
transform.eulerAngles = new Vector3(0 , 0 , Random.Range(88 , 92));


}


}



}





public virtual void  EOffKan (){



DeadBoo = true;


}

public virtual IEnumerator  GetKan (){
transform.eulerAngles = new Vector3(transform.eulerAngles.x , transform.eulerAngles.y, 125 );

if(tag == "Enemy"){

transform.position = new Vector3(transform.position.x , 4.2f , transform.position.z);
yiesec = 2;


}else{
transform.position = new Vector3(transform.position.x , 4.8f , transform.position.z);
yiesec = 3;

}



// GetBoo ends the follow branch so the pose set here is kept for the wait.
GetBoo = true;
yield return new WaitForSeconds(yiesec);
Destroy(gameObject);


}

public virtual void  Main (){








}
}
