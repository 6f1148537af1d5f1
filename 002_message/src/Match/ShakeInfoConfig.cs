/*
 * Builds a fixed table of shake tween settings keyed by HitDamageType and returns them on request.
 * ReadConfig must run before GetShakeParam, because the dictionary is created only in ReadConfig.
 * All five entries share the same duration, linear no-easing method, loop type, loop count of 2
 * and curve, and they differ only in range.
 */
using System.Collections.Generic;
using Prime31.GoKitLite;
using UnityEngine;

namespace Match
{
	public class ShakeInfoConfig
	{
		private Dictionary<HitDamageType, ShakeParam> mParamList;
		public class ShakeParam
		{
			public float duration;
			public GokitCtrlBase.Method method;	
			public GokitCtrlBase.MethodStyle methodStyle;	
			public GoKitLite.LoopType loopType;
			public int loopNum;
			public AnimationCurve animationCurve ;
			public Vector3 range;
		}
		
		/// <summary>
		/// Creates a new dictionary first, so a second call starts empty and does not trip Add's
		/// duplicate-key exception. Each entry gets its own ShakeParam instance, so changing one
		/// entry leaves the others alone.
		/// </summary>
		public void ReadConfig()
		{
			mParamList = new Dictionary<HitDamageType, ShakeParam>();
			ShakeParam sp = new ShakeParam();
			sp.duration = 0.15f;
			sp.method = GokitCtrlBase.Method.Linear;
			sp.methodStyle = GokitCtrlBase.MethodStyle.EaseNone;
			sp.loopType = GoKitLite.LoopType.CopyDestinationAndInvertPreviousSource;
			sp.loopNum = 2;
			// Keyframe arguments are time, value, in-tangent and out-tangent, so the curve rises
			// from 0 at time 0 to 1 at time 1.
			sp.animationCurve = new AnimationCurve(new Keyframe[]{new Keyframe(0, 0.0f, 0.0f, 1), new Keyframe(1, 1, 1, 0)});
			sp.range = new Vector3(0, 0.5f, -0.5f);
			mParamList.Add(HitDamageType.HDT_Critical, sp);
			
            sp = new ShakeParam();
            sp.duration = 0.15f;
            sp.method = GokitCtrlBase.Method.Linear;
            sp.methodStyle = GokitCtrlBase.MethodStyle.EaseNone;
            sp.loopType = GoKitLite.LoopType.CopyDestinationAndInvertPreviousSource;
            sp.loopNum = 2;
            sp.animationCurve = new AnimationCurve(new Keyframe[] { new Keyframe(0, 0.0f, 0.0f, 1), new Keyframe(1, 1, 1, 0) });
            sp.range = new Vector3(0, 0, -0.15f);
            mParamList.Add(HitDamageType.HDT_Block, sp);

            sp = new ShakeParam();
            sp.duration = 0.15f;
            sp.method = GokitCtrlBase.Method.Linear;
            sp.methodStyle = GokitCtrlBase.MethodStyle.EaseNone;
            sp.loopType = GoKitLite.LoopType.CopyDestinationAndInvertPreviousSource;
            sp.loopNum = 2;
            sp.animationCurve = new AnimationCurve(new Keyframe[] { new Keyframe(0, 0.0f, 0.0f, 1), new Keyframe(1, 1, 1, 0) });
            sp.range = new Vector3(0, 0, -0.3f);
            mParamList.Add(HitDamageType.HDT_Normal, sp);

            sp = new ShakeParam();
            sp.duration = 0.15f;
            sp.method = GokitCtrlBase.Method.Linear;
            sp.methodStyle = GokitCtrlBase.MethodStyle.EaseNone;
            sp.loopType = GoKitLite.LoopType.CopyDestinationAndInvertPreviousSource;
            sp.loopNum = 2;
            sp.animationCurve = new AnimationCurve(new Keyframe[] { new Keyframe(0, 0.0f, 0.0f, 1), new Keyframe(1, 1, 1, 0) });
            // HDT_Miss gets a zero range. HDT_Normal and HDT_Reflex both use a z of -0.3 but are
            // separate objects.
            sp.range = new Vector3(0, 0, 0);
            mParamList.Add(HitDamageType.HDT_Miss, sp);

			sp = new ShakeParam();
			sp.duration = 0.15f;
			sp.method = GokitCtrlBase.Method.Linear;
			sp.methodStyle = GokitCtrlBase.MethodStyle.EaseNone;
			sp.loopType = GoKitLite.LoopType.CopyDestinationAndInvertPreviousSource;
			sp.loopNum = 2;
			sp.animationCurve = new AnimationCurve(new Keyframe[] { new Keyframe(0, 0.0f, 0.0f, 1), new Keyframe(1, 1, 1, 0) });
			sp.range = new Vector3(0, 0, -0.3f);
			mParamList.Add(HitDamageType.HDT_Reflex, sp);
		}
		
		/// <summary>
		/// Returns the stored instance itself, not a copy, so a caller's edits persist for every
		/// later lookup of that type. A type that was never added returns null, and a call before
		/// ReadConfig throws because mParamList is still null.
		/// </summary>
		public ShakeParam GetShakeParam(HitDamageType type)
		{
			if(mParamList.ContainsKey(type))
			{
				return mParamList[type];
			}
			return null;
		}
	}
}
