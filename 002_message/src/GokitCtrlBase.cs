/*
 * Base for components that each drive one GoKitLite tween on their own transform, with the easing,
 * timing, looping, sound and completion callback set in the inspector. Each subclass implements
 * Begin, which starts a tween and stores its id in mTweenId; the rest of the class pauses, stops
 * and queries that tween through this id. A start, from Play or from OnEnable when automatic is
 * set, runs in a fixed order: InitMethod picks mEasingFunc from method and methodStyle, Begin
 * starts the tween with it, PlaySound schedules the clip after delay, and SetCompleteHandler
 * attaches completionAction to the running tween.
 */
using UnityEngine;
using Prime31.GoKitLite;
using System;


/// <summary>
/// gokit behaveiour
/// </summary>
public abstract class GokitCtrlBase : MonoBehaviour {

    /// <summary>
    /// Shared by every instance, and set once the application starts quitting, so that Stop, which
    /// also runs from OnDisable during shutdown, no longer touches GoKitLite.
    /// </summary>
    public static bool AppHasQuit { get; private set; }

    void OnApplicationQuit()
    {
        AppHasQuit = true;
    }

    // this can't control by Awake,so we use lazy init(when we call play)
    void Awake()
    {

    }

    /// <summary>
    /// Runs before each start, so changes to method or methodStyle take effect at the next Play or
    /// enable.
    /// </summary>
    void Init()
    {
        InitMethod();
    }


    public int uniqueId;
    /// <summary>
    /// When true, enabling the component starts the tween by itself, with no Play call needed.
    /// </summary>
    public bool automatic;
    public float duration = 1.0f;
    /// <summary>
    /// Seconds before the tween starts; PlaySound uses the same delay, so the clip starts together
    /// with the motion.
    /// </summary>
    public float delay;
    /// <summary>
    /// Subclasses read this inside their tween callback and run the progress backwards (1 - dt)
    /// when it is false.
    /// </summary>
    public bool forward = true;
    public MethodStyle methodStyle = MethodStyle.EaseIn;
    /// <summary>
    /// Id of the last tween Begin started; isPlaying, Stop, SetPause and SetCompleteHandler all go
    /// through it.
    /// </summary>
    protected int mTweenId;
    public Method method;

    public GoKitLite.LoopType loopType;
    /// <summary>
    /// Passed unchanged to setLoopType together with loopType.
    /// </summary>
    public int loopNum = -1;

    /// <summary>
    /// Easing given to GoKitLite for each subclass tween; it stays null until InitMethod has run.
    /// </summary>
    protected System.Func<float, float, float> mEasingFunc;

    /// <summary>
    /// Called when the tween completes, and also each time Stop runs while GoKitLite.instance
    /// exists, which includes OnDisable and the start of every Play.
    /// </summary>
    public System.Action completionAction;
    public AudioClip audioClip;

    /// <summary>
    /// Maps eased progress to the blend between from and to in subclasses; the default goes from 0
    /// at time 0 to 1 at time 1, so the blend closely follows the eased progress.
    /// </summary>
    public AnimationCurve animationCurve = new AnimationCurve(
        new Keyframe(0.0f, 0.0f, 0f, 1f), new Keyframe(1.0f, 1.0f, 1f, 0f));

    /// <summary>
    /// Must start a tween and assign its id to mTweenId, since SetCompleteHandler, run right after
    /// it, looks the tween up by that id.
    /// </summary>
    protected abstract void Begin();


    #region properties

    public bool isPlaying {
        get {
            return GoKitLite.instance.isTweenActive(mTweenId);
        }
    }

    public enum Method
    {
        Linear,
        Quadratic,
        Back,
        Bounce,
        Circular,
        Cubic,
        Elastic,
        Exponential,
        Quartic,
        Quintic,
        Sinusoidal,
    }


    public enum MethodStyle
    {
        EaseNone,
        EaseIn,
        EaseOut,
        EaseInOut,
        Punch
    }
    #endregion


    #region unity callback
    /// <summary>
    /// Init runs on every enable, even when automatic is false, so the easing is ready for a later
    /// Play.
    /// </summary>
    void OnEnable()
    {
        Init();

        if (automatic)
        {
            if (!gameObject.activeSelf)
            {
                NGUITools.SetActive(this.gameObject, true);
            }
            Begin();
            PlaySound();
            SetCompleteHandler();
        }
    }

    /// <summary>
    /// Cancels a sound still waiting for its delay, then stops the tween, which also fires
    /// completionAction.
    /// </summary>
    void OnDisable() {
        CancelInvoke("_PlaySound");
        Stop();
    }
    #endregion

    public void Stop()
    {
        // Once quitting has begun nothing is stopped and completionAction is not called.
        if (AppHasQuit)
            return;
        
        if (GoKitLite.instance != null)
        {
            // The true argument is passed straight to GoKitLite's stopTween.
            GoKitLite.instance.stopTween(this.mTweenId, true);
            if (completionAction != null)
            {
                completionAction();
            }
        }
    }

