// Stands in for the Unity engine's built-in components and assets (Renderer, Collider, Camera,
// Light, AudioSource, Material, Resources, Physics): not the engine, only the members that the
// game's scripts and the host call. Art and sound are named blanks.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object { }

    public class AudioClip : Object { }

    public class GUISkin : Object { }

    public class ParticleSystem : Component { }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public Material(Material source)
        {
            name = source.name;
            floats = new Dictionary<string, float>(source.floats);
        }

        public Material(string name) { this.name = name; }

        public void SetFloat(string propertyName, float value) => floats[propertyName] = value;
        public float GetFloat(string propertyName) => floats.TryGetValue(propertyName, out float v) ? v : 0f;
    }

    /// <summary>A blank model of unit size.</summary>
    public class Renderer : Component
    {
        Material shared;
        bool own;

        /// <summary>Reading it gives this renderer a copy of its own, as in the engine; setting it assigns.</summary>
        public Material material
        {
            get
            {
                if (!own && shared != null)
                    shared = new Material(shared);
                own = true;
                return shared;
            }
            set { shared = value; own = false; }
        }

        /// <summary>The material as it stands, without making a copy.</summary>
        public Material sharedMaterial => shared;

        public Bounds bounds => new Bounds { size = transform.localScale };

        internal override Component Copy()
        {
            var copy = (Renderer)base.Copy();
            copy.own = false;
            return copy;
        }
    }

    /// <summary>An upright box around the object's position, of this size times the object's scale.</summary>
    public class Collider : Component
    {
        public Vector3 size = Vector3.one;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        /// <summary>For an orthographic camera: the ray starts on the camera's plane at the screen point
        /// and runs along its forward axis.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            Quaternion r = transform.rotation;
            float unit = 2 * orthographicSize / Screen.height;
            Vector3 origin = transform.position + r * new Vector3((position.x - Screen.width / 2f) * unit,
                (position.y - Screen.height / 2f) * unit, 0);
            return new Ray(origin, r * new Vector3(0, 0, 1));
        }

        /// <summary>The screen point (origin bottom-left) where a world point is seen.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float unit = 2 * orthographicSize / Screen.height;
            return new Vector3(local.x / unit + Screen.width / 2f, local.y / unit + Screen.height / 2f, local.z);
        }
    }

    public enum LightShadows { None, Hard }

    public class Light : Behaviour
    {
        public LightShadows shadows;
    }

    public static class QualitySettings
    {
        public static int antiAliasing { get; set; }
    }

    /// <summary>There is no speaker: playing a clip writes a line naming it.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, playOnAwake;

        public void Play() => Engine.Output.WriteLine("sound: " + clip?.name);
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        /// <summary>The art is missing: a blank model (a GameObject with a renderer of unit bounds)
        /// or a blank Texture, named by the path.</summary>
        public static Object Load(string path) => Load(path, typeof(GameObject));
        public static Object Load(string path, Type systemTypeInstance)
        {
            string key = systemTypeInstance.Name + ":" + path;
            if (!loaded.TryGetValue(key, out Object asset))
            {
                if (systemTypeInstance == typeof(Texture))
                    asset = new Texture { name = path };
                else
                {
                    GameObject model = Engine.Prefab(path);
                    model.AddComponent<Renderer>();
                    asset = model;
                }
                loaded[key] = asset;
            }
            return asset;
        }
    }

    public static class Physics
    {
        /// <summary>The nearest active object with a collider that the ray meets within maxDistance.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float nearest = maxDistance;
            foreach (GameObject g in Engine.objects.Where(g => g.activeInHierarchy))
            {
                Collider c = g.GetComponent<Collider>();
                if (c == null)
                    continue;
                Vector3 s = g.transform.localScale, size = new Vector3(c.size.x * s.x, c.size.y * s.y, c.size.z * s.z);
                Vector3 min = g.transform.position - size * 0.5f, max = g.transform.position + size * 0.5f;
                float near = 0, far = nearest;
                if (Slab(ray.origin.x, ray.direction.x, min.x, max.x, ref near, ref far)
                    && Slab(ray.origin.y, ray.direction.y, min.y, max.y, ref near, ref far)
                    && Slab(ray.origin.z, ray.direction.z, min.z, max.z, ref near, ref far))
                {
                    nearest = near;
                    hitInfo.transform = g.transform;
                    hitInfo.point = ray.origin + ray.direction * near;
                }
            }
            return hitInfo.transform != null;
        }

        static bool Slab(float origin, float direction, float min, float max, ref float near, ref float far)
        {
            if (Math.Abs(direction) < 1e-8f)
                return origin >= min && origin <= max;
            float a = (min - origin) / direction, b = (max - origin) / direction;
            near = Math.Max(near, Math.Min(a, b));
            far = Math.Min(far, Math.Max(a, b));
            return near <= far;
        }
    }
}
