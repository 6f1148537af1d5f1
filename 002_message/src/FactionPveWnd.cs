/*
 * Runs the main faction PVE window. It loads a 3D scene once and fits its camera between two
 * anchors, and shows the faction level and the daily open window, formatted from seconds since
 * midnight as HH:MM. It also shows the remaining challenge count, the current stage's score
 * progress and the next stage's unlock state. The faction building points and the upgrade option
 * complete the window. SetPveBaseInfo also loads the scene, Disppose frees it, and a regulator is
 * ticked every frame.
 */
using UnityEngine;

public class FactionPveWnd : UIBasePane
{
    public UITimeCountDownLabel cdActivityOver;//活动结束倒计时

    public UILabel labelLevel;//玩家军团等级
    public UIButton btAddCount;//玩家增加挑战次数按钮
    public UIButton btHelp;//玩家帮助界面按钮
    public UIButton btAwake;//玩家个人排行榜按钮

    public UILabel labelRemainCount;//玩家剩余次数
    public UIRichText richTxtOpenTime;//关卡开启每日开启时间段

    public GameObject ojOver;//活动结束图标修饰对象

    public UIEventListener listenerCurPve;//当前关卡监听对象
    public UILabel labelCurPveName;//当前关卡名字
    public GameObject ojCurPassed;//当前关卡已挑战过对象
    public UISlider sliderCurProgress;//当前关卡进度滑动条
    public UISprite sliderForeSprite;//当前关卡滑动条填充
    public UISprite sliderThumbSprite;//当前关卡滑动条数字框
    public UIRichText richTxtCurPorgress;//当前关卡挑战进度

    public UIEventListener listenerNextPve;//下个关卡监听对象
    public UILabel labelNextPveName;//下个关卡名字
    public GameObject ojNextCommingSoon;//下个关卡解锁条件为即将开启
    public GameObject ojNextContent;//下个关卡解锁条件容器(有两种情况：等级不足和前置关卡未完成)
    public GameObject ojNextUnlocked;//下个关卡检查前置条件符合，已解锁状态，以绿色显示
    public GameObject ojNextLocked;//下个关卡如未满足前置条件，灰色显示
    public UILabel labelNextPveCondPveName;//未解锁灰色显示态下的下一关卡的前置关卡名称显示
    public UILabel labelNextPveCondFactionLevel;//未解锁灰色显示态下的下一关卡的等级限制
    public GameObject ojFactionBuild;//军贡背景框
    public GameObject ojUpgradeMaxLevel;//以达最高军团等级
    public GameObject ojUpgradeLevel;//可以升级时显示的消耗军团建设值
    public UILabel labelCurBuild;//当前军团军贡数显示

    public UIRichText labelUpgradeBuild;//军团升级的军团贡献消耗提示

    public UIButton btUpgrade;//军团升级按钮


    public UIBossLabelColorState colorStateFightCount;//挑战次数颜色状态
    public UIBossLabelColorState colorStateNeedLevel;//显示下一关卡是否满足等级上状态
    public UIBossLabelColorState colorStateNeedLevel2;//显示下一关卡是否满足等级上2状态
    public UIBossLabelColorState colorStateNeedPve;//显示下一关卡是否满足前置通关状态
    public UIBossLabelColorState colorStateNeedPve2;//显示下一关卡是否满足前置通关2状态

    public UIPanel panelProgressEffect;//进度条特效层
    private GameObject model;//模型
    public Transform topLeftAnchor;//场景伸展左上角边界点
    public Transform bottomRightAchor;//场景伸展右下角边界点

    public TimeRegulator timeRegulator = new TimeRegulator(1, null);//时间调整
    public int progressEffectPanelHeight = 198;//进度条特效层高度

    void Update()
    {
        // Unscaled time keeps the regulator running at real speed whatever Time.timeScale is.
        timeRegulator.Update(Time.unscaledDeltaTime);
    }

    /// <summary>
    ///  设置A类数据:军团等级/每日开启时间
    /// </summary>
    /// <param name="level">军团等级</param>
    /// <param name="openTime">每日开启时间</param>
    /// <param name="endTime">每日结束时间</param>
    public void SetPveBaseInfo(int level, int openTime, int endTime)
    {
        // Runs on every call, but the scene loads only while model is null.
        AddScene();
        labelLevel.text = "Lv." + level;
        //拼格式：每日12:00~12:20开放
        richTxtOpenTime.text = string.Format("{2}<font name='UI/Font/Arial' color='ffdcc2' size='18'>" +
            "<effect style='shadow' color='#251a10' x='1' y='1'>{0}~{1}</effect></font>{3}",
            SecondsToHHMM(openTime), SecondsToHHMM(endTime),
            LanguageMgr.languageData.factionPve_daily, LanguageMgr.languageData.factionPve_open);
    }

    /// <summary>
    /// 秒数转小时、分钟
    /// </summary>
    /// <returns>HH:MM</returns>
    /// <param name="count">秒数</param>
    public static string SecondsToHHMM(int count)
    {
        // Hours are count/3600 and minutes the remainder/60, each padded to two digits; seconds
        // are dropped and hours do not wrap. For example, 45030 gives 12:30, 3660 gives 01:01 and
        // 90000 gives 25:00.
        int h = count / 3600;
        int m = count % 3600 / 60;
        return (h < 10 ? "0" : string.Empty) + h + ":" + (m < 10 ? "0" : string.Empty) + m;
    }

    /// <summary>
    /// 设置挑战次数
    /// </summary>
    /// <param name="count">挑战次数</param>
    public void SetRemainCount(int count)
    {
        // The add-count button and the warning color appear only when zero or fewer challenges
        // remain.
        NGUITools.SetActive(btAddCount.gameObject, count <= 0);
        labelRemainCount.text = count.ToString();
        colorStateFightCount.SetData(count <= 0);
    }

