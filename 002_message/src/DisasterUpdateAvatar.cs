/*
 * Each LateUpdate forces this object's local position, rotation and scale to the public fields. It
 * skips this when local y and z already equal -0.85 and 6.91, which are compared as literals
 * rather than read from the position field.
 */
using UnityEngine;

public class DisasterUpdateAvatar : MonoBehaviour {
    public Vector3 position = new Vector3(0, -0.85f, 6.91f);
    public Vector3 rotation = new Vector3(0, 90, 0);
    public Vector3 scale = new Vector3(1, 1.8f, 1.8f);
	void LateUpdate () {
        Vector3 vec = this.transform.localPosition;
        if (vec.y == -0.85f && this.transform.localPosition.z == 6.91f)
        {
            return;
        }
        this.transform.localPosition = position;
        this.transform.localEulerAngles = rotation;
        this.transform.localScale = scale;
	}
}
