/*
 * FamousGenerals_GetFamousGeneralsRequest holds a single optional long user_id under tag 1, plus
 * an extension object for unknown fields.
 */
#pragma warning disable 1591, 0612, 3021, 8981
namespace message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FamousGenerals_GetFamousGeneralsRequest")]
    public class FamousGenerals_GetFamousGeneralsRequest : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// This field is a long rather than an int, so ids beyond the 32-bit range fit. A user_id
        /// of 0 is not written, so an empty message and a message holding 0 decode the same.
        /// </summary>
        private long _user_id;

        [global::System.ComponentModel.DefaultValue(default(long))]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
