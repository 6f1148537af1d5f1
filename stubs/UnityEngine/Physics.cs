// Stands in for the Unity engine: Physics queries and their hit record. Nothing collides in the stand-in.
namespace UnityEngine
{
    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Collider collider { get; set; }
    }

    public static class Physics
    {
        public static RaycastHit[] RaycastAll(Ray ray)
        {
            return new RaycastHit[0];
        }
    }
}
