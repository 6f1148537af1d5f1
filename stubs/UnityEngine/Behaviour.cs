// Stands in for the Unity engine: the engine's Behaviour (a component that can be enabled).
namespace UnityEngine
{
    public class Behaviour : Component
    {
        internal bool mEnabled = true;

        public bool enabled
        {
            get { return mEnabled; }
            set
            {
                if (mEnabled == value)
                {
                    return;
                }
                mEnabled = value;
                EngineHost.OnEnabledChanged(this);
            }
        }
    }
}
