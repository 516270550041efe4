/*
 * Reacts to a collider tagged "damage" by spawning a particle at kusari_p, hiding jc, notifying
 * the parent and St.Stobj, then disabling its own collider; Ontrue later restores jc and the
 * collider.
 */
using UnityEngine;

[System.Serializable]
public class kusari : MonoBehaviour {
    public AudioClip chain;
    public GameObject jc=null;
    public GameObject kusari_p=null;
    public GameObject kusari_particle=null;
	
	public kusari ( ){
	}


  public virtual void OnTriggerEnter ( Collider other  ) {
    if ( other.tag == "damage") {
      Object.Instantiate(kusari_particle, kusari_p.transform.position, kusari_p.transform.rotation);
      jc.SetActiveRecursively(false);
      transform.parent.gameObject.SendMessage("delet", SendMessageOptions.DontRequireReceiver);
      St.Stobj.SendMessage("OneShotBgm", chain, SendMessageOptions.DontRequireReceiver);
      // Turning the collider off stops repeat triggers until Ontrue turns it back on.
      collider.enabled = false;
    }
  }
 
  public virtual void Ontrue (  ) {
    jc.SetActiveRecursively(true);
    collider.enabled = true;
  }
}
