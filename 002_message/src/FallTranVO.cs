public class FallTranVO
{
    /// <summary>
    /// Whether this source is already open to the player.
    /// </summary>
    public bool isOpen;                 //是否开启
    public string headUrl;              //资源名
    public string headPath;             //在图集中的名字，以后可能不会用到
    public string fallName;             //名字
    public string desStr;               //描述
    public int openLevel;               //开放等级
    public int sectionId;               //章节id
    public int npcId;                   //NPCid
    public bool isPve;                  //标记是不是pve
    public PveNpcType borderType;       //框样式
    public SystemJumpType jumpType;     //跳转类型
}
