/*
 * Fakes depth for a flat scene by moving a camera rig along X and shifting background nodes in X
 * and Y in proportion to their Z. FindBGSceneNode must run first. It maps the depth bounds to
 * world Z, records each grandchild of the first child as a near or mid/far node with its
 * camera-at-zero X/Y, then builds stage centres and a height path from MatchSceneData. Emulate
 * handles every camera move, including those from UpdateEmulation and MoveToStage. It places the
 * rig, re-offsets nodes from their stored originals and starts or fades stage sounds. Update ticks
 * those sounds and releases them.
 */
using UnityEngine;
using System.Collections.Generic;
using ArtSharedDll;

/// <summary>
/// 解决美术在scene中用XZ平坦布局界面的方法，2D化呈现场景
/// 近场景物体移动会较远场吸引一些
/// </summary>

public class ViewDepthEmulator : MonoBehaviour
{
    /// <summary>
    /// Stage centres are spaced by this width plus the previous stage's rightSideConnWidth, and
    /// each stage's edges lie 10.315 either side of its centre.
    /// </summary>
    public const float StageWidth = 20.63f;

    /// <summary>
    /// Only its parent transform is moved, so the camera keeps its own offset inside the rig.
    /// </summary>
    public Camera _mainCamera;
    public float _cameraSpeed = 5f;


    /// <summary>
    /// Bounds in this object's local space; all classification and offsets use their world-Z
    /// versions in the AtRuntime fields.
    /// </summary>
    float mMidDepth = -100f;
    float mFarDepth = -200f;

    float mNearMinDepth = 10f;
    float mNearMaxDepth = 20f;

    float mMidDepthAtRuntime;
    float mFarDepthAtRuntime;

    float mNearMinDepthAtRuntime;
    float mNearMaxDepthAtRuntime;

    private Vector2 mCameraPosAtLastUpdate = new Vector2();

    /// <summary>
    /// Node to camera-at-zero X/Y. Offsets are always applied to these stored values, so repeated
    /// moves never accumulate drift.
    /// </summary>
    Dictionary<Transform, Vector2> mMidFarNodes = new Dictionary<Transform, Vector2>();
    Dictionary<Transform, Vector2> mNearNodes = new Dictionary<Transform, Vector2>();

    List<Vector2> stageList = new List<Vector2>();
    //实际行进路线
    List<Vector2> pathList = new List<Vector2>();
    //声音
    List<StageSound> soundList = new List<StageSound>();
    /// <summary>
    /// Parallel to soundList: slot i holds sound i's playing SoundObject, or null.
    /// </summary>
    SoundObject[] playingSound = new SoundObject[0];

    #region FindBGSceneNode
    /// <summary>
    /// Does nothing without children. Bounds are computed before AddNodeByDepth, which compares
    /// against them. Only grandchildren of child 0 are scanned.
    /// </summary>
    public void FindBGSceneNode()
    {
        if (transform.childCount > 0)
        {
            ComputeNodeDepthBoundInWorldSpace();

            // Stored positions correspond to the camera at zero, so the cache starts at zero to
            // match them.
            mCameraPosAtLastUpdate = Vector2.zero;
            mMidFarNodes.Clear();
            mNearNodes.Clear();

            Transform layerRoot = transform.GetChild(0);
            for (int grpIndex = 0; grpIndex < layerRoot.childCount; grpIndex++)
            {
                Transform grp = layerRoot.GetChild(grpIndex);
                for (int nodeIndex = 0; nodeIndex < grp.childCount; nodeIndex++)
                {
                    AddNodeByDepth(grp.GetChild(nodeIndex));
                }
            }

            RebuildStagePath();
        }
    }


