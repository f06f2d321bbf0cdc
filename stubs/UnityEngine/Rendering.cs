// Stand-in for the Unity engine (not Unity's code): camera, screen, renderers, materials and the animator.
// Nothing is drawn; the values the scripts set are kept so that they can be read back.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Screen
    {
        /// <summary>
        /// Fixed at 1920 by 1080, so Camera.aspect is always 16:9 here; Unity reports the real
        /// window size.
        /// </summary>
        public static int width = 1920;
        public static int height = 1080;
    }

    /// <summary>An orthographic camera: the view is 2 * orthographicSize high and aspect times as wide.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public float aspect { get { return (float)Screen.width / Screen.height; } }

        public static Camera main
        {
            get
            {
                return EngineHost.scene.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
                    .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
            }
        }

        public Vector3 ViewportToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - 0.5f) * 2f * orthographicSize * aspect, c.y + (p.y - 0.5f) * 2f * orthographicSize, c.z + p.z);
        }

        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) / (2f * orthographicSize * aspect) + 0.5f, (p.y - c.y) / (2f * orthographicSize) + 0.5f, p.z - c.z);
        }
    }

    public class Texture : Object { }

    public class Sprite : Object { }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;

        public Material() { }
        public Material(Material source) { name = source.name; color = source.color; mainTexture = source.mainTexture; }
    }

    public class Renderer : Component
    {
        Material current = new Material();
        bool own;

        /// <summary>Reading it gives the renderer its own copy of the material first, as in Unity.</summary>
        public Material material
        {
            get
            {
                if (!own)
                {
                    current = new Material(current);
                    own = true;
                }
                return current;
            }
            set { current = value; own = true; }
        }

        internal override Component Copy()
        {
            Renderer copy = (Renderer)base.Copy();
            copy.own = false;
            return copy;
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public Vector2 size = new Vector2(1f, 1f);
    }

    public class SkinnedMeshRenderer : Renderer
    {
        Dictionary<int, float> weights = new Dictionary<int, float>();

        public void SetBlendShapeWeight(int index, float value) { weights[index] = value; }
        public float GetBlendShapeWeight(int index) { return weights.TryGetValue(index, out float v) ? v : 0f; }

        internal override Component Copy()
        {
            SkinnedMeshRenderer copy = (SkinnedMeshRenderer)base.Copy();
            copy.weights = new Dictionary<int, float>(weights);
            return copy;
        }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, int> integers = new Dictionary<string, int>();

        public void SetInteger(string name, int value) { integers[name] = value; }
        public int GetInteger(string name) { return integers.TryGetValue(name, out int v) ? v : 0; }
        /// <summary>
        /// Does nothing here; Unity's Animator switches to the named state.
        /// </summary>
        public void Play(string stateName, int layer, float normalizedTime) { }

        internal override Component Copy()
        {
            Animator copy = (Animator)base.Copy();
            copy.integers = new Dictionary<string, int>(integers);
            return copy;
        }
    }
}
