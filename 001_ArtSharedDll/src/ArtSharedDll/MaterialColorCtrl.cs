/*
 * Blends a material's "_MainColor", "_Intensity" and "_Brightness" between a fixed red hit look
 * and a configurable tint, using a timed hit animation. PlayHitColorAnim resets the clock and
 * applies the full hit look. Update then holds that look until fadeStart, lerps toward the tint
 * over fadeDuration, and calls StopHitColorAnim once the total time has passed. SetDefaultTint
 * changes the target tint at any time and reapplies the current blend.
 */
using UnityEngine;

namespace ArtSharedDll
{
    internal class MaterialColorCtrl
    {
        public static readonly Color HIT_COLOR = new Color32(255, 20, 0, 255);
        public const float HIT_BRIGHTNESS = 1.0f;
        public const float HIT_INTENSITY = 0.5f;

        private Material avatarMaterial;
        private Color mTintColor;
        private float mTintIntensity;
        private float mTintBrightness;

        private float animTime;
        private float fadeStart;
        private float fadeDuration;
        private float totalDuration;

        public MaterialColorCtrl(Material mat)
        {
            avatarMaterial = mat;
            mTintColor = HIT_COLOR;
            mTintIntensity = HIT_BRIGHTNESS;
            mTintBrightness = HIT_BRIGHTNESS;
        }
        public void SetDefaultTint(Color color, float intensity, float brightness)
        {
            mTintColor = color;
            mTintIntensity = intensity;
            mTintBrightness = brightness;
            // The blend factor is 0 before the fade begins and grows linearly during the fade;
            // outside an animation it is 1, the pure tint. For example, with fadeStart 0.2,
            // fadeDuration 0.4 and animTime 0.4, t = 0.2 / 0.4 = 0.5.
            var t = IsColorAnimPlaying ? (animTime < fadeStart ? 0f : (animTime - fadeStart)/fadeDuration) : 1f;
            UpdateMaterial(t);
        }
        public void PlayHitColorAnim(float fadeStart, float fadeDuration)
        {
            this.animTime = 0;
            this.fadeStart = fadeStart;
            this.fadeDuration = fadeDuration;
            this.totalDuration = fadeStart+fadeDuration;
            UpdateMaterial(0);
        }
        public void StopHitColorAnim()
        {
            // Zeroing totalDuration makes the guard in Update false, so later frames leave the
            // material alone until the next PlayHitColorAnim.
            this.totalDuration = this.fadeDuration = this.fadeStart = this.animTime = 0;
            UpdateMaterial(1);
        }
        public void Update(float dt)
        {
            if (animTime < totalDuration)
            {
                animTime += dt;
                if (animTime > totalDuration)
                    StopHitColorAnim();
                else
                    UpdateMaterial((animTime < fadeStart) ? 0 : (animTime - fadeStart)/fadeDuration);
            }
        }
        /// <summary>
        /// At t = 0 the material shows the pure hit constants, and at t = 1 it shows the stored
        /// tint values.
        /// </summary>
        void UpdateMaterial(float t)
        {
            avatarMaterial.SetColor("_MainColor", Color.Lerp(MaterialColorCtrl.HIT_COLOR, mTintColor, t));
            avatarMaterial.SetFloat("_Intensity", Mathf.Lerp(HIT_INTENSITY, mTintIntensity, t));
            avatarMaterial.SetFloat("_Brightness", Mathf.Lerp(HIT_BRIGHTNESS, mTintBrightness, t));
        }
        /// <summary>
        /// Requiring fadeDuration &gt; 0 keeps SetDefaultTint from dividing by a zero fade length.
        /// </summary>
        bool IsColorAnimPlaying { get { return fadeDuration > 0 && animTime < totalDuration; } }


        /// <summary>
        /// This writes brightness directly and skips the blend, so the next UpdateMaterial call
        /// overwrites it.
        /// </summary>
        public void updateBrightness(float t)
        {
            avatarMaterial.SetFloat("_Brightness", t);
        }
        
    }
}
