/*
 * Holds a protobuf-net response with an int ret, an int silver and a repeated int list under tags
 * 1 to 3. The scalars are varints skipped when zero; the list is readonly and filled by appending.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Treasure_SellTreasuresResponse")]
    public class Treasure_SellTreasuresResponse : IExtensible
    {
        private int _ret = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        private int _silver = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"silver", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int silver
        {
            get { return _silver; }
            set { _silver = value; }
        }
        /// <summary>
        /// The singular name holds a list; each id is written under its own tag 3 key, and decoding
        /// appends in wire order.
        /// </summary>
        private readonly List<int> _treasure_id = new List<int>();
        [ProtoMember(3, Name=@"treasure_id", DataFormat = DataFormat.TwosComplement)]
        public List<int> treasure_id
        {
            get { return _treasure_id; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
