/*
 * Defines a bot that logs in once and then, on every step, yields whatever a randomly chosen
 * action from a fixed group returns, mixing a PVE test with login and invalid equipment and
 * general requests.
 */
using System;
using System.Collections.Generic;
using Robot.Helper;

namespace Robot
{

    public class RandomBot : AbstractBot
    {
        RandomActionGroup mRandActGrp;

        public RandomBot()
        {
        }

        public override void Init(int id, System.Random ran, GameConfigData config)
        {
            base.Init (id, ran, config);
            // The group is built here, so Init must run before DoWork iterates past the login
            // step. Each method group is added as a delegate with an integer argument: Test gets
            // 10 and the rest get 1.
            mRandActGrp = new RandomActionGroup ();

            // 随机动作
            mRandActGrp.Add(PveAct.Test, 10);
            mRandActGrp.Add(LoginAct.Login, 1);
            mRandActGrp.Add(EquipAct.TestNotExistEquipStrength, 1);
            mRandActGrp.Add (GeneralsAct.TestSellMainGenerals, 1);
            mRandActGrp.Add (GeneralsAct.TestSellDuplicateGenerals, 1);
            mRandActGrp.Add (GeneralsAct.TestSellDotExistGenerals, 1);
            mRandActGrp.Add (GeneralsAct.TestNotExistEquipChangeGeneralsPos, 1);
            mRandActGrp.Add (GeneralsAct.TestErrorPosChangeGeneralsPos, 1);
            mRandActGrp.Add (GeneralsAct.TestDuplicateChangeGeneralsPos, 1);
        }

        public override System.Collections.IEnumerator DoWork()
        {
            yield return LoginAct.Login();
            while (true){ 
                yield return mRandActGrp.Invoke ();
            }
        }
    }
}
