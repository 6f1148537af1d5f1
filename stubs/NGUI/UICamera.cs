// Replaces NGUI: UICamera, the UI's input camera; events reach objects by message.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public class MouseOrTouch
    {
        public Vector2 pos;
        public Vector2 delta;
    }

    public static RaycastHit lastHit;
    public static MouseOrTouch currentTouch;
    public static GameObject hoveredObject;
    public static Camera currentCamera;

    static readonly System.Collections.Generic.List<UICamera> sList = new System.Collections.Generic.List<UICamera>();

    Camera mCam;

    public Camera cachedCamera
    {
        get
        {
            if (mCam == null)
            {
                mCam = GetComponent<Camera>();
            }
            return mCam;
        }
    }

    // The camera of the first UI camera in the scene, else the scene's main camera.
    public static Camera mainCamera
    {
        get
        {
            for (int i = 0; i < sList.Count; ++i)
            {
                UICamera uc = sList[i];
                if (uc != null && uc.enabled && uc.cachedCamera != null)
                {
                    return uc.cachedCamera;
                }
            }
            return Camera.main;
        }
    }

    void Awake()
    {
        sList.Add(this);
        if (currentCamera == null)
        {
            currentCamera = cachedCamera;
        }
    }

    void OnDestroy()
    {
        sList.Remove(this);
    }

    // Sends the event by name to every component of the object, with the value when given.
    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (go == null || !go.activeInHierarchy)
        {
            return;
        }
        go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
    }
}
