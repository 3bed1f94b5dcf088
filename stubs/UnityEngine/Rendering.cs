// Stand-in for the engine's rendering, physics and audio components. Nothing is drawn or heard:
// they hold the state the game sets, the camera maps world units one to one onto screen pixels,
// and a sound played prints its clip and volume.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get; protected set; }
        public virtual int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        private readonly Color[] m_Pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            m_Pixels = new Color[width * height];
        }

        public void SetPixel(int x, int y, Color color)
        {
            m_Pixels[y * width + x] = color;
        }

        /// <summary>
        /// Empty here, so nothing is uploaded; in Unity, Apply copies the pixels set so far to the
        /// GPU.
        /// </summary>
        public void Apply()
        {
        }
    }

    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Rect pixelInset;
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        private Material[] m_Materials;

        public bool enabled = true;

        public Material material
        {
            // Returns the shared first material, while Unity's getter gives this renderer its own
            // copy of it.
            get { return materials[0]; }
        }

        public Material[] materials
        {
            get { return m_Materials ?? (m_Materials = new Material[] { new Material() }); }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class TextMesh : Component
    {
        public string text = string.Empty;
    }

    /// <summary>
    /// A camera looking down +z whose world units are screen pixels.
    /// </summary>
    public class Camera : Behaviour
    {
        public static Camera main
        {
            // Any enabled camera counts here; Unity also requires the MainCamera tag.
            get { return (Camera)FindObjectsOfType(typeof(Camera)).FirstOrDefault(c => ((Camera)c).enabled); }
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(new Vector3(position.x, position.y, transform.position.z), new Vector3(0f, 0f, 1f));
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            return new Vector3(position.x, position.y, position.z - transform.position.z);
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    /// <summary>
    /// A box centred on its object's position plus center.
    /// </summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1f, 1f, 1f);

        internal bool Hit(Ray ray, out float distance)
        {
            Vector3 c = transform.position + center;
            distance = c.z - size.z / 2f - ray.origin.z;
            return distance >= 0f
                && Math.Abs(ray.origin.x - c.x) <= size.x / 2f
                && Math.Abs(ray.origin.y - c.y) <= size.y / 2f;
        }
    }

    public static class Physics
    {
        /// <summary>
        /// Finds the nearest enabled box collider under a ray along +z.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            return Raycast(ray, out hitInfo, float.PositiveInfinity);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            bool hit = false;
            // Only box colliders are tested, and Hit ignores the ray's direction, unlike Unity,
            // which casts in any direction against every kind of collider.
            foreach (BoxCollider box in (BoxCollider[])Object.FindObjectsOfType(typeof(BoxCollider)))
            {
                float distance;
                if (box.enabled && box.Hit(ray, out distance) && distance <= maxDistance && (!hit || distance < hitInfo.distance))
                {
                    hit = true;
                    hitInfo = new RaycastHit { collider = box, distance = distance, point = ray.origin + ray.direction * distance };
                }
            }
            return hit;
        }
    }

    public class AudioClip : Object
    {
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            // Ignores the length, channel, frequency and stream arguments, which Unity uses to
            // build the clip's sample data.
            return new AudioClip { name = name };
        }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            Console.WriteLine("[sound] " + (clip != null ? clip.name : "nothing") + " at volume " + (volume * volumeScale).ToString("0.##", System.Globalization.CultureInfo.InvariantCulture));
        }
    }
}
