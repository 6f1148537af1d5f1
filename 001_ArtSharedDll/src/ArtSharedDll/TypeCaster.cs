/*
 * Static helpers for reference casts with the as operator. TypeCastWithCheck logs an error on null
 * input or a failed cast and returns null, while TypeCastWithoutCheck returns null silently.
 */
namespace ArtSharedDll
{
    using UnityEngine;

    public class TypeCaster
    {
        public static T TypeCastWithCheck<T>(object obj) where T: class
        {
            if (obj == null)
            {
                LogWrapper.LogError("cast null to : " + typeof(T).ToString());
                return null;
            }
            T ret = obj as T;
            if (ret == null) LogWrapper.LogError("cast " + obj.ToString() + " to : " + typeof(T).ToString());
            return ret;
        }

        public static T TypeCastWithoutCheck<T>(object obj) where T : class
        {
            return obj as T;
        }
    }
}
