using System;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using SEForms.Forms;
using GalleNia.Properties;

namespace GalleNia
{
	/// <summary>
	/// Makes the working copy of a movie the user picked: ffmpeg converts it into a .wmv of the
	/// working folder with the video codec and input bit rate of the settings (VideoCodec,
	/// VideoInputBitRate). The user chooses whether the sound is kept. ShowModal answers true once
	/// the copy is made; OutName is its full path, MovieOutWidth and MovieOutHeight its size.
	/// </summary>
	public class VideoSelectAudioForm : SEForm
	{
		static string FFMPEG = "/ffmpeg.exe";

		private string _movie;
		private string _outName;
		private int _width;
		private int _height;
		private bool _hasAudio;
		private double _duration;
		private Process _process;
		private StringBuilder _output = new StringBuilder();

		private SELabel _movieLabel;
		private SECheckBox _soundCheckBox;
		private SELabel _progressLabel;
		private SEProgressBar _progressBar;
		private SEButton _okButton;
		private SEButton _cancelButton;
		private SETimer _timer;

		public VideoSelectAudioForm(string movie) : base(420, 130, false, true, MainForm.Instance())
		{
			_movie = movie;
			InitializeComponent();
		}

		public string OutName
		{
			get { return _outName; }
		}

		public int MovieOutWidth
		{
			get { return _width; }
		}

		public int MovieOutHeight
		{
			get { return _height; }
		}

		/// <summary>
		/// True when the copy has a sound track: the movie has one and the user kept it.
		/// </summary>
		public bool HasSound
		{
			get { return _hasAudio && _soundCheckBox.Checked; }
		}

		/// <summary>
		/// ffmpeg run with only an input prints the stream summary: the sound, the picture size
		/// ("Video: wmv2, yuv420p, 320x240, ...") and the duration.
		/// </summary>
		private void Analyze()
		{
			Process p = CreateProcess(" -i \"" + _movie + "\"");
			p.Start();
			p.StandardOutput.ReadToEnd();
			string info = p.StandardError.ReadToEnd();
			p.WaitForExit();
			p.Close();

			_hasAudio = info.Contains("Audio:");
			Match m = Regex.Match(info, @"Video:.*?\b(\d{2,5})x(\d{2,5})\b");
			_width = m.Success ? int.Parse(m.Groups[1].Value) : 0;
			_height = m.Success ? int.Parse(m.Groups[2].Value) : 0;
			_duration = Exportation.ConvertSound.ParseTime(info, info.IndexOf("Duration:"), 9);
		}

		private static Process CreateProcess(string arguments)
		{
			Process p = new Process();
			p.StartInfo.UseShellExecute = false;
			p.StartInfo.RedirectStandardOutput = true;
			p.StartInfo.RedirectStandardError = true;
			p.StartInfo.CreateNoWindow = true;
			p.StartInfo.FileName = GeneralTool.GetAppDir() + FFMPEG;
			p.StartInfo.Arguments = arguments;
			return p;
		}

		private void OnOk(object sender, EventArgs e)
		{
			try
			{
				Analyze();
				string name = GeneralTool.ChangeExtension(GeneralTool.GetFilename(_movie), "wmv");
				_outName = GeneralTool.AddFullPath(GeneralTool.GetTmpFilename(DateTime.Now.Ticks + "_" + name));
				System.IO.Directory.CreateDirectory(GeneralTool.GetPath(_outName));

				string sound = HasSound ? " -acodec wmav2 " : " -an ";
				_process = CreateProcess(" -i \"" + _movie + "\" -y -vcodec " + Tools.Registry.GetString("VideoCodec", "wmv2")
					+ " -b " + Tools.Registry.GetInt("VideoInputBitRate", 5000) + "k" + sound + "\"" + _outName + "\"");
				_process.ErrorDataReceived += delegate(object s, DataReceivedEventArgs d)
				{
					lock (_output)
						_output.AppendLine(d.Data);
				};
				_process.Start();
				_process.BeginErrorReadLine();
				_process.StandardOutput.ReadToEndAsync();
			}
			catch (Exception ex)
			{
				SEMessageBox.ShowError(Resources.ErrorTitle_Banner, ex.Message, this);
				return;
			}
			_okButton.Enabled = false;
			_soundCheckBox.Enabled = false;
			_timer.Enabled = true;
		}

		/// <summary>
		/// Follows the conversion: the bar shows the last "time=" against the movie's duration.
		/// </summary>
		private void OnTick(object sender, EventArgs e)
		{
			string output;
			lock (_output)
				output = _output.ToString();
			double done = Exportation.ConvertSound.ParseTime(output, output.LastIndexOf("time="), 5);
			if (_duration > 0 && done >= 0)
				_progressBar.Value = Math.Min(100, (int)(done * 100 / _duration));

			if (_process.HasExited)
			{
				_timer.Enabled = false;
				if (_process.ExitCode == 0)
				{
					DialogClosedWithOk = true;
					Close();
				}
				else
				{
					SEMessageBox.ShowError(Resources.ErrorTitle_Banner, output, this);
					_okButton.Enabled = true;
					_soundCheckBox.Enabled = true;
				}
			}
		}

		private void OnCancel(object sender, EventArgs e)
		{
			_timer.Enabled = false;
			if (_process != null && !_process.HasExited)
				_process.Kill();
			DialogClosedWithOk = false;
			Close();
		}

		private void InitializeComponent()
		{
			Text = Resources.Movie;

			_movieLabel = new SELabel();
			_movieLabel.Location = new Point(10, 10);
			_movieLabel.Size = new Size(400, 20);
			_movieLabel.Text = GeneralTool.GetFilename(_movie);

			_soundCheckBox = new SECheckBox();
			_soundCheckBox.Location = new Point(10, 35);
			_soundCheckBox.Size = new Size(400, 20);
			_soundCheckBox.Text = Resources.MovieExportAudioGroup;
			_soundCheckBox.Checked = true;

			_progressLabel = new SELabel();
			_progressLabel.Location = new Point(10, 65);
			_progressLabel.Size = new Size(70, 20);
			_progressLabel.Text = Resources.ExportProgress;

			_progressBar = new SEProgressBar();
			_progressBar.Location = new Point(80, 62);
			_progressBar.Size = new Size(330, 20);

			_okButton = new SEButton();
			_okButton.Location = new Point(250, 97);
			_okButton.Size = new Size(75, 23);
			_okButton.Text = Resources.AdvancedButtonOK;
			_okButton.Clicked += OnOk;

			_cancelButton = new SEButton();
			_cancelButton.Location = new Point(335, 97);
			_cancelButton.Size = new Size(75, 23);
			_cancelButton.Text = Resources.AdvancedButtonCancel;
			_cancelButton.Clicked += OnCancel;

			_timer = new SETimer();
			_timer.Interval = 200;
			_timer.Tick += OnTick;

			Controls.Add(_movieLabel);
			Controls.Add(_soundCheckBox);
			Controls.Add(_progressLabel);
			Controls.Add(_progressBar);
			Controls.Add(_okButton);
			Controls.Add(_cancelButton);
		}
	}
}
