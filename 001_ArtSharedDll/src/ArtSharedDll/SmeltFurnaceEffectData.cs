/*
 * Drives a furnace effect sequence on a MonoBehaviour. Awake finds the single Animation under the
 * object, starts "Idle" looping and hides the eight effect objects. PlayEffect starts a coroutine:
 * after the card flight time it shows the flying effects of the selected card slots, then waits
 * for the longest selected flight. It then turns on the three flame effects in turn, plays
 * "Donghua" and holds it, and finally returns to looping Idle with every effect hidden. StopEffect
 * stops that coroutine by name and restores the same idle state. Slots 0 to 4 map to flying
 * effects 03, 02, 01, 04 and 05, both in the sequence and in FeiEffectTime.
 */
namespace ArtSharedDll
{
    using System.Collections.Generic;
    using System.Collections;
    using UnityEngine;

    public class SmeltFurnaceEffectData : MonoBehaviour
    {
        #region 特效Prefab引用
        /// <summary>
        /// 普通特效1
        /// </summary>
        public GameObject ronglu_feixing_01;
        /// <summary>
        /// 普通特效2
        /// </summary>
        public GameObject ronglu_feixing_02;
        /// <summary>
        /// 普通特效3
        /// </summary>
        public GameObject ronglu_feixing_03;
        /// <summary>
        /// 普通特效4
        /// </summary>
        public GameObject ronglu_feixing_04;
        /// <summary>
        /// 普通特效5
        /// </summary>
        public GameObject ronglu_feixing_05;
        /// <summary>
        /// 火光 红颜色特效
        /// </summary>
        public GameObject ronglu_kaiqi_01;
        /// <summary>
        /// 火光 蓝颜色特效
        /// </summary>
        public GameObject ronglu_kaiqi_02;
        /// <summary>
        /// 火光 金颜色特效
        /// </summary>
        public GameObject ronglu_kaiqi_03;
        #endregion

        #region 关闭/打开炉盖  播放特效的相关参数
        /// <summary>
        /// 特殊炉的动画控制器
        /// </summary>
        private Animation anim;
        /// <summary>
        /// 玩家抽取的一张卡牌飞到炉子的时间
        /// </summary>
        public float time_card = 0.33f;
        /// <summary>
        /// 墙壁起飞特效所用的时间
        /// </summary>
        public float time_fx_01 = 0.36666667f;
        /// <summary>
        /// 墙壁起飞特效所用的时间
        /// </summary>
        public float time_fx_02 = 0.71666664f;

        /// <summary>
        /// 墙壁起飞特效所用的时间
        /// </summary>
        public float time_fx_03 = 0.51666665f;
        /// <summary>
        /// 墙壁起飞特效所用的时间
        /// </summary>
        public float time_fx_04 = 0.73333335f;
        /// <summary>
        /// 墙壁起飞特效所用的时间
        /// </summary>
        public float time_fx_05 = 0.41666666f;

        /// <summary>
        /// 炉子关闭（火光特效）所用的时间
        /// </summary>
        public float time_kq_01 = 110f / 100f;
        /// <summary>
        /// 炉子关闭（火光特效）所用的时间
        /// </summary>
        public float time_kq_02 = 230f / 100f;
        /// <summary>
        /// 炉子关闭（火光特效）所用的时间
        /// </summary>
        public float time_kq_03 = 3.08f;
        #endregion

        /// <summary>
        /// 卡牌的张数
        /// </summary>
        public bool[] numberOfCard = new bool[5];

        /// <summary>
        /// 初始化动画并隐藏所有特效
        /// </summary>
        private void Awake()
        {
            // Inactive children are searched too. With more than one Animation the error is logged
            // and anim stays null. Anim is also null when none is found, which triggers the error
            // below.
            Animation[] anims = base.gameObject.GetComponentsInChildren<Animation>(true);
            if (anims.Length > 1)
            {
                LogWrapper.LogError("炼化炉的动画组件超过一个");
            }
            else if (anims.Length == 1)
                anim = anims[0];

            if (anim != null)
            {
                // The animation object is activated first so that Play has an active object to run
                // on.
                if (!anim.gameObject.activeInHierarchy) anim.gameObject.SetActive(true);
                anim.Play("Idle");
                anim.wrapMode = WrapMode.Loop;
            }
            else
            {
                LogWrapper.LogError("找不到炼化炉的动画组件");
            }

            // Awake dereferences all eight effect references, so each must be assigned in the
            // inspector. CheckNullReference logs which ones are missing.
            ronglu_feixing_01.SetActive(false);
            ronglu_feixing_02.SetActive(false);
            ronglu_feixing_03.SetActive(false);
            ronglu_feixing_04.SetActive(false);
            ronglu_feixing_05.SetActive(false);

            ronglu_kaiqi_01.SetActive(false);
            ronglu_kaiqi_02.SetActive(false);
            ronglu_kaiqi_03.SetActive(false);
        }

        /// <summary>
        /// Inspector menu entry that plays the sequence with the numberOfCard array set on the
        /// component.
        /// </summary>
        [ContextMenu("执行特效")]
        private void Excute()
        {
            PlayEffect(numberOfCard);
        }

        /// <summary>
        /// 播放炉子特效
        /// </summary>
        /// <param name="numberOfCard">各卡牌位置是否播放起飞特效</param>
        public void PlayEffect(bool[] numberOfCard)
        {
            // The coroutine is started by its name so that StopCoroutine with the same string can
            // end it. Calling PlayEffect again while a sequence runs starts a second one alongside
            // it.
            StartCoroutine("SequenceExicute", numberOfCard);
        }

