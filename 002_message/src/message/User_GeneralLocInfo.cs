/*
 * Pairs two integers, id (field 1) and loc (field 2), as a protobuf sub-message; it is the element
 * type of the formation and partner_info lists in the change requests.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"User_GeneralLocInfo")]
    public class User_GeneralLocInfo : IExtensible
    {
        private int _id = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Varint; a loc of 0 is not written and reads back as 0, the same as when absent.
        /// </summary>
        private int _loc = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"loc", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int loc
        {
            get { return _loc; }
            set { _loc = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
