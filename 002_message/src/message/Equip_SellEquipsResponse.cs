/*
 * Returns ret under tag 1, a repeated list of integers under tag 2 and silver under tag 3. The
 * list has the same name as the one in Equip_SellEquipsRequest but sits on tag 2 instead of 1, so
 * each element here carries key byte 0x10. With no entries, tag 2 is absent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Equip_SellEquipsResponse")]
    public class Equip_SellEquipsResponse : IExtensible
    {
        private int _ret = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private readonly List<int> _equip_id = new List<int>();
        [ProtoMember(2, Name=@"equip_id", DataFormat = DataFormat.TwosComplement)]
        public List<int> equip_id
        {
            get { return _equip_id; }
        }
        /// <summary>
        /// Like ret, this is omitted from the stream when it is 0.
        /// </summary>
        private int _silver = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"silver", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int silver
        {
            get { return _silver; }
            set { _silver = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
