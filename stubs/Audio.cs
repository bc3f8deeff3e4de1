// Stands in for the Unity engine: clips, sources that play them, and the listener's spectrum of
// what they sound, with the window and FFT of MathNet.Numerics.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using MathNet.Numerics;
using MathNet.Numerics.IntegralTransforms;

namespace UnityEngine
{
    public enum FFTWindow { BlackmanHarris }

    public class AudioClip : Object
    {
        public int samples, channels, frequency;
        float[] data;

        public float length => (float)samples / frequency;

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, data = new float[lengthSamples * channels] };
        }

        public bool SetData(float[] data, int offsetSamples)
        {
            Array.Copy(data, 0, this.data, offsetSamples * channels, Math.Min(data.Length, this.data.Length - offsetSamples * channels));
            return true;
        }

        /// <summary>The first channel at the given time from the start, 0 outside the clip.</summary>
        internal float Sample(double time)
        {
            long index = (long)Math.Floor(time * frequency);
            return index < 0 || index >= samples ? 0 : data[index * channels];
        }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop, mute;
        List<(AudioClip clip, float start)> shots = new List<(AudioClip, float)>();

        /// <summary>Plays the clip from its start for its length, beside what already sounds.</summary>
        public void PlayOneShot(AudioClip clip)
        {
            shots.RemoveAll(shot => Time.time >= shot.start + shot.clip.length);
            shots.Add((clip, Time.time));
        }

        public bool isPlaying => shots.Exists(shot => Time.time < shot.start + shot.clip.length);

        internal float Sample(double time)
        {
            return mute ? 0 : shots.Sum(shot => shot.clip.Sample(time - shot.start));
        }
    }

    public static class AudioListener
    {
        public const int outputSampleRate = 44100;

        /// <summary>
        /// The magnitude spectrum of the last 2 × numSamples samples of all that sounds, in
        /// numSamples bins from 0 to half the output rate.
        /// </summary>
        public static float[] GetSpectrumData(int numSamples, int channel, FFTWindow window)
        {
            List<AudioSource> sources = PlayerLoop.objects.SelectMany(gameObject => gameObject.components.OfType<AudioSource>()).ToList();
            double[] weights = Window.BlackmanHarris(numSamples * 2);
            Complex[] mix = new Complex[numSamples * 2];
            for (int i = 0; i < mix.Length; i++)
            {
                double time = Time.time - (double)(mix.Length - i) / outputSampleRate;
                mix[i] = weights[i] * sources.Sum(source => source.Sample(time));
            }
            Fourier.Forward(mix, FourierOptions.NoScaling);
            return mix.Take(numSamples).Select(bin => (float)(bin.Magnitude / mix.Length)).ToArray();
        }
    }
}
