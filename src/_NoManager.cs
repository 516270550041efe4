/*
 * Shows a score of up to three digits by cloning one prefab per digit from NoArr, indexed by the
 * digit's value, as children of this object. Digits sit 0.75 apart for two digits and 1.5 apart
 * for three, centred on the parent's origin.
 */
using UnityEngine; 

[System.Serializable]
public class _NoManager : MonoBehaviour {

	public GameObject BackGround;
	public GameObject[] NoArr;
	 /// <summary>
	 /// Holds only the latest clone; earlier digits are reachable only as children.
	 /// </summary>
	 private GameObject clone;
	public _NoManager () {
		NoArr = new GameObject[10];
	}
	
	/// <summary>
	/// Each digit is cut from the decimal string and parsed back to an index. For example, 42 puts
	/// NoArr[4] at x -0.75 and NoArr[2] at x 0.75. Four or more digits create nothing. A negative
	/// score such as -5 gives "-5", and parsing "-" throws a FormatException.
	/// </summary>
	public virtual void NoFontKan(int score) {
		string str = score.ToString();
		int digits = str.Length;
		if(digits == 1) {
			clone = (GameObject)Instantiate(NoArr[int.Parse(str.Substring(0, 1))]);
			clone.transform.parent = transform;
			clone.transform.localPosition = Vector3.zero;
			clone.transform.localEulerAngles = Vector3.zero;
			clone.transform.localScale = Vector3.one;
		}
		else if(digits == 2) {
			clone = (GameObject)Instantiate(NoArr[int.Parse(str.Substring(0, 1))]);
			clone.transform.parent = transform;
			clone.transform.localPosition = new Vector3(-0.75F, 0, 0);
			clone.transform.localEulerAngles = Vector3.zero;
			clone.transform.localScale = Vector3.one;
			clone = (GameObject)Instantiate(NoArr[int.Parse(str.Substring(1, 1))]);
			clone.transform.parent = transform;
			clone.transform.localPosition = new Vector3(0.75F, 0, 0);
			clone.transform.localEulerAngles = Vector3.zero;
			clone.transform.localScale = Vector3.one;
		}
		else if(digits == 3) {
			clone = (GameObject)Instantiate(NoArr[int.Parse(str.Substring(0, 1))]);
			clone.transform.parent = transform;
			clone.transform.localPosition = new Vector3(-1.5F, 0, 0);
			clone.transform.localEulerAngles = Vector3.zero;
			clone.transform.localScale = Vector3.one;
			clone = (GameObject)Instantiate(NoArr[int.Parse(str.Substring(1, 1))]);
			clone.transform.parent = transform;
			clone.transform.localPosition = Vector3.zero;
			clone.transform.localEulerAngles = Vector3.zero;
			clone.transform.localScale = Vector3.one;
			clone = (GameObject)Instantiate(NoArr[int.Parse(str.Substring(2, 1))]);
			clone.transform.parent = transform;
			clone.transform.localPosition = new Vector3(1.5F, 0, 0);
			clone.transform.localEulerAngles = Vector3.zero;
			clone.transform.localScale = Vector3.one;
		}
	}
	
	public virtual void Main () {
	}
}
