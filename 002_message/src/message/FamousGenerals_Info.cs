/*
 * FamousGenerals_Info holds three optional ints, template_id, level and exp, under tags 1 to 3. It
 * is the element type of FamousGenerals_GetFamousGeneralsResponse.generals_info.
 */
#pragma warning disable 1591, 0612, 3021, 8981
namespace message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FamousGenerals_Info")]
    public class FamousGenerals_Info : global::ProtoBuf.IExtensible
    {

        private int _template_id;
        private int _level;
        private int _exp;

        /// <summary>
        /// Any field holding 0 is not written. For example, an entry for level 0 with 0 exp carries
        /// only its template_id.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"template_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int template_id
        {
            get { return _template_id; }
            set { _template_id = value; }
        }

        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        /// <summary>
        /// The attribute order here differs from the two properties above, but the encoding depends
        /// only on tag 3 and the data format.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
