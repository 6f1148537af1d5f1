/*
 * Protobuf-net contract that bundles many activity records into one reply. It has an
 * always-written ret, single optional messages (refresh_general, arena_double, magic_double,
 * half_shop, grow_welfare) and six repeated lists of LimitRefresh_welfare. Members use field
 * numbers 1 to 12, and the wire layout follows those numbers rather than declaration order. Fields
 * the class does not declare are kept in the extension object, so they survive a round trip.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name = @"LimitRefresh_getActivitysResponse")]
    public class LimitRefresh_getActivitysResponse : IExtensible
    {
        public LimitRefresh_getActivitysResponse() {}
        
        private int _ret;
        [ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        /// <summary>
        /// Null unless the sender includes field 2, so readers must null-check it.
        /// </summary>
        private LimitRefresh_refreshGeneral _refresh_general = null;
        [ProtoMember(2, IsRequired = false, Name = @"refresh_general", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public LimitRefresh_refreshGeneral refresh_general
        {
            get { return _refresh_general; }
            set { _refresh_general = value; }
        }
        /// <summary>
        /// Each repeated list here is readonly and getter-only, so deserialization appends into the
        /// instance created at construction and senders use Add. An empty list writes nothing, and
        /// a reader always gets a list object, possibly empty, never null.
        /// </summary>
        private readonly List<LimitRefresh_welfare> _welfare_login = new List<LimitRefresh_welfare>();
        [ProtoMember(3, Name = @"welfare_login", DataFormat = DataFormat.Default)]
        public List<LimitRefresh_welfare> welfare_login
        {
            get { return _welfare_login; }
        }
        private readonly List<LimitRefresh_welfare> _welfare_vouch = new List<LimitRefresh_welfare>();
        [ProtoMember(4, Name = @"welfare_vouch", DataFormat = DataFormat.Default)]
        public List<LimitRefresh_welfare> welfare_vouch
        {
            get { return _welfare_vouch; }
        }
        /// <summary>
        /// welfare_consume, welfare_task and charge_reward share the LimitRefresh_welfare element
        /// type with welfare_login and welfare_vouch. Only the field number, 3 to 7, tells these
        /// lists apart on the wire.
        /// </summary>
        private readonly List<LimitRefresh_welfare> _welfare_consume = new List<LimitRefresh_welfare>();
        [ProtoMember(5, Name = @"welfare_consume", DataFormat = DataFormat.Default)]
        public List<LimitRefresh_welfare> welfare_consume
        {
            get { return _welfare_consume; }
        }
        private readonly List<LimitRefresh_welfare> _welfare_task = new List<LimitRefresh_welfare>();
        [ProtoMember(6, Name = @"welfare_task", DataFormat = DataFormat.Default)]
        public List<LimitRefresh_welfare> welfare_task
        {
            get { return _welfare_task; }
        }
        private readonly List<LimitRefresh_welfare> _charge_reward = new List<LimitRefresh_welfare>();
        [ProtoMember(7, Name = @"charge_reward", DataFormat = DataFormat.Default)]
        public List<LimitRefresh_welfare> charge_reward
        {
            get { return _charge_reward; }
        }

        /// <summary>
        /// arena_double, magic_double and half_shop each reuse LimitRefresh_welfare as a single
        /// optional message rather than a list, and each is null when absent.
        /// </summary>
        private LimitRefresh_welfare _arena_double = null;
        [ProtoMember(8, IsRequired = false, Name = @"arena_double", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public LimitRefresh_welfare arena_double
        {
            get { return _arena_double; }
            set { _arena_double = value; }
        }

        private LimitRefresh_welfare _magic_double = null;
        [ProtoMember(9, IsRequired = false, Name = @"magic_double", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public LimitRefresh_welfare magic_double
        {
            get { return _magic_double; }
            set { _magic_double = value; }
        }

        private LimitRefresh_welfare _half_shop = null;
        [ProtoMember(10, IsRequired = false, Name = @"half_shop", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public LimitRefresh_welfare half_shop
        {
            get { return _half_shop; }
            set { _half_shop = value; }
        }

        /// <summary>
        /// The only member of the nested type GrowWelfare_Info, carried in field 11 and null when
        /// absent.
        /// </summary>
        private GrowWelfare_Info _grow_welfare = null;
        [ProtoMember(11, IsRequired = false, Name = @"grow_welfare", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public GrowWelfare_Info grow_welfare
        {
            get { return _grow_welfare; }
            set { _grow_welfare = value; }
        }
        /// <summary>
        /// Another repeated LimitRefresh_welfare list, in field 12. Any new member must take an
        /// unused field number, because reusing 1 to 12 would misread data from peers that use the
        /// current layout.
        /// </summary>
        private readonly List<LimitRefresh_welfare> _accu_charge = new List<LimitRefresh_welfare>();
        [ProtoMember(12, Name = @"accu_charge", DataFormat = DataFormat.Default)]
        public List<LimitRefresh_welfare> accu_charge
        {
            get { return _accu_charge; }
        }

        /// <summary>
        /// Created lazily by Extensible.GetExtensionObject when createIfMissing is true. It stores
        /// fields this class does not declare.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    

}
