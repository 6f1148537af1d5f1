using System.Collections.Generic;
using ArtSharedDll;

/// <summary>
/// The avatar appearances of an AvatarAppearanceDataLib asset, looked up by ID.
/// </summary>
public class RuntimeAppearanceLib
{
    private Dictionary<string, AvatarAppearanceData> mAppearances = new Dictionary<string, AvatarAppearanceData>();

    public RuntimeAppearanceLib(AvatarAppearanceDataLib lib)
    {
        if (lib == null || lib.appearanceLib == null)
        {
            return;
        }
        foreach (AvatarAppearanceData data in lib.appearanceLib)
        {
            if (data != null && data.ID != null)
            {
                data.Deserialize();
                mAppearances[data.ID] = data;
            }
        }
    }

    /// <summary>
    /// Null when the lib has no appearance of that name.
    /// </summary>
    public AvatarAppearanceData GetAppearanceData(string name)
    {
        AvatarAppearanceData data = null;
        if (name != null)
        {
            mAppearances.TryGetValue(name, out data);
        }
        return data;
    }
}
