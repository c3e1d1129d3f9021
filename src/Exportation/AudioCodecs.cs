using System.Collections.Generic;

namespace GalleNia.Exportation
{
	/// <summary>
	/// There is one entry per selectable audio codec, and Name goes straight after -acodec.
	/// PicturesToMovie and MoviePresets select by position, so inserting or reordering entries
	/// changes which codec an index means.
	/// </summary>
	class AudioCodecs
	{
		private string _name;
		private string _description;

		static List<AudioCodecs> _codecs = new List<AudioCodecs>();
		public AudioCodecs(string name, string desc)
		{
			_name = name;
			_description = desc;
		}

		public string Name
		{
			get{return _name;}
		}
		public string Description
		{
			get{return _description;}
		}

		public static List<AudioCodecs> GetCodecs()
		{
			// The static list is filled on the first call and reused afterwards.
			if (_codecs.Count == 0)
			{
				_codecs.Add(new AudioCodecs("aac","AAC (Advanced Audio Coding)"));
				_codecs.Add(new AudioCodecs("ac3","ATSC A/52A (AC-3)"));
				_codecs.Add(new AudioCodecs("flac","FLAC (Free Lossless Audio Codec)"));
				_codecs.Add(new AudioCodecs("libmp3lame","MP3 (MPEG audio layer 3)"));
				_codecs.Add(new AudioCodecs("libvorbis","Vorbis"));
				_codecs.Add(new AudioCodecs("mp2","MP2 (MPEG audio layer 2)"));
				_codecs.Add(new AudioCodecs("pcm_s16le","PCM signed 16-bit little-endian"));
				_codecs.Add(new AudioCodecs("pcm_u8","PCM unsigned 8-bit"));
				_codecs.Add(new AudioCodecs("wmav1","Windows Media Audio 1"));
				_codecs.Add(new AudioCodecs("wmav2","Windows Media Audio 2"));
			}
			return _codecs;
		}
	}
}
