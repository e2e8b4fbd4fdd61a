// Stand-in for the Unity engine, not Unity itself: materials, textures and renderers hold their
// values only; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        public static Shader Find(string name)
        {
            return new Shader { name = name };
        }
    }

    public class Texture : Object
    {
    }

    /// <summary>
    /// A blank placeholder: no pixels are kept.
    /// </summary>
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> listFloat = new Dictionary<string, float>();
        readonly Dictionary<string, Texture> listTexture = new Dictionary<string, Texture>();

        /// <summary>
        /// The shader is not kept: nothing is drawn.
        /// </summary>
        public Material(Shader shader)
        {
        }

        public void SetFloat(string name, float value)
        {
            listFloat[name] = value;
        }

        public float GetFloat(string name)
        {
            float value;
            return listFloat.TryGetValue(name, out value) ? value : 0f;
        }

        public void SetTexture(string name, Texture value)
        {
            listTexture[name] = value;
        }

        public Texture GetTexture(string name)
        {
            Texture value;
            return listTexture.TryGetValue(name, out value) ? value : null;
        }
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class MeshRenderer : Renderer
    {
    }
}
