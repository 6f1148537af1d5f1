/*
 * Shows one ranking row: the name coloured by the main general's quality, the level, score and
 * rank, an effect on the current user's own row, and a pooled head icon that can report clicks.
 * The head item is spawned on the first SetData only, and its click handling is wired only if
 * onClickItemHeadHandler was set before that call, as MagicWeaponRankingContainer does.
 */
using UnityEngine;

public class MagicWeaponRankingItem : MonoBehaviour
{
    public UISprite bgSprite;
    public GameObject effect;
    public UISprite isMeBgSprite;
    public UILabel nameLabel;
    public UILabel lvLabel;
    public UILabel scoreLabel;
    public UISprite rankNumBgSprite;
    public UILabel rankingLabel;
    public UIPrefabPool headItemContainer;

    GeneralCardHeadItem headItem;
    MagicWeaponDuplicateRank curInfo;

    public delegate void OnClickItemHeadHandler(MagicWeaponDuplicateRank card);
    public OnClickItemHeadHandler onClickItemHeadHandler;

    public void SetData(MagicWeaponDuplicateRank info, long curUserId, UIGestureDirection.ShowDirection onShowDirectionHandler)
    {
        // Turned on only when the row belongs to curUserId, and turned off otherwise.
        NGUITools.SetActive(effect, curUserId == info.mUserId);
        curInfo = info;
        
        GeneralsTemplate mainGeneralTemplate = info.mMainGeneralTemplate;
        nameLabel.text = info.mUserName;
        nameLabel.color = CardUtil.GetGeneralCardTextColor(mainGeneralTemplate.mQua);
        lvLabel.text = "Lv." + info.mLevel;
        scoreLabel.text = info.mScore.ToString();
        rankingLabel.text = UIUtil.GetBitmapNumberWithPrefix(info.mRank, "x");
        // Ranks 1 to 3 get their own background and number sprites and a 22 font size; other ranks
        // leave these values as they were.
        if (info.mRank <= 3)
        {
            bgSprite.spriteName = CardUtil.GetItemBgSpriteName(info.mRank);
            rankNumBgSprite.spriteName = CardUtil.GetItemRankNumBgSpriteName(info.mRank);
            rankingLabel.fontSize = 22;
        }
        // Created once per item. The click reports the info from the latest SetData call.
        if (null == headItem)
        {
            headItem = headItemContainer.SetSpawnCount<GeneralCardHeadItem>();
            GameObject obj = headItem.gameObject;
            if (null != onClickItemHeadHandler)
            {
                NGUITools.AddWidgetCollider(obj);
                obj.AddComponent<UIDragScrollView>();
                // 加长按 
                obj.AddComponent<UIGestureDirection>().showDirectionHandler = onShowDirectionHandler;
                // The delegate reads the onClickItemHeadHandler field when clicked, not its value
                // at wiring time.
                UIEventListener.Get(obj).onClick = delegate(GameObject rego)
                    {
                        onClickItemHeadHandler(curInfo);
                    };
            }
        }

        // Runs on every call, so a reused item shows the new row's general and VIP level.
        headItem.SetData(mainGeneralTemplate.mStar, 
                         0, 
                         mainGeneralTemplate.mQua, 
                         mainGeneralTemplate.mHead, 
                         "UI/HeadIcon/", 
                         QualityType.general, 
                         false, 
                         false,
                         info.mVipLevel);
    }
}
