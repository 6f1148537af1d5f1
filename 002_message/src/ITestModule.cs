/*
 * Declares a test module that exposes a UI callback, a result callback and a method that starts
 * the test.
 */
using message;


public interface ITestModoule : IGameModuleInterface
{
    UICallbackFunc UICallback_Functions { get; set; }
    TestReturn TestReturn_cb { get; set; }
    void test();
}
