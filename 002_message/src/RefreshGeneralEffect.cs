/*
 * Activates the effect object whose index matches the draw type and hides every other one.
 */
using UnityEngine;

public class RefreshGeneralEffect : MonoBehaviour
{
    public GameObject[] refreshGeneralEffects;

    public UIRenderQueue mUIRenderQueue;
    
    public bool useScaleShader = true;

    public void SetEffect(RefreshGeneralType generalType)
    {
        // Low, normal and high map to 0, 1 and 2; any other type, such as RGT_High_Level_Multi,
        // keeps 0.
        int index = 0;

        switch (generalType)
        {
            case RefreshGeneralType.RGT_Low_Level:
                index = 0;
                break;
            case RefreshGeneralType.RGT_Normal_Level:
                index = 1;
                break;
            case RefreshGeneralType.RGT_High_Level:
                index = 2;
                break;
        }

        for (int i = 0; i < refreshGeneralEffects.Length; i++)
        {
            NGUITools.SetActive(refreshGeneralEffects[i], i == index);
        }
    }
}
