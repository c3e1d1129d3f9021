using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using GalleNia.Tools;
using GalleNia.Properties;
using System.Globalization;

namespace GalleNia.Exportation
{
	/// <summary>
	/// Class to convert a movie into images
	/// </summary>
	internal class MovieToPictures
	{
		
		private string _inFilename;
		private string _outFilenameImage;
		private string _startupPath;
		private int _duration;
		private int _percent;
		private Process _processImages;
		private float _fps = 60f;
		private bool _audio;
		private int _w, _h;
		private int _length; // movie length in ms
		private int _fx; // filter effect
		private int _currentImage;// number of the current image (used when applying filter)
		private bool _error;

		static int TEXTURE_MAXSIZE= 1024;
		static string FFMPEG = "/ffmpeg.exe";
		static string TMPDIR="/tmp_exp/";
		/// <summary>
		/// Creates the shared frame folder once. The same Process object is reused by every
		/// StartConversion call, so its redirection settings are set only here.
		/// </summary>
		public MovieToPictures()
		{
			_duration = 0;
			_startupPath = GeneralTool.GetTmpPath();
			if (!Directory.Exists(_startupPath + TMPDIR))		
				Directory.CreateDirectory(_startupPath+TMPDIR);

			// process to run to convert the movie into pictures
			_processImages = new Process();
			_processImages.StartInfo.UseShellExecute = false;
			_processImages.StartInfo.RedirectStandardOutput = true;
			_processImages.StartInfo.RedirectStandardError = true;
			// Progress is read from standard error, which has to be drained while ffmpeg runs or
			// the encoder can stall on a full pipe.
			_processImages.StartInfo.RedirectStandardInput = true;
			_processImages.StartInfo.CreateNoWindow = true;
		}

		~MovieToPictures()
		{
			_processImages.Close();
		}
		public bool ConvertError {
			get{return _error;}
		}
		public bool HasAudio
		{
			get{return _audio;}
		}
		public int Length
		{
			get{return _length;}
			set{_length=value;}
		}
		public int TotalLength
		{
			get{return _duration;}
		}
		public float Fps
		{	
			get{return _fps;}
			set{_fps=value;}
		}
		public string InFilename
		{
			get {return _inFilename;}
			set 
			{
				_inFilename = value;
				ComputeOutName();
			}
		}
		
		/// <summary>
		/// Set the filter number to use
		/// </summary>
		public int Filter
		{
			set{_fx=value;}
		}
		
		/// <summary>
		/// Compute the out name: change the extension and put it in the temp directory
		/// </summary>
		private void ComputeOutName()
		{
			// Example: "C:\clips\intro.avi" gives "<tmp>/tmp_exp/intro_%d.png". ffmpeg fills %d
			// with the frame number, and ApplyFilter rebuilds the same name for each frame. A
			// backslash wins over a slash, and a dot or separator at index 0 is left in place.
			string basename;
			basename = _inFilename;

			// remove extension
			int n = _inFilename.LastIndexOf('.');
			if (n > 0)
				basename = basename.Substring(0,n);
			
			// remove path and take the filename			
			int i = basename.LastIndexOf('\\');
			int j = basename.LastIndexOf('/');
			if (i < 0)
				i = j;
				
			if (i > 0)
				basename = basename.Substring(i+1);
				
			_outFilenameImage = _startupPath+TMPDIR+basename+"_%d.png";
		}		

