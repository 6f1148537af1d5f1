/*
 * Provides an on-screen log console and two field attributes for inspector drawing.
 * GUIConsoleDrawer survives scene loads and numbers each line passed to Log. A corner button
 * toggles the text, which is drawn over a half-transparent black background, and a Clear button
 * sits beside it. LabelNameAttribute carries a display label. MinMaxRangeAttribute adds a range
 * and computes slider bounds that reach a little past the range when the allowed min or max lies
 * outside it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace UnityExtension
{
    class GUIConsoleDrawer: MonoBehaviour
    {
        private Rect _showRect = new Rect(0, 0, 50, 40);
        private Rect _menuRect = new Rect(50, 0, 150, 40);
        /// <summary>
        /// Screen size is read once, when the component is created, so the text area keeps that
        /// size after later resolution changes.
        /// </summary>
        private Rect _textRect = new Rect(0, 40, Screen.width, Screen.height);
        private StringBuilder _sb = new StringBuilder();
        /// <summary>
        /// A 2x2 texture filled in Awake and stretched over the text area by DrawTexture.
        /// </summary>
        private Texture2D _bgTex = new Texture2D(2, 2, TextureFormat.ARGB32, false);
        private int _lineNum;
        private string _logTxt;
        private bool _show = false;
        

        void Awake()
        {
            Color c = new Color(0, 0, 0, 0.5f);
            _bgTex.SetPixels(new Color[]{c, c, c, c});
            _bgTex.Apply();

            DontDestroyOnLoad(gameObject);
        }

        void OnGUI()
        {
            if (GUI.Button(_showRect, _show ? "Hide" : "Show"))
            {
                _show = !_show;
            }
            
            if (_show)
            {
                GUILayout.BeginArea(_menuRect);
                if (GUILayout.Button("Clear"))
                {
                    Clear();
                }
                GUILayout.EndArea();

                GUI.DrawTexture(_textRect, _bgTex);
                GUI.Label(_textRect, _logTxt);
            }
        }

        void Clear()
        {
            // Only the text is emptied; _lineNum keeps counting, so numbering continues after a
            // clear.
            _sb.Remove(0, _sb.Length);
            _logTxt = string.Empty;
        }

        public void Log(string log)
        {
            // Each entry becomes "n:    text" plus a newline, and the whole buffer is rebuilt into
            // _logTxt so OnGUI only draws a cached string.
            _sb.AppendLine(string.Format("{0}:    {1}", ++_lineNum, log));
            _logTxt = _sb.ToString();
        }
    }

    [AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
    public class LabelNameAttribute : PropertyAttribute
    {
        public readonly string label;

        public LabelNameAttribute(string label)
        {
            this.label = label;
        }
    }

    [AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
    public class MinMaxRangeAttribute : LabelNameAttribute
    {
        public readonly float rangeLeft;
        public readonly float rangeRight;
        public readonly float rangeMin;
        public readonly float rangeMax;
        public readonly float sliderLeft;
        public readonly float sliderRight;

        /// <summary>
        /// The slider margin is one fiftieth of the range width.
        /// </summary>
        const float SLIDER_STEP_NUM = 50f;
        
        public MinMaxRangeAttribute(int left, int right, string label)
            : this(left, right, left, right, label)
        {
        }

        /// <summary>
        /// left and right are the main range, and min and max are the allowed limits; constructors
        /// without min and max set the limits to the range, so there is no margin.
        /// </summary>
        public MinMaxRangeAttribute(int left, int right, int min, int max, string label)
            : base(label)
        {
            rangeLeft = left;
            rangeRight = right;
            rangeMin = min;
            rangeMax = max;

            float sliderGap = (right - left) / SLIDER_STEP_NUM;
            // For left 0, right 100 and min -10, the gap is 2 and sliderLeft is FloorToInt(-2) =
            // -2; the slider extends one gap past the range, not all the way to min.
            sliderLeft = min < left ? Mathf.FloorToInt(left - sliderGap) : left;
            sliderRight = max > right ? Mathf.CeilToInt(right + sliderGap) : right;
        }

        public MinMaxRangeAttribute(float left, float right, string label)
            : this(left, right, left, right, label)
        {
        }
        /// <summary>
        /// Leaves the label null.
        /// </summary>
        public MinMaxRangeAttribute(float left, float right, float min, float max)
            :this(left, right, min, max, null)
        {
        }
        public MinMaxRangeAttribute(float left, float right, float min, float max, string label)
            : base(label)
        {
            rangeLeft = left;
            rangeRight = right;
            rangeMin = min;
            rangeMax = max;

            float sliderGap = (right - left) / SLIDER_STEP_NUM;
            // For left 0.5, right 1.5 and min 0, the gap is 0.02 and sliderLeft is Floor(0.48) =
            // 0.
            sliderLeft = min < left ? Mathf.Floor(left - sliderGap) : left;
            sliderRight = max > right ? Mathf.Ceil(right + sliderGap) : right;
        }
    }
}
