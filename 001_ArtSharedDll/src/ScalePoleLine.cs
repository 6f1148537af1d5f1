/*
 * Keeps an object's scale proportional to the spacing of two pole transforms, in edit mode as well
 * as play mode. The Init context action records the signed world-space separation and the scale on
 * each axis. Update then sets each axis to initial scale × current separation / initial
 * separation.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ScalePoleLine : MonoBehaviour
{
    [HideInInspector]
    public float mInitXLength = 0f;
    [HideInInspector]
    public float mInitXScale = 1f;
    [HideInInspector]
    public float mInitYLength = 0f;
    [HideInInspector]
    public float mInitYScale = 1f;
    [HideInInspector]
    public float mInitZLength = 0f;
    [HideInInspector]
    public float mInitZScale = 1f;

    public Transform _leftPole;
    public Transform _rightPole;

    Vector3 mOldScale;

    [ContextMenu("计算初始长度")]
    private void Init()
    {
        if (_leftPole == null || _rightPole == null)
        {
            return;
        }
        mInitXLength = _rightPole.position.x - _leftPole.position.x;
        mInitXScale = transform.localScale.x;
        mInitYLength = _rightPole.position.y - _leftPole.position.y;
        mInitYScale = transform.localScale.y;
        mInitZLength = _rightPole.position.z - _leftPole.position.z;
        mInitZScale = transform.localScale.z;
        mOldScale = transform.localScale;
    }

    [ContextMenu("对齐方向")]
    void CorrectOrientation()
    {
        // Separations are measured along world axes, so resetting world rotation lines the local
        // scale axes up with them.
        transform.rotation = Quaternion.identity;
    }

	void Update ()
    {
        if (_leftPole == null || _rightPole == null)
            return;

        Vector3 scale = transform.localScale;
        Vector3 oldLength = _rightPole.position - _leftPole.position;
        // An initial x separation of 2 at scale 1, with the poles now 3 apart, gives scale.x 1.5.
        // An axis with near-zero initial separation keeps its current scale. Poles that swap sides
        // give a negative scale.
        if (Mathf.Abs(mInitXLength) > 0.000001)
        {
            scale.x = mInitXScale * oldLength.x / mInitXLength;
        }
        if (Mathf.Abs(mInitYLength) > 0.000001)
        {
            scale.y = mInitYScale * oldLength.y / mInitYLength;
        }
        if (Mathf.Abs(mInitZLength) > 0.000001)
        {
            scale.z = mInitZScale * oldLength.z / mInitZLength;
        }
        // The transform is written only when the computed scale differs from the last value
        // written.
        if (scale != mOldScale)
        {
            transform.localScale = scale;
            mOldScale = scale;
        }
    }
}
