using UnityEngine;
/// <summary>
/// pve排名单个项目说明.
/// </summary>
public class PVERankItem : MonoBehaviour
{
    /// <summary>
    /// 背景图片
    /// </summary>
    public UISprite bgSprite;

    /// <summary>
    /// 玩家自己显示的特效
    /// </summary>
    public GameObject effect;

    /// <summary>
    /// 玩家名称
    /// </summary>
    public UILabel nameLabel;

    /// <summary>
    /// 等级值
    /// </summary>
    public UILabel lvLabel;

    /// <summary>
    /// 星级值
    /// </summary>
    public UILabel starValueLabel;

    /// <summary>
    /// 排名背景
    /// </summary>
    public UISprite rankNumBgSprite;

    /// <summary>
    /// 排名
    /// </summary>
    public UILabel rankingLabel;

    /// <summary>
    /// 关卡名称
    /// </summary>
    public UILabel stationNameLabel;

    /// <summary>
    /// 生成卡牌头像的容器
    /// </summary>
    public UIPrefabPool headItemContainer;

    /// <summary>
    /// 卡牌头像
    /// </summary>
    private GeneralCardHeadItem headItem;

    /// <summary>
    /// 当前绑定的排名数据
    /// </summary>
    private PveRank curInfo;

    /// <summary>
    /// 点击headItem回调
    /// </summary>
    /// <value>The on click item icon handler.</value>
    public delegate void OnClickItemHeadHandler(PveRank card);

    public OnClickItemHeadHandler onClickItemHeadHandler;

    public void SetData(PveRank info, long curUserId, UIGestureDirection.ShowDirection onShowDirectionHandler)
    {
        // The effect marks the current user's own row.
        NGUITools.SetActive(effect, curUserId == info.mUserId);
        GeneralsTemplate mGeneralTemplate = info.mMainGeneralTemplate;
      
        nameLabel.text = info.mUserName;
        nameLabel.color = CardUtil.GetGeneralCardTextColor(mGeneralTemplate.mQua);
        starValueLabel.text = info.mScore.ToString();
        stationNameLabel.text = info.mSection.mName;

        lvLabel.text = "Lv." + info.mLevel;

        rankingLabel.text = UIUtil.GetBitmapNumberWithPrefix(info.mRank, "x");
        // Ranks 1 to 3 get special art. Pooled items are reused, so a row that drops out of the
        // top three keeps its old art and font size.
        if(info.mRank <= 3)
        {
            bgSprite.spriteName = CardUtil.GetItemBgSpriteName(info.mRank);
            rankNumBgSprite.spriteName = CardUtil.GetItemRankNumBgSpriteName(info.mRank);
            rankingLabel.fontSize = 22;
        }

        // The head is created once per pooled row. Its click closure reads the info most recently
        // bound to the row. Rows with no handler at creation never become clickable.
        curInfo = info;
        if(null==headItem)
        {
            headItem = headItemContainer.SetSpawnCount<GeneralCardHeadItem>();
            var headItemObj = headItem.gameObject;
            if(onClickItemHeadHandler != null)
            {
                
                NGUITools.AddWidgetCollider(headItemObj);
                UIGestureDirection scview = headItemObj.AddComponent<UIGestureDirection>();
                scview.showDirectionHandler = onShowDirectionHandler;
                UIEventListener.Get(headItemObj).onClick = ((GameObject rego) => { onClickItemHeadHandler(curInfo); });
                headItemObj.AddComponent<UIDragScrollView>();
            }
        }
        headItem.SetData(mGeneralTemplate.mStar, 0, mGeneralTemplate.mQua, mGeneralTemplate.mHead,"UI/HeadIcon/", QualityType.general,false, false, info.mVipLevel);
    }
}
