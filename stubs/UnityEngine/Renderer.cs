// Stands in for the Unity engine: Renderer and its kinds; they keep materials and settings and draw nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        private bool mEnabled = true;
        private Material[] mMaterials = new Material[1];

        public bool enabled
        {
            get { return mEnabled; }
            set { mEnabled = value; }
        }

        public Material sharedMaterial
        {
            get { return mMaterials.Length > 0 ? mMaterials[0] : null; }
            set
            {
                if (mMaterials.Length == 0)
                {
                    mMaterials = new Material[1];
                }
                mMaterials[0] = value;
            }
        }

        public Material[] sharedMaterials
        {
            get { return (Material[])mMaterials.Clone(); }
            set { mMaterials = value != null ? (Material[])value.Clone() : new Material[0]; }
        }

        // The first use gives this renderer its own copy of the shared material, as the engine does;
        // a renderer without a material gets a default one.
        public Material material
        {
            get
            {
                if (mMaterials.Length == 0)
                {
                    mMaterials = new Material[1];
                }
                mMaterials[0] = OwnCopy(mMaterials[0]);
                return mMaterials[0];
            }
            set
            {
                sharedMaterial = value;
                if (value != null)
                {
                    value.mOwner = this;
                }
            }
        }

        public Material[] materials
        {
            get
            {
                for (int i = 0; i < mMaterials.Length; i++)
                {
                    mMaterials[i] = OwnCopy(mMaterials[i]);
                }
                return (Material[])mMaterials.Clone();
            }
            set
            {
                sharedMaterials = value;
                foreach (Material m in mMaterials)
                {
                    if (m != null)
                    {
                        m.mOwner = this;
                    }
                }
            }
        }

        private Material OwnCopy(Material shared)
        {
            if (shared != null && shared.mOwner == this)
            {
                return shared;
            }
            Material own = shared != null ? new Material(shared) : new Material(Shader.Find("Diffuse"));
            own.name = (shared != null ? shared.name : "Default-Diffuse") + " (Instance)";
            own.mOwner = this;
            return own;
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class ParticleSystemRenderer : Renderer
    {
    }

    public class TrailRenderer : Renderer
    {
        public TrailRenderer()
        {
            time = 5f;
            startWidth = 1f;
            endWidth = 1f;
        }

        public float time { get; set; }

        public float startWidth { get; set; }

        public float endWidth { get; set; }
    }

    public class LineRenderer : Renderer
    {
        private readonly List<Vector3> mPositions = new List<Vector3>();

        public LineRenderer()
        {
            useWorldSpace = true;
        }

        public bool useWorldSpace { get; set; }

        public void SetVertexCount(int count)
        {
            while (mPositions.Count > count)
            {
                mPositions.RemoveAt(mPositions.Count - 1);
            }
            while (mPositions.Count < count)
            {
                mPositions.Add(Vector3.zero);
            }
        }

        public void SetPosition(int index, Vector3 position)
        {
            mPositions[index] = position;
        }
    }
}