    /// <summary>
    /// Uses the first MatchSceneData in the children. If there is none, the lists stay empty,
    /// heights read 0 and no sound plays.
    /// </summary>
    public void RebuildStagePath()
    {
        stageList.Clear();
        pathList.Clear();
        soundList.Clear();

        MatchSceneData msd = transform.GetComponentInChildren<MatchSceneData>();
        if (msd != null)
        {
            StageData[] sd = msd.stageData;
            // Despite its name, this holds the X of the current stage centre.
            float offsetHeight = 0f;
            for (int i = 0; i < sd.Length; i++)
            {
                StageData data = sd[i];
                stageList.Add(new Vector2(offsetHeight, data.height));

                // A later stage's left edge is added only when the previous stage had connecting
                // width. Otherwise it would share X with that stage's right edge: centre + 10.315
                // equals next centre − 10.315.
                Vector2 curLeft = new Vector2(offsetHeight - StageWidth * 0.5f, data.height);
                Vector2 curRight = new Vector2(offsetHeight + StageWidth * 0.5f, data.height);
                //如果是第一个stage，补充stage左侧，若上一个stage 右侧存在后续
                if (i == 0)
                {
                    pathList.Add(curLeft);
                }
                else if (i > 0 && sd[i - 1].rightSideConnWidth > 0f)
                {
                    pathList.Add(curLeft);
                }
                pathList.Add(curRight);

                //添加右侧后续路线
                foreach (Vector2 v in data.rightSideConnList)
                {
                    // Connection points are X offsets from the right edge with absolute Y: edge
                    // 10.315 and point (2.5, 1) give (12.815, 1). Path X must keep rising for
                    // GetHeightbyPosX to work.
                    pathList.Add(new Vector2(curRight.x + v.x, v.y));
                }

                offsetHeight += StageWidth + data.rightSideConnWidth;
            }

            // copy sound
            soundList.AddRange(msd.stageSound);
            playingSound = new SoundObject[soundList.Count];
        }
    }

    public IList<Vector2> GetPathList()
    {
        return pathList.AsReadOnly();
    }

    public IList<Vector2> GetStageList()
    {
        return stageList.AsReadOnly();
    }


    /// <summary>
    /// These are world Z values of points on the local Z axis, so this object's rotation and scale
    /// decide the bounds and their order.
    /// </summary>
    private void ComputeNodeDepthBoundInWorldSpace()
    {
        Vector3 candidate = new Vector3(0, 0, mMidDepth);
        mMidDepthAtRuntime = transform.TransformPoint(candidate).z;

        candidate.Set(0, 0, mFarDepth);
        mFarDepthAtRuntime = transform.TransformPoint(candidate).z;

        candidate.Set(0, 0, mNearMinDepth);
        mNearMinDepthAtRuntime = transform.TransformPoint(candidate).z;

        candidate.Set(0, 0, mNearMaxDepth);
        mNearMaxDepthAtRuntime = transform.TransformPoint(candidate).z;
    }
    /// <summary>
    /// Near is tested first and wins if both tests pass; nodes matching neither are never moved.
    /// The 1.001 factor scales each bound, so 10 becomes 10.01 and -100 becomes -100.1.
    /// </summary>
    private void AddNodeByDepth(Transform t)
    {
        Vector3 opos = t.position;
        Vector2 pos2d = new Vector2(opos.x, opos.y);

        if (opos.z < mNearMinDepthAtRuntime * 1.001f)
        {
            mNearNodes.Add(t, pos2d);
        }
        else if (opos.z > mMidDepthAtRuntime * 1.001f)
        {
            mMidFarNodes.Add(t, pos2d);
        }
    }
    #endregion

    /// <summary>
    /// A sound is destroyed only when its Update returns true, its volume is 0 and no fade is
    /// running. Clearing the slot lets Emulate start that sound again.
    /// </summary>
    void Update()
    {
        // 更新音效
        for (int i = 0; i < playingSound.Length; ++i)
        {
            SoundObject so = playingSound[i];
            if (so != null)
            {
                if (so.Update(Time.deltaTime) && so.Sound.volume == 0f && !so.IsFading)
                {
                    so.StopAndDestroy(true);
                    playingSound[i] = null;
                }
            }
        }
    }

    /// <summary>
    /// Keeps the rig's Z and puts Y on the path, returning that height. Nodes move in edit mode
    /// too, but sounds run only while playing.
    /// </summary>
    public float Emulate(float xpos)
    {
        Vector3 newpos = _mainCamera.transform.parent.position;
        //MatchCamera组的pos
        newpos.x = xpos;
        newpos.y = GetHeightbyPosX(newpos.x);
        _mainCamera.transform.parent.position = newpos;

        MoveBGSceneObjectByCameraPos(new Vector2(newpos.x, newpos.y));

        if (Application.isPlaying && stageList.Count > 0)
        {
            // 更新音效播放
            float lastStageX = stageList[stageList.Count - 1].x;
            // Progress is 0 at the first stage centre and 2 at the last. With centres 20.63 apart
            // over three stages, X = 20.63 gives 1.
            float soundp = lastStageX > 0f ? newpos.x / lastStageX * 2f : 0f;
            for (int i = 0; i < soundList.Count; ++i)
            {
                StageSound ss = soundList[i];
                SoundObject so = playingSound[i];

                // 启动播放
                if (so == null && ss.left <= soundp && soundp <= ss.right)
                {
                    // Starts the sound with a 3-second fade-in when progress enters [left, right]
                    // and the slot is empty.
                    so = playingSound[i] = SoundManager.Inst.PlaySound(ss.playData);
                    so.Fade(true, 3f);
                }

                // 停止播放
                if (so != null && (ss.left > soundp || soundp > ss.right))
                {
                    // Fade-out is requested on every call while outside the range, until Update
                    // clears the slot.
                    so.Fade(false, 3f);
                }
            }
        }
        return newpos.y;
    }

