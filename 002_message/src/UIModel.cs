/*
 * Renders a card avatar through the child camera named AvatarCamera into a render texture shown by
 * avatarTexture. SetData first sizes that texture, then hands the appearance data to the
 * CardModelContainer.
 */
using UnityEngine;
using ArtSharedDll;

[ExecuteInEditMode]
public class UIModel : MonoBehaviour
{
      public UITexture avatarTexture;

      private int renderTextureWidth = 268;

      private int renderTextureHeight = 368;

      [HideInInspector]
      public CardModelContainer modelLoader
      {
            get
            {
				// Searched for on every access rather than cached.
				return transform.Find("AvatarCamera").GetComponent<CardModelContainer>();
            }
      }

      public void SetRenderTextureSize(int width, int height)
      {
            RenderTexture previous = avatarTexture.mainTexture as RenderTexture;
            // The texture is always created at the 268x368 field size with a 24-bit depth buffer;
            // width and height only size the displayed UITexture.
            RenderTexture rt = new RenderTexture(renderTextureWidth, renderTextureHeight, 24);
			modelLoader.GetComponent<Camera>().targetTexture = rt;
			avatarTexture.mainTexture = rt;
			// The old texture is released only after the camera and the UITexture point at the new
			// one.
			if (previous != null) previous.Release();
			avatarTexture.width = width;
			avatarTexture.height = height;

			// Renders one frame into the new texture straight away.
			modelLoader.GetComponent<Camera>().Render();
      }

      public void SetData(AvatarAppearanceData avatarData)
      {
            SetRenderTextureSize(renderTextureWidth, renderTextureHeight);
			modelLoader.SetData(avatarData, false);
      }

      void OnDestroy()
      {
			RenderTexture current = avatarTexture.mainTexture as RenderTexture;
			// Frees the render texture when the object is destroyed.
			if (current != null) current.Release();
      }

}
