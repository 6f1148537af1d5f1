/*
 * Draws one ranking row. It highlights the current user, shows the faction post and moves the
 * score to suit, fills name, score, level and rank text, and gives the top three ranks special
 * backgrounds. It also sets up a clickable head icon. A missing general template ends the fill
 * early.
 */
using UnityEngine;

public class FactionPveRankItem : MonoBehaviour
{
    public delegate void OnClickItemHeadHandler(FactionDuplicateRank card);

    public UISprite bgSprite;//背景
    public GameObject effect;
    public UILabel nameLabel;//名字
    public UILabel lvLabel;//玩家等级
    public GameObject ojScore;
    public UILabel scoreLabel;//积分
    public GameObject ojFactionDuty;
    public UILabel labeFactionDuty;
    public UISprite rankNumBgSprite;//排名数字下的背景框
    public UILabel rankingLabel;//排名
    public Vector3 posScoreNormal;
    public Vector3 posScoreNoDuty;
    public OnClickItemHeadHandler onClickItemHeadHandler;

    public UIPrefabPool headItemContainer;//设置头像
    private GeneralCardHeadItem headItem;//头像
    private FactionDuplicateRank headInfo;

    public void SetData(FactionDuplicateRank info, long curUserId, UIGestureDirection.ShowDirection onShowDirectionHandler)
    {
        // The effect marks the row that belongs to curUserId.
        NGUITools.SetActive(effect, curUserId == info.mUserId);

        // Ordinary members hide the post label and use posScoreNoDuty. A leader shows the leader
        // text, and any other post shows the vice-leader text, with the score at posScoreNormal.
        NGUITools.SetActive(ojFactionDuty, info.mPos != FactionPosition.FP_Normal);
        if (info.mPos == FactionPosition.FP_Normal)
        {
            ojScore.transform.localPosition = posScoreNoDuty;
        }
        else
        {
            ojScore.transform.localPosition = posScoreNormal;
            labeFactionDuty.text = info.mPos == FactionPosition.FP_Leader ? LanguageMgr.languageData.faction_leader : LanguageMgr.languageData.faction_ViceLeader;
        }


        // Without a template the name gets a marker suffix and the call logs and returns, so
        // score, level, rank, backgrounds and head keep their earlier values.
        GeneralsTemplate generalTem = info.mMainGeneralTemplate;
        if (generalTem == null)
        {
            nameLabel.text = info.mUserName + " !!generaltemp is null";
            LogWrapper.LogInfo("factionpve rank item generalsTem is null. username:"
                                     + info.mUserName + " userid:" + info.mUserId);
            return;
        }

        //姓名
        nameLabel.text = info.mUserName;
        nameLabel.color = CardUtil.GetGeneralCardTextColor(generalTem.mQua);

        scoreLabel.text = info.mScore.ToString();

        lvLabel.text = "Lv." + info.mLevel;

        rankingLabel.text = UIUtil.GetBitmapNumberWithPrefix(info.mRank, "x");

        // Ranks up to 3 get their own row and number backgrounds and font size 22; higher ranks
        // leave those settings as they are.
        if (info.mRank <= 3)
        {
            bgSprite.spriteName = CardUtil.GetItemBgSpriteName(info.mRank);
            rankNumBgSprite.spriteName = CardUtil.GetItemRankNumBgSpriteName(info.mRank);
            rankingLabel.fontSize = 22;
        }

        // The head is spawned and its collider, drag and click are wired only once; the click
        // uses the info given on the latest call.
        headInfo = info;
        if (headItem == null)
        {
            headItem = headItemContainer.SetSpawnCount<GeneralCardHeadItem>();
            var rego = headItem.gameObject;
            // The collider, drag, gesture and click are added only if a handler exists when the
            // head is first spawned. If it is null then, later calls never add them. The click
            // reads the handler field when it fires.
            if (onClickItemHeadHandler != null)
            {
                NGUITools.AddWidgetCollider(rego);
                rego.AddComponent<UIDragScrollView>();
                var dir = rego.AddComponent<UIGestureDirection>();
                dir.showDirectionHandler = onShowDirectionHandler;
                UIEventListener.Get(rego).onClick = (GameObject) =>
                {
                    onClickItemHeadHandler(headInfo);
                };
            }
        }
        // The head shows the template's star, quality and head icon from UI/HeadIcon/, together
        // with the player's VIP level.
        headItem.SetData(generalTem.mStar, 0, generalTem.mQua, generalTem.mHead, "UI/HeadIcon/", QualityType.general, false, false, info.mVipLevel);
    }
}
