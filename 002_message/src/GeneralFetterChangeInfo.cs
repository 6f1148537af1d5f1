using System.Collections.Generic;

/// <summary>
/// The fetters of one card that a formation change would open or close.
/// </summary>
public class GeneralFetterChangeInfo
{
    public GeneralsCard mCard;
    public List<GeneralsFetter> mChangeFetterList = new List<GeneralsFetter>();
}
