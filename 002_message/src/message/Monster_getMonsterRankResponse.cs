/*
 * Defines a protobuf-net response with an int ret as field 1 and a repeated list of
 * Monster_rankInfo entries as field 2, kept in the order they arrive.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace message
{
    [Serializable, ProtoContract(Name=@"Monster_getMonsterRankResponse")]
    public class Monster_getMonsterRankResponse : IExtensible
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
        /// The list has no setter and is never replaced. Deserializing into an existing instance
        /// appends to whatever entries it already holds.
        /// </summary>
        private readonly List<Monster_rankInfo> _ranks = new List<Monster_rankInfo>();
        [ProtoMember(2, Name=@"ranks", DataFormat = DataFormat.Default)]
        public List<Monster_rankInfo> ranks
        {
            get { return _ranks; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
