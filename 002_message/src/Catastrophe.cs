/// <summary>
/// Holds one catastrophe stage: its template, a status that starts locked, and links to the
/// previous and next stages.
/// </summary>
public class Catastrophe
{
    public Catastrophe(CatastropheTemplate template,Catastrophe pre)
    {
        mTemplate = template;
        mStatus = CatastropheStatus.CS_Lock;

        mPreCatastrophe = pre;
    }

    public CatastropheStatus mStatus { get; set; }

    public Catastrophe mPreCatastrophe { get; private set; }

    public Catastrophe mNextCatastrophe { get; set; }

    public CatastropheTemplate mTemplate { get; private set; }
}
