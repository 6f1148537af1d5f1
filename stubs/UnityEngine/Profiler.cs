// Stands in for the Unity engine: Profiler's memory figures, taken from the .NET heap.
using System;

namespace UnityEngine
{
    public static class Profiler
    {
        public static uint usedHeapSize
        {
            get { return (uint)Math.Min(uint.MaxValue, Environment.WorkingSet); }
        }

        public static uint GetMonoHeapSize()
        {
            return (uint)Math.Min(uint.MaxValue, GC.GetGCMemoryInfo().HeapSizeBytes);
        }

        public static uint GetMonoUsedSize()
        {
            return (uint)Math.Min(uint.MaxValue, GC.GetTotalMemory(false));
        }
    }
}
