/*
 * Builds two call options: index 0 is the single call and index 1 the ten-call, and both get the
 * same per-call costs and onCallDragonHandler. Names come from cultivationList entries 3 and 4,
 * each wrapped in an NGUI color tag chosen by level, so the list needs at least five entries.
 */
using UnityEngine;
using System.Collections.Generic;

public class CallGodsWindow : UIBasePane
{
    public UIButton closeBt;
    public UIPrefabPool dogsSelectItemPrefab;
    public UIGridPlusComp dragonCallPlus;
    public UIRichText tipsText;

    public CallGodSelectItem.OnCallDragonHandler onCallDragonHandler;

    List<CallGodSelectItem> items = new List<CallGodSelectItem>();

    public void SetData(int needGold, int haveGold, int needDragon, int haveDragon, List<CultivationTemplate> cultivationList)
    {
        dogsSelectItemPrefab.SetSpawnCount<CallGodSelectItem>(2,ref items);

        for (int i = 0; i < 2; ++i)
        {
            CallGodSelectItem item = items[i];
            item.SetData(needGold, haveGold, needDragon, haveDragon, 
                ((i == 0) ? GetCultTemplateNameString(cultivationList[3]) : GetCultTemplateNameString(cultivationList[3]) + "、" + GetCultTemplateNameString(cultivationList[4]))
                ,(i == 0));
            // The handler is copied into each item here, so it must be assigned before SetData.
            item.onCallDragonHandler = onCallDragonHandler;
        }
        dragonCallPlus.repositionNow = true;
        tipsText.text = string.Format(LanguageMgr.languageData.callgods_tips, haveDragon);
    }


    private string GetCultTemplateNameString(CultivationTemplate template)
    {
        return "[" + NGUIText.EncodeColor32(CardUtil.GetGetCultTemplateNameTextColor(template.mCultivationLevel)) + "]" + template.mName + "[-]";
    }
}
