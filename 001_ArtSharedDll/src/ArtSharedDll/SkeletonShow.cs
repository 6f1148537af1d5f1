/*
 * Editor gizmo drawer that walks a transform hierarchy recursively. It draws cyan lines from each
 * bone to its children, a small green sphere at each joint, and short red, green and blue lines
 * for each bone's local x, y and z axes.
 */
using UnityEngine;

namespace ArtSharedDll
{
    public class SkeletonShow : MonoBehaviour
    {
        public Transform rootBoneTransform;

        void Awake()
        {
            if (rootBoneTransform == null) rootBoneTransform = this.transform;
        }

        void DrawBone(Transform parent)
        {
            foreach (Transform t in parent)
            {
                Gizmos.color = Color.cyan;
                Gizmos.DrawLine(parent.position, t.position);
                DrawBone(t.transform);
            }
            // Axis lines are 0.1 units long.
            float pos = 0.1f;
            Gizmos.color = Color.green;
            Gizmos.DrawSphere(parent.position, 0.02f);

            Gizmos.color = Color.red;
            Gizmos.DrawLine(parent.position, parent.position + parent.rotation * Vector3.right * pos);

            Gizmos.color = Color.green;
            Gizmos.DrawLine(parent.position, parent.position + parent.rotation * Vector3.up * pos);

            Gizmos.color = Color.blue;
            Gizmos.DrawLine(parent.position, parent.position + parent.rotation * Vector3.forward * pos);
        }

        void OnDrawGizmos()
        {
            // The fallback is repeated here because gizmos draw in edit mode, where Awake does not
            // run.
            DrawBone(rootBoneTransform != null ? rootBoneTransform : this.transform);
        }

    }
}
