/*
 * Reads and writes uint fields. Read ignores the incoming value and returns a fresh one from the
 * reader, so RequiresOldValue is false and ReturnsValue is true. Write unboxes its object argument
 * as uint, so a boxed int or any other type throws InvalidCastException.
 */
namespace ProtoBuf.Serializers
{
    using System;
    using ProtoBuf.Meta;

    internal sealed class UInt32Serializer : IProtoSerializer
    {
        private static readonly System.Type expectedType = typeof(uint);

        public UInt32Serializer(TypeModel model)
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
            return source.ReadUInt32();
        }

        public void Write(object value, ProtoWriter dest)
        {
            ProtoWriter.WriteUInt32((uint) value, dest);
        }
    }
}