    /// <summary>
    /// 设置B类数据:归属于当前关卡的数据
    /// </summary>
    /// <param name="curPveInfo">当前关卡信息</param>
    /// <param name="curScoreProgress">当前关卡的分数进度</param>
    public void SetPveItemInfo(FactionDuplicate curPveInfo, int curScoreProgress, int level)
    {
        //设置当前关卡信息
        labelCurPveName.text = curPveInfo.mName;
        // Passing the current stage is also the prerequisite for the next stage below.
        var curPveIsPassed = curPveInfo.mStatus == FactionDuplicateStatus.FDS_Passed;
        NGUITools.SetActive(ojCurPassed, curPveIsPassed);

        //防止溢出100%
        if (curScoreProgress > curPveInfo.mNeedScore)
        {
            curScoreProgress = curPveInfo.mNeedScore;
        }
        //设置当前关卡进度
        var progress = (float)curScoreProgress / curPveInfo.mNeedScore;
        // For example, 1500 of 1000 is clamped to 1000/1000 = 1.0, while 300 of 1000 gives 0.3.
        sliderCurProgress.value = progress;
        richTxtCurPorgress.text = string.Format("{0}/<font name='Arial' size='18' color='#8dc513'>" +
            "<effect style='outline' color='#000000' x='1' y='1'>{1}</effect></font>",
            curScoreProgress, curPveInfo.mNeedScore);
        
        //如果当前关卡解锁了/下一关卡存在的话
        if (curPveInfo.mNextFactionDuplicate == null)
        {
            // With no next stage, only the coming-soon marker shows and the unlock details are
            // hidden.
            NGUITools.SetActive(ojNextCommingSoon, true);
            NGUITools.SetActive(ojNextContent, false);
        }
        else
        {
            NGUITools.SetActive(ojNextCommingSoon, false);
            NGUITools.SetActive(ojNextContent, true);
            //设置下一关卡信息
            //检查军团等级
            var levelRight = level >= curPveInfo.mNextFactionDuplicate.mNeedBuildLevel;
            //检查前置关卡
            var dupRight = curPveInfo.mStatus == FactionDuplicateStatus.FDS_Passed;
            //综合判定
            var allRight = dupRight && levelRight;
            // Unlocking needs both checks; a passed stage with faction level 4 against a need of 5
            // still shows locked.
            NGUITools.SetActive(ojNextUnlocked, allRight);
            NGUITools.SetActive(ojNextLocked, !allRight);
            labelNextPveName.text = curPveInfo.mNextFactionDuplicate.mName;
            // The locked text names the current stage as the prerequisite and the next stage's
            // level need; both are filled even when unlocked.
            labelNextPveCondPveName.text = curPveInfo.mName;
            labelNextPveCondFactionLevel.text = "Lv." + curPveInfo.mNextFactionDuplicate.mNeedBuildLevel.ToString();
            //颜色状态刷新
            colorStateNeedLevel.SetData(!levelRight);
            colorStateNeedLevel2.SetData(!levelRight);
            colorStateNeedPve.SetData(!dupRight);
            colorStateNeedPve2.SetData(!dupRight);
        }
    }

    /// <summary>
    /// 设置C类数据:玩家家族建设和军团建设情况
    /// </summary>
    /// <param name="myFactionInfo">玩家家族信息</param>
    /// <param name="upgradeNeed">升级军团等级所需要的军团军贡</param>
    /// <param name="level">军团等级</param>
    public void SetFactionBuildInfo(MyFactionInfo myFactionInfo, int upgradeNeed, int level)
    {
        labelCurBuild.text = myFactionInfo.mFactionbuilding.ToString();
        bool canUpgrade = false;
        // All three must hold: the leader post, building points at least upgradeNeed, and a level
        // below 20. For example, 800 points against 1000 keeps the button hidden.
        if (myFactionInfo.mPosition == FactionPosition.FP_Leader &&
           myFactionInfo.mFactionbuilding >= upgradeNeed &&
           level < 20)
        {
            canUpgrade = true;
        }

        NGUITools.SetActive(btUpgrade.gameObject, canUpgrade);

        //目前最高才20级
        if (level >= 20)
        {
            // At level 20 or more the cost is hidden and the max-level marker shows, so
            // upgradeNeed is not displayed.
            NGUITools.SetActive(ojUpgradeLevel, false);
            NGUITools.SetActive(ojUpgradeMaxLevel, true);
        }
        else
        {
            //设置当前军团等级和升级所需军团建设值
            NGUITools.SetActive(ojUpgradeLevel, true);
            NGUITools.SetActive(ojUpgradeMaxLevel, false);

            labelUpgradeBuild.text = upgradeNeed.ToString();
        }
    }

    private void AddScene()
    {
        // Later calls keep the same model until Disppose clears it.
        if (model == null)
        {
            model = ResourceManager.InstantiateGameObject("Scene/factionPve");
            Camera ca = model.GetComponentInChildren<Camera>();
            ca.transform.localPosition = new Vector3(-0.21f, 0.0f, 50);
            // After the camera is placed, a viewport component is added to it if missing and
            // bounded by the two anchor transforms.
            SetViewPortToCamera(ca);
        }
    }

    void SetViewPortToCamera(Camera ca)
    {
        UISceneViewport viewport = NGUITools.AddMissingComponent<UISceneViewport>(ca.gameObject);
        viewport.topLeft = this.topLeftAnchor;
        viewport.bottomRight = this.bottomRightAchor;
    }

    public void Disppose()
    {
        // Destroying and clearing model lets the next SetPveBaseInfo load the scene again.
        GameObject.Destroy(model);
        model = null;
    }
}
