/*
 * On Awake, adds one WorldParticleOffsetSetter to each child particle system, inactive ones
 * included, that simulates in world space and has its renderer enabled.
 */
using UnityEngine;
using UnityExtension;

namespace ArtSharedDll
{
    public class WorldParticleOnMirroredBoneFixer : MonoBehaviour
    {
        #region Methods
        void Awake()
        {
            var psList = GetComponentsInChildren<ParticleSystem>(true);
            for (int i = 0; i < psList.Length; i++)
            {
                if (psList[i].simulationSpace == ParticleSystemSimulationSpace.World &&
                    psList[i].renderer.enabled)
                {
                    psList[i].gameObject.AddComponentIfNotExist<WorldParticleOffsetSetter>();
                }
            }
        }
        #endregion
    }
}
