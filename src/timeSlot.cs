/*
 * Counts down TimeLimit seconds on TimeGui, one tick per loopint seconds. It sends GameEndKan when
 * the count reaches the limit and then stops.
 */
using UnityEngine;
using System.Collections;

[System.Serializable] public class timeSlot : MonoBehaviour
{


bool TimeStopBoo;    
float TimeLimit = 70;
public UILabel TimeGui;

bool StopBoo = false;

public int loopint = 1;


public int count;

public virtual IEnumerator  LoopwatchKan (){
if(StopBoo == false){


yield return new WaitForSeconds(loopint);
// Each tick restarts this coroutine; once StopBoo is set, the restarted one ends without ticking.
yieldKan();
}
}

public virtual void  yieldKan (){
count ++;
TimeGui.text =  "Time : " + (TimeLimit - count) ;
// The count must equal the limit exactly. Example: with limit 70, tick 70 shows Time : 0 and ends
// the game, and each PluswatchKan adds 5 more ticks.
if ( count == TimeLimit && TimeStopBoo == false ){

TimeStopBoo = true;
St.Stobj.SendMessage("GameEndKan" , SendMessageOptions.DontRequireReceiver);

StopwatchKan();
}
StartCoroutine(LoopwatchKan());

}

public virtual void  StopwatchKan (){




StopBoo = true;


}

public virtual void  PluswatchKan (){



TimeLimit += 5;




}

public virtual void  Main (){







}
}
