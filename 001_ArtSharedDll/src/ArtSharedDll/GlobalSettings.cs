/*
 * Process-wide locale, English by default, that any code can change.
 */
using UnityEngine;

namespace ArtSharedDll
{
    public class GlobalSettings
    {
        public static ELocaleType LocaleType = ELocaleType.en;
    }
}