    // camMoveFactor [-1, 1]
    public void UpdateEmulation(float camMoveFactor)
    {
        Vector3 newpos = _mainCamera.transform.parent.position;
        // Relative to the rig's current X: speed 5, factor -1 and 0.02 s give a move of -0.1.
        newpos.x += (Time.deltaTime * _cameraSpeed * camMoveFactor);
        Emulate(newpos.x);
    }

    // use left right key to move camera
    public void UpdateEmulation()
    {
        // Left arrow wins if both keys are held; with neither, nothing moves.
        float move = 0f;
        if (Input.GetKey(KeyCode.LeftArrow))
            move = -1f;
        else if (Input.GetKey(KeyCode.RightArrow))
            move = 1f;
        if (move == 0f)
            return;

        UpdateEmulation(move);
    }

    /// <summary>
    /// Treats stage as a fractional index clamped to [0, count-1]. For example, 0.5 with centres 0
    /// and 25.63 gives X 12.815.
    /// </summary>
    public void MoveToStage(float stage) 
    {
        if (stageList.Count > 0)
        {
            stage = Mathf.Clamp(stage, 0f, stageList.Count - 1);
            int idx = Mathf.FloorToInt(stage);
            float ff = stage - idx;
            if (idx < stageList.Count)
            {
                float bx = stageList[idx].x;
                if (idx + 1 < stageList.Count)
                {
                    bx += ff * (stageList[idx + 1].x - stageList[idx].x);
                }
                Emulate(bx);
            }
        }
    }

