/*
 * Message contracts for protobuf-net: each class maps its properties to numbered protobuf fields
 * and keeps an extension slot for fields it does not declare. The Welfare info requests send only
 * an activity id. Their responses return a ret code, a list of progress entries and the same
 * activity id at a different tag. The reward-taking pair and the box purchase reply carry reward
 * lists. Phone, Player and TestRequest stand apart from the rest. The types hold data between
 * serialization and the caller and share no state. The tag numbers, not the property names, decide
 * the bytes, so changing a tag breaks every peer using the old one.
 */
namespace message
{
    /// <summary>
    /// Reply to a box purchase. ret is sent in every case. box_id and gold drop off the wire when
    /// they are 0, so a reader cannot tell a zero from an absent field.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Vip_buyVipBoxResponse")]
    public class Vip_buyVipBoxResponse : global::ProtoBuf.IExtensible
    {
        private int _ret;
        /// <summary>
        /// IsRequired=true makes protobuf-net write ret even when it equals 0, unlike the optional
        /// fields in these classes. TwosComplement is a plain varint, so a negative code takes ten
        /// bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="ret", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get { return this._ret; }
            set { this._ret = value; }
        }

        private int _box_id;
        /// <summary>
        /// DefaultValue(0) together with IsRequired=false tells protobuf-net to skip the field when
        /// it equals 0. A reader that gets no bytes for it keeps the initial 0.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="box_id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int box_id
        {
            get { return this._box_id; }
            set { this._box_id = value; }
        }

