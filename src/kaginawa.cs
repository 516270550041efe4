/*
 * Sends SideHitKan to St._player when this trigger enters an object tagged Left.
 */
using UnityEngine;




[System.Serializable] public class kaginawa : MonoBehaviour
{







public virtual void  OnTriggerEnter ( Collider  other  ){



if ( other.gameObject.tag == "Left" ){
St._player.SendMessage("SideHitKan" , SendMessageOptions.DontRequireReceiver);
}

}

public virtual void  Main (){








}
}
