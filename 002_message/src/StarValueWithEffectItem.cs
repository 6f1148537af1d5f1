using UnityEngine;

/// <summary>
/// A row of stars: as many slots as the level has stars, the earned ones lit with their effect.
/// </summary>
public class StarValueWithEffectItem : MonoBehaviour
{
    public GameObject[] starSlots;
    public GameObject[] litStars;

    public void SetData(int maxStar, int star)
    {
        for (int i = 0; i < starSlots.Length; i++)
        {
            NGUITools.SetActive(starSlots[i], i < maxStar);
        }
        for (int i = 0; i < litStars.Length; i++)
        {
            NGUITools.SetActive(litStars[i], i < star && i < maxStar);
        }
    }
}
