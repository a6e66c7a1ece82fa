// Stand-in for the Unity engine's rendering types (UnityEngine, UnityEngine.Rendering). No renderer:
// materials keep their values, textures hold pixels, blits copy pixels (shaders never run), cameras
// project points and raise their render callbacks.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> found = new Dictionary<string, Shader>();

        /// Finds a shader only where a .shader file shipped with the scripts declares that name.
        public static Shader Find(string name)
        {
            if (found.TryGetValue(name, out var s)) return s;
            var dir = Path.Combine(AppContext.BaseDirectory, "Shaders");
            if (!Directory.Exists(dir)) return null;
            foreach (var f in Directory.GetFiles(dir, "*.shader"))
                if (Regex.Match(File.ReadAllText(f), "^\\s*Shader\\s+\"([^\"]+)\"").Groups[1].Value == name)
                    return found[name] = new Shader { name = name };
            return null;
        }
    }

    public class MaterialPropertyBlock
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out var v) ? v : 0;
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats;
        readonly Dictionary<string, Texture> textures;
        readonly Dictionary<string, Vector2> offsets;
        public Shader shader;
        public int renderQueue = 2000;
        public Material(Shader shader)
        {
            this.shader = shader;
            floats = new Dictionary<string, float>();
            textures = new Dictionary<string, Texture>();
            offsets = new Dictionary<string, Vector2>();
        }
        public Material(Material source)
        {
            shader = source.shader;
            renderQueue = source.renderQueue;
            name = source.name;
            floats = new Dictionary<string, float>(source.floats);
            textures = new Dictionary<string, Texture>(source.textures);
            offsets = new Dictionary<string, Vector2>(source.offsets);
        }
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out var v) ? v : 0;
        public void SetTexture(string name, Texture value) => textures[name] = value;
        public Texture GetTexture(string name) => textures.TryGetValue(name, out var v) ? v : null;
        public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
        public Vector2 GetTextureOffset(string name) => offsets.TryGetValue(name, out var v) ? v : Vector2.zero;
    }

    public class Texture : Object
    {
        public int width, height;
        public Color[] pixels;
        protected Texture(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) : base(width, height) { }
    }

    public class RenderTexture : Texture
    {
        public static RenderTexture active;
        public RenderTexture(int width, int height, int depth) : base(width, height) { }
        public RenderTexture(RenderTexture like) : base(like.width, like.height) { }
        /// Frees the GPU copy; the stand-in has none, its pixels stay in memory.
        public void Release() { }
    }

    public static class Graphics
    {
        /// A null destination is the screen, which is not kept.
        public static void Blit(Texture source, RenderTexture dest)
        {
            if (dest) CopyTexture(source, dest);
        }
        /// <summary>
        /// Ignores the material and pass and only copies pixels, where Unity draws the source
        /// through the material's shader.
        /// </summary>
        public static void Blit(Texture source, RenderTexture dest, Material mat, int pass = -1) => Blit(source, dest);
        /// <summary>
        /// Copies the two flat pixel arrays up to the shorter length, even when the sizes differ,
        /// where Unity reports an error for mismatched texture sizes.
        /// </summary>
        public static void CopyTexture(Texture source, Texture dest) =>
            Array.Copy(source.pixels, dest.pixels, Math.Min(source.pixels.Length, dest.pixels.Length));
    }

    public static class GL
    {
        public static bool wireframe;
        public static void Clear(bool clearDepth, bool clearColor, Color color)
        {
            if (clearColor && RenderTexture.active) Array.Fill(RenderTexture.active.pixels, color);
        }
    }

    public class Renderer : Behaviour
    {
        Material _material;
        public Material sharedMaterial;
        /// This renderer's own copy of its material, made on first use.
        public Material material
        {
            get => _material ??= sharedMaterial = new Material(sharedMaterial ?? new Material((Shader)null));
            set => _material = sharedMaterial = value;
        }
    }

    public class Mesh : Object { }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh;
    }

    public class Light : Behaviour { }

    public static class RenderSettings
    {
        public static Rendering.AmbientMode ambientMode;
        public static Color ambientLight;
    }

    public static class Screen
    {
        /// <summary>
        /// Stays 0 until SetResolution is called, where Unity reports the window's size; with both
        /// at 0, a camera's aspect is 0 / 0, which is NaN.
        /// </summary>
        public static int width { get; private set; }
        public static int height { get; private set; }
        public static void SetResolution(int w, int h, bool fullscreen)
        {
            width = w;
            height = h;
        }
    }

    public static class Gizmos
    {
        public static Color color;
        /// <summary>
        /// Both draw nothing, where Unity draws them in the scene view.
        /// </summary>
        public static void DrawWireMesh(Mesh mesh, Vector3 position, Quaternion rotation, Vector3 scale) { }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
    }

    public class Camera : Behaviour
    {
        public delegate void CameraCallback(Camera cam);
        public static CameraCallback onPreCull, onPreRender, onPostRender;
        public float fieldOfView = 60;
        public Rect rect = new Rect(0, 0, 1, 1);
        float aspect => Screen.width * rect.width / (Screen.height * rect.height);
        float tan => MathF.Tan(fieldOfView * Mathf.Deg2Rad / 2);

        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            var l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            return new Vector3(0.5f + l.x / l.z / (2 * tan * aspect), 0.5f + l.y / l.z / (2 * tan), l.z);
        }

        public Ray ViewportPointToRay(Vector3 p) => new Ray(transform.position,
            transform.rotation * new Vector3((p.x - 0.5f) * 2 * tan * aspect, (p.y - 0.5f) * 2 * tan, 1));

        /// <summary>
        /// Draws nothing: it raises the three static callbacks and passes only OnPreRender and
        /// OnPostRender to Host.SendAll, with no OnPreCull or OnRenderImage message as Unity sends.
        /// </summary>
        public void Render()
        {
            onPreCull?.Invoke(this);
            onPreRender?.Invoke(this);
            Host.SendAll(gameObject, "OnPreRender");
            Host.SendAll(gameObject, "OnPostRender");
            onPostRender?.Invoke(this);
        }
    }
}

namespace UnityEngine.Rendering
{
    public enum AmbientMode { Skybox, Trilight, Flat, Custom }
}
