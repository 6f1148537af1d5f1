// Stands in for the Unity engine: the engine's Transform (hierarchy and local/world placement).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform mParent;
        internal List<Transform> mChildren = new List<Transform>();
        Vector3 mLocalPosition = Vector3.zero;
        Quaternion mLocalRotation = Quaternion.identity;
        Vector3 mLocalScale = Vector3.one;

        internal Transform()
        {
        }

        public Transform parent
        {
            get { return mParent; }
            set { SetParent(value, true); }
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (parent == mParent)
            {
                return;
            }
            for (Transform t = parent; t != null; t = t.mParent)
            {
                if (t == this)
                {
                    return;
                }
            }
            Vector3 pos = position;
            Quaternion rot = rotation;
            Vector3 scale = lossyScale;
            bool wasActive = mGameObject.activeInHierarchy;
            if (mParent != null)
            {
                mParent.mChildren.Remove(this);
            }
            else
            {
                EngineHost.RemoveRoot(mGameObject);
            }
            mParent = parent;
            if (parent != null)
            {
                parent.mChildren.Add(this);
            }
            else if (!mGameObject.mIsAsset)
            {
                EngineHost.AddRoot(mGameObject);
            }
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 ps = parent != null ? parent.lossyScale : Vector3.one;
                mLocalScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            EngineHost.OnActivityChanged(mGameObject, wasActive);
        }

        static float Div(float a, float b)
        {
            return b == 0f ? 0f : a / b;
        }

        public Transform root
        {
            get
            {
                Transform t = this;
                while (t.mParent != null)
                {
                    t = t.mParent;
                }
                return t;
            }
        }

        public int childCount
        {
            get { return mChildren.Count; }
        }

        /// <summary>
        /// An index out of range throws the list's ArgumentOutOfRangeException here, where Unity
        /// throws a UnityException for a child out of bounds.
        /// </summary>
        public Transform GetChild(int index)
        {
            return mChildren[index];
        }

        /// <summary>
        /// Enumerates a snapshot of the children, so reparenting a child inside a foreach skips
        /// none of them. Unity's enumerator instead reads the live child list by index.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return new List<Transform>(mChildren).GetEnumerator();
        }

        // A path of child names separated by '/'.
        public Transform Find(string name)
        {
            Transform t = this;
            foreach (string part in name.Split('/'))
            {
                Transform next = null;
                foreach (Transform child in t.mChildren)
                {
                    if (child.name == part)
                    {
                        next = child;
                        break;
                    }
                }
                if (next == null)
                {
                    return null;
                }
                t = next;
            }
            return t;
        }

        public Transform FindChild(string name)
        {
            return Find(name);
        }

        internal IEnumerable<Transform> SelfAndDescendants()
        {
            yield return this;
            foreach (Transform child in new List<Transform>(mChildren))
            {
                foreach (Transform t in child.SelfAndDescendants())
                {
                    yield return t;
                }
            }
        }

        // Takes over another transform's place and placement (used when a RectTransform replaces it).
        internal void CopyHierarchyFrom(Transform other)
        {
            mParent = other.mParent;
            if (mParent != null)
            {
                mParent.mChildren[mParent.mChildren.IndexOf(other)] = this;
            }
            mChildren = other.mChildren;
            foreach (Transform child in mChildren)
            {
                child.mParent = this;
            }
            other.mChildren = new List<Transform>();
            mLocalPosition = other.mLocalPosition;
            mLocalRotation = other.mLocalRotation;
            mLocalScale = other.mLocalScale;
        }

        public Vector3 localPosition
        {
            get { return mLocalPosition; }
            set { mLocalPosition = value; }
        }

        public Quaternion localRotation
        {
            get { return mLocalRotation; }
            set { mLocalRotation = value; }
        }

        public Vector3 localScale
        {
            get { return mLocalScale; }
            set { mLocalScale = value; }
        }

        public Vector3 localEulerAngles
        {
            get { return mLocalRotation.eulerAngles; }
            set { mLocalRotation = Quaternion.Euler(value); }
        }

        public Vector3 position
        {
            get { return mParent != null ? mParent.TransformPoint(mLocalPosition) : mLocalPosition; }
            set { mLocalPosition = mParent != null ? mParent.InverseTransformPoint(value) : value; }
        }

        public Quaternion rotation
        {
            get { return mParent != null ? mParent.rotation * mLocalRotation : mLocalRotation; }
            set { mLocalRotation = mParent != null ? Quaternion.Inverse(mParent.rotation) * value : value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        // The product of the local scales up the chain, as the engine approximates it.
        public Vector3 lossyScale
        {
            get
            {
                Vector3 s = mLocalScale;
                for (Transform t = mParent; t != null; t = t.mParent)
                {
                    s = Vector3.Scale(s, t.mLocalScale);
                }
                return s;
            }
        }

        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
            set { rotation = Quaternion.LookRotation(value); }
        }

        public Matrix4x4 localToWorldMatrix
        {
            get
            {
                Matrix4x4 local = Matrix4x4.TRS(mLocalPosition, mLocalRotation, mLocalScale);
                return mParent != null ? mParent.localToWorldMatrix * local : local;
            }
        }

        public Matrix4x4 worldToLocalMatrix
        {
            get { return localToWorldMatrix.inverse; }
        }

        public Vector3 TransformPoint(Vector3 position)
        {
            return localToWorldMatrix.MultiplyPoint3x4(position);
        }

        public Vector3 TransformPoint(float x, float y, float z)
        {
            return TransformPoint(new Vector3(x, y, z));
        }

        public Vector3 InverseTransformPoint(Vector3 position)
        {
            return worldToLocalMatrix.MultiplyPoint3x4(position);
        }

        public void Rotate(Vector3 eulerAngles)
        {
            Rotate(eulerAngles, Space.Self);
        }

        public void Rotate(Vector3 eulerAngles, Space relativeTo)
        {
            Quaternion q = Quaternion.Euler(eulerAngles);
            if (relativeTo == Space.Self)
            {
                mLocalRotation = mLocalRotation * q;
            }
            else
            {
                rotation = q * rotation;
            }
        }

        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo)
        {
            Rotate(new Vector3(xAngle, yAngle, zAngle), relativeTo);
        }
    }
}
