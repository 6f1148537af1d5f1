/*
 * Forces its object's local position, rotation and scale to the three inspector values in every
 * LateUpdate, after other updates have run, unless the y and z check passes. That check compares
 * against fixed literals rather than the position field, so editing position does not change it.
 */
using UnityEngine;

public class RefreshGeneralResultUpdateAvatar : MonoBehaviour
{
    public Vector3 position = new Vector3(-1.11f, -2.44f, 6.91f);
    public Vector3 rotation = new Vector3(0f, 90f, 0f);
    public Vector3 scale = new Vector3(1f, 1.8f, 1.8f);

    private void LateUpdate()
    {
        var nowPos = this.transform.localPosition;
        if (nowPos.y == -2.44 && this.transform.localPosition.z == 6.91f)
        {
            return;
        }
        this.transform.localPosition = this.position;
        this.transform.localEulerAngles = this.rotation;
        this.transform.localScale = this.scale;
    }
}
