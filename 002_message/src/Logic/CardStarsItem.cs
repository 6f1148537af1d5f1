/*
 * Shows a row of star sprites for a card, marking wakeLevel of them as awakened with a different
 * sprite and an optional effect.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Logic
{
    public class CardStarsItem : MonoBehaviour
    {
        public UIPrefabPool starPrefabPool;
        public UIGridPlusComp grid;

        List<Transform> stars = new List<Transform>();
        /// <summary>
        /// 设置星星个数
        /// </summary>
        /// <param name="star"></param>
        /// <param name="wakeLevel"></param>
        /// <param name="rotation">true 九规格旋转，false 十规格旋转</param>
        public void SetData(int star, int wakeLevel = 0, bool rotation = true,int width = 17, bool order=false, bool showEffect=false)
        {
            // The loop below reads stars 0 to star-1, so it relies on the pool leaving at least
            // that many entries in stars.
            starPrefabPool.SetSpawnCount(star, ref stars);
            grid.repositionNow = true;
           for (int i = 0; i < star; i++)
            {
                // Takes the first sprite and the first effect spawner under each star, searching
                // inactive children as well.
                UISprite sprUi = stars[i].GetComponentsInChildren<UISprite>(true)[0];
                UIEffectPrefabSpawn uiEffect = stars[i].GetComponentsInChildren<UIEffectPrefabSpawn>(true)[0];
                // With order set, the first wakeLevel stars use hongxing: star 5 with wakeLevel 2
                // marks stars 0 and 1. Without it, the last wakeLevel stars use hongxing, which
                // here is stars 3 and 4. The effect is shown only on those stars, and only when
                // showEffect is true.
                if (order)
                {
                    if (i < wakeLevel)
                    {
                        NGUITools.SetActive(uiEffect.gameObject, showEffect);
                        sprUi.spriteName = "hongxing";
                    }
                    else
                    {
                        NGUITools.SetActive(uiEffect.gameObject, false);
                        sprUi.spriteName = "xing";
                    }
                }
                else
                    if (i < star - wakeLevel)
                    {
                        NGUITools.SetActive(uiEffect.gameObject, false);
                        sprUi.spriteName = "xing";
                    }
                    else
                    {
                        NGUITools.SetActive(uiEffect.gameObject, showEffect);
                        sprUi.spriteName = "hongxing";
                    }
                sprUi.width = width;
                // rotation true turns each star sprite 108 degrees about z; false resets it to no
                // rotation.
                sprUi.transform.localRotation = !rotation ? Quaternion.Euler(Vector3.zero) : Quaternion.Euler(new Vector3(0, 0, 108));
            }
        }
    }
}
