/*
 * Swaps a UISprite's sprite name to another one and back.
 */
using UnityEngine;

/// <summary>
/// Sprite switch.
/// </summary>
public class SpriteSwitch : MonoBehaviour {

    public string spriteName;

    private string originName;

    void Awake() {
        // Keeps the starting name so Reset can restore it.
        originName = transform.GetComponent<UISprite>().spriteName;
    }

    public void Switch() {
        transform.GetComponent<UISprite>().spriteName = this.spriteName;
    }

    public void Reset() {
        transform.GetComponent<UISprite>().spriteName = originName;
    }
}
