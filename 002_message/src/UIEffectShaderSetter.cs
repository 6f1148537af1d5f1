/*
 * Pushes per-camera shader parameters for an effect placed under NGUI panels, so its material
 * follows the effect root and is clipped like the panels around it. Init must run first to supply
 * the root, material and scale mode; until then OnWillRenderObject does nothing. On each render it
 * writes the root's view-space center and a scale. It then walks from the root's panel up through
 * the parent panels and hands each clipping panel to SetClipping, which fills the next numbered
 * clip slot.
 */
using UnityEngine;

public class UIEffectShaderSetter : MonoBehaviour
{

    private UIEffectProcesser mFxRoot = null;
    private Material mMat = null;
    private bool mManualScale = false;

    public void Init(UIEffectProcesser fxRoot, Material mat, bool manualScale)
    {
        mFxRoot = fxRoot;
        mMat = mat;
        mManualScale = manualScale;
    }

	void OnWillRenderObject()
    {
        if (mFxRoot == null || mMat == null)
        {
            return;
        }

        // Camera.current is the camera about to draw this renderer, so the center is recomputed in
        // that camera's view space whenever a different camera renders it.
        mMat.SetVector("_Center", Camera.current.worldToCameraMatrix.MultiplyPoint(mFxRoot.transform.position));

        // With manual scaling the root's world scale is multiplied by 320, e.g. a lossy scale of
        // 0.5 gives 160 per axis; otherwise the shader receives (1,1,1).
        Vector3 scale = mManualScale ? mFxRoot.transform.lossyScale * 320 : Vector3.one;
        mMat.SetVector("_Scaling", scale);

        if (mFxRoot.panel != null)
        {
            UIPanel root = mFxRoot.panel;
            UIPanel p = root;
            // Counts only clipping panels, so slot 0 belongs to the nearest clipping panel and
            // outer ones take higher slots.
            int panelCount = 0;
            while (p != null)
            {
                if (p.hasClipping)
                {
                    float angle = 0;
                    Vector4 cr = p.drawCallClipRange;

                    // The root panel's clip range is used as is, with no rotation; only ancestor
                    // panels are converted relative to the root.
                    if (p != root)
                    {
                        Vector3 rootP = p.cachedTransform.InverseTransformPoint(root.cachedTransform.position);
                        // the panel offset plus actually clipRange's offset, as p.CalculateConstrainOffset caculated in local space
                        cr.x -= rootP.x;
                        cr.y -= rootP.y;

                        Vector3 a = root.cachedTransform.rotation.eulerAngles;
                        Vector3 b = p.cachedTransform.rotation.eulerAngles;
                        Vector3 diff = b - a;
                        diff.x = NGUIMath.WrapAngle(diff.x);
                        diff.y = NGUIMath.WrapAngle(diff.y);
                        diff.z = NGUIMath.WrapAngle(diff.z);

                        // Only the Z difference becomes the clip angle; an X or Y tilt between the
                        // panels is reported but not compensated.
                        if (Mathf.Abs(diff.x) > 0.001f || Mathf.Abs(diff.y) > 0.001f)
                        {
                            Debug.LogWarning("Panel can only be clipped properly if X and Y rotation is left at 0", root);
                        }

                        angle = diff.z;
                    }

                    SetClipping(panelCount++, cr, p.clipSoftness, angle);
                }

                p = p.parentPanel;
            }
        }
    }

    static string[] ClipRange = { "_ClipRange0", "_ClipRange1", "_ClipRange2", "_ClipRange3" };
    static string[] ClipArgs = { "_ClipArgs0", "_ClipArgs1", "_ClipArgs2", "_ClipArgs3" };

    /// <summary>
    /// Converts one panel's clip range into the shader's clip vectors; it reads mFxRoot.panel, so
    /// it relies on the caller having checked that the panel is set.
    /// </summary>
    void SetClipping(int index, Vector4 cr, Vector2 soft, float angle)
    {
        angle *= Mathf.Deg2Rad * -1;
        // A softness of zero keeps the edge factor at 1000, which gives a near-hard edge;
        // otherwise it is extent over softness, e.g. cr.z 400 with soft.x 20 gives 20.
        Vector2 soft1 = new Vector2(1000f, 1000f);
        if (soft.x > 0f) soft1.x = cr.z / soft.x;
        if (soft.y > 0f) soft1.y = cr.w / soft.y;

        Vector2 scale = mFxRoot.panel.GetWindowSize() * 0.5f;
        Vector3 offset = mFxRoot.panel.GetWorldOffsetToCamera();
        // Scaling by half the window height puts the offset in the same units as the clip range.
        offset *= scale.y;

        Vector4 clip = new Vector4(-(offset.x + cr.x) / cr.z,
            -(offset.y + cr.y) / cr.w, scale.x / cr.z, scale.y / cr.w);

        // Only four slots exist, so a fifth or deeper clipping panel is skipped without error.
        if(index < ClipRange.Length)
        {
            mMat.SetVector(ClipRange[index], clip);
            mMat.SetVector(ClipArgs[index], new Vector4(soft1.x, soft1.y, Mathf.Sin(angle), Mathf.Cos(angle)));
        }
    }
}
