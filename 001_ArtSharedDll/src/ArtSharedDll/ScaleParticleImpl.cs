/*
 * Per-renderer helper added by ParticleScaling_all. On Awake it takes the renderer's material and
 * switches the two mobile particle shaders to their scale-aware versions. Before each render it
 * passes the root's view-space position and scale to that material.
 */
using UnityEngine;

namespace ArtSharedDll
{
    public class ScaleParticleImpl : MonoBehaviour
    {
        public ParticleScaling_all fxRootNode;
        public float _baseScale = 1;

        Material mMat;
        Vector3 mOldScale;
        Vector3 mOldPSCenter;
        Vector3 mOldCamPos;

        void Awake()
        {
            if (renderer != null)
            {
                // renderer.material gives this renderer its own material instance, so the shader
                // swap and per-frame values leave the shared material untouched.
                mMat = renderer.material;
            }
            mOldScale = this.transform.lossyScale;
            mOldPSCenter = this.transform.position;
            mOldCamPos = Camera.main.transform.position;

            if (mMat != null)
            {
                if (mMat.shader.name == "Mobile/Particles/Additive")
                    mMat.shader = Shader.Find("Alrano/effect/Particles Scale Additive");
                else if (mMat.shader.name == "Mobile/Particles/Alpha Blended")
                    mMat.shader = Shader.Find("Alrano/effect/Particles Scale Blended");
            }
        }

        void OnWillRenderObject()
        {        
            if (mMat != null)
            {
                // _Center is the root's position in the rendering camera's view space.
                mMat.SetVector("_Center", Camera.current.worldToCameraMatrix.MultiplyPoint(fxRootNode.transform.position));
                // Example: psGlobalScale (2,2,2) over a _baseScale of 2 gives (1,1,1).
                mMat.SetVector("_Scaling", fxRootNode.psGlobalScale/_baseScale);
            }
        }
    }
}
