using message;

/// <summary>
/// Parameterless UI hook invoked after a test response arrives.
/// </summary>
public delegate void UICallbackFunc();
public delegate void TestReturn(message.Player player);

public interface ITestModoule : IGameModuleInterface
{
    UICallbackFunc UICallback_Functions { get; set; }
    TestReturn TestReturn_cb { get; set; }
    void test();
}
