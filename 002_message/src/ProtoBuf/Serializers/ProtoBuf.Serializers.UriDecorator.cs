/*
 * Stores a Uri as a string by delegating to the tail serializer. Write hands the tail the Uri's
 * AbsoluteUri, and Read asks the tail for a string and rebuilds a Uri from it. Neither direction
 * needs the old value, and each returns a new object.
 */
namespace ProtoBuf.Serializers
{
    using System;
    using ProtoBuf.Meta;

    internal sealed class UriDecorator : ProtoDecoratorBase
    {
        private static readonly System.Type expectedType = typeof(Uri);

        public UriDecorator(TypeModel model, IProtoSerializer tail)
            : base(tail)
        {
        }

        public override System.Type ExpectedType
        {
            get
            {
                return expectedType;
            }
        }

        public override bool RequiresOldValue
        {
            get
            {
                return false;
            }
        }
        public override bool ReturnsValue
        {
            get
            {
                return true;
            }
        }
        public override void Write(object value, ProtoWriter dest)
        {
            // AbsoluteUri throws InvalidOperationException for a relative Uri, so only absolute
            // Uris can be written.
            base.Tail.Write(((Uri) value).AbsoluteUri, dest);
        }

        public override object Read(object value, ProtoReader source)
        {
            string str = (string) base.Tail.Read(null, source);
            // An empty string reads back as null, not as a Uri.
            return ((str.Length != 0) ? new Uri(str) : null);
        }
    }
}
