// Stands in for the Unity engine: Animation, the legacy clip player; states advance with Time, no bones move.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animation : Behaviour, IEnumerable
    {
        private readonly List<AnimationClip> mClips = new List<AnimationClip>();
        private readonly List<string> mNames = new List<string>();
        private List<AnimationState> mStates = new List<AnimationState>();

        // The clips a prefab file lists (`m_Animations = path, path`), each under its asset's name.
        [SerializeField]
        private AnimationClip[] m_Animations;

        public Animation()
        {
            playAutomatically = true;
        }

        public AnimationClip clip { get; set; }

        public bool playAutomatically { get; set; }

        private WrapMode mWrapMode;

        // Sets the wrap mode of every state, and of those added later.
        public WrapMode wrapMode
        {
            get { return mWrapMode; }
            set
            {
                mWrapMode = value;
                foreach (AnimationState s in States)
                {
                    s.wrapMode = value;
                }
            }
        }

        public bool isPlaying
        {
            get
            {
                foreach (AnimationState s in States)
                {
                    if (s.enabled)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public AnimationState this[string name]
        {
            get
            {
                foreach (AnimationState s in States)
                {
                    if (s.name == name)
                    {
                        return s;
                    }
                }
                return null;
            }
        }

        // States belong to one Animation; a copy made by Instantiate builds its own from the clips.
        private List<AnimationState> States
        {
            get
            {
                ImportClips();
                bool own = mStates.Count == mClips.Count;
                for (int i = 0; own && i < mStates.Count; i++)
                {
                    own = mStates[i].mAnimation == this;
                }
                if (!own)
                {
                    mStates = new List<AnimationState>();
                    for (int i = 0; i < mClips.Count; i++)
                    {
                        mStates.Add(new AnimationState(this, mClips[i], mNames[i]));
                    }
                }
                return mStates;
            }
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            List<AnimationState> states = States;
            int index = mNames.IndexOf(newName);
            if (index >= 0)
            {
                mClips.RemoveAt(index);
                mNames.RemoveAt(index);
                states.RemoveAt(index);
            }
            mClips.Add(clip);
            mNames.Add(newName);
            states.Add(new AnimationState(this, clip, newName));
            if (this.clip == null)
            {
                this.clip = clip;
            }
        }

        public AnimationClip GetClip(string name)
        {
            ImportClips();
            int index = mNames.IndexOf(name);
            return index >= 0 ? mClips[index] : null;
        }

        public bool IsPlaying(string name)
        {
            AnimationState s = this[name];
            return s != null && s.enabled;
        }

        public bool Play()
        {
            ImportClips();
            return clip != null && Play(DefaultStateName());
        }

        // Stops the other states; a state already playing goes on without rewinding.
        public bool Play(string animation)
        {
            AnimationState target = this[animation];
            if (target == null)
            {
                return false;
            }
            foreach (AnimationState s in States)
            {
                if (s != target && s.enabled)
                {
                    s.Stop();
                }
            }
            target.Play();
            return true;
        }

        /// <summary>
        /// fadeLength is ignored in this stub, so the named state starts at once through Play and
        /// the other states stop at once, unlike Unity, which fades the named state in and the
        /// others out over fadeLength seconds.
        /// </summary>
        public void CrossFade(string animation, float fadeLength)
        {
            Play(animation);
        }

        public void Stop()
        {
            foreach (AnimationState s in States)
            {
                s.Stop();
            }
        }

        public void Stop(string name)
        {
            AnimationState s = this[name];
            if (s != null)
            {
                s.Stop();
            }
        }

        /// <summary>
        /// Empty in this stub, unlike Unity, where Sample applies the current state of each enabled
        /// animation to the object at once; here nothing on the object changes.
        /// </summary>
        public void Sample()
        {
        }

        public IEnumerator GetEnumerator()
        {
            return new List<AnimationState>(States).GetEnumerator();
        }

        private void ImportClips()
        {
            AnimationClip[] clips = m_Animations;
            m_Animations = null;
            if (clips == null)
            {
                return;
            }
            foreach (AnimationClip c in clips)
            {
                if (c != null)
                {
                    mClips.Add(c);
                    mNames.Add(c.name);
                    if (clip == null)
                    {
                        clip = c;
                    }
                }
            }
        }

        private string DefaultStateName()
        {
            int index = mClips.IndexOf(clip);
            if (index >= 0)
            {
                return mNames[index];
            }
            AddClip(clip, clip.name);
            return clip.name;
        }
    }
}
