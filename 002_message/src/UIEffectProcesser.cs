/*
 * When the effect starts, swaps its particle shaders for scale variants matching how many clipping
 * panels sit above it. Init finds the owning panel and sorts the child renderers into those with a
 * particle system and those without. It gives each one a UIEffectShaderSetter built from its
 * material. It then replaces the Additive and Alpha Blended particle shaders with the variant for
 * clip counts 0 to 3, while other shaders are left unchanged.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityExtension;

public class UIEffectProcesser : MonoBehaviour
{
    public UIPanel panel;  // 特效所属面板

    void Start()
    {
        Init();
    }

    private void Init()
    {
        panel = UIPanel.Find(transform);
        Renderer[] rders = GetComponentsInChildren<Renderer>(true);
        List<Renderer> list = new List<Renderer>();
        List<Renderer> list2 = new List<Renderer>();
        for (int i = 0; i < rders.Length; i++)
        {
            // Renderer.particleSystem is null when the renderer's GameObject has no
            // ParticleSystem, and that is what decides the isPs flag passed on below.
            if (rders[i].particleSystem == null)
            {
                list2.Add(rders[i]);
            }
            else
            {
                list.Add(rders[i]);
            }
        }

        if (panel != null)
        {
            // FindParent is called before clipCount is read.
            panel.FindParent();
        }

        // An effect with no panel above it is treated as unclipped.
        int clipCount = panel == null ? 0 : panel.clipCount;
        ChangeFxShader(list, clipCount, true);
        ChangeFxShader(list2, clipCount, false);
    }

    /// <summary>
    /// 动态创建动画材质（因为我们要做动画剪裁，因此根据动画的shader进行改变）
    /// </summary>
    /// <param name="fxList"></param>
    /// <param name="clipCount"></param>
    private void ChangeFxShader(List<Renderer> fxList, int clipCount, bool isPs)
    {
        for (int i = 0; i < fxList.Count; i++)
        {
            // Reading .material gives this renderer its own instance, so swapping the shader does
            // not change other users of the asset.
            Material mat = fxList[i].material;
            UIEffectShaderSetter us = fxList[i].gameObject.AddComponentIfNotExist<UIEffectShaderSetter>();
            // The setter receives the material before the shader is replaced below.
            us.Init(this, mat, isPs);

            // Mobile and desktop built-in names map to the same replacement family, and the clip
            // count picks the suffixed variant.
            if (mat.shader.name == "Mobile/Particles/Additive" || mat.shader.name == "Particles/Additive")
            {
                if (clipCount == 0)
                {
                    mat.shader = Shader.Find("Mobcc/effect/Particles Scale Additive");
                }
                else if (clipCount == 1)
                {
                    mat.shader = Shader.Find("Mobcc/effect/Particles Scale Additive 1");
                }
                else if (clipCount == 2)
                {
                    mat.shader = Shader.Find("Mobcc/effect/Particles Scale Additive 2");
                }
                else if (clipCount == 3)
                {
                    mat.shader = Shader.Find("Mobcc/effect/Particles Scale Additive 3");
                }
                else
                {
                    // More than three clip levels keeps the original shader and only logs an
                    // error.
                    LogWrapper.LogError("Don't support ui effect clip2");
                }
            }
            else if (mat.shader.name == "Mobile/Particles/Alpha Blended" || mat.shader.name == "Particles/Alpha Blended")
            {
                if (clipCount == 0)
                {
                    mat.shader = Shader.Find("Mobcc/effect/Particles Scale Blended");
                }
                else if (clipCount == 1)
                {
                    mat.shader = Shader.Find("Mobcc/effect/Particles Scale Blended 1");
                }
                else if (clipCount == 2)
                {
                    mat.shader = Shader.Find("Mobcc/effect/Particles Scale Blended 2");
                }
                else if (clipCount == 3)
                {
                    mat.shader = Shader.Find("Mobcc/effect/Particles Scale Blended 3");
                }
                else
                {
                    LogWrapper.LogError("Don't support ui effect clip2");
                }
            }
        }
    }
}
