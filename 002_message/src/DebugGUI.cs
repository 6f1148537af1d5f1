/*
 * Unity component holding one settable float, uiOpenFrameTime, and no behaviour.
 */
using UnityEngine;

public class DebugGUI : MonoBehaviour
{
    public float uiOpenFrameTime { get; set; }
}
