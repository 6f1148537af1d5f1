using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Screens part 1, each loaded from its prefab under 002_message/Resources as its UILoaderXml
    // entry names it.
    public class Screens1Tests
    {
        public Screens1Tests()
        {
            EngineHost.Reset();
        }

        static T OpenView<T>(string url) where T : Component
        {
            GameObject go = Object.Instantiate(Resources.Load(url)) as GameObject;
            return go.GetComponent<T>();
        }

        // The rule window shows the title and the text it is given.
        [Fact]
        public void RuleWindowShowsTitleAndContent()
        {
            RuleWindow view = OpenView<RuleWindow>("UI/Prefab/RuleWindow");
            view.SetData("Rules", "Refresh once a day.");
            Assert.Equal("Rules", view.titleLabel.text);
            Assert.Equal("Refresh once a day.", view.contentLabel.text);
        }

        // The login button hands the typed account and password to the login handler.
        [Fact]
        public void LoginButtonHandsTypedAccountToHandler()
        {
            LoginWindow view = OpenView<LoginWindow>("UI/Prefab/LoginWindow");
            string account = null;
            string password = null;
            view.onLoginBtnClickHandler = (id, pwd) =>
            {
                account = id;
                password = pwd;
            };
            view.SetData("10001", "secret");
            UICamera.Notify(view.mLoginBtn.gameObject, "OnClick", null);
            Assert.Equal("10001", account);
            Assert.Equal("secret", password);
        }

        // A month card with days left offers renewal and shows the days; the total counts the
        // one-off gold and the daily gold over the card's days.
        [Fact]
        public void MonthCardDialogOffersRenewalWhileDaysRemain()
        {
            LanguageMgr.languageData = ScriptableObject.CreateInstance<LanguageData>();
            ChargeMonthCardDialogWnd view = OpenView<ChargeMonthCardDialogWnd>("UI/Prefab/ChargeMonthCardDialogWnd");
            view.SetData(25, 300, 100, 30, 12);
            Assert.True(view.renewBt.gameObject.activeSelf);
            Assert.False(view.confirmBt.gameObject.activeSelf);
            Assert.Contains(">12</font>", view.richTxtRemainDay.text);
            Assert.Contains(">3300</effect>", view.richTxtHint.text);
        }

        // A confirm box above every screen shows the warn-styled cancel button with the given texts.
        [Fact]
        public void TopmostConfirmBoxShowsWarnCancelButton()
        {
            LanguageMgr.languageData = ScriptableObject.CreateInstance<LanguageData>();
            ContainerConfirmBoxWindow view = OpenView<ContainerConfirmBoxWindow>("UI/Prefab/ContainerConfirmBoxWindow");
            view.SetData(string.Empty, "Connection lost", true, "Retry", "Log in", false, true, false);
            Assert.True(view.cancleBt.gameObject.activeSelf);
            Assert.False(view.useBt.gameObject.activeSelf);
            Assert.False(view.forceCloseBt.gameObject.activeSelf);
            Assert.Equal("Log in", view.cancleLabel.text);
            Assert.Equal(120, view.mainPanel.depth);
        }

        // A tip reports that it has finished once it has shown and faded out.
        [Fact]
        public void MessageTipReportsFinishAfterShowAndFade()
        {
            MessageTipWindow view = OpenView<MessageTipWindow>("UI/Prefab/MessageTipWindow");
            int finished = 0;
            view.onMessageTipShowFinishHandler = () => finished++;
            view.SetData("Saved");
            EngineHost.RunFrames((int)((view.unShowTime + view.alphaShowTime - 0.5f) / EngineHost.FrameDelta));
            Assert.Equal(0, finished);
            EngineHost.RunFrames((int)(1f / EngineHost.FrameDelta));
            Assert.Equal(1, finished);
            Assert.Equal("Saved", view.innerText.text);
        }
    }
}
