/// <summary>
/// Declares a one-int callback, an enum naming it, and an internal test module interface holding
/// both.
/// </summary>
public delegate void TestReturn(int ret);

public enum UICallbackFunc
{
    TestReturn,
}


internal interface ITestModoule : IGlobalModule
{
    void test();
    UICallbackFunc UICallback_Functions { get; set; }
    TestReturn TestReturn_cb { get; set; }

}
