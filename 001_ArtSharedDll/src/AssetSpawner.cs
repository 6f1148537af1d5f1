/*
 * Lays out the battle scene. Awake applies the camera settings, clones the main camera into a
 * foreground camera that draws only the AvatarFore layer, and duplicates the dark mask so that two
 * mask renderers can cross-fade. EnableMask swaps in a skill's mask texture, and Update raises the
 * new mask's _alpha while the copy fades out over fadingMaskDuration, with fadingMaskTime as the
 * shared clock. The remaining methods map a slot id to a row and column and compute default, start
 * and logic-driven local positions for both teams.
 */
using UnityEngine;
using ArtSharedDll;
using System.Collections.Generic;
using UnityExtension;

/// <summary>
/// 英雄所在担架
/// </summary>
public class AssetSpawner : MonoBehaviour
{
	const string LEFT_TEAM_ANIM_SUFFIX = "_Left";
	const string RIGHT_TEAM_ANIM_SUFFIX = "_Right";

    public Camera _mainCamera;
    public Camera _ForeCamera;
    public GameObject _darkMask;
	
	public Transform _BGSceneParent;
	public Transform _battleFieldRoot;
	public Transform _SceneAndRoleParent;
    public Transform _UIProtoPatch;

    /// <summary>
    /// Fade clock used by Update; any value at or above fadingMaskDuration means no fade is
    /// running.
    /// </summary>
    private float fadingMaskTime;
    private float fadingMaskDuration = 0.4f;  //两次遮罩消失和显示的　时间间隔
    private Renderer fadingMask;
    private Renderer defaultMask;
    /// <summary>
    /// Alpha the fading copy starts from; EnableMask copies it from the previous mask's target
    /// alpha.
    /// </summary>
    private float fadingMaskAlpha; //大招使用和消失的　起始值坐标
    /// <summary>
    /// Target alpha of the current mask, read from SkillMaskInfo; Update lerps the default mask up
    /// to it.
    /// </summary>
    private float defalutMaskAlpha;
    private const float MASK_ALPHA_MIN = 0;
    private SkillMask curMask;
    
	public float _roleViewAngle = 15.0f;
	public float _camHalfHeight = 8.0f;

    [MinMaxRange(-5, 5, "中间排高度偏移")]
    public float _centerRowOffset = -1.5f; //中间排和上下排的高度差

    [MinMaxRange(0, 3, "【前列】行间距")]
    public float _rowDistanceAtCol1 = 0.5f;
    [MinMaxRange(0, 3, "【中列】行间距")]
    public float _rowDistanceAtCol2 = 0.5f;
    [MinMaxRange(0, 3, "【后列】行间距")]
    public float _rowDistanceAtCol3 = 0.5f;

    [MinMaxRange(-5, 0, "玩家近战水平偏移")]
    public float _firstColumnOffset = -3.0f; //玩家第１排的x坐标
    [MinMaxRange(0, 5, "列间距")]
    public float _ColumnDistance = 3.0f;    //玩家列间距

    [MinMaxRange(0, 2, "同列水平偏差")]
    public float _rowDistanceInSameColumn = 0.2f; //同一列行之间的x坐标误差
    [MinMaxRange(0, 3, "【前列】站位侧向调整")]
    public float _outsideDistOffsetCol0 = 0f;   //最上面一行左右平移偏移量
    [MinMaxRange(0, 3, "【中列】站位侧向调整")]
    public float _outsideDistOffsetCol1 = 0f;  //中间一行站位左右平移偏移量
    [MinMaxRange(0, 3, "【后列】站位侧向调整")]
    public float _outsideDistOffsetCol2 = 0f;   //最下面一行左右平移偏移量

    [MinMaxRange(1, 5, "深度高度比")]
    public float _rowDepthRatio = 1.0f;//深度和高度.　说明深度围绕ｙ轴旋转了

    private List<GameObject> mLeftTeam = new List<GameObject>();
	private List<GameObject> mRightTeam = new List<GameObject>();

    void Awake()
    {
		// Runs before the clone so CopyFrom picks up the new orthographicSize.
		ApplyCameraSettings();

	    // Any camera assigned to _ForeCamera in the inspector is replaced here.
	    _ForeCamera = CloneForeAvatarCamera();
		
		defaultMask = _darkMask.renderer;
        fadingMask = (Instantiate(_darkMask) as GameObject).renderer;
        RuntimeExtension.SetParentAndClearLocal(fadingMask.transform, _darkMask.transform, true);   
        // Assigning Transform.parent keeps the world pose, so the copy ends up as a sibling of the
        // original mask.
        fadingMask.transform.parent = _darkMask.transform.parent;
    }

