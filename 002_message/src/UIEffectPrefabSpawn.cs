/*
 * In Awake, runs the effect check on psTool, then adds the configured prefab as an active child on
 * this object's layer. When useScaleShader is set, it also attaches a UIEffectProcesser so the
 * child's particle shaders are swapped for clip-aware ones.
 */
using UnityEngine;

/// <summary>
/// 动画prefab创建（用于UIEffectProcesser专用，特别注意特效包的版本）
/// </summary>
[RequireComponent(typeof(UIRenderQueue))]
public class UIEffectPrefabSpawn : MonoBehaviour
{
	public GameObject game_Prefab;
    public PrefabSwitchUIEffectTool psTool;
    public bool useScaleShader = true;
    void Awake()
    {
        // psTool is used before the prefab check, so it must be assigned even when the prefab is
        // missing.
        psTool.StartCheckEffect();

        #region 创建特效内容
        if (null == game_Prefab)
        {
            // Double quotes are removed from the hierarchy path before it is logged.
            LogWrapper.LogError("miss effect prefab" + NGUITools.GetHierarchy(this.gameObject).Replace("\"", string.Empty));
            return;
        }
        // The child is created under this object, so it inherits this object's transform and its
        // UIRenderQueue.
        GameObject effect = NGUITools.AddChild(this.gameObject, game_Prefab);
        NGUITools.SetLayer(effect, this.gameObject.layer);
        NGUITools.SetActive(effect, true);
        if (useScaleShader)
        {
            NGUITools.AddMissingComponent<UIEffectProcesser>(effect);
        }
        #endregion
    }
}
