using System;
using System.Collections.Generic;

namespace GalleNia.DataHandling
{
	/// <summary>
	/// The music started at a slide. Mode 0 plays the file, 1 loops it and 2 stops the music
	/// carried over from earlier slides. SlideId -1 means attached to no slide.
	/// </summary>
	public class SEMusic : SEBase
	{
		private string _filename = string.Empty;
		private int _mode;
		private bool _enabled = true;
		private int _startTime;
		private int _slideId = -1;
		private bool _fadeIn;
		private bool _fadeOut;

		public SEMusic(SEMusic b) : base(b)
		{
			_filename = b._filename;
			_mode = b._mode;
			_enabled = b._enabled;
			_startTime = b._startTime;
			_slideId = b._slideId;
			_fadeIn = b._fadeIn;
			_fadeOut = b._fadeOut;
		}

		/// <summary>
		/// No file, mode 0, enabled, attached to no slide.
		/// </summary>
		public SEMusic(int id) : base(id)
		{
		}

		public SEMusic(int id, int version) : base(id, version)
		{
		}

		/// <summary>
		/// The copy in the working folder; a file that was just opened holds the bare name.
		/// </summary>
		public string Filename
		{
			get { return _filename; }
			set { _filename = value; }
		}

		/// <summary>
		/// The name after the last '/' or '\'; this is what the document stores.
		/// </summary>
		public string getFilenameWithoutPath()
		{
			int i = Math.Max(_filename.LastIndexOf('/'), _filename.LastIndexOf('\\'));
			return _filename.Substring(i + 1);
		}

		public int Mode
		{
			get { return _mode; }
			set { _mode = value; }
		}

		public bool Enabled
		{
			get { return _enabled; }
			set { _enabled = value; }
		}

		/// <summary>
		/// Offset in milliseconds into the file, for music carried over into a preview.
		/// </summary>
		public int StartTime
		{
			get { return _startTime; }
			set { _startTime = value; }
		}

		public int SlideId
		{
			get { return _slideId; }
			set { _slideId = value; }
		}

		public bool FadeIn
		{
			get { return _fadeIn; }
			set { _fadeIn = value; }
		}

		public bool FadeOut
		{
			get { return _fadeOut; }
			set { _fadeOut = value; }
		}

		/// <summary>
		/// The file in the working folder's tmp directory, where the archive puts it.
		/// </summary>
		public override List<string> GetMediaList()
		{
			List<string> l = new List<string>();
			if (_filename != string.Empty)
			{
				l.Add(GeneralTool.Slash + "tmp" + GeneralTool.Slash + getFilenameWithoutPath());
			}
			return l;
		}

		public string Dump()
		{
			string s = string.Empty;
			s += "SEMusic dump\n";
			s += "ID: " + ID + "\n";
			s += "Filename: " + _filename + "\n";
			s += "Mode: " + _mode + "\n";
			s += "Enabled: " + _enabled + "\n";
			s += "Slide ID: " + _slideId + "\n";
			s += "Fade in/out: " + _fadeIn + ", " + _fadeOut + "\n";
			return s;
		}
	}
}
