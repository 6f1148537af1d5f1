/*
 * Clips effect renderers under an NGUI panel by giving their materials clip-aware shaders and
 * feeding them the clip rectangles of that panel and its parent panels. Start gathers the owning
 * panel, the UI camera and the UIRoot. It then gives each child renderer a material whose shader
 * name has the panel's clip count appended. Every frame, Update walks from this panel up through
 * its parent panels. For each panel that clips, it writes one clip range and one set of clip args
 * into all the collected materials. Start must run before Update, because Update reads the
 * materials, camera and root that Start stores.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// UI组件剪裁材质设置（用于UIEffectProcesser专用）
/// </summary>
public class UICustomMaterialClip : MonoBehaviour
{
    private UIPanel mPanel;     // 剪裁所属面板
    private Camera mCamera;     // UI摄象机
    private UIRoot mRoot;       // UIRoot根节点

    private Vector4 debugVec;   // 剪裁范围

    /// <summary>
    /// _ClipRange for the shader.
    /// </summary>
    private static string[] ClipRange = new string[] { "_ClipRange0", "_ClipRange1", "_ClipRange2", "_ClipRange4" };

    /// <summary>
    /// _ClipArgs for the shader.
    /// </summary>
    private static string[] ClipArgs = new string[] { "_ClipArgs0", "_ClipArgs1", "_ClipArgs2", "_ClipArgs3" };

    private List<Material> mats;    // 特效材质球

    private int mClipCount;         // 剪裁个数

    /// <summary>
    /// 使用不相关的UI剪裁组件（不要直接使用NGUI自带的剪裁组件），组件必须要修改材质格式
    /// </summary>
    void Start()
    {
        mPanel = UIPanel.Find(transform);
        mCamera = UICamera.mainCamera;
        mRoot = NGUITools.FindInParents<UIRoot>(gameObject);

        // 这部分代码是专用UIEffectPrefabSpawn的，用于动态创建剪裁材质，
        // 因为我们在名字上添加了剪裁维度等数值，因此必须在运行的时候才创建相应shader材质
        mClipCount = mPanel.clipCount;
        // Inactive renderers are included too. Reading Renderer.material gives each renderer its
        // own material instance, so the shader swap below does not touch shared materials.
        Renderer[] rders = GetComponentsInChildren<Renderer>(true);
        mats = new List<Material>();
        for (int i = 0, imax = rders.Length; i < imax; i++)
        {
            Material mat = rders[i].material;
            mat.shader = CreateMaterial(mat.shader);
            rders[i].material = mat;
            mats.Add(mat);
        }
    }

    /// <summary>
    /// 创建新shader材质
    /// </summary>
    /// <param name="shader"></param>
    /// <returns></returns>
    private Shader CreateMaterial(Shader shader)
    {
        string shaderName = shader.name;
        // A shader named "X" under a panel with clip count 2 is looked up as "X 2". If that
        // variant does not exist, the plain "X" is used, so the effect still renders, just
        // unclipped.
        if (mClipCount != 0)
        {
            shader = Shader.Find(shaderName + " " + mClipCount);
            if (null == shader)
            {
                return Shader.Find(shaderName);
            }
        }
        else
        {
            shader = Shader.Find(shaderName);
        }
        return shader;
    }

    void Update()
    {
        // A clip count of zero means no clipping panel above, so there is nothing to write.
        if (mClipCount == 0) return;
        UIPanel p = mPanel;
        // v counts only the panels that clip, so slot 0 always holds the nearest clipping panel
        // and further slots hold outer ones.
        for (int v = 0; p != null; p = p.parentPanel)
        {
            if (p.hasClipping)
            {
                float rotation = 0f;

                Vector4 cr = p.drawCallClipRange;

                // A parent panel's rotation is taken relative to this panel, and only the Z
                // difference is passed on. X or Y tilt only logs a warning.
                if (p != mPanel)
                {
                    Quaternion rot = mPanel.cachedTransform.rotation;
                    Vector3 a = rot.eulerAngles;
                    Vector3 b = p.cachedTransform.rotation.eulerAngles;
                    Vector3 diff = b - a;
                    diff.x = NGUIMath.WrapAngle(diff.x);
                    diff.y = NGUIMath.WrapAngle(diff.y);
                    diff.z = NGUIMath.WrapAngle(diff.z);

                    if (Mathf.Abs(diff.x) > 0.001f || Mathf.Abs(diff.y) > 0.001f)
                    {
                        Debug.LogWarning("Panel can only be clipped properly if X and Y rotation is left at 0", mPanel);
                    }
                    rotation = diff.z;
                }
                SetClipping(v++, cr, p.clipSoftness, rotation);
            }
        }
    }

    private void SetClipping(int index, Vector4 cr, Vector2 soft, float angle)
    {
        angle *= -Mathf.Deg2Rad;

        // With no softness on an axis, the factor stays at 1000, which makes the edge hard.
        // Otherwise it is clip size over softness: a half width of 200 with softness 20 gives 10.
        Vector2 a = new Vector2(1000f, 1000f);
        if (soft.x > 0f) a.x = cr.z / soft.x;
        if (soft.y > 0f) a.y = cr.w / soft.y;

        Rect pr = mCamera.pixelRect;
        float f = mRoot.pixelSizeAdjustment;
        // Half the screen size in world units, scaled by the camera's pixel size and orthographic
        // size. It is used to map the clip rectangle into the shader's space.
        Vector2 size = new Vector2(pr.width * f * mCamera.orthographicSize, pr.height * f * mCamera.orthographicSize);
        size *= 0.5f;

        Vector3 pos = mPanel.transform.position - mCamera.transform.position;
        pos *= size.y / mCamera.orthographicSize;

        // The stored vector holds the offset of the clip centre from the camera, then the screen
        // half-size, each divided by the clip half-size on its axis.
        debugVec = new Vector4(-(pos.x + cr.x) / cr.z, -(pos.y + cr.y) / cr.w, size.x / cr.z, size.y / cr.w);
        // Clip levels beyond the four shader slots are silently dropped.
        if (index < ClipRange.Length)
        {
            for (int i = 0; i < mats.Count; i++)
            {
                mats[i].SetVector(ClipRange[index], debugVec);
                mats[i].SetVector(ClipArgs[index], new Vector4(a.x, a.y, Mathf.Sin(angle), Mathf.Cos(angle)));
            }
        }
    }
}