    Camera CloneForeAvatarCamera()
    {
	    var foreCam = new GameObject("ForeCamera").AddComponent<Camera>();
	    foreCam.CopyFrom(_mainCamera);
	    // A depth-only clear keeps the main camera's image, and the higher depth makes this camera
	    // draw after it.
	    foreCam.clearFlags = CameraClearFlags.Depth;
	    foreCam.cullingMask = 1 << LayerMask.NameToLayer("AvatarFore");
	    foreCam.depth += 1.0f;
	    RuntimeExtension.SetParentAndClearLocal(foreCam.transform, _mainCamera.transform, false);
		
	    // Stays off until EnableMask(true, ...) turns it on.
	    foreCam.enabled = false;
	    return foreCam;
    }

    /// <summary>
    /// With enable true and no mask showing, the default mask starts from alpha 0 with the new
    /// texture. If a mask is already showing, it switches only when the new mask's priority is
    /// higher than curMask's: the old texture and alpha move to the fading renderer and the clock
    /// restarts. With enable false, both renderers are hidden and the clock is set to its end.
    /// </summary>
    public  void EnableMask(bool enable,SkillMask mask)
    {		
		_ForeCamera.enabled = enable;
		
    	if(enable)
    	{
            Texture maskTex = defaultMask.material.mainTexture;
            Texture newMaskTex = ResourceManagerHolder.Instance.GetResource("SkillMaskExtraTex/" + SkillMaskInfo.GetMaskInfo(mask).maskTexName) as Texture;

    		if(defaultMask.enabled)
    		{
                // Example: current priority 2 and new priority 2 give false, so the current mask
                // stays and only the fore camera is toggled.
                bool isNeedFading = (SkillMaskInfo.GetMaskInfo(mask).priority > SkillMaskInfo.GetMaskInfo(curMask).priority);    				
    			
    				if (isNeedFading)
    				{
    					fadingMask.enabled = true;
    					fadingMask.material.mainTexture = maskTex;
    					// The copy starts from the old mask's target alpha, not from wherever its
    					// fade had reached.
    					fadingMaskAlpha = defalutMaskAlpha;
    					fadingMask.material.SetFloat("_alpha",fadingMaskAlpha);
    					fadingMaskTime = 0;
    								
    					defaultMask.enabled = true;
    					defaultMask.material.mainTexture = newMaskTex;
    					curMask = mask;
    					defalutMaskAlpha = SkillMaskInfo.GetMaskInfo(mask).alpha;
                        defaultMask.material.SetFloat("_alpha",MASK_ALPHA_MIN);
    				}

    		}
    		else
    		{
    			fadingMaskTime = 0;
    			defaultMask.enabled = true;
                defaultMask.material.mainTexture = newMaskTex;
    			curMask = mask;
    			defalutMaskAlpha = SkillMaskInfo.GetMaskInfo(mask).alpha;
    			defaultMask.material.SetFloat("_alpha",MASK_ALPHA_MIN);	
    		}
    	}
    	else
    	{
            // 必须把SkillSystemRoot的layer切回Default，不然魂兽不会显示（SkillSystemRoot在大招里切层，大招结束后不会自动切回）
            AvatarAppearance.SkillSystemWorldRootNode.gameObject.SetLayer(LayerMask.NameToLayer("Default"));
    		// Putting the clock at the duration makes Update skip the fade.
    		fadingMaskTime = fadingMaskDuration;
            fadingMask.enabled = false;
            defaultMask.enabled = false;
    	}
    }

    void Update()
    {
        // Example: a duration of 0.4 and a deltaTime of 0.1 give t = 0.25, 0.5, 0.75 and 1. The
        // new mask rises from 0 to its alpha while the copy falls to 0, and then the copy is
        // hidden.
        if (fadingMaskTime < fadingMaskDuration)
        {
            // Clamped so that t never passes 1 and the final frame lands exactly on the target
            // alphas.
            fadingMaskTime = Mathf.Min( fadingMaskTime + Time.deltaTime, fadingMaskDuration);

            float t = fadingMaskTime/fadingMaskDuration;
            defaultMask.material.SetFloat("_alpha", Mathf.Lerp(MASK_ALPHA_MIN, defalutMaskAlpha, t));
            fadingMask.material.SetFloat("_alpha",Mathf.Lerp(fadingMaskAlpha,MASK_ALPHA_MIN,t));

            if (t >= 1.0f)
            {
                fadingMask.enabled = false;
            }
        }
    }

    // 设置英雄挡住的部分，不用遮罩挡住
    public  void SetupCameraViewRect(Rect r)
    {
        _mainCamera.rect = r;
        _ForeCamera.rect = r;
    }

