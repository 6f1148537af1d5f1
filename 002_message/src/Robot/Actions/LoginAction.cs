using System.Collections;

namespace Robot.Actions
{
    /// <summary>
    /// Logs the bot's account in as the game's debug login does: the account id is already the
    /// player id that every request carries, so the user module's login request is all it takes.
    /// </summary>
    public class LoginAction : BaseAction
    {
        private bool mDone;

        public LoginAction(AbstractBot bot) : base(bot)
        {
        }

        /// <summary>
        /// True once the last login was answered and the user module holds the account.
        /// </summary>
        public bool IsActionDone()
        {
            return mDone;
        }

        public IEnumerator Login()
        {
            mDone = false;
            IUser user = GetModule<IUser>();
            bool replied = false;
            user.m_uicb = info => replied = true;
            LogWrapper.LogInfo("[" + mBot.Accid + "] login");
            user.SendLogInRequest();
            yield return WaitFor(() => replied);
            user.m_uicb = null;
            mDone = replied && user.mUserInfo.mId != 0;
            mBot.Status = mDone ? "logged in" : "login failed";
            LogWrapper.LogInfo("[" + mBot.Accid + "] " + mBot.Status);
        }
    }
}
