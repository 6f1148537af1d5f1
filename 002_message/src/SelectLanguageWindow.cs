/// <summary>
/// Language picker pane. SetData hooks the selection component, sets the starting index and fills
/// the title and confirm labels for it. Each later pick refreshes those two labels in the picked
/// language, so the prompt is readable before confirming. The chosen item's langType is cast to a
/// locale for the controller. Dispose unhooks the selection callback.
/// </summary>
public class SelectLanguageWindow : UIBasePane 
{
    public UISelectOneComp selectComp;

    public UIButton confirmBt;

    public UILabel titleLabel;

    public UILabel confirmLabel;

    public void SetData(int selectIndex)
    {
        // Plain assignment replaces any earlier handler, so repeated SetData calls keep only this
        // one.
        this.selectComp.onSeletItemTriggerHandler = OnSelectItemHandler;
        this.selectComp.selectIndex = selectIndex;
        // Called directly so the labels match the starting index before any user pick.
        this.OnSelectItemHandler(selectIndex);
    }

    public ArtSharedDll.ELocaleType GetSelectLocaleType()
    {
        // Reads the component's current index; each entry in selectItems must be a
        // LanguageSelectItem, or the null cast fails on the next line.
        LanguageSelectItem selectItem = this.selectComp.selectItems[this.selectComp.selectIndex] as LanguageSelectItem;
        return (ArtSharedDll.ELocaleType)selectItem.langType;
    }

    private void OnSelectItemHandler(int index)
    {
        LanguageSelectItem selectItem = this.selectComp.selectItems[index] as LanguageSelectItem;
        ArtSharedDll.ELocaleType localeType = (ArtSharedDll.ELocaleType)selectItem.langType;
        string titleLang = string.Empty;
        string confirmLang = string.Empty;
        GetLanguageTips(localeType, ref titleLang, ref confirmLang);
        this.titleLabel.text = titleLang;
        this.confirmLabel.text = confirmLang;
    }

    /// <summary>
    /// Only English, Vietnamese, Thai and Simplified Chinese have texts. Any other locale leaves
    /// both strings as the empty values the caller passed in.
    /// </summary>
    private void GetLanguageTips(ArtSharedDll.ELocaleType localeType, ref string titleLang, ref string confirmLang)
    {
        switch (localeType)
        {
            case ArtSharedDll.ELocaleType.en:
                titleLang = "Tip";
                confirmLang = "Confirm";
                break;
            case ArtSharedDll.ELocaleType.vi_VN:
                titleLang = "Nhắc nhở";
                confirmLang = "Xác nhận";
                break;
            case ArtSharedDll.ELocaleType.th_TH:
                titleLang = "แสดง";
                confirmLang = "ยืนยัน";
                break;
            case ArtSharedDll.ELocaleType.zh_CN:
                titleLang = "提示";
                confirmLang = "确定";
                break;
        }
    }

    public void Dispose()
    {
        // Removes only this handler; selectComp must still be assigned when the controller closes
        // the view.
        this.selectComp.onSeletItemTriggerHandler -= OnSelectItemHandler;
    }
}
