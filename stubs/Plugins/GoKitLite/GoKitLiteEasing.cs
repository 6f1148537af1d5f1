// Replaces the GoKitLite tween plug-in (Prime31): its easing functions.
using System;

namespace Prime31.GoKitLite
{
    /// <summary>
    /// Each function takes the time elapsed and the duration and returns the eased fraction, 0 at the
    /// start and 1 at the end (Back and Elastic overshoot in between; Elastic.Punch returns to 0).
    /// </summary>
    public static class GoKitLiteEasing
    {
        private const float HalfPi = (float)(Math.PI / 2.0);
        private const float TwoPi = (float)(Math.PI * 2.0);

        public static class Linear
        {
            public static float EaseNone(float t, float d)
            {
                return t / d;
            }
        }

        public static class Quadratic
        {
            public static float EaseIn(float t, float d)
            {
                return Power.In(t / d, 2);
            }

            public static float EaseOut(float t, float d)
            {
                return Power.Out(t / d, 2);
            }

            public static float EaseInOut(float t, float d)
            {
                return Power.InOut(t / d, 2);
            }
        }

        public static class Cubic
        {
            public static float EaseIn(float t, float d)
            {
                return Power.In(t / d, 3);
            }

            public static float EaseOut(float t, float d)
            {
                return Power.Out(t / d, 3);
            }

            public static float EaseInOut(float t, float d)
            {
                return Power.InOut(t / d, 3);
            }
        }

        public static class Quartic
        {
            public static float EaseIn(float t, float d)
            {
                return Power.In(t / d, 4);
            }

            public static float EaseOut(float t, float d)
            {
                return Power.Out(t / d, 4);
            }

            public static float EaseInOut(float t, float d)
            {
                return Power.InOut(t / d, 4);
            }
        }

        public static class Quintic
        {
            public static float EaseIn(float t, float d)
            {
                return Power.In(t / d, 5);
            }

            public static float EaseOut(float t, float d)
            {
                return Power.Out(t / d, 5);
            }

            public static float EaseInOut(float t, float d)
            {
                return Power.InOut(t / d, 5);
            }
        }

        public static class Sinusoidal
        {
            public static float EaseIn(float t, float d)
            {
                return 1f - (float)Math.Cos(t / d * HalfPi);
            }

            public static float EaseOut(float t, float d)
            {
                return (float)Math.Sin(t / d * HalfPi);
            }

            public static float EaseInOut(float t, float d)
            {
                return 0.5f * (1f - (float)Math.Cos(t / d * Math.PI));
            }
        }

        public static class Exponential
        {
            public static float EaseIn(float t, float d)
            {
                return t <= 0f ? 0f : (float)Math.Pow(2.0, 10.0 * (t / d - 1.0));
            }

            public static float EaseOut(float t, float d)
            {
                return t >= d ? 1f : 1f - (float)Math.Pow(2.0, -10.0 * t / d);
            }

            public static float EaseInOut(float t, float d)
            {
                float x = t / d;
                if (x <= 0f)
                {
                    return 0f;
                }
                if (x >= 1f)
                {
                    return 1f;
                }
                if (x < 0.5f)
                {
                    return 0.5f * (float)Math.Pow(2.0, 20.0 * x - 10.0);
                }
                return 1f - 0.5f * (float)Math.Pow(2.0, -20.0 * x + 10.0);
            }
        }

        public static class Circular
        {
            public static float EaseIn(float t, float d)
            {
                float x = t / d;
                return 1f - (float)Math.Sqrt(Math.Max(0f, 1f - x * x));
            }

            public static float EaseOut(float t, float d)
            {
                float x = t / d - 1f;
                return (float)Math.Sqrt(Math.Max(0f, 1f - x * x));
            }

            public static float EaseInOut(float t, float d)
            {
                float x = 2f * t / d;
                if (x < 1f)
                {
                    return 0.5f * (1f - (float)Math.Sqrt(Math.Max(0f, 1f - x * x)));
                }
                x -= 2f;
                return 0.5f * (1f + (float)Math.Sqrt(Math.Max(0f, 1f - x * x)));
            }
        }

        public static class Back
        {
            private const float Overshoot = 1.70158f;

            public static float EaseIn(float t, float d)
            {
                float x = t / d;
                return x * x * ((Overshoot + 1f) * x - Overshoot);
            }

            public static float EaseOut(float t, float d)
            {
                return 1f - EaseIn(d - t, d);
            }

            public static float EaseInOut(float t, float d)
            {
                float x = t / d;
                if (x < 0.5f)
                {
                    return 0.5f * EaseIn(2f * x, 1f);
                }
                return 0.5f + 0.5f * EaseOut(2f * x - 1f, 1f);
            }
        }

        public static class Bounce
        {
            public static float EaseOut(float t, float d)
            {
                float x = t / d;
                if (x < 1f / 2.75f)
                {
                    return 7.5625f * x * x;
                }
                if (x < 2f / 2.75f)
                {
                    x -= 1.5f / 2.75f;
                    return 7.5625f * x * x + 0.75f;
                }
                if (x < 2.5f / 2.75f)
                {
                    x -= 2.25f / 2.75f;
                    return 7.5625f * x * x + 0.9375f;
                }
                x -= 2.625f / 2.75f;
                return 7.5625f * x * x + 0.984375f;
            }

            public static float EaseIn(float t, float d)
            {
                return 1f - EaseOut(d - t, d);
            }

            public static float EaseInOut(float t, float d)
            {
                float x = t / d;
                if (x < 0.5f)
                {
                    return 0.5f * EaseIn(2f * x, 1f);
                }
                return 0.5f + 0.5f * EaseOut(2f * x - 1f, 1f);
            }
        }

        public static class Elastic
        {
            private const float Period = 0.3f;

            public static float EaseIn(float t, float d)
            {
                return 1f - EaseOut(d - t, d);
            }

            public static float EaseOut(float t, float d)
            {
                float x = t / d;
                if (x <= 0f)
                {
                    return 0f;
                }
                if (x >= 1f)
                {
                    return 1f;
                }
                return 1f + (float)(Math.Pow(2.0, -10.0 * x) * Math.Sin((x - Period / 4f) * TwoPi / Period));
            }

            public static float EaseInOut(float t, float d)
            {
                float x = t / d;
                if (x < 0.5f)
                {
                    return 0.5f * EaseIn(2f * x, 1f);
                }
                return 0.5f + 0.5f * EaseOut(2f * x - 1f, 1f);
            }

            /// <summary>
            /// Jumps out and swings back to 0 with shrinking swings.
            /// </summary>
            public static float Punch(float t, float d)
            {
                float x = t / d;
                if (x <= 0f || x >= 1f)
                {
                    return 0f;
                }
                return (float)(Math.Pow(2.0, -10.0 * x) * Math.Sin(x * TwoPi / Period));
            }
        }

        private static class Power
        {
            public static float In(float x, int power)
            {
                return (float)Math.Pow(x, power);
            }

            public static float Out(float x, int power)
            {
                return 1f - (float)Math.Pow(1f - x, power);
            }

            public static float InOut(float x, int power)
            {
                if (x < 0.5f)
                {
                    return 0.5f * (float)Math.Pow(2f * x, power);
                }
                return 1f - 0.5f * (float)Math.Pow(2f - 2f * x, power);
            }
        }
    }
}
