using UnityEngine;

/// <summary>
/// Draws one ranking row: player name coloured by the main general's quality, level, floor, bitmap
/// rank and a highlight effect on the viewer's own row. The head icon is spawned once and reused
/// across SetData calls.
/// </summary>
public class TowerRankingItem : MonoBehaviour {
    public UISprite bgSprite;
    public GameObject effect;
    public UILabel nameLabel;
    public UILabel lvLabel;
    public UILabel floorLabel;
    public UISprite rankNumBgSprite;
    public UILabel rankingLabel;
    public UIPrefabPool headItemContainer;

    GeneralCardHeadItem headItem;
    TowerFloorRank curInfo;

    public delegate void OnClickItemHeadHandler(TowerFloorRank card);
    public OnClickItemHeadHandler onClickItemHeadHandler;

    public void SetData(TowerFloorRank info, long curUserId, UIGestureDirection.ShowDirection onShowDirectionHandler)
    {
        curInfo = info;
        // The effect shows only on the row whose user id matches the viewer's.
        NGUITools.SetActive(effect, curUserId == info.mUserId);
        GeneralsTemplate card = info.mMainGeneralTemplate;
        nameLabel.text = info.mUserName;
        nameLabel.color = CardUtil.GetGeneralCardTextColor(card.mQua);
        lvLabel.text = "Lv." + info.mLevel;
        floorLabel.text = info.mFloor.ToString();
        rankingLabel.text = UIUtil.GetBitmapNumberWithPrefix(info.mRank, "x");

        // Ranks 1 to 3 take rank-specific background and number sprites and a 22-point rank label.
        if (info.mRank <= 3)
        {
            bgSprite.spriteName = CardUtil.GetItemBgSpriteName(info.mRank);
            rankNumBgSprite.spriteName = CardUtil.GetItemRankNumBgSpriteName(info.mRank);
            rankingLabel.fontSize = 22;
        }

        // The head and its click hook are built once per item. The click closure reads the info
        // stored by the latest call, so a reused item reports the player it currently shows.
        if (null == headItem) 
        {
            headItem = headItemContainer.SetSpawnCount<GeneralCardHeadItem>();
            GameObject rego = headItem.gameObject;

            // The collider, drag forwarding and gesture handler are added only if a click handler
            // is already set at the first build; UIDragScrollView lets drags that start on the
            // head still scroll the list.
            if (onClickItemHeadHandler != null)
            {
                NGUITools.AddWidgetCollider(rego);
                rego.AddComponent<UIDragScrollView>();
                rego.AddComponent<UIGestureDirection>().showDirectionHandler = onShowDirectionHandler;
                UIEventListener.Get(rego).onClick = (GameObject rgo) =>
                {
                    onClickItemHeadHandler(curInfo);
                };
            }
        }

        // Refreshed on every call so a reused row shows the current player's general and VIP
        // level.
        headItem.SetData(card.mStar, 0, card.mQua, card.mHead, "UI/HeadIcon/", QualityType.general,false,false, info.mVipLevel );
    }
}
