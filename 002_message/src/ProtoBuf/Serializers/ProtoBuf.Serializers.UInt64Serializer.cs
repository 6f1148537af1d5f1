/*
 * Handles ulong fields in the same way. Read takes the next value from the reader and ignores the
 * old one, which is why RequiresOldValue is false and ReturnsValue is true. Write unboxes the
 * argument strictly as ulong, so a boxed long throws InvalidCastException.
 */
namespace ProtoBuf.Serializers
{
    using System;
    using ProtoBuf.Meta;

    internal sealed class UInt64Serializer : IProtoSerializer
    {
        private static readonly System.Type expectedType = typeof(ulong);


        public UInt64Serializer(TypeModel model)
        {
        }
        
        bool IProtoSerializer.RequiresOldValue
        {
            get
            {
                return false;
            }
        }

        bool IProtoSerializer.ReturnsValue
        {
            get
            {
                return true;
            }
        }

        public System.Type ExpectedType
        {
            get
            {
                return expectedType;
            }
        }

        public object Read(object value, ProtoReader source)
        {
            return source.ReadUInt64();
        }

        public void Write(object value, ProtoWriter dest)
        {
            ProtoWriter.WriteUInt64((ulong) value, dest);
        }
    }
}
