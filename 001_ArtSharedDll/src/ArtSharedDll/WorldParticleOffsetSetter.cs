/*
 * Passes a particle object's world movement to its shader. On Awake it swaps two stock mobile
 * particle shaders for offset-aware variants. LateUpdate records the position. Just before each
 * camera renders the object, the difference from that record is converted to camera space and
 * written to _ModelOffset.
 */
using UnityEngine;

namespace ArtSharedDll
{
    public class WorldParticleOffsetSetter : MonoBehaviour
    {
        #region Variables
        private Material mMat; //缓存材质
        private Vector3 mPosBeforeMirror;    //反射前的世界坐标
        #endregion


        #region Methods
        // Use this for initialization
        private void Awake()
        {
            if (renderer != null)
                mMat = renderer.material;

            if (mMat != null)
            {
                if (mMat.shader.name == "Mobile/Particles/Additive")
                    mMat.shader = Shader.Find("Alrano/effect/Particles Offest Additive");
                else if (mMat.shader.name == "Mobile/Particles/Alpha Blended")
                    mMat.shader = Shader.Find("Alrano/effect/Particles Offest Blended");
            }
        }

        private void LateUpdate()
        {
            mPosBeforeMirror = transform.position;
        }

        private void OnWillRenderObject()
        {
            // Zero unless the transform moved between LateUpdate and this render call.
            Vector3 v3Pos = transform.position - mPosBeforeMirror;

            // MultiplyVector ignores translation, so only the camera's rotation and scale apply to
            // the offset.
            v3Pos = Camera.current.worldToCameraMatrix.MultiplyVector(v3Pos);

            if (mMat != null)
                mMat.SetVector("_ModelOffset", v3Pos);
        }
        #endregion
    }
}
