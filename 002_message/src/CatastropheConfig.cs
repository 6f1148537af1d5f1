/*
 * Copies the catastrophe templates out of the loaded game config into a list, keeping their order,
 * and logs how many were read.
 */
using System.Collections.Generic;

public class CatastropheConfig
{
    private List<CatastropheTemplate> mTemplates = new List<CatastropheTemplate>();

    public CatastropheConfig()
    {
    }

    public void Init(GameConfigData config)
    {
        foreach (CatastropheTemplate template in config.catastrophe_template.mTemplates)
        {
            // Init appends without clearing, so calling it twice would double the list.
            mTemplates.Add(template);
        }
        LogWrapper.LogInfo("read catastrophe count : " + mTemplates.Count);
    }

    public List<CatastropheTemplate> mCatastropheTemplates { get { return mTemplates; } }
}
