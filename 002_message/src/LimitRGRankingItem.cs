/*
 * Renders one ranking row: the name is colored by the main general's quality, followed by level,
 * score and bitmap rank. The highlight effect shows only on the current user's row, and ranks of 3
 * or below get special sprites. The head icon comes from a pool and, when a click handler is
 * present, forwards clicks with the row's user id.
 */
using UnityEngine;

public class LimitRGRankingItem : MonoBehaviour
{
    public UISprite bgSprite;
    public GameObject effect;
    public UILabel nameLabel;
    public UILabel lvLabel;
    public UILabel scoreLabel;
    public UISprite rankNumBgSprite;
    public UILabel rankingLabel;
    public UIPrefabPool headItemContainer;

    GeneralCardHeadItem headItem;
    long headUserId;

    public OnClickItemHeadHandler onClickItemHeadHandler;

    public LimitRGRankingItem()
    {

    }

    public void SetData(LimitRefreshScoreRank info, long curUserId, UIGestureDirection.ShowDirection onShowDirectionHandler)
    {
        NGUITools.SetActive(effect, (curUserId == info.mUserId));
        headUserId = info.mUserId;

        GeneralsTemplate generalTemplate = info.mMainGeneralTemplate;

        nameLabel.text = info.mUserName;
        nameLabel.color = CardUtil.GetGeneralCardTextColor(generalTemplate.mQua);
        lvLabel.text = "Lv." + info.mLevel;
        scoreLabel.text = info.mScore.ToString();
        rankingLabel.text = UIUtil.GetBitmapNumberWithPrefix(info.mRank, "x");
        // Only ranks of 3 or below change the sprites and font size; other ranks leave whatever
        // values the row already has.
        if (info.mRank <= 3)
        {
            bgSprite.spriteName = CardUtil.GetItemBgSpriteName(info.mRank);
            rankNumBgSprite.spriteName = CardUtil.GetItemRankNumBgSpriteName(info.mRank);
            rankingLabel.fontSize = 22;
        }

        // The head item and its collider, drag, gesture and click setup are built only once per
        // row; later calls only refresh the icon and the user id sent on click.
        if (headItem == null)
        {
            headItem = headItemContainer.SetSpawnCount<GeneralCardHeadItem>();
            GameObject go = headItem.gameObject;

            // Checked only on the first fill, so a handler assigned after that never gets a
            // collider or click hook.
            if (onClickItemHeadHandler != null)
            {
                NGUITools.AddWidgetCollider(go);
                go.AddComponent<UIDragScrollView>();

                UIGestureDirection uigd = go.AddComponent<UIGestureDirection>();
                uigd.showDirectionHandler = onShowDirectionHandler;

                // The lambda reads the user id stored by the latest call.
                UIEventListener.Get(go).onClick = (rego) =>
                {
                    // Calls the field at click time, so a later change to onClickItemHeadHandler,
                    // such as the -= in the container's Dispose, affects this click.
                    onClickItemHeadHandler(headUserId);
                };
            }
        }

        headItem.SetData(generalTemplate.mStar, 0, generalTemplate.mQua, generalTemplate.mHead, "UI/HeadIcon/", QualityType.general, false, false, info.mVipLevel);
        
    }

    public delegate void OnClickItemHeadHandler(long userID);
}
