/*
 * Protobuf-net contract for a consume-item reply. It carries an always-written ret, four optional
 * ints (type, add_num, current_num, last_modify_time) and an optional nested Item_OneItem in field
 * 6. Fields the class does not declare are held in the extension object.
 */
using System;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name = @"Item_ConsumeItemResponse")]
    public class Item_ConsumeItemResponse : IExtensible
    {
        public Item_ConsumeItemResponse() {}
        
        private int _ret;
        [ProtoMember(1, IsRequired = true, Name = @"ret", DataFormat = DataFormat.TwosComplement)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }

        /// <summary>
        /// These optional ints all default to 0. A value of 0 is dropped on write and an absent
        /// field reads back as 0, so a reader cannot tell an explicit 0 from a missing one.
        /// </summary>
        private int _type = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// add_num and current_num are independent fields, and nothing here derives one from the
        /// other; add_num 3 with current_num 10 is carried exactly as set.
        /// </summary>
        private int _add_num = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"add_num", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int add_num
        {
            get { return _add_num; }
            set { _add_num = value; }
        }

        private int _current_num = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"current_num", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int current_num
        {
            get { return _current_num; }
            set { _current_num = value; }
        }

        /// <summary>
        /// Carried as a 32-bit signed int with no conversion, so the value must fit the int range
        /// on both sides.
        /// </summary>
        private int _last_modify_time = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"last_modify_time", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int last_modify_time
        {
            get { return _last_modify_time; }
            set { _last_modify_time = value; }
        }

        /// <summary>
        /// Null by default and omitted while null, so readers must null-check it.
        /// </summary>
        private Item_OneItem _item = null;
        [ProtoMember(6, IsRequired = false, Name = @"item", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public Item_OneItem item
        {
            get { return _item; }
            set { _item = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    

}
