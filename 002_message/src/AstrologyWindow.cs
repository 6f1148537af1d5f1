/*
 * Drives the star-reading panel: SetData renders the counts, the star-stone progress slider, the
 * target cards and either the pick layout or the face-down layout with the matching refresh
 * controls, while the two coroutines play timed effects and then call the caller's refresh and
 * unlock delegates. The target list given to SetData is kept and later read by AllTargetActive, so
 * SetData has to run before PlayAstrologyStarPic. Dispose detaches the same click delegate that
 * SetData hands to each pick card.
 */
using System.Collections.Generic;
using Spark;
using UnityEngine;
using System.Collections;

public class AstrologyWindow : UIBasePane
{
    /// <summary>
    /// Star-stone count at which the slider reaches its end; 65 stones gives a value of 0.5.
    /// </summary>
    public const int MAX_REWARD_STARSTONE = 130;
    public UIRichText astrologyCountRt;
    public UILabel refreshResultLabel;
    public UILabel starStoneCountLabel;
    public UISlider slider;
    public UIPanel effectPanel;
    public GameObject thumbSprite;
    public UIButton ruleBtn;
    public UIButton rewardBtn;
    public GameObject rewardRedPointObj;

    /// <summary>
    /// Target list from the most recent SetData call, read by AllTargetActive after a pick
    /// animation.
    /// </summary>
    List<TargetAstrology> mTtargetAstrologys;
    public TargetAstrologyItem[] targetItems;
    public SelectAstrologyItem[] selectItems;
    public GameObject[] effectWenObj;

    public UIRichText activeStarPicRT;

    public UIButton astrologyBtn;
    public GameObject astrologyEffectObj;

    public UIButton startRefreshBtn;

    public GameObject freeRefreshObj;
    public UIButton freeRefreshBtn;

    public GameObject consumeRefreshObj;
    public UIButton refReshBtn;
    public UISprite consumeSprite;
    public UILabel consumeLabel;
    public UIRichText consumeRefreshRT;

    public GameObject starStoneGuangObj;
    public TweenPosition tweenStarStoneGuang;
    public Transform tweenTo;

    public TargetEffectFei targetEffectFei;

