// Stands in for the Unity engine: Material, a shader and its property values (kept, never drawn).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        private Shader mShader;
        private int mRenderQueue = -1;
        private readonly Dictionary<string, Color> mColors = new Dictionary<string, Color>();
        private readonly Dictionary<string, float> mFloats = new Dictionary<string, float>();
        private readonly Dictionary<string, Vector4> mVectors = new Dictionary<string, Vector4>();
        private readonly Dictionary<string, Texture> mTextures = new Dictionary<string, Texture>();
        private readonly Dictionary<string, Vector2> mOffsets = new Dictionary<string, Vector2>();
        private readonly Dictionary<string, Vector2> mScales = new Dictionary<string, Vector2>();
        private readonly List<string> mKeywords = new List<string>();

        // The renderer whose own copy this is (Renderer.material).
        [System.NonSerialized]
        internal Renderer mOwner;

        // A blank material (an art asset loaded as a placeholder) has the default shader's colour
        // and texture slots.
        private Material()
            : this(Shader.Find("Diffuse"))
        {
        }

        public Material(Shader shader)
        {
            mShader = shader;
            mColors["_Color"] = Color.white;
            mTextures["_MainTex"] = null;
        }

        // A material from shader source text takes the shader the text names (Shader "name" {...}).
        public Material(string contents)
            : this(Shader.Find(ShaderName(contents)))
        {
        }

        /// <summary>
        /// Only the text between the first two double quotes is used, to look up an existing shader
        /// by that name, and with no such pair the name is empty; Unity's string constructor
        /// compiles the shader source itself.
        /// </summary>
        private static string ShaderName(string contents)
        {
            int start = contents.IndexOf('"');
            int end = start >= 0 ? contents.IndexOf('"', start + 1) : -1;
            return end > start ? contents.Substring(start + 1, end - start - 1) : "";
        }

        public Material(Material source)
        {
            name = source.name;
            CopyFrom(source);
        }

        public Shader shader
        {
            get { return mShader; }
            set { mShader = value; }
        }

        public int renderQueue
        {
            get
            {
                if (mRenderQueue >= 0)
                {
                    return mRenderQueue;
                }
                return mShader != null ? mShader.renderQueue : 2000;
            }
            set { mRenderQueue = value; }
        }

        public Texture mainTexture
        {
            get { return GetTexture("_MainTex"); }
            set { SetTexture("_MainTex", value); }
        }

        public Vector2 mainTextureOffset
        {
            get { return GetTextureOffset("_MainTex"); }
            set { SetTextureOffset("_MainTex", value); }
        }

        public Vector2 mainTextureScale
        {
            get { return GetTextureScale("_MainTex"); }
            set { SetTextureScale("_MainTex", value); }
        }

        /// <summary>
        /// This is true only for names stored in this material, meaning the two the constructor
        /// sets plus any set later; Unity answers from the shader's property list instead.
        /// </summary>
        public bool HasProperty(string propertyName)
        {
            return mColors.ContainsKey(propertyName) || mFloats.ContainsKey(propertyName)
                || mVectors.ContainsKey(propertyName) || mTextures.ContainsKey(propertyName);
        }

        public void SetColor(string propertyName, Color value)
        {
            mColors[propertyName] = value;
        }

        public Color GetColor(string propertyName)
        {
            Color c;
            if (mColors.TryGetValue(propertyName, out c))
            {
                return c;
            }
            Vector4 v;
            return mVectors.TryGetValue(propertyName, out v) ? (Color)v : Color.black;
        }

        public void SetFloat(string propertyName, float value)
        {
            mFloats[propertyName] = value;
        }

        public void SetVector(string propertyName, Vector4 value)
        {
            mVectors[propertyName] = value;
        }

        public void SetTexture(string propertyName, Texture value)
        {
            mTextures[propertyName] = value;
        }

        public Texture GetTexture(string propertyName)
        {
            Texture t;
            return mTextures.TryGetValue(propertyName, out t) ? t : null;
        }

        public void SetTextureOffset(string propertyName, Vector2 offset)
        {
            mOffsets[propertyName] = offset;
        }

        public Vector2 GetTextureOffset(string propertyName)
        {
            Vector2 v;
            return mOffsets.TryGetValue(propertyName, out v) ? v : Vector2.zero;
        }

        public void SetTextureScale(string propertyName, Vector2 scale)
        {
            mScales[propertyName] = scale;
        }

        public Vector2 GetTextureScale(string propertyName)
        {
            Vector2 v;
            return mScales.TryGetValue(propertyName, out v) ? v : Vector2.one;
        }

        private void CopyFrom(Material source)
        {
            mShader = source.mShader;
            mRenderQueue = source.mRenderQueue;
            Copy(source.mColors, mColors);
            Copy(source.mFloats, mFloats);
            Copy(source.mVectors, mVectors);
            Copy(source.mTextures, mTextures);
            Copy(source.mOffsets, mOffsets);
            Copy(source.mScales, mScales);
            mKeywords.Clear();
            mKeywords.AddRange(source.mKeywords);
        }

        private static void Copy<T>(Dictionary<string, T> from, Dictionary<string, T> to)
        {
            to.Clear();
            foreach (KeyValuePair<string, T> pair in from)
            {
                to[pair.Key] = pair.Value;
            }
        }
    }
}
