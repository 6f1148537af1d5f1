/*
 * Request message carrying a string name (field 1) and an integer item_id (field 2).
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"User_ChangeNameRequest")]
    public class User_ChangeNameRequest : IExtensible
    {
        /// <summary>
        /// Starts as an empty string rather than null; a name equal to that default is not written.
        /// </summary>
        private string _name = "";
        [ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// Varint field; an item_id of 0 is left off the wire and reads back as 0.
        /// </summary>
        private int _item_id = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"item_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
