// Stands in for the Unity engine: renderers, sprites, the Resources folder, the Animator and
// colliders, keeping what the scripts set so that the host can show it.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class Material
    {
        /// <summary>The "_Color" property.</summary>
        public Color color;

        public void SetColor(string name, Color value)
        {
            if (name == "_Color")
            {
                color = value;
            }
        }
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public enum SpriteMaskInteraction { None, VisibleInsideMask, VisibleOutsideMask }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
        public SpriteMaskInteraction maskInteraction;
    }

    public static class Resources
    {
        /// <summary>Gives the asset named after Resources/path.png beside the program, or null when there is none.</summary>
        public static T Load<T>(string path) where T : Object, new()
        {
            if (!File.Exists(Path.Combine(System.AppContext.BaseDirectory, "Resources", path + ".png")))
            {
                return null;
            }
            return new T { name = Path.GetFileName(path) };
        }
    }

    public class Animator : Component
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
    }

    /// <summary>A trigger collider whose box is its object's position ± localScale / 2.</summary>
    public class Collider : Component
    {
    }
}
