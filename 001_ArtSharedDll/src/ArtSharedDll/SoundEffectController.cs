/*
 * Plays one configured sound effect. The constructor picks a resource path, either one random list
 * entry or the info's own path, and loads the clip through the shared resource manager. For voice
 * paths it first tries a copy under a folder named for the current locale. Play starts the clip
 * through SoundManager and registers it with the volume manager. Stop unregisters it and then
 * destroys it. Update returns the sound's own Update result, or true when nothing was started.
 */
namespace ArtSharedDll
{
    using UnityEngine;


    public class SoundEffectController : EffectControllerBase
    {
        private SoundEffectInfo mInfo;
        private AudioClip clip;
        private SoundObject sound;
        private string resPath;

        public SoundEffectController(SoundEffectInfo info)
            : base(info.maxDuration)
        {
            mInfo = info;
            // The random pick happens once per controller, so Play always uses the same clip.
            resPath = mInfo.TryGetResPath();
            if (SoundEffectVolumManager.IsVoice(resPath))
            {
                string localeResPath = GetSoundPathByLocale(resPath);
                clip = ResourceManagerHolder.Instance.GetResource(localeResPath) as AudioClip;
                if (clip != null)
                {
                    // The localized path replaces resPath, so Play and Stop report it to the
                    // volume manager. It still contains "Voice", so the sound is still handled as
                    // a voice.
                    resPath = localeResPath;
                }
                else
                {
                    //没有根据地区的声音 就用原来的第一个
                    clip = ResourceManagerHolder.Instance.GetResource(resPath) as AudioClip;
                }
            }
            else
                clip = ResourceManagerHolder.Instance.GetResource(resPath) as AudioClip;
        }

        /// <summary>
        /// Everything between the last "Voice" folder and the file name is replaced by the locale
        /// name. Example: Sound/Voice/Hero/a.ogg with locale X becomes Sound/Voice/X/a.ogg.
        /// </summary>
        public static string GetSoundPathByLocale(string origPath)
        {
            if (!SoundEffectVolumManager.IsVoice(origPath))
                return origPath;

            string curLang = GlobalSettings.LocaleType.ToString();
            string oldName = System.IO.Path.GetFileName(origPath);
            string oldDir = System.IO.Path.GetDirectoryName(origPath);
            int index = oldDir.LastIndexOf("Voice");
            string newDir = oldDir.Substring(0, index + "Voice".Length);
            string newPath = newDir + "/" + curLang + "/" + oldName;
            return newPath;
        }

        public override void Play()
        {
            // Echo also fires a one-shot copy at the origin when sound effects are on. Both calls
            // get a 0.06 s delay, and the volume manager counts that delay down before it applies
            // the ducking.
            if (mInfo.loopMode == SoundLoopMode.Echo)
            {
                if (SoundManager.Inst.SoundOnSE)
                {
                    AudioSource.PlayClipAtPoint(clip, Vector3.zero);
                }
                sound = SoundManager.Inst.PlaySound(clip, mInfo.loopMode, mInfo.volume, 0.06f, mInfo.maxDuration);

                //法术音效采用替换时，有些音效需要混音的，比如菲尔的大招的声音
                SoundManager.Inst.soundVolumMgr.PlaySound(sound, mInfo, resPath, 0.06f);
            }
            else
            {
                // The volume manager gets its default delay of -1, so the volume adjustment
                // happens at once.
                sound = SoundManager.Inst.PlaySound(clip, mInfo.loopMode, mInfo.volume, 0, mInfo.maxDuration);
                //不传延迟，立即开始
                SoundManager.Inst.soundVolumMgr.PlaySound(sound, mInfo, resPath);
            }
        }

        public override void Stop()
        {
            if (sound != null)
            {
                SoundManager.Inst.soundVolumMgr.StopSound(sound, resPath);
                sound.StopAndDestroy();
            }
        }

        public override void Pause()
        {
            if (sound != null)
            {
            }
        }

        public override void Resume()
        {
            if (sound != null)
            {

            }
        }

        public override bool Update(float dt)
        {
            return sound != null ? sound.Update(dt) : true;
        }
    }
}
