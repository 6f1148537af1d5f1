using System;
using System.Collections;

namespace Robot.Actions
{
    /// <summary>
    /// What every action shares: its bot, the bot's modules, and waiting for a reply as the bot's
    /// coroutine stack steps it, one step per update.
    /// </summary>
    public abstract class BaseAction
    {
        protected AbstractBot mBot;

        protected BaseAction(AbstractBot bot)
        {
            mBot = bot;
        }

        protected T GetModule<T>() where T : class
        {
            return mBot.Logic.ModuleManager.GetModule<T>();
        }

        /// <summary>
        /// Ends when done() holds, or after the net manager's request timeout.
        /// </summary>
        protected IEnumerator WaitFor(Func<bool> done)
        {
            int start = Environment.TickCount;
            while (!done() && Environment.TickCount - start < NetManager.m_TTL)
            {
                yield return null;
            }
        }

        protected IEnumerator Pause(int milliseconds)
        {
            int start = Environment.TickCount;
            while (Environment.TickCount - start < milliseconds)
            {
                yield return null;
            }
        }
    }
}
