/*
 * Fades an avatar and its shadow out on a fixed schedule. Init captures the materials, renderers
 * and original shaders, then calls Reset. After Play, each Update advances a clock. At 2 seconds
 * both materials switch to alpha shaders once, then _alpha ramps from 1 to 0 over 0.5 seconds.
 * After that both renderers are hidden. Reset restores the captured shaders and shows the
 * renderers again.
 */
using UnityEngine;

namespace ArtSharedDll
{
    public class AvatarAlphaCtrl
    {
        private const float mDelayTime = 2.0f;
        private const float mFadeTime = 0.5f;
        /// <summary>
        /// Publicly readable total of 2.5 seconds, so outside code can match the full fade length.
        /// </summary>
        public static float mTotalTime = mDelayTime + mFadeTime;

        private Material mAvatarMat;
        private Material mShadowMat;
        private Renderer mShadowRenderer;
        private Renderer mAvatarRenderer;
        private Shader mOrigAvatarShader;
        private Shader mOrigShadowShader;

        private float mTime;
        private bool mIsPlaying = false;
        private bool mShaderChanged = false;

        public void Init(Material avatarMat, Renderer avatarRenderer, Renderer shadowRenderer)
        {
            mAvatarMat = avatarMat;
            // Reading Renderer.material gives this renderer its own material instance, so the
            // alpha and shader changes do not spread to other renderers sharing the asset.
            mShadowMat = shadowRenderer != null ? shadowRenderer.material : null;
            mShadowRenderer = shadowRenderer;
            mAvatarRenderer = avatarRenderer;
            mOrigAvatarShader = avatarMat != null ? avatarMat.shader : null;
            mOrigShadowShader = mShadowMat != null ? mShadowMat.shader : null;

            Reset();
        }

        public void Update(float dt)
        {
            if(!mIsPlaying)
                return;

            // Thresholds are tested before this frame's dt is added, so each stage starts one
            // Update after the clock crosses it.
            if(mTime >= mTotalTime)
            {
                OnComplete();
            }
            else if( mTime >= mDelayTime )
            {
                if(!mShaderChanged )
                    ChangeShader();

                // Example: mTime 2.25 gives 1 - 0.25 / 0.5 = 0.5 alpha; Clamp01 keeps the value
                // within 0 to 1.
                UpdateAlpha(Mathf.Clamp01(1.0f - (mTime - mDelayTime) / mFadeTime));
            }

            mTime += dt;
            
        }

        private void UpdateAlpha(float p)
        {
            if( mAvatarMat != null )
                mAvatarMat.SetFloat("_alpha", p);

            if( mShadowMat != null )
                mShadowMat.SetFloat("_alpha", p);
        }

        /// <summary>
        /// Zeroing alpha and disabling both renderers leaves the avatar hidden until Reset turns
        /// the renderers back on.
        /// </summary>
        private void OnComplete()
        {
            mIsPlaying = false;
            UpdateAlpha(0);

            if( mShadowRenderer != null )
                mShadowRenderer.enabled = false;

            if( mAvatarRenderer != null )
                mAvatarRenderer.enabled = false;
        }

        private void ChangeShader()
        {
            Shader avatarShader = Shader.Find( "Alrano/effect/UnlitAlphaCtrl");
            Shader shadowShader = Shader.Find( "Alrano/effect/UnlitAlphaCtrl_SampleTexAlpha");

            if( mAvatarMat != null )
                mAvatarMat.shader = avatarShader;

            if( mShadowMat != null )
                mShadowMat.shader = shadowShader;

            // The flag limits the shader swap to once per Play; Play clears it again.
            mShaderChanged = true;

        }

        /// <summary>
        /// Restores neither shaders nor renderers, so a replay after a finished fade needs Reset
        /// first to become visible.
        /// </summary>
        public void Play()
        {
            mIsPlaying = true;
            mTime = 0;
            mShaderChanged = false;
        }

        /// <summary>
        /// Called by Init, so the captured original shaders are reapplied and both renderers start
        /// enabled.
        /// </summary>
        public void Reset()
        {
            if( mAvatarMat != null )
                mAvatarMat.shader = mOrigAvatarShader;

            if( mShadowMat != null )
                mShadowMat.shader = mOrigShadowShader;

            mShaderChanged = false;

            mIsPlaying = false;
            mTime = 0; 

            if( mShadowRenderer != null )
                mShadowRenderer.enabled = true;

            if( mAvatarRenderer != null )
                mAvatarRenderer.enabled = true;
        }
    }
}
