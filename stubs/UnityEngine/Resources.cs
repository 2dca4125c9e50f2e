// Stand-in for Unity's Resources and TextAsset: reads <build folder>/Resources/<path>.txt as TextAsset and .wav (PCM) as AudioClip.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public TextAsset() : this("") { }
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
        public override string ToString() => text;
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        /// <summary>
        /// Load(path) with no type gives null in this stub for any file other than a .txt or .wav,
        /// unlike Unity, which loads the asset whatever its type.
        /// </summary>
        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        /// <summary>
        /// In this stub every call creates a new empty instance that holds only a name taken from
        /// the file part of the path, unlike Unity, which returns the built-in asset itself.
        /// </summary>
        public static T GetBuiltinResource<T>(string path) where T : Object
        {
            var o = (T)Activator.CreateInstance(typeof(T), true);
            o.name = Path.GetFileNameWithoutExtension(path);
            return o;
        }
        internal static void ClearCache() { lock (cache) cache.Clear(); }

        static Object Load(string path, Type type)
        {
            lock (cache)
            {
                if (cache.TryGetValue(path, out var hit) && hit && type.IsInstanceOfType(hit)) return hit;
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path), name = Path.GetFileName(path);
                Object o = null;
                if (File.Exists(file + ".txt")) o = new TextAsset(File.ReadAllText(file + ".txt")) { name = name };
                else if (File.Exists(file + ".wav")) o = LoadWav(file + ".wav", name);
                else if (type != typeof(Object) && !type.IsAbstract && Directory.Exists(Path.GetDirectoryName(file))
                         && Directory.GetFiles(Path.GetDirectoryName(file), name + ".*").Length > 0)
                {
                    o = (Object)Activator.CreateInstance(type, true); // e.g. a Font from a .ttf: holds only its name
                    o.name = name;
                }
                if (o is not null) cache[path] = o;
                return o;
            }
        }

        // RIFF/WAVE, PCM 8/16 bit or float 32 bit.
        static AudioClip LoadWav(string file, string name)
        {
            var b = File.ReadAllBytes(file);
            if (b.Length < 12 || Encoding.ASCII.GetString(b, 0, 4) != "RIFF" || Encoding.ASCII.GetString(b, 8, 4) != "WAVE") return null;
            int channels = 1, rate = 44100, bits = 16, pos = 12;
            float[] data = null;
            while (pos + 8 <= b.Length)
            {
                string id = Encoding.ASCII.GetString(b, pos, 4);
                int len = Math.Min(BitConverter.ToInt32(b, pos + 4), b.Length - pos - 8), body = pos + 8;
                if (id == "fmt ") { channels = BitConverter.ToInt16(b, body + 2); rate = BitConverter.ToInt32(b, body + 4); bits = BitConverter.ToInt16(b, body + 14); }
                else if (id == "data")
                {
                    int bps = Math.Max(1, bits / 8), n = len / bps / channels * channels;
                    data = new float[n];
                    for (int i = 0; i < n; i++)
                        data[i] = bits == 16 ? BitConverter.ToInt16(b, body + 2 * i) / 32768f
                                : bits == 8 ? (b[body + i] - 128) / 128f
                                : BitConverter.ToSingle(b, body + 4 * i);
                }
                pos = body + len + (len & 1);
            }
            if (data == null || channels < 1) return null;
            var clip = AudioClip.Create(name, data.Length / channels, channels, rate, false);
            clip.SetData(data, 0);
            return clip;
        }
    }
}
