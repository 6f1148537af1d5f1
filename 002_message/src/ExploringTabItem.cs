/*
 * Shows one exploration area tab. SetData toggles the cross-server marker, writes the area name
 * followed by a localized suffix, and colors the text by the area's exploring type. Selection
 * toggles a highlight sprite.
 */
using UnityEngine;

/// <summary>
/// 道庭探险区域菜单Item
/// </summary>
public class ExploringTabItem : UISelectItem 
{

    public GameObject isOverServer;
    public UIRichText nameLabel;
    public GameObject selectSpr;

    public void SetData(ExploringArea are)
    {
        NGUITools.SetActive(isOverServer, are.exploringAreaTemplate.isOverSever);
        // Only the area name is wrapped in the Arial font span; the suffix keeps the label's
        // default font.
        nameLabel.text = "<font name='Arial' size='28'>" + are.name +"</font>"+ LanguageMgr.languageData.exploring_area;
        nameLabel.fontColor = GetAreaTextColor(are.exploringAreaTemplate.exType);
    }

    protected override void  OnSelecedHandler(bool select)
    {
        NGUITools.SetActive(selectSpr.gameObject, select);
    }

    public Color GetAreaTextColor(ExploringType type)
    {
        Color tempColor;
        switch (type)
        {
            case ExploringType.White:
                // Channels are given from 0 to 255 and divided by 255 into the 0 to 1 range that
                // Color expects. Unknown types fall back to the White color.
                tempColor = new Color(254.0f / 255.0f, 224.0f / 255.0f, 197.0f / 255.0f);
                break;
            case ExploringType.Green:
                tempColor = new Color(165.0f / 255.0f, 196.0f / 255.0f, 66.0f / 255.0f);
                break;
            case ExploringType.Blue:
                tempColor = new Color(75.0f / 255.0f, 133.0f / 255.0f, 229.0f / 255.0f);
                break;
            case ExploringType.Purple:
                tempColor = new Color(162.0f / 255.0f, 103.0f / 255.0f, 250.0f / 255.0f);
                break;
            case ExploringType.Orange:
                tempColor = new Color(222.0f / 255.0f, 85.0f / 255.0f, 23.0f / 255.0f);
                break;
            default:
                tempColor = new Color(254.0f / 255.0f, 224.0f / 255.0f, 197.0f / 255.0f);
                break;
        }
        return tempColor;
    }
}
