// Stands in for the Unity engine: Shader, a named placeholder (nothing is compiled or drawn).
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Shader : Object
    {
        private static readonly Dictionary<string, Shader> mShaders = new Dictionary<string, Shader>();

        private Shader()
        {
            renderQueue = 2000;
        }

        public bool isSupported
        {
            get { return true; }
        }

        public int renderQueue { get; private set; }

        // Every shader name is found: the shader stands for itself by name.
        public static Shader Find(string name)
        {
            if (name == null)
            {
                return null;
            }
            lock (mShaders)
            {
                Shader shader;
                if (!mShaders.TryGetValue(name, out shader) || shader == null)
                {
                    shader = new Shader();
                    shader.name = name;
                    if (name.IndexOf("Transparent") >= 0)
                    {
                        shader.renderQueue = 3000;
                    }
                    mShaders[name] = shader;
                }
                return shader;
            }
        }
    }
}