    public void Play()
    {
        Play(forward);
    }

    /// <summary>
    /// Stopping before Begin makes sure only one tween per component runs; the stop fires
    /// completionAction for the previous run before the new one begins.
    /// </summary>
    public void Play(bool isForward)
    {
        Init();
        forward = isForward;
        // Activating the object can run OnEnable, which starts a tween at once if automatic is
        // set; the Stop below cancels that one before the new Begin.
        if (gameObject.activeSelf == false)
        {
            NGUITools.SetActive(gameObject, true);
        }
        Stop();
        Begin();
        PlaySound();
        SetCompleteHandler();
    }

	/// <summary>
	/// Has effect only when the tween with mTweenId is still active; the handler ignores the
	/// Transform and just calls completionAction if one is set.
	/// </summary>
	protected void SetCompleteHandler(){
		Prime31.GoKitLite.GoKitLite.Tween t = Prime31.GoKitLite.GoKitLite.instance.getActiveTween(mTweenId);
		if (t != null)
        {
			t.setCompletionHandler((Transform tf) =>
            {
				if (completionAction != null)
                {
					completionAction();
				}
			});
		}
	}

    protected void _PlaySound()
    {
        NGUITools.PlaySound(audioClip);
    }

    /// <summary>
    /// Schedules the clip by method name after delay, so it can be cancelled with CancelInvoke;
    /// with no clip nothing is scheduled.
    /// </summary>
    protected virtual void PlaySound() {
        if (audioClip != null)
            Invoke("_PlaySound", delay);
    }

    /// <summary>
    /// Pauses or resumes the current tween by its id.
    /// </summary>
    public void SetPause(bool isPause) {
        GoKitLite.instance.setTweenPauseState(mTweenId, isPause);
    }

