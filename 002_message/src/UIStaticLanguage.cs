/*
 * At Awake, fills the assigned labels and rich texts with localized strings. Each component's
 * GameObject name is matched against a public field of LanguageData by reflection, and the value
 * is read from LanguageMgr.languageData. Nothing is changed when there is no GameApp instance.
 */
using UnityEngine;
using System.Reflection;
using ArtSharedDll;
public class UIStaticLanguage : MonoBehaviour
{
    public UILabel[] staticLabels;

    public UIRichText[] richTexts;

    public ELocaleType languageType;

    void Awake()
    {
        // Without an app instance the labels keep the text authored on them.
        if (null == GameApp.Inst) return;

        SetLabelsLanguage();
    }

    private void SetLabelsLanguage()
    {
        System.Type labelName = typeof(LanguageData);
        LanguageData data = LanguageMgr.languageData;
        {
            int c = staticLabels.Length;
            UILabel l;
            for (int i = 0; i < c; i++)
            {
                l = staticLabels[i];
                // The lookup uses the GameObject name, so renaming the object breaks it; GetField
                // with no flags finds only public fields.
                FieldInfo f = labelName.GetField(l.name);
                if (null != f)
                {
                    if (null != data)
                    {
                        // The value is cast with "as", so a field that is not a string sets the
                        // text to null.
                        l.text = f.GetValue(data) as string;
                    }
                    else
                    {
                        LogWrapper.LogError("languageData miss!");
                    }
                }
                else
                {
                    LogWrapper.LogError(l.name + "label have no field in LanguageData! please check the name!");
                }
            }
        }

        {
            int c = richTexts.Length;
            UIRichText l;
            for (int i = 0; i < c; i++)
            {
                l = richTexts[i];
                // Same name-to-field lookup as for labels, applied to rich texts.
                FieldInfo f = labelName.GetField(l.name);
                if (null != f)
                {
                    if (null != data)
                    {
                        l.text = f.GetValue(data) as string;
                    }
                    else
                    {
                        LogWrapper.LogError("languageData miss!");
                    }
                }
                else
                {
                    LogWrapper.LogError(l.name + "label have no field in LanguageData! please check the name!");
                }
            }
        }
    }
}