    /// <summary>
    /// 通过路径点获取x坐标处的高度
    /// </summary>
    private float GetHeightbyPosX(float xpos)
    {
        // Holds the end heights outside the path and interpolates on the first segment ending past
        // xpos. For example, (10.315, 0)–(12.815, 1) at 11.565 gives 0.5. An empty path gives 0.
        if (pathList.Count > 0)
        {
            if (xpos < pathList[0].x) { return pathList[0].y; }
            if (xpos > pathList[pathList.Count - 1].x) { return pathList[pathList.Count - 1].y; }
            for (int i = 1; i < pathList.Count; i++)
            {
                Vector2 beg = pathList[i - 1];
                Vector2 end = pathList[i];
                if (xpos < end.x)
                {
                    return Mathf.Lerp(beg.y, end.y, (xpos - beg.x) / (end.x - beg.x));
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// Mid/far nodes follow the camera by a clamped fraction (z − mid)/(far − mid) of its X/Y. With
    /// a span of 100, a node 50 beyond mid and camera X 20 moves +10, and a node at far moves the
    /// full 20. Near nodes move against the camera by (nearMin − z)/(nearMin − nearMax). Z is never
    /// changed.
    /// </summary>
    private void MoveBGSceneObjectByCameraPos(Vector2 camPos)
    {
        // if no change, just skip
        if (Mathf.Abs(mCameraPosAtLastUpdate.x - camPos.x) <= 0.0001 && Mathf.Abs(mCameraPosAtLastUpdate.y - camPos.y) <= 0.0001)
            return;
        // The cache updates only on a real move, so tiny steps add up until they pass 0.0001.
        mCameraPosAtLastUpdate = camPos;

        float normalizeRation;



        normalizeRation = (mFarDepthAtRuntime - mMidDepthAtRuntime);
        Vector2 factor = camPos / normalizeRation;

        foreach (KeyValuePair<Transform, Vector2> it in mMidFarNodes)
        {
            if (null == it.Key) continue;
            Vector3 pos = it.Key.position;
            Vector2 opos = it.Value;

            Vector2 delta = Mathf.Clamp(pos.z - mMidDepthAtRuntime, 0, normalizeRation) * factor;
            it.Key.position = new Vector3(opos.x + delta.x, opos.y + delta.y, pos.z);
        }

        normalizeRation = (mNearMinDepthAtRuntime - mNearMaxDepthAtRuntime);
        factor = camPos / normalizeRation;

        foreach (KeyValuePair<Transform, Vector2> it in mNearNodes)
        {
            if (null == it.Key) continue;
            Vector3 pos = it.Key.position;
            Vector2 opos = it.Value;

            Vector2 delta = Mathf.Clamp(mNearMinDepthAtRuntime - pos.z, 0, normalizeRation) * factor;
            it.Key.position = new Vector3(opos.x - delta.x, opos.y - delta.y, pos.z);
        }
    }

    /// <summary>
    /// Restores nodes to their stored X/Y, keeping Z. With resetCam, the cache takes the rig's new
    /// world X/Y, so a move to exactly that point skips node offsets.
    /// </summary>
    public void Reset(bool resetCam = true)
    {
        if (resetCam)
        {
            _mainCamera.transform.parent.localPosition = Vector3.zero;        // main camera parent == main camera wrap

            Vector3 p = _mainCamera.transform.parent.position;
            mCameraPosAtLastUpdate = new Vector2(p.x, p.y);
        }

        foreach (KeyValuePair<Transform, Vector2> it in mMidFarNodes)
        {
            if (null == it.Key) continue;

            Vector3 pos = it.Key.position;
            it.Key.position = new Vector3(it.Value.x, it.Value.y, pos.z);
        }

        foreach (KeyValuePair<Transform, Vector2> it in mNearNodes)
        {
            if (null == it.Key) continue;

            Vector3 pos = it.Key.position;
            it.Key.position = new Vector3(it.Value.x, it.Value.y, pos.z);
        }
    }

    /// <summary>
    /// Inverse of MoveBGSceneObjectByCameraPos. It strips the depth offset from current positions
    /// for the given camera X/Y and stores the result, so later moves and Reset keep the present
    /// layout. Only changes above 1e-3 are written.
    /// </summary>
    public void ComputeOriginalPosByCurrentXZ(Vector2 camPos)
    {
        List<KeyValuePair<Transform, Vector2>> fixups = new List<KeyValuePair<Transform, Vector2>>();

        // ============= Mid Far Part ==============
        float normalizeRation = (mFarDepthAtRuntime - mMidDepthAtRuntime);
        Vector2 factor = camPos / normalizeRation;

        foreach (KeyValuePair<Transform, Vector2> it in mMidFarNodes)
        {
            if (null == it.Key) continue;

            Vector3 currentpos = it.Key.position;
            Vector2 opos = it.Value;

            Vector2 delta = Mathf.Clamp(currentpos.z - mMidDepthAtRuntime, 0, normalizeRation) * factor;

            Vector2 cur = new Vector2(currentpos.x, currentpos.y);
            Vector2 org = cur - delta;

            if (Mathf.Abs(org.x - opos.x) > 1e-3f || Mathf.Abs(org.y - opos.y) > 1e-3f)
            {
                fixups.Add(new KeyValuePair<Transform, Vector2>(it.Key, org));
            }
        }

        // Written after the loop so the dictionary is not modified during its own enumeration.
        foreach (KeyValuePair<Transform, Vector2> it in fixups)
        {
            mMidFarNodes[it.Key] = it.Value;
        }
        fixups.Clear();


        // ============= Near Part ==============
        normalizeRation = (mNearMinDepthAtRuntime - mNearMaxDepthAtRuntime);
        factor = camPos / normalizeRation;

        foreach (KeyValuePair<Transform, Vector2> it in mNearNodes)
        {
            if (null == it.Key) continue;

            Vector3 currentpos = it.Key.position;
            Vector2 opos = it.Value;

            Vector2 delta = Mathf.Clamp(mNearMinDepthAtRuntime - currentpos.z, 0, normalizeRation) * factor;

            Vector2 cur = new Vector2(currentpos.x, currentpos.y);
            // Near nodes were shifted by minus delta, so delta is added back here.
            Vector2 org = cur + delta;

            if (Mathf.Abs(org.x - opos.x) > 1e-3f || Mathf.Abs(org.y - opos.y) > 1e-3f)
            {
                fixups.Add(new KeyValuePair<Transform, Vector2>(it.Key, org));
            }
        }

        foreach (KeyValuePair<Transform, Vector2> it in fixups)
        {
            mNearNodes[it.Key] = it.Value;
        }
        fixups.Clear();
    }
}
