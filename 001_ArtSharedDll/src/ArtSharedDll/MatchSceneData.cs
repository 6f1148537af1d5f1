/*
 * Scene component for a match that holds its own lightmaps, spawn anchors, tint values and
 * per-stage data, animations and sounds. ActivateLightmapSetting(true) saves the current global
 * lightmaps and mode and installs this scene's; false puts the saved ones back, so the true call
 * must come first. PlaySceneAnimation runs one stage's timed play list as a coroutine the caller
 * can wait on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityExtension;

namespace ArtSharedDll
{
    public class MatchSceneData : MonoBehaviour
    {
    	public List<LightmapTexturePair> lightmapTextures;
    	public LightmapsMode lightmapMode;

    	private LightmapData[] lastLightmaps = null;
    	private LightmapsMode lastLightmapMode;
        
        public Transform        leftAnchor;      //场景中红蓝方出生点位置
        public Transform        rightAnchor;

    	public Color TintColor = Color.red;
    	public float TintIntensity = 1f;
        public float TintBrightness = 1f;

        /// <summary>
        /// Three stages by default. The stage number passed to PlaySceneAnimation indexes
        /// stageAnimation directly, so a value outside its length throws.
        /// </summary>
        public StageData[] stageData = new StageData[3];

        public StageAnimation[] stageAnimation = new StageAnimation[3];

        public StageSound[] stageSound = new StageSound[0];

    	[ContextMenu("加载lightmap设置")]
    	void RestoreLightmapSetting()
    	{
    		LightmapSettings.lightmapsMode = lightmapMode;
    		List<LightmapData> lightmapDatas = new List<LightmapData>();
    		// Entry i of the list becomes lightmap index i; a null list installs an empty array.
    		for(int i = 0, imax = lightmapTextures != null ? lightmapTextures.Count : 0; i < imax; i++)
    		{
    			LightmapData data = new LightmapData();
    			data.lightmapNear = lightmapTextures[i].nearTex;
    			data.lightmapFar = lightmapTextures[i].farTex;
    			lightmapDatas.Add(data);
    		}
    		LightmapSettings.lightmaps = lightmapDatas.ToArray();
    	}

    	public void ActivateLightmapSetting(bool active)
    	{
    		if(active)
    		{
    			lastLightmapMode = LightmapSettings.lightmapsMode;
    			lastLightmaps = LightmapSettings.lightmaps;
    			RestoreLightmapSetting();
    		}
    		else
    		{
    			LightmapSettings.lightmapsMode = lastLightmapMode;
    			LightmapSettings.lightmaps = lastLightmaps;
    		}
    	}

        public Coroutine PlaySceneAnimation(int stage)
        {
            return StartCoroutine(PlaySceneAnimRoutine(stageAnimation[stage]));
        }

        /// <summary>
        /// Schedules each entry's Play through DelayAction at its time, then waits GetPlayDuration
        /// seconds so the returned coroutine ends with the stage; a null stage ends after one
        /// frame.
        /// </summary>
        private IEnumerator PlaySceneAnimRoutine(StageAnimation stageAnim)
        {
            if (stageAnim != null)
            {
                foreach (var playData in stageAnim.playList)
                {
                    this.DelayAction(playData.time, playData.Play);
                }

                yield return new WaitForSeconds(stageAnim.GetPlayDuration());
            }
            else
            {
                yield return null;
            }
        }

        public void StopAllSceneAnimation()
        {
            // Stops each non-null stage animation and skips null slots.
            for (int i=0; i<stageAnimation.Length; ++i)
            {
                if(stageAnimation[i] != null)
                {
                    stageAnimation[i].Stop();
                }
            }
        }
    }
}
