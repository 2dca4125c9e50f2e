// Stand-in for Unity's audio: AudioClip holds real samples; AudioSource holds its settings and tracks playing time (no sound output).
using System;

namespace UnityEngine
{
    public enum AudioRolloffMode { Logarithmic, Linear, Custom }

    public sealed class AudioClip : Object
    {
        float[] data = new float[0];
        public int samples { get; private set; }
        public int channels { get; private set; }
        public int frequency { get; private set; }
        public float length => frequency > 0 ? (float)samples / frequency : 0f;

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            if (lengthSamples < 0 || channels < 1 || frequency < 1) throw new ArgumentException("AudioClip.Create: bad length, channels or frequency");
            return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, data = new float[lengthSamples * channels] };
        }

        // Reads data.Length interleaved values from sample offsetSamples on, wrapping round the clip's end as Unity does.
        public bool GetData(float[] data, int offsetSamples)
        {
            if (data == null || this.data.Length == 0 || offsetSamples < 0) return false;
            int n = this.data.Length, at = (int)((long)offsetSamples * channels % n);
            for (int i = 0; i < data.Length; i++) data[i] = this.data[(at + i) % n];
            return true;
        }

        public bool SetData(float[] data, int offsetSamples)
        {
            if (data == null || this.data.Length == 0 || offsetSamples < 0) return false;
            int n = this.data.Length, at = (int)((long)offsetSamples * channels % n);
            for (int i = 0; i < data.Length; i++) this.data[(at + i) % n] = data[i];
            return true;
        }
    }

    public class AudioBehaviour : Behaviour { }

    public sealed class AudioSource : AudioBehaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public float minDistance { get; set; } = 1f;
        public float maxDistance { get; set; } = 500f;
        public float spatialBlend { get; set; }
        public float spread { get; set; }
        public AudioRolloffMode rolloffMode { get; set; } = AudioRolloffMode.Logarithmic;
        bool playing;
        /// <summary>
        /// isPlaying compares the Time.time elapsed since Play with clip.length and ignores pitch.
        /// In Unity, pitch makes the clip play faster or slower, so it ends sooner or later.
        /// </summary>
        float startTime;

        // Playing from Play() until Stop(), or until the clip's length has passed unless it loops.
        public bool isPlaying => playing && clip != null && (loop || Time.time - startTime < clip.length);

        public void Play()
        {
            // A disabled source or an inactive object makes Play return silently here. Unity also
            // refuses to play, but it logs a warning.
            if (!enabled || !gameObject.activeInHierarchy) return;
            playing = true;
            startTime = Time.time;
        }

        public void Stop() { playing = false; }
    }
}
