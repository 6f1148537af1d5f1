using System.IO;
using ProtoBuf;
using Xunit;

namespace Game.Tests
{
    public class MessageTests
    {
        // A request serialised as NetManager.MakeWWW does, carried in a BaseResponse and read back as NetManager does.
        [Fact]
        public void MessageRoundTripsInsideBaseResponse()
        {
            message.Arenashop_BuyCommodityRequest sent = new message.Arenashop_BuyCommodityRequest();
            sent.commodity_id = 42;
            sent.commodity_count = 3;
            MemoryStream msgStream = new MemoryStream();
            Serializer.NonGeneric.Serialize(msgStream, sent);

            message.BaseResponse wrapper = new message.BaseResponse();
            wrapper.ret = 0;
            wrapper.data = msgStream.ToArray();
            wrapper.guid_step = 7;
            MemoryStream wire = new MemoryStream();
            Serializer.NonGeneric.Serialize(wire, wrapper);

            message.BaseResponse baseResp = Serializer.NonGeneric.Deserialize(typeof(message.BaseResponse), new MemoryStream(wire.ToArray())) as message.BaseResponse;
            Assert.Equal(7, baseResp.guid_step);
            message.Arenashop_BuyCommodityRequest got = Serializer.NonGeneric.Deserialize(typeof(message.Arenashop_BuyCommodityRequest), new MemoryStream(baseResp.data)) as message.Arenashop_BuyCommodityRequest;
            Assert.Equal(42, got.commodity_id);
            Assert.Equal(3, got.commodity_count);
        }
    }
}
