/*
 * On entering this state, initialises the BattleSimulator component on the scene object named
 * "Simulator".
 */
using UnityEngine;

namespace BattleSimulator
{
	public class BattleSimulatorStateHandler : GameStateHandlerBase
	{
		public override void EnterState()
		{
			GameObject.Find("Simulator").GetComponent<BattleSimulator>().Init();
		}
	}
}
