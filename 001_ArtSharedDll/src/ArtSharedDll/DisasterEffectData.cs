/*
 * Drives a staged on-screen effect built from scene objects wired up in the inspector. Awake
 * disables the three animators and first03, records first01's starting local pose, and derives
 * alpha step sizes from two materials. The Set methods, also reachable from the context menu, show
 * or hide parts; for the first stage they also put first01 back to its recorded pose. Excute
 * starts a coroutine that turns on parts and animators according to timeState, toggles allObj,
 * waits effectTime seconds, then invokes onEffectComplete.
 */
using UnityEngine;
using System.Collections;

namespace ArtSharedDll
{
    public class DisasterEffectData : MonoBehaviour
    {
        public GameObject first00;//开始效果圆圈
        public Animator first00_animator;//开始效果圆圈动画
        public GameObject first00_effect;//开始效果圆圈光圈
        public GameObject first01;//开始效果小球
        public GameObject first01_1;//开始效果小球光圈
        public GameObject first01_effect;//开始效果小球路径
        public Animator first01_animator;//开始效果小球动画
        public GameObject first02;//开始效果中间光
        public Animator first02_animator;//开始效果中间光动画
        public GameObject first02_effect;//开始效果中间光效果
        public GameObject first03;//开始效果全屏底色
        public GameObject allObj;//需要隐藏更改的物体总箱子

        /// <summary>
        /// Seconds SequenceExcute waits after switching things on before it calls onEffectComplete;
        /// WaitForSeconds counts scaled game time.
        /// </summary>
        public float effectTime = 1.3333334f;

        /// <summary>
        /// Starting _TintColor alpha of first00 and first03, read in Awake, each with a step of one
        /// eightieth of it. For example, an alpha of 0.8 gives 0.01, so 80 steps cover the whole
        /// range; first03's step is meant to count up rather than down.
        /// </summary>
        public float first00Alpha;
        public float first00DecreaseAlpha;

        public float first03Alpha;
        public float first03IncreaseAlpha;

        /// <summary>
        /// Pose captured in Awake so SetFirstActive can undo any movement of first01 made since.
        /// </summary>
        Vector3 first01_localPosition;
        Quaternion first01_localRotation;
        Vector3 first01_localScale;

        /// <summary>
        /// Invoked by each SequenceExcute run once its wait is over; if it is left null, the
        /// sequence simply ends.
        /// </summary>
        public delegate void OnEffectComplete();
        public OnEffectComplete onEffectComplete; 

        public enum PlayTimeState
        {
            first,//可以开始渡劫
            center,//渡劫中间段
            lastFirst,//第倒数第二次
            last,//最后一次
        }

        /// <summary>
        /// Picks which parts SequenceExcute turns on. It is read when the coroutine starts and
        /// again after the wait, so a change during the wait decides the last-stage step.
        /// </summary>
        public PlayTimeState timeState = PlayTimeState.center;

        /// <summary>
        /// Animators start disabled so nothing plays until SequenceExcute enables them. The pose
        /// and alpha reads need first01, first00 and first03 assigned, and first00 and first03 need
        /// renderers.
        /// </summary>
        void Awake()
        {
            first00_animator.enabled = false;
            first01_animator.enabled = false;
            first02_animator.enabled = false;
            first03.SetActive(false);
            first01_localPosition = first01.transform.localPosition;
            first01_localRotation = first01.transform.localRotation;
            first01_localScale = first01.transform.localScale;

            LogWrapper.LogInfo(first01_localPosition);
            first00Alpha = first00.renderer.material.GetColor("_TintColor").a;
            first00DecreaseAlpha = first00Alpha / 80;
            first03Alpha = first03.renderer.material.GetColor("_TintColor").a;
            first03IncreaseAlpha = first03Alpha / 80;
        }

        /// <summary>
        /// Each flag shows or hides its object; isShow00 also covers first00_effect. The ball
        /// animator is then turned off and first01 is restored to the pose recorded in Awake, so
        /// this depends on Awake having run first.
        /// </summary>
        public void SetFirstActive(bool isShow00,bool isShow01,bool isShow02)
        {
            first00.SetActive(isShow00);
            first00_effect.SetActive(isShow00);        
            first01.SetActive(isShow01);
            first02.SetActive(isShow02);

            first01_animator.enabled = false;
            first01.transform.localPosition = first01_localPosition;
            LogWrapper.LogInfo(first01_localPosition);
            first01.transform.localRotation = first01_localRotation;
            first01.transform.localScale = first01_localScale;
            first01_1.SetActive(false);
        }

