using System;
using System.Diagnostics;
using System.Text;

namespace GalleNia.Exportation
{
	/// <summary>
	/// Extracts the sound of a music or movie file into a 16-bit stereo 44.1 kHz WAV by running
	/// ffmpeg, the format clsWaveProcessor mixes.
	/// </summary>
	internal class ConvertSound
	{
		private string _inFilename;
		private string _outFilename;
		private Process _process;
		private int _percent;
		/// <summary>
		/// Everything ffmpeg printed, and the part not yet read through Log. ffmpeg's standard
		/// error is read as it arrives, so the encoder never stalls on a full pipe even when the
		/// caller only polls IsConversionDone.
		/// </summary>
		private StringBuilder _output = new StringBuilder();
		private StringBuilder _log = new StringBuilder();

		static string FFMPEG = "/ffmpeg.exe";

		public ConvertSound()
		{
			_process = new Process();
			_process.StartInfo.UseShellExecute = false;
			_process.StartInfo.RedirectStandardOutput = true;
			_process.StartInfo.RedirectStandardError = true;
			_process.StartInfo.CreateNoWindow = true;
			_process.ErrorDataReceived += OnOutput;
			_process.OutputDataReceived += OnOutput;
		}

		public string InFilename
		{
			get {return _inFilename;}
			set {_inFilename = value;}
		}

		public string OutFilename
		{
			get {return _outFilename;}
			set {_outFilename = value;}
		}

		/// <summary>
		/// What ffmpeg printed since the last read.
		/// </summary>
		public string Log
		{
			get
			{
				lock (_output)
				{
					string s = _log.ToString();
					_log.Length = 0;
					return s;
				}
			}
		}

		private void OnOutput(object sender, DataReceivedEventArgs e)
		{
			if (e.Data == null)
				return;
			lock (_output)
			{
				_output.AppendLine(e.Data);
				_log.AppendLine(e.Data);
			}
		}

		public void StartConversion()
		{
			_percent = 0;
			// -vn drops the picture of a movie; -y overwrites an earlier result.
			_process.StartInfo.Arguments = " -i \"" + _inFilename + "\" -y -vn -acodec pcm_s16le -ar 44100 -ac 2 \"" + _outFilename + "\"";
			_process.StartInfo.FileName = GeneralTool.GetAppDir() + FFMPEG;
			Tools.Log.Write("ConvertSound Arguments: " + _process.StartInfo.Arguments);
			_process.Start();
			_process.BeginErrorReadLine();
			_process.BeginOutputReadLine();
		}

		/// <summary>
		/// Progress in per cent from the last "time=" ffmpeg printed against the "Duration:" of
		/// the input, both hh:mm:ss.xx; the last value stays while either is missing.
		/// </summary>
		public int GetPercentConversion()
		{
			string output;
			lock (_output)
			{
				output = _output.ToString();
			}
			double total = ParseTime(output, output.IndexOf("Duration:"), 9);
			double done = ParseTime(output, output.LastIndexOf("time="), 5);
			if (total > 0 && done >= 0)
				_percent = Math.Min(100, (int)(done * 100 / total));
			return _percent;
		}

		/// <summary>
		/// Seconds of the hh:mm:ss.xx time found skip characters after index in s; -1 when there is
		/// none.
		/// </summary>
		internal static double ParseTime(string s, int index, int skip)
		{
			if (index < 0)
				return -1;
			string[] parts = s.Substring(index + skip).Trim().Split(' ', ',')[0].Split(':');
			double seconds = 0;
			foreach (string part in parts)
			{
				double v;
				if (!double.TryParse(part, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v))
					return -1;
				seconds = seconds * 60 + v;
			}
			return seconds;
		}

		public bool IsConversionDone()
		{
			bool ret = _process.HasExited;
			if (ret)
			{
				// The parameterless wait returns once the output readers have received everything.
				_process.WaitForExit();
				_percent = 100;
			}
			return ret;
		}
	}
}