		/// <summary>
		/// ffmpeg run with only an input prints the stream summary to standard error. Audio,
		/// duration and size are all parsed from that text.
		/// </summary>
		public void Analyze()
		{
			_error = false;
		
			Process process = new Process();
			process.StartInfo.UseShellExecute = false;
			process.StartInfo.RedirectStandardOutput = true;
			process.StartInfo.RedirectStandardError = true;
			process.StartInfo.Arguments = " -i \"" + _inFilename +"\"" ;
			process.StartInfo.FileName = GeneralTool.GetAppDir() + FFMPEG;
			process.StartInfo.CreateNoWindow = true;

			process.Start();
			// dummy read, can be usefull if parsing of the command return is
			// done before the process ends
			string line=process.StandardError.ReadToEnd();
			process.StandardOutput.ReadToEnd();

			process.WaitForExit();
			process.Close();
			
			GetAudio(line);
			GetDuration(line);			
			GetVideoSize(line);
		}
		private void GetAudio(string error)
		{
			int n = error.IndexOf("Audio:");
			if (n<0)
				_audio = false;
			else
				_audio=true;
		}
		/// <summary>
		/// Takes the third comma field after "Video:". Example: "Video: h264, yuv420p, 1280x720
		/// [SAR 1:1 DAR 16:9], 25 fps" yields 1280 and 720. Any missing piece leaves 0x0, which
		/// StartConversion treats as an unknown size. A non-numeric field makes int.Parse throw.
		/// </summary>
		private void GetVideoSize(string error)
		{
			int n = error.IndexOf("Video:");
			if (n<0)
			{
				_w = 0;
				_h=0;
				return;
			}
			error=error.Substring(n);

			n = error.IndexOf(',');
			if (n <0)
			{
				_w = 0;
				_h=0;
				return;
			}
			error=error.Substring(n+1);
			n = error.IndexOf(',');
			if (n<0)
			{
				_w = 0;
				_h=0;
				return;
			}
			error=error.Substring(n+1);

			n = error.IndexOf(',');
			if (n<0)
			{
				_w = 0;
				_h=0;
				return;
			}
			error=error.Substring(0,n).Trim();
			
			n = error.IndexOf('x');
			if (n<0)
			{
				_w = 0;
				_h=0;
				return;
			}
			_w = int.Parse(error.Substring(0,n).Trim());
			
			int m = error.Length;
			if (m<0)
			{
				_w = 0;
				_h=0;
				return;
			}
			int i = error.IndexOf('[');
			if (i != -1)
				_h = int.Parse(error.Substring(n+1,i-n-1).Trim());
			else
				_h = int.Parse(error.Substring(n+1,m-n-1).Trim());
		}
		/// <summary>
		/// Duration is in whole seconds with the fraction dropped: "Duration: 00:01:23.45," gives
		/// 83. A value without ':', such as "N/A", gives 0, meaning unknown.
		/// </summary>
		private void GetDuration(string error)
		{
			// take only the line "  Duration: 00:...."
			int n = error.IndexOf("Duration:");
			if (n<0)
			{
				_duration = 0;
				return;
			}
			string duration;
			duration = error.Substring(n+9);

			n = duration.IndexOf(',');
			if (n <0)
			{
				_duration = 0;
				return;
			}
			duration = duration.Substring(0,n).Trim();

			// take hour
			n = duration.IndexOf(':');
			if (n <0)
			{
				_duration = 0;
				return;
			}
			int h =  int.Parse(duration.Substring(0,n));
			duration = duration.Substring(n+1);
			// take minute
			n = duration.IndexOf(':');
			if (n <0)
			{
				_duration = 0;
				return;
			}
			int m = int.Parse(duration.Substring(0,n));
			duration = duration.Substring(n+1);

			// take second
			n = duration.IndexOf('.');
			if (n <0)
			{
				_duration = 0;
				return;
			}
			int s = int.Parse(duration.Substring(0,n));

			_duration = h*3600+m*60+s; 
		}
		
		public void StartConversion()
		{
			_error = false;
			_percent = 0;
			// ffmpeg numbers image sequences from 1, so ApplyFilter starts its frame counter
			// there.
			_currentImage = 1;
			
			// With an unknown size, frames are extracted at the source size with no length limit.
			if (_w == 0 || _h == 0)
			{
				// The invariant culture keeps a dot in the frame rate whatever the system locale.
				// -y lets leftover frames with the same names be overwritten.
				_processImages.StartInfo.Arguments = " -i \"" + _inFilename +"\" -y -r "+ _fps.ToString(CultureInfo.InvariantCulture)+" \""+_outFilenameImage+"\"";
			}
			else
			{
				int w = _w;
				int h = _h;
				
				// verify the bitmap is less than the maximum size accepted
				// by the texture manager
				if (w>TEXTURE_MAXSIZE || h>TEXTURE_MAXSIZE)
				{
					// calculate the ratio
					float ratio = (float)h/(float)w;
					
					// The longer side becomes TEXTURE_MAXSIZE and the aspect is kept: 1920x1080
					// gives a ratio of 0.5625 and 1024x576.
					if (w>h)
					{
						w = TEXTURE_MAXSIZE;
						h = (int)(TEXTURE_MAXSIZE*ratio);
					}
					else
					{
						h = TEXTURE_MAXSIZE;
						w = (int)(TEXTURE_MAXSIZE/ratio);						
					}
					
				}

				string durstr = string.Empty;
				// limiter a la duree de la video si cette dernière est
				// plus courte
				// look if the maximum length has been set
				int slength = (_length/1000)+1;
				if (_length>0 && slength<_duration)
				{
					durstr = " -t ";
					durstr += slength;
				}

				_processImages.StartInfo.Arguments = " -i \"" + _inFilename +"\" -y "+durstr+" -s " +w.ToString()+"x"+h.ToString()+" -r "+ _fps.ToString(CultureInfo.InvariantCulture) +" \""+_outFilenameImage+"\"";
			}

			_processImages.StartInfo.FileName = GeneralTool.GetAppDir() + FFMPEG;
			Log.Write("MovieToPictures Arguments: "+_processImages.StartInfo.Arguments);
			Log.Write("MovieToPictures Filename: "+_processImages.StartInfo.FileName);
			Log.Write("MovieToPictures Conversion has started! ");
			_processImages.Start();
	
		}
		
