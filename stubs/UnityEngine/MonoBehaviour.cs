// Stands in for the Unity engine: the engine's MonoBehaviour (script component with coroutines and Invoke).
using System.Collections;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity, there is no one-argument StartCoroutine(string) and no parameterless
    /// IsInvoking here.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool mAwoken;
        internal bool mStarted;
        // True between OnEnable and OnDisable: enabled on an object active in the hierarchy.
        internal bool mLive;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return EngineHost.StartCoroutine(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            IEnumerator routine = EngineHost.Call(this, methodName, value, value != null) as IEnumerator;
            if (routine == null)
            {
                EngineHost.Warn("Coroutine '" + methodName + "' couldn't be started on " + name);
                return null;
            }
            return EngineHost.StartCoroutine(this, routine, methodName);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            EngineHost.StopCoroutines(this, routine, null, null);
        }

        public void StopCoroutine(string methodName)
        {
            EngineHost.StopCoroutines(this, null, methodName, null);
        }

        public void StopCoroutine(Coroutine routine)
        {
            EngineHost.StopCoroutines(this, null, null, routine);
        }

        public void StopAllCoroutines()
        {
            EngineHost.StopCoroutines(this, null, null, null);
        }

        public void Invoke(string methodName, float time)
        {
            EngineHost.AddInvoke(this, methodName, time, -1f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            EngineHost.AddInvoke(this, methodName, time, repeatRate);
        }

        public void CancelInvoke()
        {
            EngineHost.CancelInvoke(this, null);
        }

        public void CancelInvoke(string methodName)
        {
            EngineHost.CancelInvoke(this, methodName);
        }

        public bool IsInvoking(string methodName)
        {
            return EngineHost.IsInvoking(this, methodName);
        }
    }
}
