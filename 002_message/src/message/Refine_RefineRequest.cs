/*
 * Protobuf request with an integer type (tag 1) and a repeated list of integer ids (tag 2).
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Refine_RefineRequest")]
    public class Refine_RefineRequest : IExtensible
    {
        private int _type = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// No IsPacked is set, so each id is written with its own key; ids 7 and 9 give 10 07 10
        /// 09. Deserializing into a reused instance appends, so stale ids remain unless the list is
        /// cleared.
        /// </summary>
        private readonly List<int> _ids = new List<int>();
        [ProtoMember(2, Name=@"ids", DataFormat = DataFormat.TwosComplement)]
        public List<int> ids
        {
            get { return _ids; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
