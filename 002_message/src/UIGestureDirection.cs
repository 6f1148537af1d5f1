/*
 * Turns NGUI press and drag events on this object into swipe and long-press callbacks.
 * OnPress(true) starts a timer that Update advances until it passes longPressTolerance, which
 * fires longPressHandler once. Any OnDrag cancels that timer and records the latest and the summed
 * drag deltas, and the first drag after a press can report an early direction. On release the
 * swipe is classified as slow or quick before showDirectionHandler runs, followed by
 * longPressUpHandler.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("NGUI/Custom/UIGestureDirection")]
public class UIGestureDirection : MonoBehaviour
{
    /// <summary>
    /// 方向枚举
    /// </summary>
    public enum SwipeDirection
    {
        Right = (1 << 0),   //右  
        Left = (1 << 1),    //左  
        Up = (1 << 2),      //上  
        Down = (1 << 3),    //下  
        None = 0,           //无    
        All = Right | Left | Up | Down,      //所有  
        Vertical = Up | Down,   //垂直  
        Horizontal = Left | Right   //水平  
    }

    /// <summary>
    /// 显示方向委托
    /// </summary>
    public delegate void ShowDirection(SwipeDirection direction, bool success);
    /// <summary>
    /// 显示长按方向委托
    /// </summary>
    public delegate void ShowLongPress();
    /// <summary>
    /// 显示长按抬起委托
    /// </summary>
    public delegate void ShowLongPressUpHandler(bool triggerClick, GameObject go);
    /// <summary>
    /// 拖动时提前预判方向委托(用于翻书特效之类)
    /// </summary>
    public delegate void PreShowDirection(SwipeDirection direction);

    /// <summary>
    /// 缓慢滑动达到触发区域的偏移值
    /// </summary>
    public float slowDragSuccessDirection = 160;

    /// <summary>
    /// 快速拖动松手之后 速率 必须小于该值 才会触发滑动
    /// </summary>
    public float quickDragRate = 5;

    /// <summary>
    /// 方向滑动时计算容差 值必须是大于0 小于1
    /// </summary>
    [Range(0.01f, 1)]
    public float directionTolerance = 0.2f;

    /// <summary>
    /// 长按时间容差 此时间小于该值或者其他触发 会触发长按
    /// </summary>
    public float longPressTolerance = 0.5f;

    /// <summary>
    /// 只允许 direcDegle 角度范围内的滑动
    /// </summary>
    [Range(0, 90)]
    public float direcDegle = 45;

    /// <summary>
    /// Seconds held since the press without dragging; it is zeroed when the long press fires or a
    /// drag occurs, which is how the release tells a short hold from the other cases.
    /// </summary>
    private float longPressDurTime = 0;

    private Vector3 lastDelta = Vector3.zero;
    private Vector3 totalDelta = Vector3.zero;

    private bool isEnterPressStat = false;

    private UIRoot mRoot;
    private SwipeDirection preShowDirection = SwipeDirection.None;
    /// <summary>
    /// Lets the early-direction callback fire only once per press; OnPress(true) and Reset re-arm
    /// it.
    /// </summary>
    private bool dragCheck = true;

    /// <summary>
    /// 长按处理函数 xml配置需要
    /// </summary>
    public ShowLongPress longPressHandler = null;
    /// <summary>
    /// 长按抬起处理函数 xml配置需要
    /// </summary>
    public ShowLongPressUpHandler longPressUpHandler = null;

    /// <summary>
    /// 长按触发后 抬起手指后是否也触发点击事件
    /// </summary>
    public bool longPressAllTriggerClick = false;

    /// <summary>
    /// 松手后的滑动方向处理函数
    /// </summary>
    public ShowDirection showDirectionHandler = null;

    /// <summary>
    /// 拖动时提前预判方向委托(用于翻书特效之类)
    /// </summary>
    public PreShowDirection preShowDirectionHandler = null;

    void OnPress(bool isDown)
    {
        if (isDown == false)
        {
            isEnterPressStat = false;
            if(showDirectionHandler != null)
            {
                // The UIRoot is looked up on the first release and cached; its pixelSizeAdjustment
                // converts pixel deltas into UI units for the thresholds below.
                if (null == mRoot)
                {
                    mRoot = NGUITools.FindInParents<UIRoot>(gameObject);
                }

                if(UICamera.currentTouch == null)
                {
                    return;
                }

                // Slow path: the last drag step is short and the finger has stopped moving.
                // Otherwise the release counts as a quick flick and always succeeds in the
                // direction of the last step.
                if (lastDelta.magnitude * mRoot.pixelSizeAdjustment < quickDragRate && UICamera.currentTouch.delta == Vector2.zero)
                {
                    //缓慢拖动触发事件
                    SwipeDirection direction = GetSwipeDirection(lastDelta, directionTolerance);

                    float totalX = totalDelta.x * mRoot.pixelSizeAdjustment;
                    float totalY = totalDelta.y * mRoot.pixelSizeAdjustment;

                    // The direction comes from the last step, but success is judged on total
                    // travel. If the total runs the opposite way, e.g. a final step right after a
                    // net leftward drag, no callback is made.
                    switch (direction)
                    {
                        case SwipeDirection.Right:
                            if (totalX > 0)
                            {
                                // Example: with slowDragSuccessDirection 160, a total of 200 to
                                // the right reports Right with true, and 100 reports Right with
                                // false.
                                showDirectionHandler(SwipeDirection.Right, totalX > slowDragSuccessDirection);
                            }
                            break;
                        case SwipeDirection.Left:
                            if (totalX < 0)
                            {
                                showDirectionHandler(SwipeDirection.Left, -totalX > slowDragSuccessDirection);
                            }
                            break;
                        case SwipeDirection.Up:
                            if (totalY > 0)
                            {
                                showDirectionHandler(SwipeDirection.Up, totalY > slowDragSuccessDirection);
                            }
                            break;
                        case SwipeDirection.Down:
                            if (totalY < 0)
                            {
                                showDirectionHandler(SwipeDirection.Down, -totalY > slowDragSuccessDirection);
                            }
                            break;
                        default:
                            showDirectionHandler(SwipeDirection.None, false);
                            break;
                    }
                }
                else
                {
                    //快速拖动
                    showDirectionHandler(GetSwipeDirection(lastDelta, directionTolerance), true);
                }
                // Deltas are cleared only when showDirectionHandler is set; without it they keep
                // accumulating across presses.
                lastDelta = Vector3.zero;
                totalDelta = Vector3.zero;
            }

            if (longPressAllTriggerClick)
            {
                if(longPressUpHandler != null)
                {
                    longPressUpHandler(true, gameObject);
                }
            }
            else
            {
                if (longPressUpHandler != null)
                {
                    // Zero time means the long press already fired or a drag happened, so no click
                    // is requested; any remaining time means a short hold, which counts as a
                    // click.
                    if (longPressDurTime <= 0)
                    {
                        longPressUpHandler(false, gameObject);
                    }
                    else
                    {
                        longPressUpHandler(true, gameObject);
                    }
                }
            }
        }
        else
        {
            isEnterPressStat = true;
            dragCheck = true;
            longPressDurTime = 0.0f;
        }
    }

    void OnDrag(Vector2 delta)
    {
        isEnterPressStat = false;
        longPressDurTime = 0.0f;

        lastDelta = delta;
        totalDelta += (Vector3)delta;

        if (dragCheck && preShowDirectionHandler != null)
        {
            dragCheck = false;
            // Predicts from the current touch delta rather than from the delta argument.
            preShowDirection = GetSwipeDirection(UICamera.currentTouch.delta, directionTolerance);
            preShowDirectionHandler(preShowDirection);
        }
    }

    void Update()
    {
        if (isEnterPressStat)
        {
            longPressDurTime += Time.deltaTime;
            // Once the tolerance is exceeded the handler fires a single time; clearing
            // isEnterPressStat stops further timing until the next press.
            if (longPressDurTime > longPressTolerance)
            {
                if (longPressHandler != null)
                {
                    longPressHandler();
                }
                isEnterPressStat = false;
                longPressDurTime = 0.0f;
            }
        }
    }

    /// <summary>
    /// 状态重置 重新按压之前的状态不计算
    /// </summary>
    public void Reset()
    {
        // Clears long-press timing and re-arms the early-direction check, but leaves drag deltas
        // untouched. Unity also calls a method with this name when the component is added or reset
        // in the editor.
        isEnterPressStat = false;
        longPressDurTime = 0.0f;
        dragCheck = true;
    }

    /// <summary>
    /// 获取拖动手指的滑动方向
    /// </summary>
    private SwipeDirection GetSwipeDirection(Vector3 dir, float tolerance)
    {
        // A tolerance of 0.2 gives c = 0.8. Because dir is not normalized, the dot products below
        // are the delta's length along each axis, so a step shorter than 0.8 along the axis yields
        // None.
        float c = Mathf.Clamp01(1 - tolerance);
        // Horizontal sides accept up to direcDegle from the axis and vertical ones up to 90 minus
        // it, checked in the order Right, Left, Up, Down. With 45, (10,5) is 26.6 degrees from
        // right, so it is Right, and (3,10) is 16.7 degrees from up, so it is Up. A zero vector
        // gives NaN angles, every test fails and None is returned.
        if (Mathf.Rad2Deg * Mathf.Acos(Vector2.Dot(dir, Vector2.right) / (dir.magnitude * Vector2.right.magnitude)) <= direcDegle && Vector2.Dot(dir, Vector2.right) >= c)
        {
            return SwipeDirection.Right;
        }
        if (Mathf.Rad2Deg * Mathf.Acos(Vector2.Dot(dir, -Vector2.right) / (dir.magnitude * (-Vector2.right).magnitude)) <= direcDegle && Vector2.Dot(dir, -Vector2.right) >= c)
        {
            return SwipeDirection.Left;
        }
        if (Mathf.Rad2Deg * Mathf.Acos(Vector2.Dot(dir, Vector2.up) / (dir.magnitude * Vector2.up.magnitude)) <= 90 - direcDegle && Vector2.Dot(dir, Vector2.up) >= c)
        {
            return SwipeDirection.Up;
        }
        if (Mathf.Rad2Deg * Mathf.Acos(Vector2.Dot(dir, -Vector2.up) / (dir.magnitude * (-Vector2.up).magnitude)) <= 90 - direcDegle && Vector2.Dot(dir, -Vector2.up) >= c)
        {
            return SwipeDirection.Down;
        }
        return SwipeDirection.None;
    }
}
