/*
 * Returns the key unchanged, or string.Format(key, args) when arguments are given.
 */
using UnityEngine;

namespace Spark
{
    public static class i18n
    {
        public static string _(string key, params object[] args)
        {
            if (args.Length > 0)
                return string.Format(key, args);
            return key;
        }
    }
}
