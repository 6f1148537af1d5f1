/*
 * Widget holder for the expedition levels window. It shows total and personal score, the current
 * duplicate's score progress, attempts left and a row of boss items. Boss items are created from a
 * prefab under fixed position anchors, and are rebuilt only when the number of levels changes.
 */
namespace Spark.Common
{
    using UnityEngine;
    using System;

    /// <summary>
    /// 宗门远征境界界面控件脚本
    /// </summary>
    public class FactionPveLevelsWnd : UIBasePane
    {
        public GameObject itemPrefab;
        public GameObject[] itemPosList;
        /// <summary>
        /// One entry per level of the current duplicate, in the same order as mLevels.
        /// </summary>
        FactionPveBossItem[] items;

        public UIButton btAddCount;
        public UIButton btReward;
        public UIButton btRank;

        public UILabel labelRemainCount;

        public UISlider sliderCurProgress;
        public UISprite sliderForeSprite;
        public UISprite sliderThumbSprite;
        public UIRichText richTxtCurProgress;

        public UILabel labelTotalScore;
        public UILabel labelPlayerScore;

        public UIBossLabelColorState colorStateFightCount;

        public UIPanel panelProgressEffect;
        /// <summary>
        /// Full height of the progress effect panel, used by the controllers' slider handler to
        /// work out the clip height.
        /// </summary>
        public int progressEffectPanelHeight = 198;

        /// <summary>
        /// Reuses the current items when the count matches; otherwise old ones are destroyed
        /// and new children are added. itemPosList needs at least count entries.
        /// </summary>
        private void CreateItems(int count)
        {
            if (items != null && items.Length == count)
            {
                return;
            }

            if (items != null)
            {
                for (int i = 0; i < items.Length; i++)
                {
                    if (items[i] != null)
                    {
                        NGUITools.Destroy(items[i].gameObject);
                    }
                }
            }

            items = new FactionPveBossItem[count];
            for (int i = 0; i < count; i++)
            {
                // Each item is parented under the anchor at the same index, so anchor order sets
                // on-screen order.
                GameObject go = NGUITools.AddChild(itemPosList[i], itemPrefab);
                items[i] = go.GetComponent<FactionPveBossItem>();
            }
        }
        public void SetPveBaseInfo(FactionDuplicate curPveInfo, int curScoreProgress, int totalScore,int playerScore)
        {
            labelTotalScore.text = totalScore.ToString();
            labelPlayerScore.text = playerScore.ToString();
            // Progress is capped at the needed score: 150 of 100 shows as 100/100 with the slider
            // at 1.
            if (curScoreProgress > curPveInfo.mNeedScore)
            {
                curScoreProgress = curPveInfo.mNeedScore;
            }
           
            float progress = (float)curScoreProgress / (float)curPveInfo.mNeedScore;
            sliderCurProgress.value = progress;
            richTxtCurProgress.text = string.Format("{0}/<font name='Arial' size='18' color='#8dc513'><effect style='outline' color='#000000' x='1' y='1'>{1}</effect></font>", curScoreProgress, curPveInfo.mNeedScore);
        }
        public void SetRemainCount(int count)
        {
            // The buy-attempts button and the warning colour appear only when no attempts remain.
            NGUITools.SetActive(btAddCount.gameObject, count <= 0);
            labelRemainCount.text = count.ToString();
            colorStateFightCount.SetData(count <= 0);
        }
        public void SetBossItems(FactionDuplicate curPveInfo, Action<FactionDuplicateLevelTemplate> onItemClick)
        {
            // Items are created or reused first, so the index i below always has a matching item.
            CreateItems(curPveInfo.mLevels.Count);
            for (int i = 0; i < curPveInfo.mLevels.Count; i++)
            {
                items[i].SetData(i, curPveInfo.mLevels[i], onItemClick);
            }
        }
    }
}
