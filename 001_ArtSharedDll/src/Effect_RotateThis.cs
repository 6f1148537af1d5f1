/*
 * Spins its object by per-axis degrees per second; multiplying by deltaTime keeps speed
 * independent of frame rate.
 */
using UnityEngine;

public class Effect_RotateThis : MonoBehaviour
{
    public float rotationSpeedX = 90.0f;
    public float rotationSpeedY = 0.0f;
    public float rotationSpeedZ = 0.0f;

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(new Vector3(rotationSpeedX, rotationSpeedY, rotationSpeedZ) * Time.deltaTime);
    }
}
