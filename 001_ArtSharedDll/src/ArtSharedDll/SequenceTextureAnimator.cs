/*
 * Plays a sprite-sheet animation by moving the material's texture offset across a grid of frames.
 * Init, run on Start and OnEnable, resets playback, takes the material from the particle system or
 * renderer, sizes the texture scale to one cell and shows frame 0. Update accumulates time, waits
 * out any particle start delay and advances frames using either the single _interval or per-frame
 * values from _intervalArray. NextGrid stops on the last frame in Once mode and wraps in Loop
 * mode.
 */
using UnityEngine;
using UnityExtension;

namespace ArtSharedDll
{
    public class SequenceTextureAnimator : MonoBehaviour
    {
        [RangeAttribute(0.01f, 1) ] public float[] _intervalArray;
        [MinMaxRange(1,10,"贴图行数")]public int _texRowCount = 1;
        [MinMaxRange(1, 10, "贴图列数")] public int _texColCount = 1;
        [MinMaxRange(1, 100, "序列帧个数")]public int _gridCount = 1;
        [MinMaxRange(0.01f, 1, "帧间隔时间")] public float _interval = 0.2f;
        [LabelName("播放模式")] public WrapMode _wrapMode = WrapMode.Once;

        private int mCurrentGrid = 0;
        private float mDelay = 0;
        private float mCurrentTime;
        private Material mMaterial;

        void Start()
        {
            Init();
        }

        void OnEnable()
        {
            Init();
        }

        void OnDestroy()
        {
            Destroy(mMaterial);
        }

        void Init()
        {
            mDelay = 0;
            mCurrentGrid = 0;
            mCurrentTime = 0;
            // A non-empty _intervalArray of a different length overrides _gridCount, so each frame
            // has exactly one interval.
            if (_intervalArray.Length != 0 && _intervalArray.Length != _gridCount)
            {
                LogWrapper.LogWarning("序列帧微调间隔时间与总帧数不一致，改用微调的个数");
                _gridCount = _intervalArray.Length;
            }
            {
                if (particleSystem != null)
                {
                    // The particle system's start delay postpones the first frame change.
                    mDelay = particleSystem.startDelay;
                    mMaterial = particleSystem.renderer.material;
                }
                else if (renderer != null)
                {
                    mMaterial = renderer.material;
                }
            }
            //材料
            if (mMaterial != null)
                mMaterial.mainTextureScale = new Vector2(1f / _texColCount, 1f / _texRowCount);
            UpdateMaterial(mCurrentGrid);
        }

        float CurrentGridInterval
        {
            get {
                // An empty array uses the single _interval; otherwise the current frame's own
                // entry is used.
                if (_intervalArray.Length == 0)
                {
                    return _interval;
                }
                else
                    return _intervalArray[mCurrentGrid];
            }
        }

        void Update()
        {
            mCurrentTime += Time.deltaTime;
            if (mCurrentTime < mDelay) return;
            float grideInterval = CurrentGridInterval;
            // After a frame change one interval is subtracted; if time still exceeds another
            // interval, the whole extra intervals are dropped, so a long stall advances only one
            // frame. Example: delay 0, interval 0.2, time 0.9 becomes 0.7, then 0.7 - 0.2*3 = 0.1.
            if (mCurrentTime > grideInterval+mDelay)
            {
                NextGrid();
                mCurrentTime -= grideInterval;
                if (mCurrentTime > grideInterval + mDelay)
                    mCurrentTime -= grideInterval* Mathf.FloorToInt((mCurrentTime-mDelay) / grideInterval);
            }
        }

        void UpdateMaterial(int grid)
        {
            if (mMaterial == null) return;
            // Frames run left to right, then top to bottom. With 4 columns and 2 rows, frame 5 is
            // column 1, row 1, giving offset (0.25, 0). The v offset counts down from the top
            // because texture v grows upward.
            int col = grid % _texColCount;
            int row = (grid - col) / _texColCount;
            this.mMaterial.mainTextureOffset = new Vector2(col * 1f / _texColCount, 1f - (row + 1) * 1f / _texRowCount);
        }

        void NextGrid()
        {
            if (_wrapMode == WrapMode.Once)
            {
                mCurrentGrid++;
                // Once mode clamps at the last frame, so that frame stays shown.
                if (!(mCurrentGrid < _gridCount))
                    mCurrentGrid = _gridCount - 1;
            }
            else if (_wrapMode == WrapMode.Loop)
            {
                // Loop mode wraps back to frame 0 after the last frame.
                mCurrentGrid = (mCurrentGrid + 1) % _gridCount;
            }

            UpdateMaterial(mCurrentGrid);
        }

        public enum WrapMode
        {
            Once,
            Loop
        }
    }
}
