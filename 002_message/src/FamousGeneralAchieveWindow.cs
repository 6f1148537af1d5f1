/*
 * Fills the achievement list and the total-level label, and routes the close button to the
 * controller's close callback.
 */
using System.Collections;

/// <summary>
/// 名将成就窗口的基本操作
/// </summary>
public class FamousGeneralAchieveWindow : UIBasePane
{
    public DynamicAchieveItemContainer container;
    public UIButton closeBtn;
    public UILabel countLabel;

    private OnClickBtnHandler mOnCloseBtnHandler;

    /// <summary>
    /// 初始成就窗口内的所有值
    /// </summary>
    /// <param name="listData">名将成就的列表</param>
    /// <param name="closeHandler">关闭按钮的回调</param>
    /// <param name="getCountHandler">获取总名将经验值的函数指针</param>
    public void SetData(ArrayList listData, OnClickBtnHandler closeHandler, DynamicAchieveItem.GetTotalLevelHandler getCountHandler)
    {
        container.getTotalCountHandler = getCountHandler;
        container.SetGameItemData(listData);

        // Set replaces any earlier onClick delegates, so repeated SetData calls do not stack
        // handlers.
        EventDelegate.Set(closeBtn.onClick, OnClickCloseBtn);

        mOnCloseBtnHandler = closeHandler;
        // The handler is called once here, so the label keeps this value until SetData runs again.
        countLabel.text = getCountHandler().ToString();
    }

    public void Dispose()
    {

    }

    private void OnClickCloseBtn()
    {
        // When no handler was given, the button does nothing.
        if (mOnCloseBtnHandler != null)
        {
            mOnCloseBtnHandler();
        }
    }

    public delegate void OnClickBtnHandler();
}
