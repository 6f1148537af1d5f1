/*
 * Builds a catalogue of card entries for four kinds (generals, equipment, treasures, magic
 * weapons) and marks which ones the player owns. Start first takes the pve, generals, treasure,
 * magic weapon, item and equip modules, and only then calls InitData, because InitData uses them
 * to resolve each configured entry's template and jump targets. Entries whose template cannot be
 * found are left out of the lists. SendQueryCardViewRequest asks the server for owned ids. The
 * registered reply handler sets mHasOwned on matching entries and then reports the result code
 * through mOnQueryCardViewCb.
 */
using System.Collections.Generic;

public class CardViewModule : GameModule, ICardView
{
    private CardViewConfig mConfig;
    private IPve _pve;
    private IGenerals _generals;
    private ITreasure _treasure;
    private IMagicWeapon _magic;
    private IItem _item;
    private IEquip _equip;

    /// <summary>
    /// The four lists are created here, so the public list properties are empty rather than null
    /// before Start fills them. The config is parsed at construction time, but templates are only
    /// resolved in Start.
    /// </summary>
    public CardViewModule(GameModuleManager modmgr, GameConfigData config) : base(modmgr)
    {
        mGeneralsViewList = new List<CardViewGeneral>();
        mEquipViewList = new List<CardViewEquip>();
        mTreasureViewList = new List<CardViewTreasure>();
        mMagicWeaponViewList = new List<CardViewMagicWeapon>();

        mConfig = new CardViewConfig();
        mConfig.Init(config);
    }

    public override void UpdateModule()
    {
    }

    public override void Start()
    {
        // These lookups must come before InitData, which reads every one of these fields.
        _pve = GetModule<IPve>();
        _generals = GetModule<IGenerals>();
        _treasure = GetModule<ITreasure>();
        _magic = GetModule<IMagicWeapon>();
        _item = GetModule<IItem>();
        _equip = GetModule<IEquip>();

        InitData();

        // Binds the request and response types to the server call, and routes each reply to
        // ProcessQueryCardViewResponse.
        RegisterMessage(typeof(message.CardView_QueryInfoRequest), typeof(message.CardView_QueryInfoResponse),
            "CardView.queryInfo",new ReplayCallback(ProcessQueryCardViewResponse));
    }

    /// <summary>
    /// Walks config entries in order and appends one view object to the list for that entry's type.
    /// Entries whose type matches none of the four branches, or whose template lookup returns null,
    /// are dropped.
    /// </summary>
    void InitData()
    {
        foreach (CardViewTemplate ca in mConfig.mList)
        {
            // Jump info is built for every entry before its type is checked. The pve module is
            // therefore queried even for entries that are later dropped.
            List<PveJumpInfo> pve = GenerateJumpInfo(ca.mPveJumpInfo);
            if (ca.mType == CardViewType.CVT_General)
            {
                GeneralsTemplate g = _generals.GetGeneralsTemplate(ca.mTemplateId);
                if (g != null)
                {
                    CardViewGeneral general = new CardViewGeneral(ca, pve, g, _item);
                    mGeneralsViewList.Add(general);
                }
            }
            else if (ca.mType == CardViewType.CVT_Equip)
            {
                EquipTemplate eq = _equip.GetEquipTemplate(ca.mTemplateId);
                if (eq != null)
                {
                    CardViewEquip equip = new CardViewEquip(ca, pve, eq, _item);
                    mEquipViewList.Add(equip);
                }
            }
            else if (ca.mType == CardViewType.CVT_Treasure)
            {
                TreasureTemplate tsq = _treasure.GetTreasureTemplate(ca.mTemplateId);
                if (tsq != null)
                {
                    CardViewTreasure t = new CardViewTreasure(ca, pve, tsq);
                    mTreasureViewList.Add(t);
                }
            }
            else if (ca.mType == CardViewType.CVT_MagicWeapon)
            {
                MagicWeaponTemplate m = _magic.GetMagicWeaponTemplate(ca.mTemplateId);
                if (m != null)
                {
                    CardViewMagicWeapon magic = new CardViewMagicWeapon(ca, pve, m, _item);
                    mMagicWeaponViewList.Add(magic);
                }
            }
        }
    }

