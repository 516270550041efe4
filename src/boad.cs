/*
 * Enables the assigned LoopRotation_inver component each time this component is enabled.
 */
using UnityEngine;

[System.Serializable]
public class boad : MonoBehaviour {
    public LoopRotation_inver ik;

    public boad() {
    }

    public virtual void OnEnable() {
        ik.enabled = true;
    }

    public virtual void Main() {
    }
}
