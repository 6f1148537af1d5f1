/*
 * Tiles a trail's texture along the trail's length. Each frame the distance the object moves is
 * added to a running total, and the material's horizontal texture scale is set to that total
 * divided by unitDistance.
 */
using UnityEngine;

[RequireComponent(typeof(TrailRenderer))]
public class TrailTextureScaler : MonoBehaviour
{
    public float unitDistance = 9f;
    public float minVertexDistance = 0.5f;

    TrailRenderer mTrail;
    Material mMaterial;

    Vector3 mLastPos;
    float mTotalDist = 0f;

    void Start()
    {
        Reset();
    }

    void Update()
    {
        Vector3 pos = transform.position;

        if (mLastPos != pos)
        {
            float dist = Vector3.Distance(pos, mLastPos);
            // Moves of minVertexDistance or less leave mLastPos unchanged, so small steps add up
            // until they exceed it; with 0.5, three straight steps of 0.2 count once, as 0.6.
            if (dist > minVertexDistance)
            {
                mTotalDist += dist;
                mLastPos = pos;
                // With unitDistance 9, 18 units travelled gives a scale of 2, so the texture
                // repeats twice.
                mMaterial.mainTextureScale = new Vector2(mTotalDist / unitDistance, 1f);
            }
        }
    }

    void OnEnable()
    {
    }

    void OnDisable()
    {
    }

    void Reset()
    {
        mTrail = GetComponent<TrailRenderer>();
        mMaterial = renderer.material;

        if (mMaterial != null)
        {
            // Repeat wrap makes a scale above 1 tile the texture rather than stretch its edge
            // pixels.
            mMaterial.mainTexture.wrapMode = TextureWrapMode.Repeat;
            mMaterial.mainTextureScale = Vector3.one;
            mMaterial.mainTextureOffset = Vector2.zero;
        }

        mLastPos = transform.position;
        mTotalDist = 0f;
    }
}
