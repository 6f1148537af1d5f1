/*
 * Shows the faction visit screen. SetData loads a 3D scene once, passes the faction info to the
 * info panel, writes the open hours, and picks one of three states from today's visit count.
 * Setting the state pushes its name to the style component and fills the cost shown for that
 * state. That step reads the respect info and contribute stored earlier in SetData, so both must
 * be assigned before the state.
 */
using Spark;
using UnityEngine;

public class FactionVisitWindow :UIBasePane
{
    public FactionVisitWindowState windowState;

    private State mState;

    public UIButton btnAwardsPreview;
    public FactionVisitInfoPanel infoPanel;
    public UIButton btnVisit;
    public UIRichText consumeRichText;
    public GameResourceItem coinResourceItem;
    public UIRichText openDescText;

    public GetUserGold GetUserGoldCB;


    private FactionRespectInfo mRespectInfo;
    private int mRemainContribute;

    private GameObject model;
    public Transform topLeftAnchor;
    public Transform bottomRightAchor;

    public void SetData(MyFactionInfo myFactionInfo)
    {
        AddScene();
        mRespectInfo = myFactionInfo.mRespect;
        infoPanel.SetData(myFactionInfo);
        mRemainContribute = myFactionInfo.mRemainContribute;
        int beginTime;
        int endTime;
        mRespectInfo.GetRespectTime(out beginTime,out endTime);
        // Integer division by 3600 turns the returned times into whole hours: 36000 gives 10, and
        // 39599 also gives 10.
        beginTime = beginTime / 3600;
        endTime = endTime / 3600;
        openDescText.text = string.Format(LanguageMgr.languageData.factionVisit_openTime, beginTime, endTime);

        // No visit today gives the free state, one visit gives the gold state, and two or more
        // block visiting.
        if(myFactionInfo.mRespect.mTodayRespectCount<1)
        {
            state = State.freeVisit;
        }
        else if(myFactionInfo.mRespect.mTodayRespectCount<2)
        {
            state = State.coinVisit;
        }
        else
        {
            state = State.cannotVisit;
        }
    }

    public State state
    {
        get { return mState; }
        private set 
        {
            mState = value;
            SetState();
        }
    }

    private void SetState()
    {
        // The enum name is used as the style state name, so the enum names must match the style
        // setup.
        windowState.styleState = mState.ToString();
        switch(mState)
        {
            case State.freeVisit:
                consumeRichText.text = string.Format(LanguageMgr.languageData.factionVisit_contributeConsume+ "<font name='Arial' {0}>{1}</font>", ColorHtml(), mRespectInfo.GetFreeRespectNeedContribute());
                break;
            case State.coinVisit:
                coinResourceItem.SetData(mRespectInfo.GetGoldRespectNeedGold(),GetUserGoldCB());
                break;
            case State.cannotVisit:
                break;
        }
    }

    private string ColorHtml()
    {
        // Returns an empty string when the contribute covers the free visit cost. Otherwise the
        // cost is drawn in red, for example with 40 contribute against a cost of 50.
        if(mRemainContribute>=mRespectInfo.GetFreeRespectNeedContribute())
        {
            return string.Empty;
        }
        else
        {
            return "color='#FF0000'";
        }
    }

    private void AddScene()
    {
        // Built only once; Dispose clears it, so the next SetData builds it again.
        if(model == null)
        {
            model = ResourceManager.InstantiateGameObject("Scene/factionPve");
            Camera uiCamera = model.GetComponentInChildren<Camera>();
            uiCamera.transform.localPosition = new Vector3(-0.21f, 0, 50);
            SetViewPortToCamera(uiCamera);
        }
    }

    private void SetViewPortToCamera(Camera ca)
    {
        UISceneViewport interfaceViewport = NGUITools.AddMissingComponent<UISceneViewport>(ca.gameObject);
        interfaceViewport.topLeft = this.topLeftAnchor;
        interfaceViewport.bottomRight = this.bottomRightAchor;
    }

    public void Dispose()
    {
        GameObject.Destroy(model);
        model = null;
    }


    public enum State
    {
        freeVisit,//免费访问
        coinVisit,//金币访问
        cannotVisit,//不能访问
    }

    public delegate int GetUserGold();
}
