// Stand-in for SmoothFollow2D, the camera follow script of Unity's sample assets: while enabled,
// the camera keeps the target's x and y.
using UnityEngine;

public class SmoothFollow2D : MonoBehaviour {
	public Transform target;
	public void Update() {
		if (target) transform.position = new Vector3(target.position.x, target.position.y, transform.position.z);
	}
}
