/// <summary>
/// Account login panel. SetData either fills the id and password inputs or, in the overload without
/// arguments, leaves them as they are, and in both cases hooks the button. A click passes both
/// current input values to onLoginBtnClickHandler when one is set.
/// </summary>
public class LoginWindow : UIBasePane
{
    public UIInput mUserIdInput;
    public UIInput mPasswordInput;
    public UIButton mLoginBtn;

    public delegate void OnLoginBtnClickHandler(string userId, string password);
    public OnLoginBtnClickHandler onLoginBtnClickHandler;

    public void SetData(string loginId, string password)
    {
        mUserIdInput.value = loginId; 
        mPasswordInput.value = password;
        EventDelegate.Set(mLoginBtn.onClick, onClick);
    }

    public void SetData()
    { 
        EventDelegate.Set(mLoginBtn.onClick, onClick);
    }

    void onClick()
    {
		if(onLoginBtnClickHandler != null)
		{
			onLoginBtnClickHandler(mUserIdInput.value,mPasswordInput.value);
		}
    }

    public void Dispose()
    {
    }
}
