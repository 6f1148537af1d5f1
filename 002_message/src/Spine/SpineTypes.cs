/*
 * Spine attachment kinds and texture wrap modes, with interfaces for loading atlas textures and
 * applying timelines.
 */
using System.Collections.Generic;

namespace Spine
{
    public enum AttachmentType
    {
        region = 0,
        boundingbox = 1,
        mesh = 2,
        skinnedmesh = 3
    }

    public interface TextureLoader
    {
        void Load(AtlasPage page, string path);
        void Unload(object texture);
    }

    public enum TextureWrap
    {
        MirroredRepeat = 0,
        ClampToEdge = 1,
        Repeat = 2
    }

    public interface Timeline
    {
        /// <summary>
        /// Apply gets both lastTime and time, an events list, and an alpha weight.
        /// </summary>
        void Apply(Skeleton skeleton, float lastTime, float time, List<Event> events, float alpha);
    }
}
