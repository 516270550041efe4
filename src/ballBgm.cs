/*
 * Sends paperKan to St.Stobj when this trigger enters an object tagged Floor.
 */
using UnityEngine;




[System.Serializable] public class ballBgm : MonoBehaviour
{







public virtual void  OnTriggerEnter ( Collider  other  ){
if( other.gameObject.tag == "Floor"){


St.Stobj.SendMessage("paperKan",SendMessageOptions.DontRequireReceiver) ;
}

}

public virtual void  Main (){








}
}