        [ContextMenu("停止特效")]
        /// <summary>
        /// 停止炉子的特效
        /// </summary>
        public void StopEffect()
        {
            // This relies on anim having been found in Awake, and it hides the effects the same
            // way as the end of the sequence.
            StopCoroutine("SequenceExicute");
            anim.Play("Idle");
            anim.wrapMode = WrapMode.Loop;
            ronglu_feixing_01.SetActive(false);
            ronglu_feixing_02.SetActive(false);
            ronglu_feixing_03.SetActive(false);
            ronglu_feixing_04.SetActive(false);
            ronglu_feixing_05.SetActive(false);

            ronglu_kaiqi_01.SetActive(false);
            ronglu_kaiqi_02.SetActive(false);
            ronglu_kaiqi_03.SetActive(false);
        }

        /// <summary>
        /// 获取卡牌墙壁起飞的时间差
        /// </summary>
        /// <param name="numberOfCard">卡牌张数</param>
        /// <returns>选中卡牌中最长的起飞时间</returns>
        public float FeiEffectTime(bool[] numberOfCard)
        {
            // The slot-to-time mapping matches the effects SequenceExicute shows. The array needs
            // at least five elements. Example: [true, false, true, false, false] collects 0.5167
            // and 0.3667 and returns 0.5167. With no slot selected, Mathf.Max gets an empty array
            // and returns 0.
            List<float> time = new List<float>();
            if (numberOfCard[0]) time.Add(time_fx_03);
            if (numberOfCard[1]) time.Add(time_fx_02);
            if (numberOfCard[2]) time.Add(time_fx_01);
            if (numberOfCard[3]) time.Add(time_fx_04);
            if (numberOfCard[4]) time.Add(time_fx_05);
            float[] timeArr = time.ToArray();

            return Mathf.Max(timeArr);
        }

        private IEnumerator SequenceExicute(bool[] numberOfCard)
        {
            // With the defaults and every slot selected, the timeline is: flying effects at 0.33
            // s, flame 1 at 1.06 s, flame 2 at 2.16 s, flame 3 at 4.11 s, Donghua at 4.46 s and
            // the reset to Idle at 7.19 s.
            yield return new WaitForSeconds(time_card);
            ronglu_feixing_03.SetActive(numberOfCard[0]);
            ronglu_feixing_02.SetActive(numberOfCard[1]);
            ronglu_feixing_01.SetActive(numberOfCard[2]);
            ronglu_feixing_04.SetActive(numberOfCard[3]);
            ronglu_feixing_05.SetActive(numberOfCard[4]);
            float cardAheadTime = FeiEffectTime(numberOfCard);
            yield return new WaitForSeconds(cardAheadTime);
            ronglu_kaiqi_01.SetActive(true);
            yield return new WaitForSeconds(time_kq_01);
            ronglu_kaiqi_02.SetActive(true);
            // The wait is shortened by 0.35 s so flame 3 starts 0.35 s before Donghua. The gap
            // from flame 2 to Donghua is still time_kq_02.
            yield return new WaitForSeconds(time_kq_02 - 0.35f);
            ronglu_kaiqi_03.SetActive(true);
            yield return new WaitForSeconds(0.35f);
            anim.Play("Donghua");
            // ClampForever holds Donghua on its last frame until Idle is played again.
            anim.wrapMode = WrapMode.ClampForever;
            // The 0.35 s spent before Donghua is subtracted, so the time from flame 3 to the reset
            // equals time_kq_03.
            yield return new WaitForSeconds(time_kq_03 - 0.35f);
            anim.Play("Idle");
            anim.wrapMode = WrapMode.Loop;
            ronglu_feixing_01.SetActive(false);
            ronglu_feixing_02.SetActive(false);
            ronglu_feixing_03.SetActive(false);
            ronglu_feixing_04.SetActive(false);
            ronglu_feixing_05.SetActive(false);

            ronglu_kaiqi_01.SetActive(false);
            ronglu_kaiqi_02.SetActive(false);
            ronglu_kaiqi_03.SetActive(false);
        }

        /// <summary>
        /// 检验空引用
        /// </summary>
        public void CheckNullReference()
        {
            if (null == ronglu_feixing_01) LogWrapper.LogError("ronglu_feixing_01 is null");
            if (null == ronglu_feixing_02) LogWrapper.LogError("ronglu_feixing_02 is null");
            if (null == ronglu_feixing_03) LogWrapper.LogError("ronglu_feixing_03 is null");
            if (null == ronglu_feixing_04) LogWrapper.LogError("ronglu_feixing_04 is null");
            if (null == ronglu_feixing_05) LogWrapper.LogError("ronglu_feixing_05 is null");
            if (null == ronglu_kaiqi_01) LogWrapper.LogError("ronglu_kaiqi_01 is null");
            if (null == ronglu_kaiqi_02) LogWrapper.LogError("ronglu_kaiqi_02 is null");
            if (null == ronglu_kaiqi_03) LogWrapper.LogError("ronglu_kaiqi_03 is null");
        }
        /// <summary>
        /// 销毁
        /// </summary>
        public void DestroyAllEffect()
        {
            // Destroys the effect objects themselves. Their fields then point at destroyed
            // objects, so later StopEffect or sequence calls have nothing valid to toggle.
            GameObject.Destroy(ronglu_feixing_01);
            GameObject.Destroy(ronglu_feixing_02);
            GameObject.Destroy(ronglu_feixing_03);
            GameObject.Destroy(ronglu_feixing_04);
            GameObject.Destroy(ronglu_feixing_05);

            GameObject.Destroy(ronglu_kaiqi_01);
            GameObject.Destroy(ronglu_kaiqi_02);
            GameObject.Destroy(ronglu_kaiqi_03);
        }
    }
}
