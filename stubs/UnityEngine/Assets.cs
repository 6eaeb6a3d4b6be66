// Stand-in for Unity's assets and render components (Resources, TextAsset, Texture, Material,
// Renderer, Camera, TextMesh, AudioSource): files are read from Resources/ beside the program;
// nothing is rendered or played, a played sound is recorded for the host.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        /// <summary>The file Resources/path.* beside the program: text as a TextAsset, an image as a Texture2D.</summary>
        public static Object Load(string path)
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? string.Empty);
            if (!Directory.Exists(dir)) return null;
            foreach (string file in Directory.GetFiles(dir, Path.GetFileName(path) + ".*"))
            {
                string ext = Path.GetExtension(file).ToLowerInvariant();
                if (ext == ".png" || ext == ".jpg") return new Texture2D { name = Path.GetFileName(path) };
                return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
            }
            return null;
        }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class Material : Object
    {
        public Texture mainTexture;
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        private Material myMaterial;

        public Material material
        {
            get { return myMaterial ?? (myMaterial = new Material()); }
            set { myMaterial = value; }
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>The stand-in camera looks straight at the screen: one world unit is one pixel.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            return position;
        }
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
            Host.sounds.Add(clip);
        }
    }
}
