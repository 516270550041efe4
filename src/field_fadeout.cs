/*
 * Empties a UISprite's fillAmount after a delay, then deactivates the object.
 */
using UnityEngine; 
using System.Collections;

[System.Serializable]
public class field_fadeout : MonoBehaviour {

	 private UISprite sprite;
	 private float time_update;
	
	public float delay;
	public float speed;
	 private float SpeedD;
	public field_fadeout () {
		time_update = 0.02F;
		delay = 1;
		speed = -0.01F;
	}
	
	/// <summary>
	/// speed is held in SpeedD, with Update off, until delay seconds pass.
	/// </summary>
	public virtual IEnumerator Start () {
		SpeedD = speed;
		speed = 0;
		enabled = false;
		sprite = (UISprite)GetComponent(typeof(UISprite));
		yield return new WaitForSeconds(delay);
		speed = SpeedD;
		enabled = true;
	}
	
	public virtual void Update () {
		time_update += Time.deltaTime;
		// Steps once per 0.02 s. At -0.01, a full sprite empties in 100 steps, about 2 s. Only one
		// step runs per frame, so frames longer than 0.02 s stretch the fade.
		if(time_update>=0.02f) {
			time_update -= 0.02f;
			sprite.fillAmount = sprite.fillAmount+speed;
			if(!(sprite.fillAmount>0.0f)) {
				gameObject.SetActiveRecursively(false);
			}
		}
	}
	
	public virtual void Main () {
	}
}
