/*
 * Keeps a node locked to another transform's world pose. Init resets the local pose and switches
 * the per-frame updates on or off. Each frame, Update zeroes the local pose; then LateUpdate,
 * which Unity runs after animation, copies the other node's world position and rotation. While the
 * component is disabled neither runs, so the node stays at its parent's origin.
 */
using UnityEngine;

namespace ArtSharedDll
{
    /// <summary>
    /// 这个脚本将被动态添加到动态生成的镜像的中间节点
    /// </summary>
    public class EntityEffectOnSwapBoneIntermediateNode : MonoBehaviour
    {
        Transform mOtherSwapNode;

        public void Init(Transform otherSwapNode, bool enable)
        {
            enabled = enable;
            mOtherSwapNode = otherSwapNode;
            transform.localPosition = Vector3.zero;
            transform.localRotation = Quaternion.identity;
        }

        void Update()
        {
            if (transform == null || mOtherSwapNode == null)
                return;

            transform.localPosition = Vector3.zero;
            transform.localRotation = Quaternion.identity;
        }

        void LateUpdate()
        {
            if (transform == null || mOtherSwapNode == null)
                return;

            transform.position = mOtherSwapNode.position;
            transform.rotation = mOtherSwapNode.rotation; // 因为有局部自旋转，所以必须考虑世界的
        }

    }
}
