using System.Collections;

namespace Robot.Actions
{
    /// <summary>
    /// The network test the game sends after logging in: the test module's request and its reply.
    /// </summary>
    public class TestAction : BaseAction
    {
        public TestAction(AbstractBot bot) : base(bot)
        {
        }

        public IEnumerator Test()
        {
            return Request(GetModule<ITestModoule>().test);
        }
    }
}
