using UnityEngine;

public class AppearanceUpdater : MonoBehaviour
{
    public ArtSharedDll.AvatarAppearance mTargetApp;
    public ArtSharedDll.AvatarAppearanceData mTargetAppData;

    // Update is called once per frame
    public void Update()
    {
        // Advances the target appearance by the frame's delta every frame; mTargetApp must be
        // assigned before the first Update or this throws.
        mTargetApp.UpdateAvatar(Time.deltaTime, true);
    }
}
