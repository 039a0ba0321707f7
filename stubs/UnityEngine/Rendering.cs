// Stand-in for Unity's camera, screen and rendering types (Camera members, Screen, Texture members,
// RenderTexture, Material, Shader, Projector, renderers, ParticleSystem/ParticleEmitter, Graphics, GL,
// Gizmos, Matrix4x4). Nothing is drawn: cameras do the real projection math
// over the screen size, the rest keeps the state the game sets.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>The screen; its size and dpi are settable here (the stand-in's own feed), default 1280x720.</summary>
    public static partial class Screen
    {
        /// <summary>
        /// Camera reads Screen.width and height, or its targetTexture's size when one is set, on
        /// every projection call, so changing these values at any time shifts every ray and screen
        /// point computed afterwards.
        /// </summary>
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
        public static float dpi { get; set; } = 160f;
    }

    public partial class Camera
    {
        public float fieldOfView { get; set; } = 60f;
        public float fov { get { return fieldOfView; } set { fieldOfView = value; } }
        public float nearClipPlane { get; set; } = 0.3f;
        public int cullingMask { get; set; } = -1;
        public RenderTexture targetTexture { get; set; }

        /// <summary>The first enabled camera tagged MainCamera on an active object.</summary>
        public static Camera main
        {
            get
            {
                return GameObject.all.Where(g => !g.destroyed && g.tag == "MainCamera" && g.activeInHierarchy)
                    .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
            }
        }
        public static Camera mainCamera { get { return main; } }

        private float Width { get { return targetTexture != null ? targetTexture.width : Screen.width; } }
        private float Height { get { return targetTexture != null ? targetTexture.height : Screen.height; } }
        private float TanHalfFov { get { return Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); } }

        /// <summary>The ray from the near plane through a pixel (z ignored).</summary>
        public Ray ScreenPointToRay(Vector3 p)
        {
            float t = TanHalfFov;
            Vector3 d = new Vector3((2f * p.x / Width - 1f) * t * Width / Height, (2f * p.y / Height - 1f) * t, 1f);
            Quaternion r = transform.rotation;
            return new Ray(transform.position + r * d * nearClipPlane, r * d);
        }
        /// <summary>Pixel x/y of a world point, z its depth along the camera's forward.</summary>
        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (w - transform.position);
            float t = TanHalfFov;
            return new Vector3((l.x / (l.z * t * Width / Height) + 1f) * 0.5f * Width, (l.y / (l.z * t) + 1f) * 0.5f * Height, l.z);
        }
    }

    public enum FilterMode { Point, Bilinear, Trilinear }
    public enum TextureWrapMode { Repeat, Clamp }
    public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, ARGBHalf = 2, RGB565 = 4, ARGB4444 = 5, Default = 7 }

    public partial class Texture
    {
        public int width { get; set; }
        public int height { get; set; }
        public FilterMode filterMode { get; set; }
        public TextureWrapMode wrapMode { get; set; }
    }

    public partial class RenderTexture : Texture
    {
        public int depth { get; set; }
        public RenderTextureFormat format { get; set; }
        public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default) { }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            this.width = width; this.height = height; this.depth = depth; this.format = format;
        }
        /// <summary>No GPU memory to allocate or free.</summary>
        public bool Create() { return true; }
        public void Release() { }
    }

    public partial class Shader : Object
    {
        private static readonly Dictionary<string, Shader> found = new Dictionary<string, Shader>();
        /// <summary>No shader assets: every name gives one placeholder shader of that name.</summary>
        public static Shader Find(string name)
        {
            // Unity returns null for a name with no matching shader; here the first call for any
            // name creates one that later calls return, so a missing shader is never detected.
            Shader s;
            if (!found.TryGetValue(name, out s)) found[name] = s = new Shader { name = name };
            return s;
        }
    }

    public partial class Material : Object
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>();
        public Shader shader { get; set; }
        public Material(Shader shader) { this.shader = shader; }
        public Color color
        {
            get { object c; return properties.TryGetValue("_Color", out c) ? (Color)c : Color.white; }
            set { SetColor("_Color", value); }
        }
        public void SetColor(string name, Color value) { properties[name] = value; }
        public void SetFloat(string name, float value) { properties[name] = value; }
        public void SetVector(string name, Vector4 value) { properties[name] = value; }
        public void SetTexture(string name, Texture value) { properties[name] = value; }
    }

    public partial class Projector : Behaviour
    {
        public Material material { get; set; }
    }

    public partial class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }
    public partial class MeshRenderer : Renderer { }
    public partial class TrailRenderer : Renderer { }
    public partial class LineRenderer : Renderer { }
    public partial class ParticleRenderer : Renderer { }

    /// <summary>A particle system holding the particles set on it; nothing is emitted or drawn.</summary>
    public partial class ParticleSystem : Component
    {
        public partial struct Particle
        {
            public Vector3 position { get; set; }
        }
        private Particle[] particles = new Particle[0];
        public float playbackSpeed { get; set; } = 1f;
        public bool enableEmission { get; set; } = true;
        public float startLifetime { get; set; } = 5f;
        public bool isPlaying { get; private set; }
        public float time { get; private set; }
        public int particleCount { get { return particles.Length; } }
        public void Play() { isPlaying = true; }
        /// <summary>Fast-forwards by t seconds and pauses.</summary>
        public void Simulate(float t, bool withChildren) { time += t; isPlaying = false; }
        public int GetParticles(Particle[] into)
        {
            int n = Math.Min(into.Length, particles.Length);
            Array.Copy(particles, into, n);
            return n;
        }
        public void SetParticles(Particle[] from, int size)
        {
            particles = new Particle[size];
            Array.Copy(from, particles, size);
        }
    }
    public partial class ParticleEmitter : Component
    {
        public bool emit { get; set; } = true;
        public Vector3 localVelocity { get; set; }
    }
    public partial class Component
    {
        public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
    }

    public static partial class Graphics
    {
        /// <summary>
        /// Unlike Unity, which renders source through mat into dest, this leaves dest unchanged.
        /// </summary>
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
    }
    public static partial class GL
    {
        /// <summary>
        /// Unity clears the active render target; this clears nothing.
        /// </summary>
        public static void Clear(bool clearDepth, bool clearColor, Color backgroundColor) { }
    }
    public static partial class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
        /// <summary>
        /// Unity draws gizmos in the editor; these draw nothing anywhere, though color and matrix
        /// keep whatever is set.
        /// </summary>
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawSphere(Vector3 center, float radius) { }
    }

    public partial struct Matrix4x4
    {
        public float m00, m01, m02, m03, m10, m11, m12, m13, m20, m21, m22, m23, m30, m31, m32, m33;
        public static Matrix4x4 identity { get { return new Matrix4x4 { m00 = 1, m11 = 1, m22 = 1, m33 = 1 }; } }
        public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) { Matrix4x4 m = new Matrix4x4(); m.SetTRS(pos, q, s); return m; }
        public void SetTRS(Vector3 pos, Quaternion q, Vector3 s)
        {
            Vector3 x = q * new Vector3(s.x, 0, 0), y = q * new Vector3(0, s.y, 0), z = q * new Vector3(0, 0, s.z);
            m00 = x.x; m01 = y.x; m02 = z.x; m03 = pos.x;
            m10 = x.y; m11 = y.y; m12 = z.y; m13 = pos.y;
            m20 = x.z; m21 = y.z; m22 = z.z; m23 = pos.z;
            m30 = 0; m31 = 0; m32 = 0; m33 = 1;
        }
        public Vector3 MultiplyPoint3x4(Vector3 p)
        {
            return new Vector3(m00 * p.x + m01 * p.y + m02 * p.z + m03, m10 * p.x + m11 * p.y + m12 * p.z + m13, m20 * p.x + m21 * p.y + m22 * p.z + m23);
        }
    }
}
