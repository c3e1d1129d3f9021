/*
 * Runs ffmpeg to encode a numbered image sequence from the temp export folder into a movie,
 * optionally adding a music track. Callers set the codec indexes, size, bitrates, fps and output
 * path through the setters, then call StartConversion, which builds the command line and starts
 * the process. After that they poll GetPercentConversion and IsConversionDone, both of which read
 * the process's stderr through GetOutput. GetOutput also appends everything it reads to a trace
 * that is shown if the process fails. StopConversion kills the process.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using GalleNia.Tools;
using GalleNia.Properties;
using System.Globalization;

namespace GalleNia.Exportation
{
	internal class PicturesToMovie
	{

		private string _outFilename;
		private string _musicFilename;
		private string _startupPath;
		private float _fps = 60f;
		/// <summary>
		/// GetPercentConversion treats this as milliseconds: with time=30 and a value of 60000, it
		/// computes 30*1000*100/60000 = 50 percent.
		/// </summary>
		private int _duration;
		private int _vbitrate;
		private int _abitrate;
		private int _width;
		private int _height;
		/// <summary>
		/// Index into VideoCodecs.GetCodecs(); the list indexer throws in StartConversion if it is
		/// out of range.
		/// </summary>
		private int _vcodec;
		private int _acodec;
		/// <summary>
		/// Passed to ffmpeg as the -ar audio sample rate, in Hz.
		/// </summary>
		private int _audioQuality=44100;
		/// <summary>
		/// Preset level 0 to 3, used only when the chosen video codec has its Quality flag set; any
		/// other value adds no presets.
		/// </summary>
		private int _quality;
		private int _percent;

		/// <summary>
		/// Inserted verbatim into the video options, right after the -s size.
		/// </summary>
		private string _additionalCommandLine = string.Empty;

		private System.Diagnostics.Process _processImages;
		
		private bool _error;
		/// <summary>
		/// Accumulates every stderr chunk read since the last StartConversion, so the error dialog
		/// can show the full trace.
		/// </summary>
		private string _output = string.Empty;

		static string FFMPEG = "/ffmpeg.exe";

		public PicturesToMovie()
		{
			_startupPath = GeneralTool.GetTmpPath();

			// process to run to convert the pictures into a movie
			_processImages = new System.Diagnostics.Process();
			_processImages.StartInfo.UseShellExecute = false;
			_processImages.StartInfo.RedirectStandardOutput = true;
			// Stderr must be redirected because GetOutput reads ffmpeg's progress and diagnostics
			// from it.
			_processImages.StartInfo.RedirectStandardError = true;
			_processImages.StartInfo.RedirectStandardInput = true;
			_processImages.StartInfo.CreateNoWindow = true;
		}

		public int AudioCodec
		{
			set{_acodec = value;}
		}
		
		public int Quality
		{
			set{_quality =value;}
		}
		public int VideoCodec
		{
			set{_vcodec = value;}
		}
		public int MovieFormat
		{
			set{}
		}
		public string Music
		{
			set{_musicFilename=value;}
		}
		public bool ConvertError
		{
			get{return _error;}
		}
		public int TotalLength
		{
			set{_duration = value;}
		}
		public int VBitRate
		{
			set{_vbitrate = value;}
		}
		public int ABitRate
		{
			set{_abitrate = value;}
		}
		public int Height
		{
			set{_height = value;}
		}
		public int Width
		{
			set{_width = value;}
		}
		public int AudioQuality
		{
			set{_audioQuality = value;}
		}
		
		public float Fps
		{	
			get{return _fps;}
			set{_fps=value;}
		}
		public string OutFilename
		{
			get {return _outFilename;}
			set
			{ 
				_outFilename = value;
			}
		}
		
		public string AdditionalCommandLine
		{
			get{return _additionalCommandLine;}
			set{_additionalCommandLine = value;}
		}
		
		~PicturesToMovie()
		{
			_processImages.Close();
		}
		
		public void StartConversion()
		{
			_error = false;
			_percent = 0;
			_output = string.Empty; // clear trace
			
			string music=string.Empty;
			string soundOption=string.Empty;
			// if sound needed
			if (_musicFilename!=null)
			{
				// The music file becomes ffmpeg's second input, so the -map options take the first
				// stream of the images (0:0) and the first stream of the music (1:0).
				music = " -i \"" + _musicFilename +"\" ";
				soundOption = "  -map 0:0 -map 1:0 -acodec " + AudioCodecs.GetCodecs()[_acodec].Name + " -ar "+_audioQuality +" -ab "+_abitrate+"k ";
			}

			// The codec Name is spliced in as is, so a name that carries extra options, like the
			// raw video entry, adds them to the command line.
			String videoOption = " -vcodec " + VideoCodecs.GetCodecs()[_vcodec].Name + " -s "+_width +"x"+ _height +" "+ _additionalCommandLine+" ";
			// The video bitrate is given in kbit/s through the k suffix.
			String qualityOption = " -b "+_vbitrate +"k ";
			// only codecs flagged with quality support get the quality presets
			if (VideoCodecs.GetCodecs()[_vcodec].Quality)
			{
				// The levels share a base set of options and raise the search effort step by step:
				// subq goes 5, 6, 7, 7; me_method goes hex, hex, umh, tesa; refs go 2, 4, 16;
				// trellis goes 0, 1, 2. Level 0 has no -bf and adds fastpskip.
				switch (_quality)
				{
					case 0:
						qualityOption += " -pix_fmt yuv420p ";
						qualityOption += " -coder 1 ";
						qualityOption += " -flags +loop ";
						qualityOption += " -partitions +parti8x8+parti4x4+partp8x8+partb8x8 ";
						qualityOption += " -me_method hex ";
						qualityOption += " -subq 5 ";
						qualityOption += " -me_range 16 ";
						qualityOption += " -g 250 ";
						qualityOption += " -keyint_min 25 ";
						qualityOption +=" -sc_threshold 40 ";
						qualityOption +=" -i_qfactor 0.71 ";
						qualityOption +=" -b_strategy 1 ";
						qualityOption +=" -qcomp 0.6 ";
						qualityOption +=" -qmin 10 ";
						qualityOption +=" -qmax 51 ";
						qualityOption +=" -qdiff 4 ";
						qualityOption +=" -flags2 +fastpskip ";
						qualityOption +=" -threads 0 ";
						break;
						
					case 1:
						qualityOption += " -pix_fmt yuv420p ";
						qualityOption += " -coder 1 ";
						qualityOption += " -flags +loop ";
						qualityOption += " -partitions +parti8x8+parti4x4+partp8x8+partb8x8 ";
						qualityOption += " -me_method hex ";
						qualityOption += " -subq 6 ";
						qualityOption += " -me_range 16 ";
						qualityOption += " -g 250 ";
						qualityOption += " -keyint_min 25 ";
						qualityOption +=" -sc_threshold 40 ";
						qualityOption +=" -i_qfactor 0.71 ";
						qualityOption +=" -b_strategy 1 ";
						qualityOption +=" -qcomp 0.6 ";
						qualityOption +=" -qmin 10 ";
						qualityOption +=" -qmax 51 ";
						qualityOption +=" -qdiff 4 ";
						qualityOption +=" -bf 16 ";
						qualityOption +=" -refs 2 ";
						qualityOption +=" -bidir_refine 1 ";
						qualityOption +=" -trellis 0 ";
						qualityOption +=" -threads 0 ";
						break;
					case 2:
						qualityOption += " -pix_fmt yuv420p ";
						qualityOption += " -coder 1 ";
						qualityOption += " -flags +loop ";
						qualityOption += " -partitions +parti8x8+parti4x4+partp8x8+partb8x8 ";
						qualityOption += " -me_method umh ";
						qualityOption += " -subq 7 ";
						qualityOption += " -me_range 16 ";
						qualityOption += " -g 250 ";
						qualityOption += " -keyint_min 25 ";
						qualityOption +=" -sc_threshold 40 ";
						qualityOption +=" -i_qfactor 0.71 ";
						qualityOption +=" -b_strategy 1 ";
						qualityOption +=" -qcomp 0.6 ";
						qualityOption +=" -qmin 10 ";
						qualityOption +=" -qmax 51 ";
						qualityOption +=" -qdiff 4 ";
						qualityOption +=" -bf 16 ";
						qualityOption +=" -refs 4 ";
						qualityOption +=" -bidir_refine 1 ";
						qualityOption +=" -trellis 1 ";
						qualityOption +=" -threads 0 ";
						break;
					case 3:
						qualityOption += " -pix_fmt yuv420p ";
						qualityOption += " -coder 1 ";
						qualityOption += " -flags +loop ";
						qualityOption += " -partitions +parti8x8+parti4x4+partp8x8+partp4x4+partb8x8 ";
						qualityOption += " -me_method tesa ";
						qualityOption += " -subq 7 ";
						qualityOption += " -me_range 32 ";
						qualityOption += " -g 250 ";
						qualityOption += " -keyint_min 25 ";
						qualityOption +=" -sc_threshold 40 ";
						qualityOption +=" -i_qfactor 0.71 ";
						qualityOption +=" -b_strategy 1 ";
						qualityOption +=" -qcomp 0.6 ";
						qualityOption +=" -qmin 10 ";
						qualityOption +=" -qmax 51 ";
						qualityOption +=" -qdiff 4 ";
						qualityOption +=" -bf 16 ";
						qualityOption +=" -refs 16 ";
						qualityOption +=" -bidir_refine 1 ";
						qualityOption +=" -trellis 2 ";
						qualityOption +=" -threads 0 ";
						break;
				}
			}

			
			// delete existing movie
			GeneralTool.DeleteFile(_outFilename);
			
			// Lossless codecs read PNG frames and the others read JPG frames. The %d in
			// output_%d.png is ffmpeg's frame-number pattern. The -r before -i sets the input
			// frame rate, and the second -r sets the output rate. InvariantCulture keeps a dot as
			// the decimal separator, for example 29.97.
			if (VideoCodecs.GetCodecs()[_vcodec].LossLess)
			{
				_processImages.StartInfo.Arguments = " -r " + _fps.ToString(CultureInfo.InvariantCulture) + " -i \"" + _startupPath+"/tmp_exp/output_%d.png\"" +
					music +" -y "+qualityOption+" -r " +_fps.ToString(CultureInfo.InvariantCulture) + soundOption + videoOption + 
					" \"" + _outFilename+"\"";
			}
			else
			{
				_processImages.StartInfo.Arguments = " -r " + _fps.ToString(CultureInfo.InvariantCulture) + " -i \"" + _startupPath+"/tmp_exp/output_%d.jpg\"" +
					music +" -y "+qualityOption+" -r " +_fps.ToString(CultureInfo.InvariantCulture) + soundOption + videoOption +  
					" \"" + _outFilename+"\"";
			}

			_processImages.StartInfo.FileName = GeneralTool.GetAppDir() + FFMPEG;
			Log.Write("PictureToMovie Arguments: "+_processImages.StartInfo.Arguments);
			Log.Write("PictureToMovie Filename: "+_processImages.StartInfo.FileName);
			Log.Write("PictureToMovie Conversion has started! ");

			// The same three lines are also written to the log file.
			Log.WriteInFile("PictureToMovie Arguments: "+_processImages.StartInfo.Arguments);
			Log.WriteInFile("PictureToMovie Filename: "+_processImages.StartInfo.FileName);
			Log.WriteInFile("PictureToMovie Conversion has started! ");
			_processImages.Start();
	
		}
		
		/// <summary>
		/// Stop the video conversion
		/// </summary>
		public void StopConversion()
		{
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
			// ReadBlock waits for 256 characters or the end of the stream, so each poll blocks
			// until that much stderr is available.
			string outputstr = GetOutput(256);	
			
			// look for the "time="	
			index = outputstr.IndexOf("time=");
			
			// normally does not happen, but just in case...
			if (index>0)
			{		
				// look for the next '.'	(example : time=1.0)
				int p = outputstr.IndexOf('.',index+5);
			
				// Only the whole seconds between "time=" and the next dot are parsed: "time=12.40"
				// gives 12. A "time=" at position 0 of the chunk, one split across two reads, or a
				// failed parse all leave the previous percentage in place.
				if (p>0)
				{
					try
					{
						int s = int.Parse(outputstr.Substring(index+5,p-(index+5)));
						// An unknown duration gives -1, which the clamp below turns into 0.
						if (_duration == 0)	// don't know the total length -> can't calculate the percentage
							_percent = -1;
						else
							_percent = (s*1000*100)/_duration;
					}
					catch (Exception)
					{
					}
				}
			}
			
			// value must be between 0 and 100
			if (_percent<0)
				_percent=0;
			if (_percent>100)
				_percent=100;
				
			return _percent;			
		}
		public string GetOutput(int size)
		{
			// The result is shorter than size only when the stream ends first.
			char[] line = new char[size];
			int nbchar;
			string outputstr;
			
			nbchar=_processImages.StandardError.ReadBlock(line,0,size);
			outputstr=new string(line,0,nbchar);
			
			_output += outputstr;
			
			// On ffmpeg's unknown-format message, it flags the error and tells the user right away
			// through a message box.
			if (outputstr.Contains("Unknown format is not supported as input format"))
			{
				_error = true;
				MessageBox.Show("Unsupported format.\n\nPlease convert your video","Conversion error");
			}
			Log.WriteInFile(outputstr);
			return outputstr;
		}
		public bool IsConversionDone()
		{
			// The process's exit code is read only after HasExited is true, so ExitCode is valid.
			bool ret = _processImages.HasExited;
			if (ret)
			{
			
				_percent = 100;
				// Drains up to 4096 more characters so the end of ffmpeg's output reaches the log
				// and the trace.
				GetOutput(4096);	// for the log !
			
				// A nonzero exit code marks the conversion as failed and shows a modal dialog with
				// the whole accumulated trace.
				if (_processImages.ExitCode != 0)
				{
					_error = true;
					ExceptionDlg eDlg= new ExceptionDlg("Movie Conversion Error",_output);
					eDlg.ShowModal();
				}
			}
			return ret;
		}

	}
}