        /// <summary>
        /// Hides first01 and first02 together with their effect objects, leaving first00 and
        /// first03 as they are.
        /// </summary>
        public void SetAllActive() 
        {
            first01.SetActive(false);
            first01_effect.SetActive(false);
            first02.SetActive(false);
            first02_effect.SetActive(false);
        
        }

        public void SetLastActive() 
        {
            first02.SetActive(false);//第二次功德出现
            first02_effect.SetActive(false);//第二次功德出现动画
        }

        public void SetLastFirstActive()
        {
            first02.SetActive(false);//第二次功德出现
            first02_effect.SetActive(false);//第二次功德出现动画
        }

        /// <summary>
        /// The first stage leaves first00 hidden and shows first01 and first02, with first01 reset
        /// to its starting pose.
        /// </summary>
        [ContextMenu("设置第一次")]
        public void SetFirst() 
        {
            LogWrapper.LogInfo("设置第一次开始");
            SetFirstActive(false, true, true);
            LogWrapper.LogInfo("设置第一次结束");
        }

        [ContextMenu("设置全部渡劫完成")]
        public void SetAll() 
        {
            SetAllActive();
        }

        [ContextMenu("设置最后一次")]
        public void SetLastFirst()
        {
            SetLastActive();
        }

        [ContextMenu("执行特效")]
        public void Excute() 
        {
            StartCoroutine(SequenceExcute());
        }

        /// <summary>
        /// Each branch sets visibility and animator switches for its stage. The first stage turns
        /// on first00_effect but not first00 or its animator. lastFirst and last hide first03 and
        /// first02_effect, and last also hides first02 and disables its animator.
        /// </summary>
        IEnumerator SequenceExcute() 
        {
            switch(timeState)
            {
                case PlayTimeState.first:
                first00_effect.SetActive(true);
                first01_1.SetActive(true);
                first01_animator.enabled = true;
                first02_animator.enabled = true;
                first03.SetActive(true);
                break;
                #region state == center
                case PlayTimeState.center:
                first00.SetActive(true);
                first00_effect.SetActive(true);
                first01_1.SetActive(true);
                first00_animator.enabled = true;
                first01_animator.enabled = true;
                first02_animator.enabled = true;
                first03.SetActive(true);
                break;
                #endregion
                #region state == lastFirst
                case PlayTimeState.lastFirst:
                first00.SetActive(true);
                first00_effect.SetActive(true);
                first01_1.SetActive(true);
                first00_animator.enabled = true;
                first01_animator.enabled = true;
                first02_animator.enabled = true;
                first02_effect.SetActive(false);
                first03.SetActive(false);
                break;
                #endregion

                #region state == last
                case PlayTimeState.last:
                first00.SetActive(true);
                first00_effect.SetActive(true);
                first01.SetActive(true);
                first01_1.SetActive(true);
                first02.SetActive(false);
                first00_animator.enabled = true;
                first01_animator.enabled = true;
                first02_animator.enabled = false;
                first02_effect.SetActive(false);
                first03.SetActive(false);
                break;
                #endregion
            }
            //强制启发animator.
            allObj.SetActive(false);
            // The off-and-on toggle of allObj happens within one frame, so it is never visible,
            // but any Animators beneath it go through disable and enable again.
            allObj.SetActive(true);
            yield return new WaitForSeconds(effectTime);
            // Only the last stage hides the ball's path effect after the wait.
            if (PlayTimeState.last == timeState)
                first01_effect.SetActive(false);
            if (null != onEffectComplete)
            {
                onEffectComplete();
            }
        }

        /// <summary>
        /// Logs an error for each of first01, first02, first03 and allObj that is unassigned or
        /// destroyed, since Unity's null comparison covers both; it only reports and changes
        /// nothing.
        /// </summary>
        public void CheckNullReference()
        {
            if (null == first01)
                LogWrapper.LogError("first01 is null");
            if (null == first02)
                LogWrapper.LogError("first02 is null");
            if (null == first03)
                LogWrapper.LogError("first03 is null");
            if (null == allObj)
                LogWrapper.LogError("allObj is null");

        }
    }
}
