// Plain stand-in of the Unity engine's textures, sprites, UI, animation and web fetch, not the engine:
// nothing is drawn. Texture2D keeps its pixels in BigGustave (PngBuilder holds and saves, Png.Open reads).
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using BigGustave;

namespace UnityEngine
{
    public enum TextureFormat { ARGB32 }

    public record struct Rect(float x, float y, float width, float height);

    public record struct Vector2(float x, float y);

    public record struct Color(float r, float g, float b, float a);

    public class Texture2D : Object
    {
        PngBuilder pixels;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.ARGB32, false) { }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width;
            this.height = height;
            pixels = PngBuilder.Create(width, height, true);
        }

        public int width { get; private set; }

        public int height { get; private set; }

        /// <summary>
        /// Returns true or throws on bytes that are not a PNG; Unity's returns false for data it
        /// cannot decode.
        /// </summary>
        public bool LoadImage(byte[] data)
        {
            var png = Png.Open(data);
            width = png.Width;
            height = png.Height;
            pixels = PngBuilder.FromPng(png);
            return true;
        }

        public byte[] EncodeToPNG() => pixels.Save();
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture };
    }

    public class CanvasGroup : Component
    {
        public bool blocksRaycasts = true;
    }

    public class Animator : Behaviour
    {
        public float playbackTime;

        /// <summary>
        /// Does nothing here; Unity sets the trigger parameter for the state machine.
        /// </summary>
        public void SetTrigger(string name) { }
    }

    /// <summary>Fetches http(s) and file:// addresses at once; when the fetch fails its text is empty.</summary>
    public class WWW : IDisposable
    {
        static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly byte[] bytes;

        public WWW(string url)
        {
            try { bytes = url.StartsWith("file:") ? File.ReadAllBytes(new Uri(url).LocalPath) : http.GetByteArrayAsync(url).Result; }
            catch (Exception e)
            {
                Debug.Log("WWW " + url + ": " + e.GetBaseException().Message);
                bytes = Array.Empty<byte>();
            }
        }

        public string text => Encoding.UTF8.GetString(bytes);

        public Texture2D texture
        {
            get
            {
                var loaded = new Texture2D(2, 2);
                LoadImageIntoTexture(loaded);
                return loaded;
            }
        }

        public void LoadImageIntoTexture(Texture2D texture) => texture.LoadImage(bytes);

        public void Dispose() { }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Text : Component
    {
        public string text;
    }
}