	#region easing function
	/// <summary>
	/// Two-level switch: method picks the easing family and methodStyle picks its variant; a style
	/// the family lacks falls to that family's default case.
	/// </summary>
	public void InitMethod()
	{
		Method method = this.method;
		switch ( method )
		{
		// Linear has a single curve, so every style, EaseIn included, gives Linear.EaseNone.
		case Method.Linear:
		{
				switch( methodStyle )
				{
				case MethodStyle.EaseNone:
				{
					this.mEasingFunc = GoKitLiteEasing.Linear.EaseNone;
					break;
				}
				default:
				{
					this.mEasingFunc = GoKitLiteEasing.Linear.EaseNone;
					break;
				}
				}
				
				break;
			}
		case Method.Quadratic:
		{
				switch (methodStyle)
				{
				case MethodStyle.EaseIn:
					{
						this.mEasingFunc = GoKitLiteEasing.Quadratic.EaseIn;
						break;
					}
				case MethodStyle.EaseOut:
					{
						this.mEasingFunc = GoKitLiteEasing.Quadratic.EaseOut;
						break;
					}
				case MethodStyle.EaseInOut:
                    {
                        this.mEasingFunc = GoKitLiteEasing.Quadratic.EaseInOut;
						break;
					}
				// EaseNone and Punch land here, so Quadratic with EaseNone behaves as EaseIn; the
				// other non-linear families fall back the same way.
				default:
					{
						this.mEasingFunc = GoKitLiteEasing.Quadratic.EaseIn;
						break;
					}
				}
				
				break;
			}
		case Method.Back:
		{
				switch( methodStyle )
				{
				case MethodStyle.EaseIn:
				{
					this.mEasingFunc = GoKitLiteEasing.Back.EaseIn;
					break;
				}
				case MethodStyle.EaseOut:
				{
					this.mEasingFunc = GoKitLiteEasing.Back.EaseOut;
					break;
				}
				case MethodStyle.EaseInOut:
				{
					this.mEasingFunc = GoKitLiteEasing.Back.EaseInOut;
					break;
				}
				default:
				{
					this.mEasingFunc = GoKitLiteEasing.Back.EaseIn;
					break;
				}
				}
				
				break;
			}
		case Method.Bounce:
		{
				switch( methodStyle )
				{
				case MethodStyle.EaseIn:
				{
					this.mEasingFunc = GoKitLiteEasing.Bounce.EaseIn;
					break;
				}
				case MethodStyle.EaseOut:
				{
					this.mEasingFunc = GoKitLiteEasing.Bounce.EaseOut;
					break;
				}
				case MethodStyle.EaseInOut:
				{
					this.mEasingFunc = GoKitLiteEasing.Bounce.EaseInOut;
					break;
				}
				default:
				{
					this.mEasingFunc = GoKitLiteEasing.Bounce.EaseIn;
					break;
				}
				}
				
				break;
			}
		case Method.Circular:
		{
				switch( methodStyle )
				{
				case MethodStyle.EaseIn:
				{
					this.mEasingFunc = GoKitLiteEasing.Circular.EaseIn;
					break;
				}
				case MethodStyle.EaseOut:
				{
					this.mEasingFunc = GoKitLiteEasing.Circular.EaseOut;
					break;
				}
				case MethodStyle.EaseInOut:
				{
					this.mEasingFunc = GoKitLiteEasing.Circular.EaseInOut;
					break;
				}
				default:
				{
					this.mEasingFunc = GoKitLiteEasing.Circular.EaseIn;
					break;
				}
				}
				
				break;
			}
		case Method.Cubic:
		{
				switch( methodStyle )
				{
				case MethodStyle.EaseIn:
				{
					this.mEasingFunc = GoKitLiteEasing.Cubic.EaseIn;
					break;
				}
				case MethodStyle.EaseOut:
				{
					this.mEasingFunc = GoKitLiteEasing.Cubic.EaseOut;
					break;
				}
				case MethodStyle.EaseInOut:
				{
					this.mEasingFunc = GoKitLiteEasing.Cubic.EaseInOut;
					break;
				}
				default:
				{
					this.mEasingFunc = GoKitLiteEasing.Cubic.EaseIn;
					break;
				}
				}
				
				break;
			}
		case Method.Elastic:
		{
				switch( methodStyle )
				{
				case MethodStyle.EaseIn:
				{
					this.mEasingFunc = GoKitLiteEasing.Elastic.EaseIn;
					break;
				}
				case MethodStyle.EaseOut:
				{
					this.mEasingFunc = GoKitLiteEasing.Elastic.EaseOut;
					break;
				}
				case MethodStyle.EaseInOut:
				{
					this.mEasingFunc = GoKitLiteEasing.Elastic.EaseInOut;
					break;
				}
				// Elastic is the only family with a Punch variant; Punch with any other family
				// gives that family's EaseIn.
				case MethodStyle.Punch:
				{
					this.mEasingFunc = GoKitLiteEasing.Elastic.Punch;
					break;
				}
				default:
				{
					this.mEasingFunc = GoKitLiteEasing.Elastic.EaseIn;
					break;
				}
				}
				
				break;
			}
		case Method.Exponential:
		{
				switch( methodStyle )
				{
				case MethodStyle.EaseIn:
				{
					this.mEasingFunc = GoKitLiteEasing.Exponential.EaseIn;
					break;
				}
				case MethodStyle.EaseOut:
				{
					this.mEasingFunc = GoKitLiteEasing.Exponential.EaseOut;
					break;
				}
				case MethodStyle.EaseInOut:
				{
					this.mEasingFunc = GoKitLiteEasing.Exponential.EaseInOut;
					break;
				}
				default:
				{
					this.mEasingFunc = GoKitLiteEasing.Exponential.EaseIn;
					break;
				}
				}
				
				break;
			}
		case Method.Quartic:
		{
				switch( methodStyle )
				{
				case MethodStyle.EaseIn:
				{
					this.mEasingFunc = GoKitLiteEasing.Quartic.EaseIn;
					break;
				}
				case MethodStyle.EaseOut:
				{
					this.mEasingFunc = GoKitLiteEasing.Quartic.EaseOut;
					break;
				}
				case MethodStyle.EaseInOut:
				{
					this.mEasingFunc = GoKitLiteEasing.Quartic.EaseInOut;
					break;
				}
				default:
				{
					this.mEasingFunc = GoKitLiteEasing.Quartic.EaseIn;
					break;
				}
				}
				
				break;
			}
		case Method.Quintic:
		{
				switch( methodStyle )
				{
				case MethodStyle.EaseIn:
				{
					this.mEasingFunc = GoKitLiteEasing.Quintic.EaseIn;
					break;
				}
				case MethodStyle.EaseOut:
				{
					this.mEasingFunc = GoKitLiteEasing.Quintic.EaseOut;
					break;
				}
				case MethodStyle.EaseInOut:
				{
					this.mEasingFunc = GoKitLiteEasing.Quintic.EaseInOut;
					break;
				}
				default:
				{
					this.mEasingFunc = GoKitLiteEasing.Quintic.EaseIn;
					break;
				}
				}
				
				break;
			}
		case Method.Sinusoidal:
		{
				switch( methodStyle )
				{
				case MethodStyle.EaseIn:
				{
					this.mEasingFunc = GoKitLiteEasing.Sinusoidal.EaseIn;
					break;
				}
				case MethodStyle.EaseOut:
				{
					this.mEasingFunc = GoKitLiteEasing.Sinusoidal.EaseOut;
					break;
				}
				case MethodStyle.EaseInOut:
				{
					this.mEasingFunc = GoKitLiteEasing.Sinusoidal.EaseInOut;
					break;
				}
				default:
				{
					this.mEasingFunc = GoKitLiteEasing.Sinusoidal.EaseIn;
					break;
				}
				}
				
				break;
			}
		// Reached only by a Method value outside the listed members, for example one cast from an
		// int.
		default:
		{
			this.mEasingFunc = GoKitLiteEasing.Linear.EaseNone;
			break;
		}
		}
	}
    #endregion
}
