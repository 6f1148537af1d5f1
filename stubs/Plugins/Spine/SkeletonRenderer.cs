// Replaces the Spine runtime for Unity: the renderer component that the bone-update delegate names.
using UnityEngine;

public class SkeletonRenderer : MonoBehaviour
{
}
