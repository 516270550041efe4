/*
 * Runs a one-time hit on a trigger touched by an "enemy_muteki" tagged collider. It hides obj,
 * asks the shared objects for a dust effect, a camera shake and a sound, and then turns off its
 * own collider. zero_posi turns the collider and obj back on.
 */
using UnityEngine;

[System.Serializable]/// <summary>
/// Monster_triggerのクラス
public class monster_trigger : MonoBehaviour{

//========================
// variable
//========================
	public GameObject obj;
	public AudioClip BossAttack;
//========================
// function
//========================
	public virtual void OnTriggerEnter(Collider other) {
		if( "enemy_muteki" == other.tag ) {
			obj.SetActiveRecursively(false);
			St.Stobj.SendMessage("CloudDustKan2",transform.position,SendMessageOptions.DontRequireReceiver);
			St._kamera.SendMessage("wigglee",SendMessageOptions.DontRequireReceiver);
			St.Stobj.SendMessage("OneShotBgm",BossAttack,SendMessageOptions.DontRequireReceiver);
			// Disabling the collider keeps the effect from firing again until zero_posi re-enables
			// it.
			collider.enabled = false;
		}
	}

	public virtual void zero_posi(){
		collider.enabled = true;
		obj.SetActiveRecursively(true);
	}

	public virtual void Main(){}
}
