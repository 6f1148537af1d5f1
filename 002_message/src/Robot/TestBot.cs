/*
 * Defines a bot that loops forever: it yields the login action, then yields a demo action with
 * argument 1000 if LoginAct reports done, otherwise yields null.
 */
using System.Collections.Generic;
using Robot.Helper;

namespace Robot
{
    public class TestBot : AbstractBot
    {
        public TestBot()
        {
        }

        public override System.Collections.IEnumerator DoWork()
        {
            while (true)
            {
                yield return LoginAct.Login();
                if (LoginAct.IsActionDone()) {
                    yield return DemoAct.DoSomthingSync (1000);
                }
                else
                {
                    // Yielding null gives the driver a step with no nested iterator before login
                    // is tried again.
                    yield return null;
                }
            }
        }
    }
}
