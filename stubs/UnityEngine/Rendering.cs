// Stands in for the Unity engine: textures, materials, shaders, renderers, cameras and particles.
// Nothing is drawn; each class keeps the values the game sets.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Movie player controls (native video).</summary>
    public enum FullScreenMovieControlMode
    {
        Full = 0,
        Hidden = 3
    }

    /// <summary>An image (blank here).</summary>
    public class Texture : Object
    {
        /// <summary>Width in pixels.</summary>
        public virtual int width { get; set; }

        /// <summary>Height in pixels.</summary>
        public virtual int height { get; set; }
    }

    /// <summary>A 2D image (blank here).</summary>
    public sealed class Texture2D : Texture
    {
        public Texture2D(int a_width, int a_height)
        {
            width = a_width;
            height = a_height;
        }
    }

    /// <summary>A render target (blank here).</summary>
    public sealed class RenderTexture : Texture
    {
        public RenderTexture(int a_width, int a_height, int a_depth)
        {
            width = a_width;
            height = a_height;
        }

        /// <summary>A render target of that size.</summary>
        public static RenderTexture GetTemporary(int a_width, int a_height)
        {
            return new RenderTexture(a_width, a_height, 0);
        }

        /// <summary>Gives a temporary render target back (nothing to free here).</summary>
        public static void ReleaseTemporary(RenderTexture a_temp)
        {
        }
    }

    /// <summary>A shader (named only).</summary>
    public sealed class Shader : Object
    {
        private static readonly HashSet<string> m_keywords = new HashSet<string>();
        private static readonly Dictionary<string, float> m_globalFloats = new Dictionary<string, float>();

        /// <summary>Turns a global shader keyword off.</summary>
        public static void DisableKeyword(string a_keyword) { m_keywords.Remove(a_keyword); }

        /// <summary>Sets a global shader float (kept only).</summary>
        public static void SetGlobalFloat(string a_propertyName, float a_value) { m_globalFloats[a_propertyName] = a_value; }

        private static readonly Dictionary<string, Shader> m_shaders = new Dictionary<string, Shader>();

        /// <summary>The shader of this name (one per name).</summary>
        public static Shader Find(string a_name)
        {
            Shader l_shader;
            if (!m_shaders.TryGetValue(a_name, out l_shader))
            {
                l_shader = new Shader();
                l_shader.m_name = a_name;
                m_shaders[a_name] = l_shader;
            }
            return l_shader;
        }
    }

    /// <summary>A material: a shader and the property values set on it.</summary>
    public class Material : Object
    {
        private readonly Dictionary<string, object> m_values = new Dictionary<string, object>();
        private readonly Dictionary<string, Vector2> m_offsets = new Dictionary<string, Vector2>();

        public Material(Shader a_shader)
        {
            shader = a_shader;
        }

        /// <summary>The material's shader.</summary>
        public Shader shader { get; set; }

        /// <summary>True: the stand-in's shaders accept every property.</summary>
        public bool HasProperty(string a_name) { return true; }

        public void SetFloat(string a_name, float a_value) { m_values[a_name] = a_value; }
        public void SetColor(string a_name, Color a_value) { m_values[a_name] = a_value; }
        public void SetVector(string a_name, Vector4 a_value) { m_values[a_name] = a_value; }
        public void SetTexture(string a_name, Texture a_value) { m_values[a_name] = a_value; }
        public Texture GetTexture(string a_name) { object l_v; m_values.TryGetValue(a_name, out l_v); return l_v as Texture; }
        public void SetTextureOffset(string a_name, Vector2 a_offset) { m_offsets[a_name] = a_offset; }
        public Vector2 GetTextureOffset(string a_name) { Vector2 l_v; return m_offsets.TryGetValue(a_name, out l_v) ? l_v : Vector2.zero; }
    }

    /// <summary>Drawing (nothing is drawn).</summary>
    public sealed class Graphics
    {
        /// <summary>Copies a texture through a material (nothing is drawn).</summary>
        public static void Blit(Texture a_source, RenderTexture a_dest, Material a_mat, int a_pass)
        {
        }
    }

    /// <summary>Draws an object: an enabled flag and its materials.</summary>
    public class Renderer : Component
    {
        internal bool m_enabled = true;
        internal Material[] m_materials = new Material[] { new Material((Shader)null) };

        /// <summary>Whether the object is drawn.</summary>
        public bool enabled
        {
            get { return m_enabled; }
            set { m_enabled = value; }
        }

        /// <summary>The materials.</summary>
        public Material[] materials
        {
            get { return m_materials; }
            set { m_materials = value; }
        }

        /// <summary>The first material.</summary>
        public Material material
        {
            get { return m_materials.Length > 0 ? m_materials[0] : null; }
            set { if (m_materials.Length > 0) m_materials[0] = value; else m_materials = new Material[] { value }; }
        }

        /// <summary>True when enabled on an active object (no camera culling here).</summary>
        public bool isVisible
        {
            get { return m_enabled && gameObject.activeInHierarchy; }
        }
    }

    /// <summary>Draws a mesh.</summary>
    public class MeshRenderer : Renderer
    {
    }

    /// <summary>Draws a skinned mesh.</summary>
    public class SkinnedMeshRenderer : Renderer
    {
    }

    /// <summary>A camera: keeps its settings.</summary>
    public sealed class Camera : Behaviour
    {
        /// <summary>Half the view height in orthographic mode.</summary>
        public float orthographicSize { get; set; } = 5f;

        /// <summary>A ray from the camera through the screen point.</summary>
        public Ray ScreenPointToRay(Vector3 a_position)
        {
            return new Ray(transform.position + new Vector3(a_position.x, a_position.y, 0f), transform.forward);
        }
    }

    /// <summary>A particle effect: records whether it plays.</summary>
    public class ParticleSystem : Component
    {
        /// <summary>True between Play and Stop.</summary>
        public bool isPlaying { get; private set; }

        public void Play() { Play(true); }
        public void Play(bool a_withChildren) { isPlaying = true; }
        public void Stop(bool a_withChildren) { isPlaying = false; }
    }
}
