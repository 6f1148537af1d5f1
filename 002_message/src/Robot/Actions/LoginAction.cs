using System.Collections;

namespace Robot.Actions
{
    /// <summary>
    /// Logs the bot's account in as the game's debug login does: the account id is already the
    /// player id that every request carries, so the user module's login request is all it takes.
    /// A bot logs in once: a second login reply would set up the push service a second time.
    /// </summary>
    public class LoginAction : BaseAction
    {
        private bool mDone;

        public LoginAction(AbstractBot bot) : base(bot)
        {
        }

        /// <summary>
        /// True once a login's reply has been taken in by the user module.
        /// </summary>
        public bool IsActionDone()
        {
            return mDone;
        }

        public IEnumerator Login()
        {
            if (mDone)
            {
                yield break;
            }
            IUser user = GetModule<IUser>();
            user.m_uicb = info => mDone = true;
            yield return Request(user.SendLogInRequest);
            user.m_uicb = null;
            mBot.Status = mDone ? "logged in" : "login failed";
            LogWrapper.LogInfo("[" + mBot.Accid + "] " + mBot.Status);
        }
    }
}
