/*
 * Calls a named static method after a delay in play mode, then stops play mode and reopens a
 * stored scene. Editor operations go through an IEditorApplication instance, which is created by
 * reflection from proxyTypeName on first use. Update waits delay seconds of real time from Start,
 * then looks up declaringTypeName and methodName and invokes the method with no arguments. It logs
 * any lookup or call failure, stops play and subscribes to play-mode changes. Once play has fully
 * stopped, the callback destroys this object and opens lastScene.
 */
using System;
using System.Reflection;
using UnityEngine;

namespace UnityExtension
{
    public class PlayModeCaller : MonoBehaviour
    {
        public string proxyTypeName;
        public string callbackDelegateTypeName;//unused

        public string declaringTypeName;
        public string methodName;
        public float delay;

        public string lastScene;
        
        public interface IEditorApplication
        {
            bool isPlaying { get; set; }
            bool isPlayingOrWillChangePlaymode { get; }
            Action playmodeStateChanged { get; set; }

            void OpenScene(string path);
        }

        float start;
        bool called = false;
        
        IEditorApplication proxyInst;
        
        public IEditorApplication proxy
        {
            get
            {
                if (proxyInst == null)
                {
                    // Type.GetType needs an assembly-qualified name for types outside the calling
                    // assembly and mscorlib. If the type is not found, CreateInstance throws; if
                    // it does not implement the interface, the result is null and creation is
                    // retried on the next access.
                    proxyInst = Activator.CreateInstance(Type.GetType(proxyTypeName)) as IEditorApplication;
                }
                return proxyInst;
            }
        }
        
        void PlaymodeChangedCallback()
        {
            // Acts only once play has fully stopped, not while the mode is still changing.
            if (!proxy.isPlaying && !proxy.isPlayingOrWillChangePlaymode)
            {
                string sceneName = lastScene;
                if (gameObject != null)
                {
                    DestroyImmediate(gameObject);
                }
                proxy.OpenScene(sceneName);
            }
        }

        void Start()
        {
            start = Time.realtimeSinceStartup;
        }

        void Update()
        {
            // called limits the call to once; realtimeSinceStartup is unaffected by time scale.
            if (!called && Time.realtimeSinceStartup - start > delay)
            {
                var declaringType = Type.GetType(declaringTypeName);
                if (declaringType != null)
                {
                    // Finds a static method, public or not; Invoke with null arguments requires a
                    // method without parameters.
                    var method = declaringType.GetMethod(
                        methodName,
                        BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Public);
                    if (method != null)
                    {
                        try
                        {
                            method.Invoke(null, null);
                        }
                        catch (Exception e)
                        {
                            Debug.LogError(e);
                        }
                    }
                    else
                    {
                        Debug.LogError("EnterPlayModeAndCall: can't found static method " + methodName);
                    }
                }
                else
                {
                    Debug.LogError("EnterPlayModeAndCall: can't found type " + declaringTypeName);
                }

                // Set even when lookup fails, so a failure is logged once and play mode is still
                // stopped.
                called = true;
                proxy.isPlaying = false;
                proxy.playmodeStateChanged += PlaymodeChangedCallback;
            }
        }
    }
}
