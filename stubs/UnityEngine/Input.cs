// Stands in for the Unity engine: Input, fed by the host (SetKeyDown); there is no touch screen.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static readonly HashSet<KeyCode> mPending = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> mDown = new HashSet<KeyCode>();
        private static int mDownFrame = -1;

        // Stand-in only: the key goes down in the next frame that reads the keyboard, for that frame.
        public static void SetKeyDown(KeyCode key)
        {
            mPending.Add(key);
        }

        private static void Advance()
        {
            int frame = Time.frameCount;
            if (frame == mDownFrame)
            {
                return;
            }
            mDown.Clear();
            if (mPending.Count > 0)
            {
                mDown.UnionWith(mPending);
                mPending.Clear();
                mDownFrame = frame;
            }
        }

        public static bool GetKeyDown(KeyCode key)
        {
            Advance();
            return mDown.Contains(key);
        }

        public static bool GetKey(KeyCode key)
        {
            Advance();
            return mDown.Contains(key);
        }

        public static Touch GetTouch(int index)
        {
            throw new ArgumentException("Index out of bounds.");
        }
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
    }

    public enum KeyCode
    {
        None,
        Escape,
        LeftArrow,
        RightArrow
    }
}
