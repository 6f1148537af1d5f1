/*
 * Internal serializer contracts: one adds instance creation and callback hooks keyed by
 * TypeModel.CallbackType, and the other exposes a wrapped IProtoSerializer.
 */
using ProtoBuf.Meta;

namespace ProtoBuf.Serializers
{
    internal interface IProtoTypeSerializer : IProtoSerializer
    {
        bool HasCallbacks(TypeModel.CallbackType callbackType);
        bool CanCreateInstance();
        object CreateInstance(ProtoReader source);
        void Callback(object value, TypeModel.CallbackType callbackType, SerializationContext context);
    }

    internal interface ISerializerProxy
    {
        IProtoSerializer Serializer { get; }
    }
}
