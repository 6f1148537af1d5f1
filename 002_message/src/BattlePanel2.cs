using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The battle screen: the manual skill buttons, magic power, time and round progress, the pause,
/// speed, auto and skip buttons, the next-round button, damage sum, skill names, and the win or
/// lose effect. The match logic calls the handlers below through BattlePanelController.
/// </summary>
public class BattlePanel2 : UIBasePane
{
    // Xian, Fo, Mo, then the pet.
    public CardUnit[] _manualSkillBtns;
    public BattleProgressCtrl _progressCtrl;
    public BattleMPCountStyle _mpCountStyle;

    public UIButton _pauseBtn;
    public UIButton _speedBtn;
    public UIButton _autoBtn;
    public UIButton _skipBtn;
    public UIButton _nextStageBtn;

    public UISprite _autoFx;
    public UISprite _autoLock;
    public UISprite _skipMask;
    public UILabel _skipMaskLabel;
    public Transform _bottomRoot;
    public Transform _winFx;
    public Transform _loseFx;

    public UILabel _ReplayLabel;
    public UILabel _sumDamage;
    public UILabel _sumDamageTitle;
    public UILabel _skillNameLabel;

    public UITweener _xianLvHuiXueRoot;
    public UILabel _xianLvHuiXueValueLabel;

    public UIProgressBar _lianxiePrompt;
    public UISprite _lianxiePromptSprite;

    public UIProgressBar _bossHpBar;
    public UILabel _bossHpLabel;

    // An absorbed general flies here, whole or as a fragment.
    public Transform _dropTarget;
    public UISprite _dropFragmentMark;
    public UIPrefabPool _dropItemPool;
    public float _dropFlyDuration = 0.6f;

    /// <summary>
    /// Frames the skip mask has shown; its label dots count up with it.
    /// </summary>
    public int mSkipMaskLabelTimeCounter;

    private bool mPaused;

    public void SetData(MatchStateParam param, MatchSceneManager sceneMgr)
    {
        int stages = param.mAwayTeam.mRounds.Count;
        _progressCtrl.Init(stages, param.mMatchStartAtStage + 1, param.mTimeOut);

        bool moneySpinner = param.mType == MatchType.MT_MoneySpinner;
        NGUITools.SetActive(_sumDamage.gameObject, moneySpinner);
        NGUITools.SetActive(_sumDamageTitle.gameObject, moneySpinner);
        SetDamage(0);

        NGUITools.SetActive(_ReplayLabel.gameObject, param.IsReplay);
        NGUITools.SetActive(_skipBtn.gameObject, param.IsReplay || param.IsPVP);
        NGUITools.SetActive(_skipMask.gameObject, false);
        NGUITools.SetActive(_winFx.gameObject, false);
        NGUITools.SetActive(_loseFx.gameObject, false);
        NGUITools.SetActive(_lianxiePrompt.gameObject, false);
        NGUITools.SetActive(_skillNameLabel.gameObject, false);
        NGUITools.SetActive(_bossHpBar.gameObject, param.mType == MatchType.MT_WorldBoss || param.mType == MatchType.MT_FactionDuplicate);
        _xianLvHuiXueRoot.enabled = false;
        ShowNextBtn(false);
        mPaused = false;
    }

    void Update()
    {
        if (NGUITools.GetActive(_skipMask.gameObject))
        {
            mSkipMaskLabelTimeCounter++;
            _skipMaskLabel.text = new string('.', mSkipMaskLabelTimeCounter / 10 % 4);
        }
    }

    public void ShowNextBtn(bool visible)
    {
        NGUITools.SetActive(_nextStageBtn.gameObject, visible);
    }

    public void SetSkillNameLabel(bool show, string sklName)
    {
        NGUITools.SetActive(_skillNameLabel.gameObject, show);
        if (show)
        {
            _skillNameLabel.text = sklName;
        }
    }

    public void SetDamage(int damage)
    {
        _sumDamage.text = damage.ToString();
    }

    /// <summary>
    /// While a skill is being cast the buttons take no taps.
    /// </summary>
    public void SetSkillPause(bool isPause)
    {
        mPaused = isPause;
        for (int i = 0; i < _manualSkillBtns.Length; i++)
        {
            Collider collider = _manualSkillBtns[i].GetComponent<Collider>();
            if (collider != null)
            {
                collider.enabled = !isPause;
            }
        }
        _pauseBtn.isEnabled = !isPause;
    }

    public void UpdateMagicPower(bool isplayer, int val, int maxVal)
    {
        if (!isplayer)
        {
            return;
        }
        _mpCountStyle.SetValue(val);
        for (int i = 0; i < _manualSkillBtns.Length; i++)
        {
            _manualSkillBtns[i].SetMagicPower(val);
        }
    }

    public void OnBossHpChange(long curHp, long maxHp)
    {
        long hp = Math.Max(0L, curHp);
        _bossHpBar.value = maxHp > 0 ? (float)hp / maxHp : 0f;
        _bossHpLabel.text = hp + "/" + maxHp;
    }

    /// <summary>
    /// An absorbed general's head flies from where it fell (a world position) to the drop bag.
    /// </summary>
    public void PlayAbsorbDropItemAnimation(Vector3 worldPos, bool isFragment, string head)
    {
        UITexture item = _dropItemPool.SetSpawnCount<UITexture>();
        item.mainTexture = ResourceManager.LoadResource(Logic.CardHeadUtil.ConvertTypeToPath(ResourceType.RT_General) + head) as Texture;
        NGUITools.SetActive(item.gameObject, true);
        NGUITools.SetActive(_dropFragmentMark.gameObject, isFragment);
        item.transform.position = worldPos;
        StartCoroutine(FlyTo(item.transform, _dropTarget.position));
    }

    private IEnumerator FlyTo(Transform item, Vector3 target)
    {
        Vector3 start = item.position;
        float time = 0f;
        while (time < _dropFlyDuration)
        {
            time += Time.deltaTime;
            item.position = Vector3.Lerp(start, target, Mathf.Clamp01(time / _dropFlyDuration));
            yield return null;
        }
        NGUITools.SetActive(item.gameObject, false);
    }
}
