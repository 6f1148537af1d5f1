/*
 * FamousGenerals_GetFamousGeneralsResponse carries only repeated fields: a list of
 * FamousGenerals_Info entries under tag 1 and a list of int ids under tag 2. With no scalars, an
 * instance whose two lists are both empty and which has no extension data serializes to zero
 * bytes.
 */
#pragma warning disable 1591, 0612, 3021, 8981
namespace message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FamousGenerals_GetFamousGeneralsResponse")]
    public class FamousGenerals_GetFamousGeneralsResponse : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// Both lists are readonly and created with the object. Reading appends to them, and their
        /// getters never return null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<FamousGenerals_Info> _generals_info = new global::System.Collections.Generic.List<FamousGenerals_Info>();
        private readonly global::System.Collections.Generic.List<int> _ach_ids = new global::System.Collections.Generic.List<int>();

        [global::ProtoBuf.ProtoMember(1, Name = @"generals_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<FamousGenerals_Info> generals_info
        {
            get { return _generals_info; }
        }

        /// <summary>
        /// This list is not packed, so each int in ach_ids is written as its own tag 2 entry. The
        /// list order is kept.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"ach_ids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> ach_ids
        {
            get { return _ach_ids; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
