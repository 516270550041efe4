/*
 * Pans the camera out to a goal point and back, pausing at the goal. anStart records both
 * positions, turns off SmoothFollow2D and enables Update, which moves the camera toward the goal.
 * Near the goal, Uturn waits TurnInterval and sets turnBoo, so Update then carries the camera back
 * to the start. MoveStopKan true and false, sent to St.Stobj, bracket the whole pan.
 */
using UnityEngine; 
using System.Collections;

[System.Serializable]
public class CameraMoveTurn : MonoBehaviour {

	public GameObject CameraMoveTurnReturn;
	public GameObject Kamera;
	public GameObject GoalObj;
	public SmoothFollow2D SmoothFollow2D;
	public float speed;
	public float TurnInterval;
	 private bool turnBoo;
	 private Vector3 StartPosi;
	 private Vector3 GoalPosi;
	 private Vector3 dir;
	 /// <summary>
	 /// Keeps the configured speed, because both legs end by zeroing speed and Uturn restores it
	 /// from here.
	 /// </summary>
	 private float _speed;
	public CameraMoveTurn () {
		speed = 0.1F;
		TurnInterval = 3;
	}
	
	public virtual void Start () {}
	public virtual IEnumerator anStart () {
		enabled = true;
		_speed = speed;
		StartPosi = Kamera.transform.position;
		GoalPosi = GoalObj.transform.position;
		SmoothFollow2D.enabled = false;
		// GoalPosi already holds the goal's position, so the goal object can be removed.
		Destroy(GoalObj);
		yield return new WaitForSeconds(0.1F);
		St.Stobj.SendMessage("MoveStopKan",true,SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void Update () {
		if(!turnBoo){
			dir = (GoalPosi-Kamera.transform.position).normalized;
			// Steps a fixed distance per frame: at speed 0.1, a goal 10 units away comes within
			// 1.5 after 85 frames.
			Kamera.transform.position = Kamera.transform.position + dir*speed;
			if(!(Vector3.Distance(GoalPosi,Kamera.transform.position)>=1.5f)){
				speed = 0;
				StartCoroutine_Auto(Uturn());
				enabled = false;
			}
		}
		else{
			dir = (StartPosi-Kamera.transform.position).normalized;
			Kamera.transform.position = Kamera.transform.position + dir*speed;
			if(!(Vector3.Distance(StartPosi,Kamera.transform.position)>=0.3f)){
				Kamera.transform.position = StartPosi;
				speed = 0;
				SmoothFollow2D.enabled = true;
				St.Stobj.SendMessage("MoveStopKan",false,SendMessageOptions.DontRequireReceiver);
				CameraMoveTurnReturn.SendMessage("CameraMoveTurnReturnComp",SendMessageOptions.DontRequireReceiver);
				enabled = false;
			}
		}
	}
	public virtual IEnumerator Uturn () {
		CameraMoveTurnReturn.SendMessage("CameraMoveTurnReturn",SendMessageOptions.DontRequireReceiver);
		yield return new WaitForSeconds(TurnInterval);
		enabled = true;
		turnBoo = true;
		speed = _speed;
	}
	
	public virtual void Main () {
	}
}
