using UnityEngine;

/// <remarks>
/// The 3D Scene camera viewport script.
/// Attaches itself to 2D cameras and fits the 3D scene cameras viewport 
/// to each UI element. Thus a 3d scene renders inside a window.
/// </remarks>
public class UISceneViewport : MonoBehaviour {
	/// <remarks> 
	/// The source camera in the 3D scene viewport.
	/// </remarks>
	public Camera sourceCamera;
	
	/// <remarks>
	/// The top left screen anchor.
	/// </remarks>
	public Transform topLeft;
	
	/// <remarks>
	/// The bottom right screen anchor.
	/// </remarks>
	public Transform bottomRight;

    /// <remarks>
    /// Keep the camera's orthographic size.
    /// If false, the size follows the viewport's height times fullSize.
    /// </remarks>
    public bool keepSize = true;


    private Camera mCam;
    public float fullSize = 1f;

	void Start() 
	{
		mCam = camera;
		if (sourceCamera == null)
		{
			sourceCamera = UICamera.mainCamera;
		}
		// Run once now so the viewport fits on the first frame.
		LateUpdate();
	}
	
	void LateUpdate ()
	{
		// calculate viewport rect
		if (topLeft != null && bottomRight != null)
		{
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br= sourceCamera.WorldToScreenPoint(bottomRight.position);
			// Screen y grows upward, so the bottom-right anchor gives the lower edge. On a
			// 1000x500 screen, tl (200,400) and br (600,100) give rect (0.2, 0.2, 0.4, 0.6).
			var rect = new Rect(tl.x / Screen.width, br.y / Screen.height, (br.x - tl.x) / Screen.width, (tl.y-br.y) / Screen.height);
			// update viewport rect
			if (rect != mCam.rect)
			{
                mCam.rect = rect;
			}

            // update scaling with camera size. turn off to keep scene scale.
            if (!keepSize) 
            {
                // With fullSize 1 and a viewport 0.6 high, the size is 0.6.
                float size = fullSize * rect.height;
                if (mCam.orthographicSize != size)
                {
                    mCam.orthographicSize = size;
                }
            }
		}
	}
}
