// Stand-in for the Unity engine's WWW: a real HTTP GET, done by the time the coroutine that yields it resumes.
using System;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
    public class WWW
    {
        private static readonly HttpClient client = new HttpClient();
        private byte[] bytes;
        public readonly string error;

        public WWW(string url)
        {
            try
            {
                HttpResponseMessage response = client.GetAsync(url).Result;
                response.EnsureSuccessStatusCode();
                bytes = response.Content.ReadAsByteArrayAsync().Result;
            }
            catch (Exception e)
            {
                error = e.GetBaseException().Message;
            }
        }

        public string text => Encoding.UTF8.GetString(bytes);

        public void LoadImageIntoTexture(Texture2D texture) => texture.data = bytes;

        public void Dispose() => bytes = null;
    }
}
