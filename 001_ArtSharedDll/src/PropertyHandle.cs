/*
 * Data-only component: target object, property path, effect object, duration.
 */
using UnityEngine;

public class PropertyHandle : MonoBehaviour
{
    public UnityEngine.Object targetObject;
    public string propertyPath;
    public Object fxObj;
    public float duration;
}
