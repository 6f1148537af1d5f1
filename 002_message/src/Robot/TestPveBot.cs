/*
 * Defines a bot that logs in once and then yields the PVE test action again and again without end.
 */
using System.Collections.Generic;
using Robot.Helper;

namespace Robot
{
    public class TestPveBot : AbstractBot
    {
        public TestPveBot()
        {
        }

        public override System.Collections.IEnumerator DoWork()
        {
            yield return LoginAct.Login();
            yield return PveAct.Test();
            while (true){
                yield return PveAct.Test ();
            }
        }
    }
}
