/*
 * ScriptableObject assets wrapping appearance data: one holds a list, the other a single record.
 */
namespace ArtSharedDll
{
    using System.Collections.Generic;
    using UnityEngine;

    public class AvatarAppearanceDataLib : ScriptableObject
    {
        public List<AvatarAppearanceData> appearanceLib;
    }

    public class AvatarAppearanceDataItem : ScriptableObject
    {
        public AvatarAppearanceData appData;
    }
}
