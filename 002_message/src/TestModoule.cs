/*
 * Sends a fixed test request. When the reply arrives as a Player, it logs the name, the id and
 * each phone, then invokes whichever of the two callbacks are set.
 */
using message;

//这个模块主要处理一些测试，主要涉及网络测试
public class TestModoule : GameModule, ITestModoule
{
    public TestModoule(GameModuleManager modmgr) : base(modmgr)
    {
    }

    public UICallbackFunc UICallback_Functions { get; set; }
    public TestReturn TestReturn_cb{ get; set; }
    public override void UpdateModule()
    {
    }

    public override void Start()
    {
        // Binds the request type, the reply type and the "ProtoTest.test" route to netTest, so
        // that replies on this route reach it.
        RegisterMessage(typeof(message.TestRequest), typeof(message.Player), "ProtoTest.test", netTest);
    }

    void netTest(int retCode, ProtoBuf.IExtensible retMsg)
    {
        // The reply is cast with as, so a reply of another type gives null and fails on the next
        // line.
        Player player = retMsg as Player;
        LogWrapper.LogInfo("player name: " + player.uname + "player id:" + player.uid);

        foreach (var item in player.phones)
        {
            LogWrapper.LogInfo("phone name: " + item.name + " phone number:" + item.number);
        }

        if (UICallback_Functions != null)
        {
            UICallback_Functions();
        }
        if (TestReturn_cb != null)
        {
            TestReturn_cb(player);
        }

    }

    public void test()
    {
        LogWrapper.LogInfo("test");
        TestRequest newReq = new TestRequest();
        newReq.type = 1280; //测试用的type
        newReq.phone_name = "oooa";
        newReq.phone_number = "1100";
        SendRequest(newReq);
    }
}
