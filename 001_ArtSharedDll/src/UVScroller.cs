/*
 * Scrolls the main texture of one material slot by adding delta time times speed to each axis
 * every frame, so the offset grows linearly.
 */
using UnityEngine;

public class UVScroller : MonoBehaviour
{
    public int targetMaterialSlot;
    public float speedX;
    public float speedY = 0.5f;
    private float timeWentX;
    private float timeWentY;

    private void Update()
    {
        timeWentY += Time.deltaTime*speedY;
        timeWentX += Time.deltaTime*speedX;
        renderer.materials[targetMaterialSlot].SetTextureOffset("_MainTex", new Vector2(timeWentX, timeWentY));
    }
}
