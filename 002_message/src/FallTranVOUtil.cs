/// <summary>
/// Builds a FallTranVO by copying each argument into its matching field. The border type defaults
/// to PNT_Normal and the jump type to SJT_ArenaShop when they are not given.
/// </summary>
public class FallTranVOUtil
{
    public static FallTranVO CreatFallTranVO(bool isopen, string headurl, string headpath, string name, string desstr, int openlevel, int sectionid, int npcid, bool ispve, PveNpcType bordertype = PveNpcType.PNT_Normal, SystemJumpType type = SystemJumpType.SJT_ArenaShop)
    {
        FallTranVO vo = new FallTranVO();
        vo.isOpen = isopen;
        vo.headUrl = headurl;
        vo.headPath = headpath;
        vo.fallName = name;
        vo.desStr = desstr;
        vo.openLevel = openlevel;
        vo.sectionId = sectionid;
        vo.npcId = npcid;
        vo.isPve = ispve;
        vo.borderType = bordertype;
        vo.jumpType = type;
        return vo;
    }
}