    /// <summary>
    /// Turns a semicolon-separated npc id string into jump targets. For example, "101;205", where
    /// the pve module gives section 3 for 101 and -1 for 205, yields a single item: section 3, npc
    /// 101. Null or empty input gives an empty list.
    /// </summary>
    List<PveJumpInfo> GenerateJumpInfo(string info)
    {
        List<PveJumpInfo> result = new List<PveJumpInfo>();

        List<int> npcList = new List<int>();
        SpiltString(info, npcList);
        foreach (int i in npcList)
        {
            int sectionId = _pve.GetNpcSectionId(i);
            if (sectionId >= 0)
            {
                PveJumpInfo pj = new PveJumpInfo();
                pj.mSectionId = sectionId;
                pj.mNpcId = i;
                result.Add(pj);
            }
        }

        return result;
    }

    /// <summary>
    /// Appends the parsed ints to the caller's list instead of returning a new one.
    /// </summary>
    void SpiltString(string raw, List<int> info)
    {
        if (string.IsNullOrEmpty(raw))
            return;
        string[] signUp = raw.Split(new char[] { ';' });
        foreach (string s in signUp)
        {
            // int.Parse throws on any piece that is not a plain integer, including the empty piece
            // a trailing or doubled ';' produces.
            info.Add(int.Parse(s));
        }
    }

    public List<CardViewGeneral> mGeneralsViewList { get; private set; }
    public List<CardViewEquip> mEquipViewList { get; private set; }
    public List<CardViewTreasure> mTreasureViewList { get; private set; }
    public List<CardViewMagicWeapon> mMagicWeaponViewList { get; private set; }


    public void SendQueryCardViewRequest()
    {
        message.CardView_QueryInfoRequest req = new message.CardView_QueryInfoRequest();

        SendRequest(req);
    }

    /// <summary>
    /// Ownership flags are only ever set to true here, never cleared. An id missing from a later
    /// reply leaves any earlier flag in place.
    /// </summary>
    void ProcessQueryCardViewResponse(int retCode, ProtoBuf.IExtensible retMsg)
    {
        message.CardView_QueryInfoResponse rsp = (message.CardView_QueryInfoResponse)retMsg as message.CardView_QueryInfoResponse;

        if (rsp.ret == 0)
        {
            foreach (int gid in rsp.has_generals)
            {
                foreach (var gg in mGeneralsViewList)
                {
                    // Each returned id marks at most the first entry with that template id,
                    // because the inner loop breaks on the first match.
                    if (gg.mGeneralTemplate.mTemplateId == gid)
                    {
                        gg.mHasOwned = true;
                        break;
                    }
                }
            }

            foreach (int equid in rsp.has_equips)
            {
                foreach (CardViewEquip e in mEquipViewList)
                {
                    if (e.mEquipTemplate.mTemplateId == equid)
                    {
                        e.mHasOwned = true;
                        break;
                    }
                }
            }

            foreach (int tid in rsp.has_treasures)
            {
                foreach (CardViewTreasure t in mTreasureViewList)
                {
                    if (t.mTreasureTemplate.mTemplateId == tid)
                    {
                        t.mHasOwned = true;
                        break;
                    }
                }
            }

            foreach (int magid in rsp.has_magic_weapons)
            {
                foreach (CardViewMagicWeapon m in mMagicWeaponViewList)
                {
                    if (m.mMagicWeaponTemplate.mTemplateId == magid)
                    {
                        m.mHasOwned = true;
                        break;
                    }
                }
            }
        }

        // The callback runs whether or not ret is zero, so the UI also learns about failures.
        if (mOnQueryCardViewCb != null)
        {
            mOnQueryCardViewCb(rsp.ret);
        }
    }

    public OnQueryCardViewCb mOnQueryCardViewCb { get; set; }
}