		/// <summary>
		/// Stop the video conversion
		/// </summary>
		public void StopConversion()
		{
			// Kill throws when the process was never started or has already exited; both cases are
			// ignored.
			try
			{
				_processImages.Kill();
				_processImages.WaitForExit();
			}
			catch (Exception)
			{
			}
		}
		
		/// <summary>
		/// Get the pourcentage
		/// </summary>
		public int GetPercentConversion()
		{
			int index;
			// ReadBlock waits until 256 characters arrive or the stream ends. Example:
			// "time=12.34" with an 83 s duration gives 14. A non-numeric time keeps the previous
			// value, and -1 means the duration is unknown.
			string outputstr = GetOutput(256);	
			
			// look for the "time="	
			index = outputstr.IndexOf("time=");
			
			// normally does not happen, but just in case...
			if (index>0)
			{		
				// look for the next '.'	(example : time=1.0)
				int p = outputstr.IndexOf('.',index+5);
			
				if (p>0)
				{
					try
					{
						int s = int.Parse(outputstr.Substring(index+5,p-(index+5)));
						if (_duration == 0)	// don't know the total length -> can't calculate the percentage
							_percent = -1;
						else
							_percent = (s*100)/_duration;
					}
					catch (Exception)
					{
					}
				}
			}
				
			return _percent;			
		}
		public string GetOutput(int size)
		{
			char[] line = new char[size];
			int nbchar;
			string outputstr;
			
			nbchar=_processImages.StandardError.ReadBlock(line,0,size);
			outputstr=new string(line,0,nbchar);
			
			if (outputstr.Contains("Unknown format is not supported as input format"))
			{
				_error = true;
				MessageBox.Show("Unsupported format.\n\nPlease convert your video","Conversion error");
			}
			return outputstr;
		}
		public bool IsConversionDone()
		{
			// HasExited is read before filtering, so once it is true every frame written before
			// exit is still handled by the loop below. While ffmpeg runs, each call filters at
			// most one frame.
			bool ret = _processImages.HasExited;
			
			// apply some filter on the image if needed
			ApplyFilter();
			if (ret)
			{
				// clear last not processed picture
				do
				{
				}
				while (ApplyFilter());
					
				
				_percent = 100;
				GetOutput(4096);	// for the log !
			}
			return ret;
		}
		
		private bool ApplyFilter() 
		{
			// Frames are handled strictly in order. The first missing or unreadable file ends this
			// pass, and the same number is retried on the next call.
			string filename = _outFilenameImage.Replace("%d", _currentImage.ToString());

			if (File.Exists(filename))
			{
				try
				{
					Bitmap orignal = GeneralTool.LoadImageFromFile(filename) as Bitmap;						
					Bitmap fxbitmap = ImageFilter.AddFilter(orignal, _fx);
					orignal.Dispose();
					File.Delete(filename);
					
					int powerW = GeneralTool.GetPowerOf2Value(fxbitmap.Size.Width);		
					int powerH = GeneralTool.GetPowerOf2Value(fxbitmap.Size.Height);		
	   
					// The filtered frame is drawn unscaled at the top-left of a canvas sized by
					// GetPowerOf2Value, and the rest stays transparent. The result replaces the
					// source file under the same name.
					Bitmap bitmap = new Bitmap(powerW,powerH, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
		
			
					Graphics graphics = Graphics.FromImage(bitmap);
					int X = 0;
					int Y = 0;

					graphics.DrawImageUnscaled(fxbitmap,X,Y);
		
					// save the power of 2 image
					bitmap.Save(filename,System.Drawing.Imaging.ImageFormat.Png);
		
					graphics.Dispose();
					bitmap.Dispose();
					fxbitmap.Dispose();		

					// The counter advances only after a successful save, so the next call looks
					// for the following frame.
					_currentImage++;
					return true;			
				}
				catch (Exception)
				{
					// probably the image has not yet been fully writed
					// exit, and try to process next time
					return false;
				}						
			}	
			return false;
		}
	}
}
