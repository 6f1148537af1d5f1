/*
 * Swaps a renderer's material for an instance of a configured effect material, and restores the
 * original material when the effect stops. A static map from renderer to the controller playing on
 * it makes each new effect stop the previous one on the same renderer. The constructor loads the
 * asset and prepares the copy, Play assigns the copy, and Stop restores the original and destroys
 * the copy. If construction fails, the target renderer is cleared, so Play and Stop do nothing and
 * Update reports finished.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityExtension;

namespace ArtSharedDll
{
	/// <summary>
    /// 材质类特效数据
    /// </summary>
    [Serializable]
    public class MaterialEffectInfo : EffectInfoBase
    {
        /// <summary>
        /// 材质
        /// </summary>
        [LabelName("材质特效资源")]    public MaterialFxAssetHolder resObj;
        [HideInInspector]    public string resPath;

        public MaterialEffectInfo() : base(EffectType.MaterialFx) { }
    }

    public class MaterialFxAssetHolder : ScriptableObject
    {
    	public Material material;
    }


    
    public class MaterialEffectController : EffectControllerBase
    {
        private MaterialEffectInfo mInfo;

        private MaterialFxAssetHolder mAsset;

        /// <summary>
        /// This map is shared by all instances and holds at most one active controller per
        /// renderer.
        /// </summary>
        static Dictionary<Renderer, MaterialEffectController> mPlayingFx = new Dictionary<Renderer, MaterialEffectController>();

        private Renderer mTargetRenderer;
        private Material mOrigMaterial;
        private Material mNewMaterial;

        public MaterialEffectController(MaterialEffectInfo info, Renderer targetRenderer)
            : base(info.maxDuration)
        {
            mInfo = info;
            mTargetRenderer = targetRenderer;
            mAsset = ResourceManagerHolder.Instance.GetResource(mInfo.resPath) as MaterialFxAssetHolder;

            if (mTargetRenderer == null) LogWrapper.LogError("material fx can't be created, because target renderer is null");
            else if (mAsset.material == null)
            {
                LogWrapper.LogError(mInfo.resPath + " 's material is null, fx can't be played");
                // Clearing the target turns Play and Stop into no-ops and makes Update return
                // true, which ends the effect.
                mTargetRenderer = null;
            }
            else
            {
                // Stop removes the older entry from the map, so the Add that follows cannot hit a
                // duplicate key.
                if(mPlayingFx.ContainsKey(mTargetRenderer)) mPlayingFx[mTargetRenderer].Stop();
                mPlayingFx.Add(mTargetRenderer, this);

                // The renderer's current material is kept so that Stop can put it back.
                mOrigMaterial = mTargetRenderer.material;
                mNewMaterial = UnityEngine.Object.Instantiate(mAsset.material) as Material;
                // The effect copy takes the original main texture, so the effect is drawn over the
                // same texture.
                mNewMaterial.mainTexture = mOrigMaterial.mainTexture;
            }
        }
        public override void Pause() { }
        public override void Play()
        {
            if (mTargetRenderer == null) return;
            mTargetRenderer.material = mNewMaterial;
        }
        public override void Resume() { }
        public override void Stop()
        {
            if (mTargetRenderer == null) return;
            mPlayingFx.Remove(mTargetRenderer);
            mTargetRenderer.material = mOrigMaterial;
			UnityEngine.Object.Destroy(mNewMaterial);
            // With the target cleared, a second Stop does nothing and Update returns true.
            mTargetRenderer = null;
        }
        public override bool Update(float dt)
        {
			if (mTargetRenderer == null) return true;
        	
            return UpdateTime(dt);
        }
	}
}