        /// <summary>
        /// Repeated field: the list is created once and has no setter, so protobuf-net appends into
        /// this same instance while reading. An empty list writes nothing. Callers add to it
        /// instead of replacing it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Common_RewardInfo> _rewards = new global::System.Collections.Generic.List<Common_RewardInfo>();
        [global::ProtoBuf.ProtoMember(3, Name="rewards", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Common_RewardInfo> rewards
        {
            get { return this._rewards; }
        }

        private int _gold;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(4, IsRequired=false, Name="gold", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int gold
        {
            get { return this._gold; }
            set { this._gold = value; }
        }

        /// <summary>
        /// Holds fields whose tags this class does not declare, so they survive a read followed by
        /// a re-write. Extensible.GetExtensionObject creates the holder only when createIfMissing
        /// is true; otherwise the ref field stays as it is.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One quest entry inside Welfare_GetQuestInfoResponse, using tags 1 to 7. Every scalar here is
    /// optional and is left out at 0, so a fresh entry with nothing set encodes to no bytes at all.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Welfare_Quest_Progress")]
    public class Welfare_Quest_Progress : global::ProtoBuf.IExtensible
    {
        private int _quest_id;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="quest_id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int quest_id
        {
            get { return this._quest_id; }
            set { this._quest_id = value; }
        }

        private int _quest_type;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="quest_type", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int quest_type
        {
            get { return this._quest_type; }
            set { this._quest_type = value; }
        }

        private int _quest_cond;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="quest_cond", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int quest_cond
        {
            get { return this._quest_cond; }
            set { this._quest_cond = value; }
        }

        private int _need_process;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(4, IsRequired=false, Name="need_process", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int need_process
        {
            get { return this._need_process; }
            set { this._need_process = value; }
        }

        /// <summary>
        /// This list holds Common_RewardShowInfo messages, not the Common_RewardInfo used by the
        /// box and reward-taking replies. The two element types are not interchangeable.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Common_RewardShowInfo> _rewards = new global::System.Collections.Generic.List<Common_RewardShowInfo>();
        [global::ProtoBuf.ProtoMember(5, Name="rewards", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Common_RewardShowInfo> rewards
        {
            get { return this._rewards; }
        }

        private int _process;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(6, IsRequired=false, Name="process", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int process
        {
            get { return this._process; }
            set { this._process = value; }
        }

        /// <summary>
        /// taken is a plain int rather than a bool, so any number the peer sends passes through
        /// unchanged. Code reading it must decide which values count.
        /// </summary>
        private int _taken;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(7, IsRequired=false, Name="taken", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int taken
        {
            get { return this._taken; }
            set { this._taken = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Progress entry shared by the charge, login and gold-consumption replies. It has the
    /// need_process, rewards and taken fields of the quest entry, but at tags 2, 3 and 4 instead of
    /// 4, 5 and 7. Bytes of one type therefore decode into the other with fields shifted.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Welfare_Normal_Progress")]
    public class Welfare_Normal_Progress : global::ProtoBuf.IExtensible
    {
        private int _process_id;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="process_id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int process_id
        {
            get { return this._process_id; }
            set { this._process_id = value; }
        }

        private int _need_process;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="need_process", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int need_process
        {
            get { return this._need_process; }
            set { this._need_process = value; }
        }

        /// <summary>
        /// Filled in place during deserialization like every getter-only list here. Entries arrive
        /// in the order the peer wrote them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Common_RewardShowInfo> _rewards = new global::System.Collections.Generic.List<Common_RewardShowInfo>();
        [global::ProtoBuf.ProtoMember(3, Name="rewards", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Common_RewardShowInfo> rewards
        {
            get { return this._rewards; }
        }

        private int _taken;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(4, IsRequired=false, Name="taken", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int taken
        {
            get { return this._taken; }
            set { this._taken = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Request carrying only activity_id. Because 0 is skipped, an activity id of 0 and an empty
    /// body encode to the same zero bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Welfare_GetChargeInfoRequest")]
    public class Welfare_GetChargeInfoRequest : global::ProtoBuf.IExtensible
    {
        private long _activity_id;
        [global::System.ComponentModel.DefaultValue(default(long))]
        [global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="activity_id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public long activity_id
        {
            get { return this._activity_id; }
            set { this._activity_id = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply to the charge info request. ret at tag 1 is always sent, and processes is a repeated
    /// list of Welfare_Normal_Progress. activity_id comes back at tag 4 rather than the request's
    /// tag 1, so request and reply layouts cannot be swapped.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Welfare_GetChargeInfoResponse")]
    public class Welfare_GetChargeInfoResponse : global::ProtoBuf.IExtensible
    {
        private int _ret;
        [global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="ret", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get { return this._ret; }
            set { this._ret = value; }
        }

        private readonly global::System.Collections.Generic.List<Welfare_Normal_Progress> _processes = new global::System.Collections.Generic.List<Welfare_Normal_Progress>();
        [global::ProtoBuf.ProtoMember(2, Name="processes", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Welfare_Normal_Progress> processes
        {
            get { return this._processes; }
        }

        /// <summary>
        /// Optional counter at tag 3, dropped when 0. The login and gold-consumption replies use
        /// tag 3 for their own counters.
        /// </summary>
        private int _charge;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="charge", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int charge
        {
            get { return this._charge; }
            set { this._charge = value; }
        }

        private long _activity_id;
        [global::System.ComponentModel.DefaultValue(default(long))]
        [global::ProtoBuf.ProtoMember(4, IsRequired=false, Name="activity_id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public long activity_id
        {
            get { return this._activity_id; }
            set { this._activity_id = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same single-field layout as the charge request. The bytes carry no type name, so the
    /// receiver must already know which of these requests it is reading.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Welfare_GetLoginInfoRequest")]
    public class Welfare_GetLoginInfoRequest : global::ProtoBuf.IExtensible
    {
        private long _activity_id;
        [global::System.ComponentModel.DefaultValue(default(long))]
        [global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="activity_id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public long activity_id
        {
            get { return this._activity_id; }
            set { this._activity_id = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply to the login info request, laid out like the charge reply. Its counter is login_days
    /// instead of charge, but it sits at the same tag 3.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Welfare_GetLoginInfoResponse")]
    public class Welfare_GetLoginInfoResponse : global::ProtoBuf.IExtensible
    {
        private int _ret;
        [global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="ret", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get { return this._ret; }
            set { this._ret = value; }
        }

        private readonly global::System.Collections.Generic.List<Welfare_Normal_Progress> _processes = new global::System.Collections.Generic.List<Welfare_Normal_Progress>();
        [global::ProtoBuf.ProtoMember(2, Name="processes", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Welfare_Normal_Progress> processes
        {
            get { return this._processes; }
        }

        /// <summary>
        /// Because charge, login_days and consume_gold all use tag 3 as an int, one of these
        /// replies decodes as another without error but with the counter given the wrong meaning.
        /// </summary>
        private int _login_days;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="login_days", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int login_days
        {
            get { return this._login_days; }
            set { this._login_days = value; }
        }

        /// <summary>
        /// Echo of the request's activity id at tag 4. It reads as 0 when the peer omits it.
        /// </summary>
        private long _activity_id;
        [global::System.ComponentModel.DefaultValue(default(long))]
        [global::ProtoBuf.ProtoMember(4, IsRequired=false, Name="activity_id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public long activity_id
        {
            get { return this._activity_id; }
            set { this._activity_id = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Gold-consumption info request: one optional long at tag 1, written only when not 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Welfare_GetConsumeGoldInfoRequest")]
    public class Welfare_GetConsumeGoldInfoRequest : global::ProtoBuf.IExtensible
    {
        private long _activity_id;
        [global::System.ComponentModel.DefaultValue(default(long))]
        [global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="activity_id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public long activity_id
        {
            get { return this._activity_id; }
            set { this._activity_id = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply to the gold-consumption request: ret, a Welfare_Normal_Progress list, the consume_gold
    /// total and the activity id. This is the same tag order as the charge and login replies.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Welfare_GetConsumeGoldInfoResponse")]
    public class Welfare_GetConsumeGoldInfoResponse : global::ProtoBuf.IExtensible
    {
        private int _ret;
        [global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="ret", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get { return this._ret; }
            set { this._ret = value; }
        }

        private readonly global::System.Collections.Generic.List<Welfare_Normal_Progress> _processes = new global::System.Collections.Generic.List<Welfare_Normal_Progress>();
        [global::ProtoBuf.ProtoMember(2, Name="processes", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Welfare_Normal_Progress> processes
        {
            get { return this._processes; }
        }

        /// <summary>
        /// An int field, so totals outside the 32-bit signed range cannot be carried. It is skipped
        /// on the wire when 0.
        /// </summary>
        private int _consume_gold;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="consume_gold", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int consume_gold
        {
            get { return this._consume_gold; }
            set { this._consume_gold = value; }
        }

        private long _activity_id;
        [global::System.ComponentModel.DefaultValue(default(long))]
        [global::ProtoBuf.ProtoMember(4, IsRequired=false, Name="activity_id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public long activity_id
        {
            get { return this._activity_id; }
            set { this._activity_id = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Quest info request. It has the same single optional activity_id at tag 1 as the other info
    /// requests.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Welfare_GetQuestInfoRequest")]
    public class Welfare_GetQuestInfoRequest : global::ProtoBuf.IExtensible
    {
        private long _activity_id;
        [global::System.ComponentModel.DefaultValue(default(long))]
        [global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="activity_id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public long activity_id
        {
            get { return this._activity_id; }
            set { this._activity_id = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Unlike the other info replies this one has no counter. Its activity_id therefore moves up to
    /// tag 3, and processes holds Welfare_Quest_Progress entries instead of the normal ones.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Welfare_GetQuestInfoResponse")]
    public class Welfare_GetQuestInfoResponse : global::ProtoBuf.IExtensible
    {
        private int _ret;
        [global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="ret", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get { return this._ret; }
            set { this._ret = value; }
        }

        /// <summary>
        /// Each element is a full quest entry with its own reward list. An empty list means no
        /// quest entries were sent.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Welfare_Quest_Progress> _processes = new global::System.Collections.Generic.List<Welfare_Quest_Progress>();
        [global::ProtoBuf.ProtoMember(2, Name="processes", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Welfare_Quest_Progress> processes
        {
            get { return this._processes; }
        }

        private long _activity_id;
        [global::System.ComponentModel.DefaultValue(default(long))]
        [global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="activity_id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public long activity_id
        {
            get { return this._activity_id; }
            set { this._activity_id = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Names what to claim by category and id within an activity. All three fields are optional, so
    /// a request with nothing set encodes to no bytes and reads back as zeros.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Welfare_TakeRewardRequest")]
    public class Welfare_TakeRewardRequest : global::ProtoBuf.IExtensible
    {
        private int _category;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="category", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int category
        {
            get { return this._category; }
            set { this._category = value; }
        }

        private int _id;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return this._id; }
            set { this._id = value; }
        }

        private long _activity_id;
        [global::System.ComponentModel.DefaultValue(default(long))]
        [global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="activity_id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public long activity_id
        {
            get { return this._activity_id; }
            set { this._activity_id = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply to reward taking. ret takes tag 1, so the echoed category and id sit one tag higher
    /// than in the request, at 2 and 3. activity_id moves from 3 to 5.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Welfare_TakeRewardResponse")]
    public class Welfare_TakeRewardResponse : global::ProtoBuf.IExtensible
    {
        private int _ret;
        [global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="ret", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int ret
        {
            get { return this._ret; }
            set { this._ret = value; }
        }

        private int _category;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="category", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int category
        {
            get { return this._category; }
            set { this._category = value; }
        }

        private int _id;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return this._id; }
            set { this._id = value; }
        }

        /// <summary>
        /// Granted rewards as Common_RewardInfo, the same element type as the box purchase reply.
        /// An empty list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Common_RewardInfo> _rewards = new global::System.Collections.Generic.List<Common_RewardInfo>();
        [global::ProtoBuf.ProtoMember(4, Name="rewards", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Common_RewardInfo> rewards
        {
            get { return this._rewards; }
        }

        private long _activity_id;
        [global::System.ComponentModel.DefaultValue(default(long))]
        [global::ProtoBuf.ProtoMember(5, IsRequired=false, Name="activity_id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public long activity_id
        {
            get { return this._activity_id; }
            set { this._activity_id = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Two optional strings that start as empty rather than null. A field the peer leaves out reads
    /// back as an empty string. DataFormat.Default writes strings as length-prefixed UTF-8.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Phone")]
    public class Phone : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The "" initializer matches DefaultValue(""), so an empty name is skipped on write and
        /// restored by the initializer on read.
        /// </summary>
        private string _name = "";
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="name", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return this._name; }
            set { this._name = value; }
        }

        private string _number = "";
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="number", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string number
        {
            get { return this._number; }
            set { this._number = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A uid is written even when 0 because it is marked required. uname and the phones list are
    /// optional.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Player")]
    public class Player : global::ProtoBuf.IExtensible
    {
        private int _uid;
        [global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="uid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int uid
        {
            get { return this._uid; }
            set { this._uid = value; }
        }

        private string _uname = "";
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="uname", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string uname
        {
            get { return this._uname; }
            set { this._uname = value; }
        }

        /// <summary>
        /// Nested repeated message: each Phone is written as its own length-prefixed entry under
        /// tag 3, in list order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Phone> _phones = new global::System.Collections.Generic.List<Phone>();
        [global::ProtoBuf.ProtoMember(3, Name="phones", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Phone> phones
        {
            get { return this._phones; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Flat form of one Phone plus an int type. phone_name and phone_number sit at tags 2 and 3,
    /// not 1 and 2 as in Phone, and keep the same empty-string defaults.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="TestRequest")]
    public class TestRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Optional int at tag 1, left off the wire when 0, so a type of 0 cannot be told from an
        /// unsent one.
        /// </summary>
        private int _type;
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="type", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        private string _phone_name = "";
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="phone_name", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string phone_name
        {
            get { return this._phone_name; }
            set { this._phone_name = value; }
        }

        private string _phone_number = "";
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="phone_number", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public string phone_number
        {
            get { return this._phone_number; }
            set { this._phone_number = value; }
        }

        /// <summary>
        /// Extension slot as in the other contracts. It stays null until something asks for it with
        /// createIfMissing set.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }

}
