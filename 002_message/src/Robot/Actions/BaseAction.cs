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
        /// Sends the request and ends once the net manager has handled its reply (the module's
        /// callback has then run, or failed), or after the request timeout.
        /// </summary>
        protected IEnumerator Request(Action send)
        {
            NetManager net = mBot.Logic.ModuleManager.NetMgr;
            bool replied = false;
            net.ReplyHandlerFunc = req => replied = true;
            send();
            int start = Environment.TickCount;
            while (!replied && Environment.TickCount - start < NetManager.m_TTL)
            {
                yield return null;
            }
            net.ReplyHandlerFunc = null;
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
