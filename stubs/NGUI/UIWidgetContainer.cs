// Replaces NGUI: UIWidgetContainer, the base of objects that hold widgets and take input.
using UnityEngine;

public class UIWidgetContainer : MonoBehaviour
{
}
