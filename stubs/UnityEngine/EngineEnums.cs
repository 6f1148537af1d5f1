// Stands in for the Unity engine: the engine's small enums (wrap modes, flags, formats, spaces).
using System;

namespace UnityEngine
{
    public enum WrapMode
    {
        Default = 0,
        Once = 1,
        Loop = 2,
        PingPong = 4,
        ClampForever = 8
    }

    [Flags]
    public enum HideFlags
    {
        None = 0,
        NotEditable = 8,
        DontSave = 52,
        HideAndDontSave = 61
    }

    public enum TextureFormat
    {
        RGBA32 = 4,
        ARGB32 = 5,
    }

    public enum TextureWrapMode
    {
        Repeat = 0,
    }

    public enum FilterMode
    {
        Bilinear = 1,
    }

    public enum CameraClearFlags
    {
        Skybox = 1,
        Depth = 3,
    }

    /// <summary>
    /// Empty here, like PlayMode and QueueMode below, though Unity's versions of all three have
    /// named members.
    /// </summary>
    public enum LightmapsMode
    {
    }

    public enum Space
    {
        World = 0,
        Self = 1
    }

    public enum SendMessageOptions
    {
        RequireReceiver = 0,
        DontRequireReceiver = 1
    }

    public enum ParticleSystemSimulationSpace
    {
        World = 1
    }

    public enum PlayMode
    {
    }

    public enum QueueMode
    {
    }
}
