// Stand-in for the Unity engine's textures, materials, shaders and audio: they hold what they are given; no renderer, no sound device.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextureFormat { ARGB32 }

    public class Texture : Object { }

    public class Texture2D : Texture
    {
        // The image file's bytes, as LoadImageIntoTexture put them.
        public byte[] data;

        public Texture2D(int width, int height, TextureFormat format, bool mipmap) { }
    }

    public class Shader : Object
    {
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        public Texture mainTexture;

        public Material(Shader shader) { name = shader.name; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        // What was played, in order.
        public List<AudioClip> played = new List<AudioClip>();

        public void PlayOneShot(AudioClip clip) => played.Add(clip);
    }
}
