/*
 * Lists the video encoders offered for export. Each entry holds the ffmpeg encoder name, a
 * description for display, whether the frames are fed as PNG (lossless) rather than JPG, and
 * whether the H.264-style quality presets apply. GetCodecs fills one shared static list on its
 * first call and returns the same list afterward. PicturesToMovie indexes into this list, so the
 * order of the entries defines the codec indexes.
 */
using System.Collections.Generic;

namespace GalleNia.Exportation
{
	class VideoCodecs
	{
		private string _name;
		private string _description;
		private bool _lossless;
		private bool _quality;
		
		/// <summary>
		/// Shared by all callers and filled lazily by GetCodecs.
		/// </summary>
		static List<VideoCodecs> _formats = new List<VideoCodecs>();
		public VideoCodecs(string name, string desc)
		{
			_name = name;
			_description = desc;
			_lossless = false;
			_quality = false;
		}
		public VideoCodecs(string name, string desc, bool lossless)
		{
			_name = name;
			_description = desc;
			_lossless = lossless;
			_quality = false;
		}
		public VideoCodecs(string name, string desc, bool lossless, bool quality)
		{
			_name = name;
			_description = desc;
			_lossless = lossless;
			_quality = quality;
		}

		public bool LossLess
		{
			get{return _lossless;}
		}
		public bool Quality
		{
			get{return _quality;}
		}
		public string Name
		{
			get{return _name;}
		}
		public string Description
		{
			get{return _description;}
		}

		public static List<VideoCodecs> GetCodecs()
		{
			// The list is filled only while it is empty, so later calls reuse the same entries.
			if (_formats.Count ==0 )
			{
				_formats.Add(new VideoCodecs("flv","Flash Video (FLV)"));
				_formats.Add(new VideoCodecs("h261","H.261"));
				_formats.Add(new VideoCodecs("h263","H.263 / H.263-1996"));
				_formats.Add(new VideoCodecs("h263p","H.263+ / H.263-1998 / H.263 version 2"));
				_formats.Add(new VideoCodecs("huffyuv","Huffyuv / HuffYUV"));
				_formats.Add(new VideoCodecs("jpegls","JPEG-LS"));
				// Of the listed codecs, only this one enables the quality presets in
				// PicturesToMovie.
				_formats.Add(new VideoCodecs("libx264","H.264", false,true));
				_formats.Add(new VideoCodecs("libxvid","XviD"));
				_formats.Add(new VideoCodecs("ljpeg","Lossless JPEG"));
				_formats.Add(new VideoCodecs("mjpeg","MJPEG (Motion JPEG)"));
				_formats.Add(new VideoCodecs("mpeg1video","MPEG-1 video"));
				_formats.Add(new VideoCodecs("mpeg2video","MPEG-2 video"));
				_formats.Add(new VideoCodecs("mpeg4","MPEG-4 part 2"));
				_formats.Add(new VideoCodecs("msmpeg4","MPEG-4 part 2 Microsoft variant version 3"));
				_formats.Add(new VideoCodecs("msmpeg4v1","MPEG-4 part 2 Microsoft variant version 1"));
				_formats.Add(new VideoCodecs("msmpeg4v2","MPEG-4 part 2 Microsoft variant version 2"));
				// This name includes an extra pixel-format option, which PicturesToMovie splices
				// into the command line along with the name.
				_formats.Add(new VideoCodecs("rawvideo  -pix_fmt bgr24","raw video",true));
				_formats.Add(new VideoCodecs("v210","Uncompressed 4:2:2 10-bit",true));
				_formats.Add(new VideoCodecs("wmv1","Windows Media Video 7"));
				_formats.Add(new VideoCodecs("wmv2","Windows Media Video 8"));
			}
			return _formats;
		}
	}
}
