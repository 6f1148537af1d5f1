// Stands in for the Unity engine: Collider and BoxCollider, shapes kept for their settings (nothing collides).
namespace UnityEngine
{
    public class Collider : Component
    {
        private bool mEnabled = true;

        public bool enabled
        {
            get { return mEnabled; }
            set { mEnabled = value; }
        }

        public bool isTrigger { get; set; }

        /// <summary>
        /// Neither this nor BoxCollider's bounds looks at enabled, whereas Unity gives an empty box
        /// for a disabled collider or an inactive object.
        /// </summary>
        public virtual Bounds bounds
        {
            get { return new Bounds(transform.position, Vector3.zero); }
        }
    }

    public class BoxCollider : Collider
    {
        private Vector3 mSize = Vector3.one;

        public Vector3 center { get; set; }

        public Vector3 size
        {
            get { return mSize; }
            set { mSize = value; }
        }

        // The world box around the local box's eight corners.
        public override Bounds bounds
        {
            get
            {
                Matrix4x4 m = transform.localToWorldMatrix;
                Vector3 half = mSize * 0.5f;
                Bounds b = new Bounds(m.MultiplyPoint3x4(center), Vector3.zero);
                for (int i = 0; i < 8; i++)
                {
                    Vector3 corner = new Vector3((i & 1) == 0 ? -half.x : half.x, (i & 2) == 0 ? -half.y : half.y, (i & 4) == 0 ? -half.z : half.z);
                    b.Encapsulate(m.MultiplyPoint3x4(center + corner));
                }
                return b;
            }
        }
    }
}
