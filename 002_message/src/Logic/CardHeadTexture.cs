/*
 * Loads a card head image by resource path into a UITexture. It hides the texture while loading
 * and shows it once the matching texture arrives, and it reloads whenever the object is enabled.
 */
using System;
using UnityEngine;

namespace Logic
{
    public class CardHeadTexture : MonoBehaviour
    {
        public UITexture headTexture;
        public bool makePixelPerfect = false;

        /// <summary>
        /// Path of the texture currently applied. It is set only after a successful load, so a
        /// repeated request for the same path just shows the texture again.
        /// </summary>
        private string loadingTextureName;

        private string mHeadUrl;
        private int mFrameDelay;
        /// <summary>
        /// The full path is the folder path followed by the picture name. An inactive object defers
        /// loading to OnEnable.
        /// </summary>
        public void SetData(string picName, string path, int frameDelay = 3)
        {
            mHeadUrl = path + picName;
            mFrameDelay = frameDelay;
            if (NGUITools.GetActive(gameObject))
            {
                LoadHeadTexture(mHeadUrl);
            }
        }

        void OnEnable()
        {
            LoadHeadTexture(mHeadUrl);
        }

        void OnDestroy()
        {
            StopAllCoroutines();
        }

        
        void LoadHeadTexture(string path)
        {
            // The texture stays hidden until a load completes. An empty path leaves it hidden.
            NGUITools.SetActive(headTexture.gameObject,false);
            if (string.IsNullOrEmpty(mHeadUrl))
            {
                return;
            }
            // A new path stops any earlier load first, so an older request can no longer replace
            // the texture.
            if (path != loadingTextureName)
            {
                StopAllCoroutines();
                StartCoroutine(ResourceManager.LoadResource(path, delegate(string apath, UnityEngine.Object aobj)
                {

                    // Applies the result only if it matches the path most recently requested,
                    // because SetData may have changed mHeadUrl during the load.
                    if (aobj != null && apath == mHeadUrl)
                    {
                        loadingTextureName = path;
                        headTexture.mainTexture = aobj as Texture2D;

                        if (makePixelPerfect)
                        {
                            headTexture.MakePixelPerfect();
                        }
                        else
                        {
                            // Keeps the widget width and derives the height from the texture's
                            // shape. For example, a 256x128 texture on a widget 100 wide gets a
                            // height of 50.
                            headTexture.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnWidth;
                            headTexture.aspectRatio = (float)headTexture.mainTexture.width / headTexture.mainTexture.height;
                            headTexture.height = Mathf.RoundToInt(headTexture.width / headTexture.aspectRatio);
                        }

                        NGUITools.SetActive(headTexture.gameObject, true);
                    }
                }, mFrameDelay));
            }
            else
            {
                NGUITools.SetActive(headTexture.gameObject, true); 
            }
        }

        /// <summary>
        /// Releases the current texture and clears loadingTextureName, so the next LoadHeadTexture
        /// call loads from scratch.
        /// </summary>
        void UnloadHeadTexture()
        {
            UnityEngine.Object obj = headTexture.mainTexture;
            headTexture.mainTexture = null;
            ResourceManager.UnloadResource(obj);
            loadingTextureName = string.Empty;
        }
    }
}
