/// <summary>
/// The battle's pause view: the continue and quit buttons with their captions.
/// </summary>
public class BattlePauseWindow : UIBasePane
{
    public UIButton resumeBtn;
    public UILabel resumeLabel;
    public UIButton quitBtn;
    public UILabel quitLabel;
}
