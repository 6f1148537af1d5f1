using System.Collections;

namespace Robot.Actions
{
    public class DemoAction : BaseAction
    {
        public DemoAction(AbstractBot bot) : base(bot)
        {
        }

        /// <summary>
        /// Runs the network test, waiting for its reply, then idles for the given milliseconds.
        /// </summary>
        public IEnumerator DoSomthingSync(int milliseconds)
        {
            yield return mBot.TestAct.Test();
            yield return Pause(milliseconds);
        }
    }
}
