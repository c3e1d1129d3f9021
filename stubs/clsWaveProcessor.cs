// Stand-in for clsWaveProcessor, the outside WAV-processing class that CreateMovieSound
// (src/Exportation/CreateMovieSound.cs) uses to build a movie's soundtrack. No package provides
// it; this is a small working replacement with the members CreateMovieSound calls: make a silent
// WAV, mix one WAV into another at a given time (once, looped, with fades) and change the volume
// of a WAV. It handles 16-bit PCM files; a mixed-in file with another channel count or sample
// rate is mapped onto the destination's.
using System;
using System.IO;

namespace GalleNia.Exportation
{
	/// <summary>
	/// 16-bit PCM WAV files changed in place.
	/// </summary>
	public class clsWaveProcessor
	{
		private const int SAMPLE_RATE = 44100;
		private const int CHANNELS = 2;
		private const int FADE_MS = 2000;

		/// <summary>
		/// The format and samples of a WAV file.
		/// </summary>
		private class Wave
		{
			public int channels;
			public int rate;
			public short[] samples;

			public int Frames
			{
				get { return samples.Length / channels; }
			}

			public static Wave Read(string filename)
			{
				using (BinaryReader r = new BinaryReader(File.OpenRead(filename)))
				{
					if (new string(r.ReadChars(4)) != "RIFF")
						throw new InvalidDataException("Not a WAV file: " + filename);
					r.ReadInt32();
					if (new string(r.ReadChars(4)) != "WAVE")
						throw new InvalidDataException("Not a WAV file: " + filename);

					Wave w = new Wave();
					int bits = 0;
					while (r.BaseStream.Position + 8 <= r.BaseStream.Length)
					{
						string id = new string(r.ReadChars(4));
						int size = r.ReadInt32();
						long next = r.BaseStream.Position + size + (size & 1);
						if (id == "fmt ")
						{
							r.ReadInt16();
							w.channels = r.ReadInt16();
							w.rate = r.ReadInt32();
							r.ReadInt32();
							r.ReadInt16();
							bits = r.ReadInt16();
						}
						else if (id == "data")
						{
							if (bits != 16)
								throw new InvalidDataException("Only 16-bit PCM is handled: " + filename);
							size = (int)Math.Min(size, r.BaseStream.Length - r.BaseStream.Position);
							w.samples = new short[size / 2];
							Buffer.BlockCopy(r.ReadBytes(w.samples.Length * 2), 0, w.samples, 0, w.samples.Length * 2);
							return w;
						}
						r.BaseStream.Position = next;
					}
					throw new InvalidDataException("No sound data in " + filename);
				}
			}

			public void Write(string filename)
			{
				using (BinaryWriter wr = new BinaryWriter(File.Create(filename)))
				{
					int dataSize = samples.Length * 2;
					wr.Write("RIFF".ToCharArray());
					wr.Write(36 + dataSize);
					wr.Write("WAVEfmt ".ToCharArray());
					wr.Write(16);
					wr.Write((short)1);
					wr.Write((short)channels);
					wr.Write(rate);
					wr.Write(rate * channels * 2);
					wr.Write((short)(channels * 2));
					wr.Write((short)16);
					wr.Write("data".ToCharArray());
					wr.Write(dataSize);
					byte[] bytes = new byte[dataSize];
					Buffer.BlockCopy(samples, 0, bytes, 0, dataSize);
					wr.Write(bytes);
				}
			}
		}

		public clsWaveProcessor()
		{
		}

		/// <summary>
		/// Writes a silent 16-bit stereo 44.1 kHz WAV lasting ms milliseconds.
		/// </summary>
		public static void CreateEmptyWav(string filename, int ms)
		{
			Wave w = new Wave();
			w.channels = CHANNELS;
			w.rate = SAMPLE_RATE;
			w.samples = new short[(long)Math.Max(ms, 0) * SAMPLE_RATE / 1000 * CHANNELS];
			w.Write(filename);
		}

		/// <summary>
		/// Raises (up) or lowers the volume of the file by percent per cent: lowering by 75 keeps
		/// a quarter of the level.
		/// </summary>
		public static void ChangeVolume(string filename, bool up, short percent)
		{
			Wave w = Wave.Read(filename);
			float factor = up ? 1f + percent / 100f : Math.Max(0f, 1f - percent / 100f);
			for (int i = 0; i < w.samples.Length; i++)
				w.samples[i] = Clip(w.samples[i] * factor);
			w.Write(filename);
		}

		/// <summary>
		/// Adds the sound of source to dest from delay ms on, for at most duration ms and no longer
		/// than source lasts.
		/// </summary>
		public void WaveMix(string dest, string source, int delay, int duration)
		{
			WaveMixEx(dest, source, delay, duration, false, false, false);
		}

		/// <summary>
		/// Adds the sound of source to dest from delay ms on, for duration ms: a looped source is
		/// repeated to fill the time, otherwise it stops at its end. The fades ramp the source's
		/// level up over its first and down over its last FADE_MS ms. dest keeps its length.
		/// </summary>
		public void WaveMixEx(string dest, string source, int delay, int duration, bool loop, bool fadeIn, bool fadeOut)
		{
			Wave d = Wave.Read(dest);
			Wave s = Wave.Read(source);
			long srcFrames = s.Frames * (long)d.rate / s.rate;
			if (srcFrames == 0 || duration <= 0)
				return;

			long start = (long)Math.Max(delay, 0) * d.rate / 1000;
			long count = (long)duration * d.rate / 1000;
			if (!loop)
				count = Math.Min(count, srcFrames);
			count = Math.Min(count, d.Frames - start);
			long fade = (long)FADE_MS * d.rate / 1000;

			for (long f = 0; f < count; f++)
			{
				float level = 1f;
				if (fadeIn && f < fade)
					level = (float)f / fade;
				if (fadeOut && count - f < fade)
					level = Math.Min(level, (float)(count - f) / fade);

				long sf = (f % srcFrames) * s.rate / d.rate;
				for (int c = 0; c < d.channels; c++)
				{
					long di = (start + f) * d.channels + c;
					short v = s.samples[sf * s.channels + Math.Min(c, s.channels - 1)];
					d.samples[di] = Clip(d.samples[di] + v * level);
				}
			}
			d.Write(dest);
		}

		private static short Clip(float v)
		{
			return (short)Math.Max(short.MinValue, Math.Min(short.MaxValue, v));
		}
	}
}
