using UnityEngine;

/// <summary>
/// pve 动画特效同步 用来解决 相同特效播放时间间隔差异bug 在集成
/// </summary>
public class PVEAnimationSyn : MonoBehaviour
{

    Transform effectAnim;
    Animator ani;
    public UIEffectPrefabSpawn effectSp;

    public float yNum = -25F;


    // Use this for initialization
    void Start()
    {
        ani = effectSp.gameObject.GetComponentInChildren<Animator>();
        effectAnim = effectSp.gameObject.transform;
    }

    // Update is called once per frame
    void LateUpdate()
    {
        if (ani != null)
        {

            // normalizedTime goes above 1 after the first loop, so the first cycle plays before
            // any snapping happens.
            if (ani.GetCurrentAnimatorStateInfo(0).normalizedTime > 1)
            {
                transform.position = effectAnim.transform.position;
                transform.localScale = effectAnim.transform.localScale;
            }
        }
    }

}
