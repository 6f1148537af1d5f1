using System.IO;
using ProtoBuf;
using Xunit;

namespace Game.Tests
{
    public class MessagesTests
    {
        // A first-commit response holding the written Common_RewardInfo list, decoded by runtime type as NetManager does.
        [Fact]
        public void RewardListRoundTripsInsideResponse()
        {
            message.Item_ConsumeRewardBoxResponse sent = new message.Item_ConsumeRewardBoxResponse();
            sent.ret = 0;
            message.Common_RewardInfo reward = new message.Common_RewardInfo();
            reward.reward_type = 3;
            reward.reward_id = 1001;
            reward.reward_count = 25;
            reward.reward_ins_id = 77;
            sent.rewards.Add(reward);
            sent.rewards.Add(new message.Common_RewardInfo());
            MemoryStream wire = new MemoryStream();
            Serializer.NonGeneric.Serialize(wire, sent);

            message.Item_ConsumeRewardBoxResponse got = Serializer.NonGeneric.Deserialize(typeof(message.Item_ConsumeRewardBoxResponse), new MemoryStream(wire.ToArray())) as message.Item_ConsumeRewardBoxResponse;
            Assert.Equal(2, got.rewards.Count);
            Assert.Equal(3, got.rewards[0].reward_type);
            Assert.Equal(1001, got.rewards[0].reward_id);
            Assert.Equal(25, got.rewards[0].reward_count);
            Assert.Equal(77, got.rewards[0].reward_ins_id);
            Assert.Equal(0, got.rewards[1].reward_count);
        }
    }
}
