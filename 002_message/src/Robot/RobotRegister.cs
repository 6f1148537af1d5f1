/*
 * Maps robot names to types so that robots can be created by name through a parameterless
 * constructor.
 */
using System;
using System.Collections.Generic;

namespace Robot
{
	class RobotRegister
	{
		Dictionary<string, Type> robot_types = new Dictionary<string, Type>();

		public RobotRegister()
		{
		}

		public void RegisterRobot(string name, Type t)
		{
			// Registering a name twice throws.
			robot_types.Add(name, t);
		}

		public AbstractBot CreateRobot(string bot_name)
		{
			Type t = null;
			// Unknown names, or types that are not AbstractBot, give null.
			if (robot_types.TryGetValue(bot_name, out t)) {
				return Activator.CreateInstance(t) as AbstractBot;
			}
			return null;
		}
	}
}
