using System.Collections.Generic;
using ArtSharedDll;

/// <summary>
/// The buff visuals of a VisualBuffLib asset, looked up by unique name.
/// </summary>
public class RuntimeVisualBuffLib
{
    private Dictionary<string, VisualBuffInfo> mBuffs = new Dictionary<string, VisualBuffInfo>();

    public RuntimeVisualBuffLib(VisualBuffLib lib)
    {
        if (lib == null || lib.buffLib == null)
        {
            return;
        }
        foreach (VisualBuffInfo info in lib.buffLib)
        {
            if (info != null && info.uniqueName != null)
            {
                info.Deserialize();
                mBuffs[info.uniqueName] = info;
            }
        }
    }

    /// <summary>
    /// Null when the lib has no buff of that name.
    /// </summary>
    public VisualBuffInfo GetVisualBuffInfo(string name)
    {
        VisualBuffInfo info = null;
        if (name != null)
        {
            mBuffs.TryGetValue(name, out info);
        }
        return info;
    }
}