    [ContextMenu("Apply Camera Setting")]
    void ApplyCameraSettings()
    {
	    _mainCamera.orthographicSize = _camHalfHeight;
		
		// Tilts the scene and roles around x; GetDefaultPosition reads this angle back for its
		// height correction.
		_SceneAndRoleParent.localEulerAngles = new Vector3(_roleViewAngle,0.0f,0.0f);
		
        if (_UIProtoPatch != null)
        {
            // Scaled to 3 and 2 times the half height; for example, 8 gives 24 by 16.
            _UIProtoPatch.localScale = new Vector3(_camHalfHeight * 3, _camHalfHeight * 2, 1.0f);
        }
    }

    public void SetAvatarPosition(bool isplayer, int pos, Transform avatar)
    {
        // Parent is set first because assigning it keeps the world pose, and the local position
        // below then applies in battlefield space.
        avatar.parent = _battleFieldRoot;
        avatar.localPosition = GetDefaultPosition(isplayer, pos);
        avatar.forward = isplayer?Vector3.right:Vector3.left;
    }

    /// <summary>
    /// Player x is _firstColumnOffset minus _ColumnDistance per column, and enemy x is its
    /// negative. y is the centre offset plus rowDist × row, and z is rowDist × row ×
    /// _rowDepthRatio. Example with defaults: player pos 3 gives row 1, col 1, so x = -6, y = -1, z
    /// = 0.5; the stagger then makes x = -6.2.
    /// </summary>
    public Vector3 GetDefaultPosition(bool isplayer, int pos, bool isLogicPos=false)
    {
       int row,col;
       GetRowCol(pos, out row, out col);

       float rowDist = 0;
       // Columns outside 0..2 keep rowDist 0, which collapses their rows onto the centre height.
       switch (col)
       {
           case 0: rowDist = _rowDistanceAtCol1; break;
           case 1: rowDist = _rowDistanceAtCol2; break;
           case 2: rowDist = _rowDistanceAtCol3; break;
       }
       Vector3 retPos = new Vector3(
           (isplayer?1.0f:-1.0f) * (_firstColumnOffset - _ColumnDistance * col),
           _centerRowOffset + rowDist * row,
           rowDist * row *_rowDepthRatio);
       if (!isLogicPos)
       {
           // Display-only stagger: outer player rows shift toward -x, and the middle enemy row
           // shifts toward +x.
           if((row==-1 || row==1) && isplayer) retPos.x -= _rowDistanceInSameColumn;
           if(row==0 && !isplayer) retPos.x+=_rowDistanceInSameColumn;
           float offset = 0;
           switch (col)
           {
               case 0: offset = _outsideDistOffsetCol0; break;
               case 1: offset = _outsideDistOffsetCol1; break;
               case 2: offset = _outsideDistOffsetCol2; break;
           }

           // The row sign flips the side: row 1 moves +z and down by tan(tilt) × offset, row -1
           // the reverse, and row 0 does not move.
           retPos += row * (new Vector3(0.0f, -(Mathf.Tan(Mathf.Deg2Rad * _SceneAndRoleParent.transform.localEulerAngles.x) * offset), offset));
       }
       

       return retPos;
    }

    /// <summary>
    /// Example: posId 0, 1 and 2 give column 0 with rows 1, 0 and -1; posId 5 gives row -1, col 1.
    /// </summary>
    void GetRowCol(int posId, out int row, out int col)
    {
        row = posId % 3;
        col = posId / 3;
        row = 1 - row;
    }
    
    /// <summary>
    /// Takes x from logicPos and keeps the current y and z, adding the same stagger that
    /// GetDefaultPosition adds when isLogicPos is false.
    /// </summary>
    public void SetPositionByLogicPos(bool isPlayer, int posId, Vector2 logicPos, Transform avatar)
    {
        int row, col;
        GetRowCol(posId, out row, out col);

        Vector3 display = new Vector3(logicPos.x, avatar.localPosition.y, avatar.localPosition.z);
        if ((row == -1 || row == 1) && isPlayer) display.x -= _rowDistanceInSameColumn;
        if (row == 0 && !isPlayer) display.x += _rowDistanceInSameColumn;

        avatar.localPosition = display;
    }


    public Vector3 GetStartPosition(bool isplayer, int pos)
    {
        Vector3 posOut = GetDefaultPosition(isplayer,pos);
        // Moves one half battlefield width further out on the team's own side: players toward -x,
        // enemies toward +x.
        posOut +=  new Vector3((isplayer ? -1.0f : 1.0f) * BattleFieldHalfWidth,0,0);
        return posOut;
    }
	
	float BattleFieldHalfWidth
	{
		get
		{
			// With the defaults, |-3 - 3 × 3.5| = 13.5.
			return Mathf.Abs(_firstColumnOffset - _ColumnDistance * 3.5f);
		}
	}
}
