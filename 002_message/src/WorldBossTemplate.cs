using System;

[Serializable]
public class WorldBossTemplate
{
    //boss等级
    public int mBossLevel = 0;

    //boss 的模板id
    public int mBossGeneral = 0;

    //boss的血量上限
    public string mBossHp;

    //战斗场景
    public string mFightScene;

    //战斗音乐
    public string mBGM;

    //战斗超时时间
    public int mTimeOut = 0;

    //boss出场位置
    public int mBossPos = 0;

    //boss开始战斗阶段
    public int mBeginStage = 0;
}
