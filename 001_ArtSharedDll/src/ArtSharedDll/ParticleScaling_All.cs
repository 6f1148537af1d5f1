/*
 * Finds renderers under this object and attaches a ScaleParticleImpl to those using a supported
 * particle shader. Each attached component points back at this root so it can read psGlobalScale.
 * The scan runs on both Awake and OnEnable, with components added through AddComponentIfNotExist.
 */
using UnityEngine;
using UnityExtension;

/* 简易缩放 */
namespace ArtSharedDll
{
    public class ParticleScaling_all : MonoBehaviour
    {
        public bool _isUIEfx;
        public bool _debug;
        public Vector3 psGlobalScale = Vector3.one;

        void Awake()
        {
            Init();
        }
        void OnEnable()
        {
            Init();
        }
        void OnDisable()
        {
        }

        void Init()
        {
            //particlesystem 添加脚本
            ParticleSystem[] rsArray = GetComponentsInChildren<ParticleSystem>(true);
            // Particle system renderers are processed unless tagged FxNoMirror; the true argument
            // includes inactive children.
            for (int i = 0; i < rsArray.Length; ++i)
            {
                if (rsArray[i].tag == "FxNoMirror") continue;
                AddScript(rsArray[i].renderer);
            }

            //renderer 添加脚本
            Renderer[] rArray = GetComponentsInChildren<Renderer>(true);
            // Other renderers are processed only when tagged FxForceMirror, so untagged
            // non-particle renderers are skipped.
            for (int i = 0; i < rArray.Length; ++i)
            {
                if (rArray[i].tag == "FxNoMirror") continue;
                if (rArray[i].tag == "FxForceMirror")
                    AddScript(rArray[i]);
            }
        }

        void AddScript(Renderer r)
        {
            if (r.sharedMaterial == null) return;
            // Two mobile particle shaders and two scale-aware particle shaders (names compared
            // ignoring case) are accepted. Any other shader returns without adding anything;
            // ScaleParticleImpl.Awake later swaps the mobile ones.
            if (r.sharedMaterial.shader.name == "Mobile/Particles/Additive"
                || r.sharedMaterial.shader.name == "Mobile/Particles/Alpha Blended")
            {
            }
            else if (!r.sharedMaterial.shader.name.Equals("Alrano/effect/Particles Scale Additive", System.StringComparison.InvariantCultureIgnoreCase)
                && !r.sharedMaterial.shader.name.Equals("Alrano/effect/Particles Scale Blended", System.StringComparison.InvariantCultureIgnoreCase))
            {
                return;
            }

            ScaleParticleImpl ps = r.gameObject.AddComponentIfNotExist<ScaleParticleImpl>();
            ps.fxRootNode = this;
            // For UI effects the base scale is 2 / (lossyScale.x * 640); for example, lossyScale.x
            // of 1/320 gives 1. Non-UI effects use 1.
            ps._baseScale = _isUIEfx ? 2 / (transform.lossyScale.x * 640) : 1;
        }
    }
}
