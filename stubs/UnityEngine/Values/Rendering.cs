// Stand-in for the Unity engine: Shader, Material, Mesh, MeshFilter, Renderer, MeshRenderer, SpriteRenderer, Camera,
// Light, RenderSettings and LayerMask. Nothing is drawn: they keep their state; Camera.Render into a RenderTexture
// leaves only the camera's clear.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Shader : Object
    {
        static readonly Dictionary<string, Shader> sShaders = new Dictionary<string, Shader>();

        Shader(string name)
        {
            this.name = name;
        }

        // Every shader is "included in the build": Find gives the same Shader for a name.
        public static Shader Find(string name)
        {
            lock (sShaders)
            {
                Shader shader;
                if (!sShaders.TryGetValue(name, out shader) || shader == null)
                {
                    // Any name, including one no shader has, gets a new Shader here, whereas
                    // Unity's Shader.Find returns null for a name it cannot find.
                    shader = new Shader(name);
                    sShaders[name] = shader;
                }
                return shader;
            }
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> mValues = new Dictionary<string, object>();

        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public Material(Material source)
        {
            shader = source.shader;
            renderQueue = source.renderQueue;
            name = source.name;
            foreach (KeyValuePair<string, object> entry in source.mValues)
            {
                mValues[entry.Key] = entry.Value;
            }
        }

        public Shader shader { get; set; }
        public int renderQueue { get; set; } = 2000;

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public Texture mainTexture
        {
            get { return GetTexture("_MainTex"); }
            set { SetTexture("_MainTex", value); }
        }

        // The shader's common properties exist from the start; any property set later exists too.
        public bool HasProperty(string propertyName)
        {
            return propertyName == "_Color" || propertyName == "_MainTex" || mValues.ContainsKey(propertyName);
        }

        T Get<T>(string propertyName, T fallback)
        {
            object value;
            return mValues.TryGetValue(propertyName, out value) && value is T ? (T)value : fallback;
        }

        public Color GetColor(string propertyName)
        {
            return Get(propertyName, propertyName == "_Color" ? Color.white : new Color(0f, 0f, 0f, 0f));
        }

        public void SetColor(string propertyName, Color value)
        {
            mValues[propertyName] = value;
        }

        public float GetFloat(string propertyName)
        {
            return Get(propertyName, 0f);
        }

        public void SetFloat(string propertyName, float value)
        {
            mValues[propertyName] = value;
        }

        public Texture GetTexture(string propertyName)
        {
            return Get<Texture>(propertyName, null);
        }

        public void SetTexture(string propertyName, Texture value)
        {
            mValues[propertyName] = value;
        }
    }

    public sealed class Mesh : Object
    {
        Vector3[] mVertices = new Vector3[0];

        public Vector3[] vertices
        {
            get { return (Vector3[])mVertices.Clone(); }
            set
            {
                mVertices = (Vector3[])value.Clone();
                RecalculateBounds();
            }
        }

        /// <summary>
        /// This hands out the stored array itself, so changing its elements changes the mesh, and a
        /// set takes any indices without checking them, whereas Unity's triangles getter returns a
        /// copy and its setter rejects indices beyond the vertex count.
        /// </summary>
        public int[] triangles { get; set; } = new int[0];
        public int vertexCount { get { return mVertices.Length; } }
        public Bounds bounds { get; set; }

        public void RecalculateBounds()
        {
            if (mVertices.Length == 0)
            {
                bounds = new Bounds(Vector3.zero, Vector3.zero);
                return;
            }
            Bounds b = new Bounds(mVertices[0], Vector3.zero);
            foreach (Vector3 v in mVertices)
            {
                b.Encapsulate(v);
            }
            bounds = b;
        }

        public void Clear()
        {
            mVertices = new Vector3[0];
            triangles = new int[0];
            bounds = new Bounds(Vector3.zero, Vector3.zero);
        }
    }

    public sealed class MeshFilter : Component
    {
        public Mesh sharedMesh { get; set; }

        public Mesh mesh
        {
            // This gives back the shared mesh itself, whereas Unity's MeshFilter.mesh copies the
            // shared mesh on first access so that changes touch only this filter.
            get { return sharedMesh; }
            set { sharedMesh = value; }
        }
    }

    public class Renderer : Component
    {
        Material[] mMaterials;
        bool mInstanced;

        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }

        Material[] Shared
        {
            get
            {
                if (mMaterials == null)
                {
                    mMaterials = new[] { new Material(Shader.Find("Standard")) { name = "Default-Material" } };
                }
                return mMaterials;
            }
        }

        public Material sharedMaterial
        {
            get { return Shared.Length > 0 ? Shared[0] : null; }
            set
            {
                Shared[0] = value;
                mInstanced = false;
            }
        }

        public Material[] sharedMaterials
        {
            get { return (Material[])Shared.Clone(); }
            set
            {
                mMaterials = (Material[])value.Clone();
                mInstanced = false;
            }
        }

        // As in Unity, the first use gives this renderer its own copies of its materials.
        public Material material
        {
            get { return Shared.Length > 0 ? materials[0] : null; }
            set { sharedMaterial = value; }
        }

        public Material[] materials
        {
            get
            {
                if (!mInstanced)
                {
                    for (int i = 0; i < Shared.Length; i++)
                    {
                        if (mMaterials[i] != null)
                        {
                            mMaterials[i] = new Material(mMaterials[i]) { name = mMaterials[i].name + " (Instance)" };
                        }
                    }
                    mInstanced = true;
                }
                return (Material[])mMaterials.Clone();
            }
            set { sharedMaterials = value; }
        }

        internal virtual Bounds LocalBounds
        {
            get
            {
                MeshFilter filter = GetComponent<MeshFilter>();
                return filter != null && filter.sharedMesh != null ? filter.sharedMesh.bounds : new Bounds(Vector3.zero, Vector3.zero);
            }
        }

        // The world-space box around the local bounds' eight corners.
        public Bounds bounds
        {
            get
            {
                Bounds local = LocalBounds;
                Vector3 e = local.extents;
                Bounds world = new Bounds(transform.TransformPoint(local.center), Vector3.zero);
                for (int i = 0; i < 8; i++)
                {
                    Vector3 corner = local.center + new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z);
                    world.Encapsulate(transform.TransformPoint(corner));
                }
                return world;
            }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
        public bool flipY { get; set; }

        internal override Bounds LocalBounds
        {
            get { return sprite != null ? sprite.bounds : new Bounds(Vector3.zero, Vector3.zero); }
        }
    }

    public sealed class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public Color backgroundColor { get; set; } = new Color(0.192156866f, 0.3019608f, 0.4745098f, 0.0196078438f);
        public RenderTexture targetTexture { get; set; }

        // The first enabled camera tagged MainCamera, else the first enabled camera.
        public static Camera main
        {
            get
            {
                Camera any = null;
                foreach (Camera cam in FindObjectsOfType<Camera>())
                {
                    if (!cam.enabled)
                    {
                        continue;
                    }
                    if (cam.CompareTag("MainCamera"))
                    {
                        return cam;
                    }
                    // An enabled camera that is not tagged MainCamera serves as a fallback here,
                    // whereas Unity's Camera.main returns null when no enabled camera carries that
                    // tag.
                    any = any ?? cam;
                }
                return any;
            }
        }

        public int pixelWidth
        {
            get { return targetTexture != null ? targetTexture.width : Screen.width; }
        }

        public int pixelHeight
        {
            get { return targetTexture != null ? targetTexture.height : Screen.height; }
        }

        public float aspect
        {
            get { return (float)pixelWidth / pixelHeight; }
        }

        // Nothing is drawn: the target keeps only the clear (the background colour unless the camera clears depth or nothing).
        public void Render()
        {
            if (targetTexture != null && clearFlags != CameraClearFlags.Depth && clearFlags != CameraClearFlags.Nothing)
            {
                targetTexture.Clear(backgroundColor);
            }
        }
    }

    public sealed class Light : Behaviour
    {
        public Color color { get; set; } = Color.white;
        public float intensity { get; set; } = 1f;
    }

    public sealed class RenderSettings : Object
    {
        public static Color ambientLight { get; set; } = new Color(0.212f, 0.227f, 0.259f, 1f);
    }

    // The project's layers: Unity's built-in ones and the user layers that the game names.
    public struct LayerMask
    {
        static readonly string[] sNames = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null, "Assemeble", "Finish" };

        public int value { get; set; }

        public static int NameToLayer(string layerName)
        {
            return layerName == null ? -1 : Array.IndexOf(sNames, layerName);
        }
    }
}
