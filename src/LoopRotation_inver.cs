/*
 * Turns its object about local z in the negative direction by speed degrees per second of scaled
 * time; at 90 and 60 frames a second that is 1.5 degrees a frame.
 */
using UnityEngine;

[System.Serializable]/// <summary>
/// LoopRotation_inverのクラス
/// z軸をマイナス方向に回し続ける
public class LoopRotation_inver : MonoBehaviour{

//========================
// variable
//========================
	public float speed = 90f;//一秒間の回転角度

//========================
// function
//========================
	public virtual void Update(){
		transform.localEulerAngles = new Vector3(transform.localEulerAngles.x,transform.localEulerAngles.y,transform.localEulerAngles.z-speed*Time.deltaTime);
	}

	public virtual void Main(){}
}
