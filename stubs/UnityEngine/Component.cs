// Stands in for the Unity engine: the engine's Component (a part attached to a GameObject).
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject mGameObject;

        public GameObject gameObject
        {
            get { return mGameObject; }
        }

        public Transform transform
        {
            get { return mGameObject != null ? mGameObject.mTransform : null; }
        }

        public override string name
        {
            get { return mGameObject != null ? mGameObject.name : base.name; }
            set
            {
                if (mGameObject != null)
                {
                    mGameObject.name = value;
                }
                else
                {
                    base.name = value;
                }
            }
        }

        public string tag
        {
            get { return mGameObject.tag; }
        }

        public bool CompareTag(string tag)
        {
            return mGameObject.CompareTag(tag);
        }

        public Collider collider
        {
            get { return GetComponent<Collider>(); }
        }

        public Renderer renderer
        {
            get { return GetComponent<Renderer>(); }
        }

        public Camera camera
        {
            get { return GetComponent<Camera>(); }
        }

        public Animation animation
        {
            get { return GetComponent<Animation>(); }
        }

        public ParticleSystem particleSystem
        {
            get { return GetComponent<ParticleSystem>(); }
        }

        public AudioSource audio
        {
            get { return GetComponent<AudioSource>(); }
        }

        public T GetComponent<T>()
        {
            return mGameObject.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return mGameObject.GetComponent(type);
        }

        public T[] GetComponents<T>()
        {
            return mGameObject.GetComponents<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return mGameObject.GetComponentInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return mGameObject.GetComponentsInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return mGameObject.GetComponentsInChildren<T>(includeInactive);
        }

        public T GetComponentInParent<T>()
        {
            return mGameObject.GetComponentInParent<T>();
        }
    }
}
