/*
 * Restarts a child effect object at random intervals. Start validates the target and draws a first
 * interval between _min and _max. Update accumulates frame time and, once the interval passes,
 * toggles the object off and on and draws a new interval.
 */
using UnityEngine;
using UnityExtension;
namespace ArtSharedDll
{
    /// <summary>
    /// 随机某个时间段，在该时间段后，重启特效的active，从而达到特效
    /// 循环并且时间间隔随机
    /// </summary>
    public class RandomPeriodLoopActive : MonoBehaviour
    {
        [LabelName("特效子节点对象")] public GameObject _fx;
        [MinMaxRange(0f, 100f, 0f, 1e6f, "周期上限")] public float _max = 10;
        [MinMaxRange(0f, 100f, 0f, 1e6f, "周期下限")] public float _min = 3;

        private float mTime = 0;
        private float mDuration = 0;

        private bool mInit = false;

        void Start()
        {
            // A missing target, or one that is this object itself, leaves the loop disabled;
            // deactivating its own object would stop this Update.
            if (_fx == null || _fx == gameObject)
            {
                LogWrapper.LogError(string.Format("{0}特效子节点设置不正确，无法设置循环启用",name));
                mInit = false;
                return;
            }

            mTime = 0;
            mDuration = Random.Range(_min, _max);
            mInit = true;
        }

        void Update()
        {
            if (!mInit) return;
            mTime += Time.deltaTime;
            if (mTime >= mDuration)
            {
                mDuration = Random.Range(_min, _max);
                mTime = 0;
                // Toggling off then on in one frame runs the child's disable and enable,
                // restarting the effect.
                _fx.SetActive(false);
                _fx.SetActive(true);
            }
        }


    }
}
