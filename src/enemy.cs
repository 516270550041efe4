/*
 * Makes an object jitter around its start position, and once hit, spawn Eff at loceter and drift
 * along positive z.
 */
using UnityEngine;




[System.Serializable] public class enemy : MonoBehaviour
{
public float x_from  =  (-0.1f) ;
public float x_to  =  (0.1f) ;
public float y_from  =  (-0.1f) ;
public float y_to  =  (0.1f) ;

Vector3 vec;
float time_update;
float timelimit;

bool HoukaiBoo = false;

public GameObject Eff;
public GameObject loceter;

float DelT;



bool StartTrigger;









public virtual void  Start (){


vec = transform.position;


}

public virtual void  Update (){



if (St.EnemyStopBoo == false)
{

// Resetting x and y to the stored start each frame stops the random offsets from adding up, so
// with the default ranges the object stays within 0.1 of its start.
transform.position = new Vector3(vec.x , transform.position.y , transform.position.z);

transform.position = new Vector3(transform.position.x , vec.y , transform.position.z);

transform.position += new Vector3 (Random.Range(x_from , x_to),
Random.Range(y_from , y_to) , 0);





}



if(HoukaiBoo == true){


DelT = Time.deltaTime;
transform.position = new Vector3 (transform.position.x,transform.position.y,
transform.position.z + 5*DelT);




}





}

public virtual void  OnTriggerEnter ( Collider  other  ){
if ( other.gameObject.tag == "Top" && St.EnemyStopBoo == false ){


}

}

public virtual void  OnAttackKan (){



}

public virtual void  OnDeadKan (){



enabled  =  false ;



}

public virtual void  OnDeadKan2 (){

HoukaiBoo  =  true ;

Instantiate(Eff,loceter.transform.position,transform.rotation);




// OnDeadKan turns the component off, which stops Update; this turns it back on so the 5 units per
// second z drift runs.
enabled  =  true ;







}

public virtual void  Main (){








}
}
