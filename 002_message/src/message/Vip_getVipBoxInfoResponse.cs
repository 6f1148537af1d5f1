/*
 * Response message with an integer ret (field 1) and a repeated list of integers, bought_box_ids
 * (field 2).
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Vip_getVipBoxInfoResponse")]
    public class Vip_getVipBoxInfoResponse : IExtensible
    {
        private int _ret = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int ret
        {
            get { return _ret; }
            set { _ret = value; }
        }
        /// <summary>
        /// Written unpacked, one field-2 tag per id, so ids [4, 9] produce two entries; the list is
        /// get-only and never null, and reading appends each id in the order received.
        /// </summary>
        private readonly List<int> _bought_box_ids = new List<int>();
        [ProtoMember(2, Name=@"bought_box_ids", DataFormat = DataFormat.TwosComplement)]
        public List<int> bought_box_ids
        {
            get { return _bought_box_ids; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
