// Stands in for the platform SDK's UnitySendMessage: its answers reach the game object on a following frame.
using System.Collections.Generic;
using UnityEngine;

namespace PlatformSdk
{
    public class SdkMessages : MonoBehaviour
    {
        private static SdkMessages mInstance;
        private readonly Queue<string[]> mPending = new Queue<string[]>();

        public static void Post(string objectName, string method, string message)
        {
            if (objectName == null || method == null)
            {
                return;
            }
            if (mInstance == null)
            {
                GameObject go = new GameObject("PlatformSdk");
                Object.DontDestroyOnLoad(go);
                mInstance = go.AddComponent<SdkMessages>();
            }
            mInstance.mPending.Enqueue(new[] { objectName, method, message });
        }

        private void Update()
        {
            while (mPending.Count > 0)
            {
                string[] m = mPending.Dequeue();
                GameObject target = GameObject.Find(m[0]);
                // Unknown object names are dropped silently; Unity's UnitySendMessage logs that
                // the object was not found.
                if (target != null)
                {
                    target.SendMessage(m[1], m[2], SendMessageOptions.DontRequireReceiver);
                }
            }
        }
    }
}
