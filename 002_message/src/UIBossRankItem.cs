/*
 * Draws one row of the boss rank list: the name coloured by the main general's quality, the level,
 * the total damage and a bitmap rank number. Ranks 1 to 3 get special background and rank sprites.
 * The current user's row shows its effect object, and the head icon is spawned from a pool once
 * and redrawn on every SetData call.
 */
using UnityEngine;

public class UIBossRankItem : MonoBehaviour {

    public UISprite bgSprite;
    public GameObject effect;
    public UILabel nameLabel;
    public UILabel lvLabel;
    public UILabel damageLabel;
    public UISprite rankNumBgSprite;

    public UILabel rankingLabel;

    public UIPrefabPool headItemContainer;
    private GeneralCardHeadItem headItem;
    private WorldBossRank curInfo;

    public delegate void OnClickItemHeadHandler(WorldBossRank card);
    public OnClickItemHeadHandler onClickItemHeadHandler;

    public void SetData(WorldBossRank info , long curUserId , UIGestureDirection.ShowDirection onShowDirectionHandler)
    {
        // The effect is shown only on the row whose user id matches curUserId.
        NGUITools.SetActive(this.effect, (curUserId == info.mUserId));
        this.curInfo = info;

        GeneralsTemplate temp = info.mMainGeneralTemplate;

        nameLabel.text = info.mUserName;
        nameLabel.color = CardUtil.GetGeneralCardTextColor(temp.mQua);

        damageLabel.text = info.mTotalDamage.ToString();
        lvLabel.text = "Lv." + info.mLevel;
        rankingLabel.text = UIUtil.GetBitmapNumberWithPrefix(info.mRank , "x");
        if(info.mRank <= 3)
        {
            bgSprite.spriteName = CardUtil.GetItemBgSpriteName(info.mRank);
            this.rankNumBgSprite.spriteName = CardUtil.GetItemRankNumBgSpriteName(info.mRank);
            // The top three rows also use font size 22 for the rank number.
            this.rankingLabel.fontSize = 22;
        }

        // The head item and its click wiring are made only the first time, so the handler must be
        // set before the first SetData; the click closure uses the info from the latest call.
        if (null == this.headItem)
        {
            headItem = headItemContainer.SetSpawnCount<GeneralCardHeadItem>();
            GameObject item = headItem.gameObject;
            if(this.onClickItemHeadHandler != null)
            {
                // The collider lets the head receive clicks, and UIDragScrollView keeps drags on
                // it scrolling the list.
                NGUITools.AddWidgetCollider(item);
                item.AddComponent<UIDragScrollView>();
                UIGestureDirection direction = item.AddComponent<UIGestureDirection>();
                direction.showDirectionHandler = onShowDirectionHandler;
                UIEventListener.Get(item).onClick = (rego) =>
                {
                    this.onClickItemHeadHandler(this.curInfo);
                };
            }
        }

        // Redrawn on every call, including the VIP level, even though the head object is created
        // only once.
        headItem.SetData(temp.mStar, 0, temp.mQua , temp.mHead, "UI/HeadIcon/", QualityType.general , false , false , info.mVipLevel);
    }
}
