/*
 * Picks one of its coroutine-producing actions at random, weighted by priority: Add stores running
 * totals and Invoke draws a number below the last total.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;

namespace Robot
{
	public class RandomActionGroup
	{
		System.Random rand;
		List< KeyValuePair<Func<IEnumerator>, int> > actions = new List<KeyValuePair<Func<IEnumerator>, int> >();
		static RNGCryptoServiceProvider m_rng = new RNGCryptoServiceProvider();

		public RandomActionGroup()
		{
			// The seed is four cryptographic random bytes read as an int.
			byte[] byteArray = new byte[4];
			m_rng.GetBytes(byteArray);

			rand = new System.Random(BitConverter.ToInt32(byteArray, 0));
		}

		public RandomActionGroup Add(Func<IEnumerator> act, int priority = 1)
		{
			if (priority <= 0) {
				return this;
			}
			int realP = priority;
			if (actions.Count > 0) {
				// Priorities 2 then 3 store totals 2 and 5, so a draw of 0–1 picks the first
				// action and 2–4 the second.
				realP += actions.Last().Value;
			}
			actions.Add(new KeyValuePair<Func<IEnumerator> , int>(act, realP));
			return this;
		}

		public IEnumerator Invoke()
		{
			if (actions.Count <= 0) {
				return null;
			}
			int rnd = rand.Next(actions.Last().Value);

			foreach (var act in actions) {
				if (act.Value > rnd) {
					return act.Key();
				}
			}
			return null;
		}
	}
}
