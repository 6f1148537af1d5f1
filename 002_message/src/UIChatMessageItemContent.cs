/*
 * Holds the widget references for one side of a chat bubble; UIChatMessageItem keeps a left and a
 * right instance and fills whichever matches the sender.
 */
using UnityEngine;

public class UIChatMessageItemContent : MonoBehaviour
{
    /// <summary>
    /// labelContent and ojReport are toggled in opposite directions, so a bubble shows either text
    /// or a fight report.
    /// </summary>
    public UILabel labelContent;
    public UISprite imgContentBack;

    public UILabel labelPlayerName;
    public GameObject ojChatVS;
    public UILabel labelChatMyName;
    public UILabel labelChatTargetName;

    public UISprite imgDot;
    public UISprite imgTanhao;
    public UILabel labelHint;

    //----------------report------------------------
    public GameObject ojReport;
    public UIButton btReport;
    public UILabel labelReportPlayerAttack;
    public UILabel labelReportPlayerBeAttacked;
    //----------------vip---------------------
    public GameObject ojVip;
    public UILabel labelVip;
}
