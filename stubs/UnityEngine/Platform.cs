// Stand-in for the Unity engine: time, folders and web requests, written from the callers in src/.
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using StbImageSharp;

namespace UnityEngine {
    public static class Time {
        /// <summary>
        /// Set by Engine.Frame.
        /// </summary>
        public static float deltaTime { get; internal set; }

        public static float fixedDeltaTime { get; set; } = 0.02f;
    }

    public static class Application {
        /// <summary>
        /// The user's own writable application data folder.
        /// </summary>
        public static string persistentDataPath => Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

        public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
    }

    /// <summary>
    /// Loads a file:// URL from disk or an http(s) URL with HttpClient, in the background.
    /// </summary>
    public class WWW : IDisposable {
        private static readonly HttpClient client = new HttpClient();
        private readonly Task<byte[]> load;

        public WWW(string url) {
            load = Task.Run(() => {
                Uri uri = new Uri(url);
                return uri.IsFile ? File.ReadAllBytesAsync(uri.LocalPath) : client.GetByteArrayAsync(uri);
            });
        }

        public bool isDone => load.IsCompleted;

        /// <summary>
        /// null on success or while loading, else the failure's message.
        /// </summary>
        public string error => load.IsFaulted ? load.Exception.InnerException.Message : null;

        /// <summary>
        /// Decodes the loaded image; the texture keeps its size.
        /// </summary>
        public Texture2D texture {
            get {
                ImageResult image = ImageResult.FromMemory(load.Result, ColorComponents.RedGreenBlueAlpha);
                return new Texture2D(image.Width, image.Height);
            }
        }

        public void Dispose() {
        }
    }
}