    /// <summary>
    /// targetAstrologys must hold at least targetItems.Length entries, and a non-empty
    /// selectAstrologys and effectWenObj must cover every selectItems slot, since each is indexed
    /// by the same loop counter.
    /// </summary>
    public void SetData(
        List<TargetAstrology> targetAstrologys,
        List<SelectAstrology> selectAstrologys,
        int starCount,
        bool haveCanReceived,
        int remainCallCount,
        int oneDayCallCount,
        int activeStarCount,
        int remainRefreshCount,
        int astrologyItemCount,
        int userMoneyCount,
        int refreshNeedGold,
        SelectAstrologyItem.OnClickSelectedStarPic onClickSelectedStarPic)
    {

        // With no calls left the remaining count is red and only the '/total' part keeps the
        // normal color, so 0 of 5 shows a red 0 then /5; otherwise 3 of 5 is a single run in one
        // color.
        astrologyCountRt.text =string.Format(LanguageMgr.languageData.Astrology_AstrologyCount,
          remainCallCount<=0? " <font name='Arial' size='20' color='#ff0000'><effect style='shadow' color='#251a10bf' x='1' y='1'><gradient topColor='#ffffff' bottomColor='#ffffff'>" + remainCallCount.ToString() + "</gradient></effect></font><font name='Arial' size='20' color='#ffce37'><effect style='shadow' color='#251a10bf' x='1' y='1'><gradient topColor='#ffffff' bottomColor='#ffffff'>/" + oneDayCallCount.ToString() + "</gradient></effect></font>"
            : " <font name='Arial' size='20' color='#ffce37'><effect style='shadow' color='#251a10bf' x='1' y='1'><gradient topColor='#ffffff' bottomColor='#ffffff'>" + remainCallCount.ToString() + "/" + oneDayCallCount.ToString() + "</gradient></effect></font>" ,
          " <img name='zhanxing' basewidth = '0'></img><font name='Arial' size='20' color='#ffce37'><effect style='shadow' color='#251a10bf' x='1' y='1'><gradient topColor='#ffffff' bottomColor='#ffffff'>1</gradient></effect></font>");

        // The first argument is a fixed 4; the second is the caller's active star count.
        activeStarPicRT.text =string.Format(LanguageMgr.languageData.Astrology_ActiveStarPicRT,
          " <font name='Arial' size='20' color='#ffdcc2'>4<effect style='shadow' color='#251a10bf' x='1' y='1'></effect></font> ",
          " <img name='zhanxing' basewidth = '0'></img><font name='Arial' size='20' color='#ffdcc2'>"+activeStarCount.ToString()+"<effect style='shadow' color='#251a10bf' x='1' y='1'></effect></font> ");


        starStoneCountLabel.text = starCount.ToString();

        // Casting both sides to float keeps the division fractional; integer division would give 0
        // for any count below 130.
        slider.value = (float)(starCount) /(float)MAX_REWARD_STARSTONE;
        // The slider thumb is hidden at zero stones.
        NGUITools.SetActive(thumbSprite, 0!=starCount);
        NGUITools.SetActive(rewardRedPointObj, haveCanReceived);

        mTtargetAstrologys = targetAstrologys;

        for (int i = 0; i < targetItems.Length;i++ )
        {
            targetItems[i].SetData(targetAstrologys[i]);
        }


        // A non-empty selection list means pick mode; null or empty means the face-down layout in
        // the else branch.
        if (selectAstrologys != null && selectAstrologys.Count > 0)
        {
            // Every color effect is cleared first so that SetData below lights only those of
            // selectable cards.
            for(int i=0; i<selectItems.Length; i++)
            {
                selectItems[i].effect.Init();
            }

            for (int i = 0; i < selectItems.Length; i++)
            {
                NGUITools.SetActive(selectItems[i].gameObject, true);
                selectItems[i].SetData(selectAstrologys[i], i, onClickSelectedStarPic);
                NGUITools.SetActive(effectWenObj[i], selectAstrologys[i].mCanSelect);   //挑选的时候显示选择框特效
            }
            NGUITools.SetActive(refreshResultLabel.gameObject, true);
            // While any card is still selectable, refreshing is shown but disabled and the label
            // prompts the player to pick.
            if (SelectAstrologysHaveCanSelect(selectAstrologys))    //挑选的时候1刷新2 显示 未选 3 禁用刷新
            {
                NGUITools.SetActive(startRefreshBtn.gameObject, true);
                NGUITools.SetActive(freeRefreshObj, false);
                NGUITools.SetActive(consumeRefreshObj, false);
                startRefreshBtn.isEnabled = false;
                refreshResultLabel.text = LanguageMgr.languageData.Astrology_clickSelect;
            }
            else
            {

                refreshResultLabel.text = LanguageMgr.languageData.Astrology_RefreshResultLabel;
                // With no free refreshes left, the paid panel shows one refresh item as the cost
                // when the player owns any, otherwise the gold cost.
                if (remainRefreshCount <= 0)
                {
                    NGUITools.SetActive(startRefreshBtn.gameObject, false);
                    NGUITools.SetActive(freeRefreshObj, false);
                    NGUITools.SetActive(consumeRefreshObj, true);

                    if (astrologyItemCount > 0)
                    {
                        consumeSprite.spriteName = "zhanxingfu";
                        consumeLabel.text = "1";
                    }
                    else
                    {
                        consumeSprite.spriteName = "cash";
                        consumeLabel.text = refreshNeedGold.ToString();
                    }
                    // Resizes the sprite to the native size of whichever icon was just chosen.
                    consumeSprite.MakePixelPerfect();
                    // The owned item count turns red at zero or below, and the gold price turns
                    // red when the player's money is below it.
                    consumeRefreshRT.text =string.Format(LanguageMgr.languageData.Astrology_ConsumeRefreshRt,
                      "<img name='zhanxingfu' basewidth = '0'></img><font name='UI/Font/FZY3JW' size='16' color='#ffce37'>",
                      "</font>", astrologyItemCount <= 0 ? 
                      " <font name='UI/Font/FZY3JW' size='16' color='#ff0000'>" + astrologyItemCount.ToString() + "</font>"
                      : " <font name='UI/Font/FZY3JW' size='16' color='#ffce37'>" + astrologyItemCount.ToString() + "</font>",
                      userMoneyCount < refreshNeedGold ? "<img name='cash' basewidth = '0'></img><font name='UI/Font/FZY3JW' size='16' color='#ff0000'>" + refreshNeedGold.ToString() + "</font>"
                          : "<img name='cash' basewidth = '0'></img><font name='UI/Font/FZY3JW' size='16' color='#ffce37'>" + refreshNeedGold.ToString() + "</font>");
                }
                else
                {
                    // Free refreshes remain, so only the free refresh control is shown.
                    NGUITools.SetActive(startRefreshBtn.gameObject, false);
                    NGUITools.SetActive(freeRefreshObj, true);
                    NGUITools.SetActive(consumeRefreshObj, false);
                }
            }
            

        }
        else   //显示为翻牌的时候
        {
            for (int i = 0; i < effectWenObj.Length; i++)
            {
                NGUITools.SetActive(effectWenObj[i], true);   //不在选择状态
            }
            for (int i = 0; i < selectItems.Length; i++)
            {
                NGUITools.SetActive(selectItems[i].gameObject, false);
            }

            NGUITools.SetActive(startRefreshBtn.gameObject, true);
            NGUITools.SetActive(freeRefreshObj, false);
            NGUITools.SetActive(consumeRefreshObj, false);
            startRefreshBtn.isEnabled = false;
            NGUITools.SetActive(refreshResultLabel.gameObject, false);
        }
        // The reading button needs a remaining call and no pending pick; a null selection list
        // makes the helper return false, so then only the call count matters.
        astrologyBtn.isEnabled = remainCallCount>0&&!SelectAstrologysHaveCanSelect(selectAstrologys);
    }

    /// <summary>
    /// Returns true at the first selectable entry; null or empty lists give false.
    /// </summary>
    bool SelectAstrologysHaveCanSelect(List<SelectAstrology> selectAstrologys)
    {
        if (selectAstrologys == null)
        {
            return false;
        }
        for (int i = 0; i < selectAstrologys.Count; i++)
        {
            if (selectAstrologys[i].mCanSelect)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Moves the glow in world space from its own spot to tweenTo, waits 1.2 seconds, hides it and
    /// puts the tween object back at the glow's local position for the next run, then refreshes the
    /// view before unlocking the UI.
    /// </summary>
    public IEnumerator PlayStarStone(UIVoidDelegate unlockUI, UIVoidDelegate trueFreshView)
    {
      NGUITools.SetActive(starStoneGuangObj, true);
      NGUITools.SetActive(tweenStarStoneGuang.gameObject, true);
      tweenStarStoneGuang.from = starStoneGuangObj.transform.position;
      tweenStarStoneGuang.to = tweenTo.position;
      tweenStarStoneGuang.worldSpace = true;
      tweenStarStoneGuang.ResetToBeginning();
      tweenStarStoneGuang.PlayForward();
      yield return new WaitForSeconds(1.2F);

      NGUITools.SetActive(starStoneGuangObj, false);
      tweenStarStoneGuang.transform.localPosition = starStoneGuangObj.transform.localPosition;
      NGUITools.SetActive(tweenStarStoneGuang.gameObject, false);
      trueFreshView();
      unlockUI();
    }

    /// <summary>
    /// Exactly three active stars refresh through falseFreshView, any other count through
    /// trueFreshView. After half a second, if every stored target is active, the target cards are
    /// hidden and the fly effect takes over the final refresh and unlock; otherwise both happen
    /// here at once.
    /// </summary>
    public IEnumerator PlayAstrologyStarPic(int id, int index, int activeCount, UIVoidDelegate unlockUI, UIVoidDelegate trueFreshView, UIVoidDelegate falseFreshView)
    {
      for (int i = 0; i < selectItems.Length; i++)
      {
        selectItems[i].effect.Init();
      }

      if (activeCount == 3)
      {
        falseFreshView();// 统一刷新
      }
      else
      {
        trueFreshView();// 统一刷新
      }
      
      yield return new WaitForSeconds(0.5F);
      if (AllTargetActive())
      {
        for (int i = 0; i < targetItems.Length; i++)
        {
          targetItems[i].SetActiveFalse();
        }
        StartCoroutine(targetEffectFei.PlayEffect(unlockUI, trueFreshView));
      }
      else
      {
        trueFreshView();// 统一刷新
        unlockUI();
      }
    }

    /// <summary>
    /// Linear search of the target cards by target id; null when none matches.
    /// </summary>
    Transform TargetTrasnfrom(int id)
    {
      for (int i = 0; i < targetItems.Length; i++)
      {
        if (id == targetItems[i].Target.mId)
        {
          return targetItems[i].transform;
        }
      }
      return null;
    }


    /// <summary>
    /// True only when every stored target has mHasActivity set; an empty list also gives true.
    /// </summary>
    bool AllTargetActive()
    {
      for (int i = 0; i < mTtargetAstrologys.Count; i++)
      {
        if (!mTtargetAstrologys[i].mHasActivity)
        {
          return false;
        }
      }
      return true;
    }

    /// <summary>
    /// Pass the same delegate given to SetData so each card can remove it.
    /// </summary>
    public void Dispose(SelectAstrologyItem.OnClickSelectedStarPic onClickSelectedStarPic)
    {
        for (int i = 0; i < selectItems.Length;i++ )
        {
            selectItems[i].Dispose(onClickSelectedStarPic);
        }
    }
}
