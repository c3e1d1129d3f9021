/*
 * Fixed catalogue of movie export presets, built on first request into a static shared list. Each
 * preset stores its format and codec as name strings and exposes them as positions within the
 * MovieFormats, VideoCodecs and AudioCodecs lists. A getter turns the stored name into its
 * position and a setter turns a position back into a name, so presets and those lists must stay in
 * agreement.
 */
using System.Collections.Generic;


namespace GalleNia.Exportation
{
    class MoviePresets
    {
        private int _fps;
        private int _width;
        private int _height;

        private int _vbitRate;
        private int _abitRate;
        private int _soundQuality;
        private int _movieQuality;

        /// <summary>
        /// Codec and format are kept by name. The FormatName, VCodecName and ACodecName setters
        /// write the names directly, and Format, VCodec and ACodec read them back as list indexes.
        /// </summary>
        private string _audioCodec;
        private string _videoCodec;
        private string _movieFormat;

        private bool _ratioConstrain;

        private string _name;

        private string _additionalCommandLine;

        /// <summary>
        /// Shared by all callers of GetPresets. Populate appends to it.
        /// </summary>
        private static List<MoviePresets> _list = new List<MoviePresets>();

        public MoviePresets()
        { }

        /// <summary>
        /// Appends thirteen presets in a fixed order. Every format name used here (avi, asf, mov,
        /// flv) appears in MovieFormats, so Format never returns -1 for these presets.
        /// </summary>
        private static void Populate()
        {
            MoviePresets myMoviePresets = new MoviePresets();
            myMoviePresets.Name = "XViD Standard";
            myMoviePresets.FormatName = "avi";
            myMoviePresets.VCodecName = "mpeg4";
            myMoviePresets.Fps = 30;
            myMoviePresets.Width = 640;
            myMoviePresets.Height = 480;
            myMoviePresets.VideoBitRate = 2000;
            myMoviePresets.ACodecName = "libmp3lame";
            myMoviePresets.SoundQuality = 44100;
            myMoviePresets.AudioBitRate = 128;
            myMoviePresets.RatioConstrain = false;
            // Only the two XViD presets set AdditionalCommandLine. For every other preset the
            // field keeps its default of null.
            myMoviePresets.AdditionalCommandLine = " -vtag XVID -aspect 4:3 -qmin 3 -qmax 5 ";

            _list.Add(myMoviePresets);

            myMoviePresets = new MoviePresets();
            myMoviePresets.Name = "XViD Widescreen";
            myMoviePresets.FormatName = "avi";
            myMoviePresets.VCodecName = "mpeg4";
            myMoviePresets.Fps = 30;
            myMoviePresets.Width = 704;
            myMoviePresets.Height = 384;
            myMoviePresets.VideoBitRate = 2000;
            myMoviePresets.ACodecName = "libmp3lame";
            myMoviePresets.SoundQuality = 44100;
            myMoviePresets.AudioBitRate = 128;
            myMoviePresets.RatioConstrain = false;
            myMoviePresets.AdditionalCommandLine = " -vtag XVID -aspect 16:9 -qmin 3 -qmax 5 ";

            _list.Add(myMoviePresets);

            // The three WMV presets share codecs and sampling rate, and they step down in frame
            // rate, size, video bit rate and audio bit rate from high to low.
            myMoviePresets = new MoviePresets();
            myMoviePresets.Name = "WMV High Quality";
            myMoviePresets.FormatName = "asf";
            myMoviePresets.VCodecName = "wmv2";
            myMoviePresets.Fps = 30;
            myMoviePresets.Width = 1280;
            myMoviePresets.Height = 960;
            myMoviePresets.VideoBitRate = 10000;
            myMoviePresets.ACodecName = "wmav2";
            myMoviePresets.SoundQuality = 44100;
            myMoviePresets.AudioBitRate = 256;
            myMoviePresets.RatioConstrain = true;

            _list.Add(myMoviePresets);

            myMoviePresets = new MoviePresets();
            myMoviePresets.Name = "WMV Medium Quality";
            myMoviePresets.FormatName = "asf";
            myMoviePresets.VCodecName = "wmv2";
            myMoviePresets.Fps = 25;
            myMoviePresets.Width = 720;
            myMoviePresets.Height = 540;
            myMoviePresets.VideoBitRate = 3000;
            myMoviePresets.ACodecName = "wmav2";
            myMoviePresets.SoundQuality = 44100;
            myMoviePresets.AudioBitRate = 128;
            myMoviePresets.RatioConstrain = true;

            _list.Add(myMoviePresets);

            myMoviePresets = new MoviePresets();
            myMoviePresets.Name = "WMV Low Quality";
            myMoviePresets.FormatName = "asf";
            myMoviePresets.VCodecName = "wmv2";
            myMoviePresets.Fps = 15;
            myMoviePresets.Width = 360;
            myMoviePresets.Height = 270;
            myMoviePresets.VideoBitRate = 500;
            myMoviePresets.ACodecName = "wmav2";
            myMoviePresets.SoundQuality = 44100;
            myMoviePresets.AudioBitRate = 64;
            myMoviePresets.RatioConstrain = true;

            _list.Add(myMoviePresets);

            // The NTSC and PAL presets differ only in frame rate (30 vs 25) and height (480 vs
            // 576).
            myMoviePresets = new MoviePresets();
            myMoviePresets.Name = "Standard NTSC";
            myMoviePresets.FormatName = "asf";
            myMoviePresets.VCodecName = "wmv2";
            myMoviePresets.Fps = 30;
            myMoviePresets.Width = 720;
            myMoviePresets.Height = 480;
            myMoviePresets.VideoBitRate = 6000;
            myMoviePresets.ACodecName = "wmav2";
            myMoviePresets.SoundQuality = 44100;
            myMoviePresets.AudioBitRate = 256;
            myMoviePresets.RatioConstrain = false;

            _list.Add(myMoviePresets);

            myMoviePresets = new MoviePresets();
            myMoviePresets.Name = "Standard PAL";
            myMoviePresets.FormatName = "asf";
            myMoviePresets.VCodecName = "wmv2";
            myMoviePresets.Fps = 25;
            myMoviePresets.Width = 720;
            myMoviePresets.Height = 576;
            myMoviePresets.VideoBitRate = 6000;
            myMoviePresets.ACodecName = "wmav2";
            myMoviePresets.SoundQuality = 44100;
            myMoviePresets.AudioBitRate = 256;
            myMoviePresets.RatioConstrain = false;

            _list.Add(myMoviePresets);

            // The three HD presets are the only ones that set MovieQuality, to 1. All other
            // presets leave it at 0.
            myMoviePresets = new MoviePresets();
            myMoviePresets.Name = "HD 480p";
            myMoviePresets.FormatName = "mov";
            myMoviePresets.VCodecName = "libx264";
            myMoviePresets.Fps = 25;
            myMoviePresets.Width = 852;
            myMoviePresets.Height = 480;
            myMoviePresets.VideoBitRate = 4000;
            myMoviePresets.MovieQuality = 1;
            myMoviePresets.ACodecName = "libmp3lame";
            myMoviePresets.SoundQuality = 48000;
            myMoviePresets.AudioBitRate = 448;
            myMoviePresets.RatioConstrain = false;

            _list.Add(myMoviePresets);

            myMoviePresets = new MoviePresets();
            myMoviePresets.Name = "HD 720p";
            myMoviePresets.FormatName = "mov";
            myMoviePresets.VCodecName = "libx264";
            myMoviePresets.Fps = 25;
            myMoviePresets.Width = 1280;
            myMoviePresets.Height = 720;
            myMoviePresets.VideoBitRate = 6000;
            myMoviePresets.MovieQuality = 1;
            myMoviePresets.ACodecName = "libmp3lame";
            myMoviePresets.SoundQuality = 48000;
            myMoviePresets.AudioBitRate = 448;
            myMoviePresets.RatioConstrain = false;

            _list.Add(myMoviePresets);

            myMoviePresets = new MoviePresets();
            myMoviePresets.Name = "HD 1080p";
            myMoviePresets.FormatName = "mov";
            myMoviePresets.VCodecName = "libx264";
            myMoviePresets.Fps = 25;
            myMoviePresets.Width = 1920;
            myMoviePresets.Height = 1080;
            myMoviePresets.VideoBitRate = 10000;
            myMoviePresets.MovieQuality = 1;
            myMoviePresets.ACodecName = "libmp3lame";
            myMoviePresets.SoundQuality = 48000;
            myMoviePresets.AudioBitRate = 448;
            myMoviePresets.RatioConstrain = false;

            _list.Add(myMoviePresets);

            // This preset has the largest video bit rate in the list, 100000, ten times that of HD
            // 1080p.
            myMoviePresets = new MoviePresets();
            myMoviePresets.Name = "Lossless Movie";
            myMoviePresets.FormatName = "avi";
            myMoviePresets.VCodecName = "v210";
            myMoviePresets.Fps = 30;
            myMoviePresets.Width = 720;
            myMoviePresets.Height = 540;
            myMoviePresets.VideoBitRate = 100000;
            myMoviePresets.ACodecName = "pcm_s16le";
            myMoviePresets.SoundQuality = 48000;
            myMoviePresets.AudioBitRate = 512;
            myMoviePresets.RatioConstrain = true;

            _list.Add(myMoviePresets);

            myMoviePresets = new MoviePresets();
            myMoviePresets.Name = "Flash Movie High Quality";
            myMoviePresets.FormatName = "flv";
            myMoviePresets.VCodecName = "flv";
            myMoviePresets.Fps = 20;
            myMoviePresets.Width = 640;
            myMoviePresets.Height = 480;
            myMoviePresets.VideoBitRate = 1200;
            myMoviePresets.ACodecName = "libmp3lame";
            myMoviePresets.SoundQuality = 44100;
            myMoviePresets.AudioBitRate = 128;
            myMoviePresets.RatioConstrain = true;

            _list.Add(myMoviePresets);

            myMoviePresets = new MoviePresets();
            myMoviePresets.Name = "Flash Movie Low Quality";
            myMoviePresets.FormatName = "flv";
            myMoviePresets.VCodecName = "flv";
            myMoviePresets.Fps = 15;
            myMoviePresets.Width = 400;
            myMoviePresets.Height = 300;
            myMoviePresets.VideoBitRate = 500;
            myMoviePresets.ACodecName = "libmp3lame";
            myMoviePresets.SoundQuality = 44100;
            myMoviePresets.AudioBitRate = 64;
            myMoviePresets.RatioConstrain = true;

            _list.Add(myMoviePresets);
        }

        /// <summary>
        /// Builds the list on the first call only. Later calls return the same instance, so any
        /// change a caller makes to it is seen by all.
        /// </summary>
        public static List<MoviePresets> GetPresets()
        {
            if (_list.Count == 0)
            {
                Populate();
            }
            return _list;
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public bool RatioConstrain
        {
            get { return _ratioConstrain; }
            set { _ratioConstrain = value; }
        }

        public int Fps
        { get { return _fps; } set { _fps = value; } }

        public int Width
        { get { return _width; } set { _width = value; } }

        public int Height
        { get { return _height; } set { _height = value; } }

        public int VideoBitRate
        { get { return _vbitRate; } set { _vbitRate = value; } }

        public int AudioBitRate
        { get { return _abitRate; } set { _abitRate = value; } }

        public int SoundQuality
        { get { return _soundQuality; } set { _soundQuality = value; } }

        public int MovieQuality
        { get { return _movieQuality; } set { _movieQuality = value; } }

        /// <summary>
        /// Write-only. The value is stored without checking it against MovieFormats, and a name not
        /// in that list makes Format return -1.
        /// </summary>
        public string FormatName
        {
            set
            {
                _movieFormat = value;
            }
        }

        public string AdditionalCommandLine
        { get { return _additionalCommandLine; } set { _additionalCommandLine = value; } }

        public string VCodecName
        {
            set
            {
                _videoCodec = value;
            }
        }

        public string ACodecName
        {
            set
            {
                _audioCodec = value;
            }
        }

        /// <summary>
        /// A linear search by name that returns the position. For example, "mov" passes avi (0),
        /// asf (1) and flv (2) and returns 3, and a name that is absent returns -1.
        /// </summary>
        public int Format
        {
            get
            {
                List<MovieFormats> movieFormats = MovieFormats.GetFormats();

                int i = 0;

                foreach (MovieFormats mvF in movieFormats)
                {
                    if (_movieFormat == mvF.Name)
                    {
                        return i;
                    }
                    i++;
                }
                return -1;
            }
            set
            {
                // The index goes straight into the list indexer, so -1 or any value at or beyond
                // the list count throws ArgumentOutOfRangeException. A -1 from the getter cannot
                // be written back.
                _movieFormat = MovieFormats.GetFormats()[value].Name;
            }
        }

        /// <summary>
        /// Same name-to-position search as Format, here against VideoCodecs.GetCodecs(), with -1
        /// when no codec has the stored name.
        /// </summary>
        public int VCodec
        {
            get
            {
                List<VideoCodecs> videoCodecs = VideoCodecs.GetCodecs();

                int i = 0;

                foreach (VideoCodecs vc in videoCodecs)
                {
                    if (_videoCodec == vc.Name)
                    {
                        return i;
                    }
                    i++;
                }
                return -1;
            }
            set
            {
                // An out-of-range index, including -1, throws from the list indexer.
                _videoCodec = VideoCodecs.GetCodecs()[value].Name;
            }
        }

        /// <summary>
        /// Same search against AudioCodecs.GetCodecs(). The setter throws on an out-of-range index,
        /// as VCodec does.
        /// </summary>
        public int ACodec
        {
            get
            {
                List<AudioCodecs> audioCodecs = AudioCodecs.GetCodecs();

                int i = 0;

                foreach (AudioCodecs ac in audioCodecs)
                {
                    if (_audioCodec == ac.Name)
                    {
                        return i;
                    }
                    i++;
                }
                return -1;
            }
            set
            {
                _audioCodec = AudioCodecs.GetCodecs()[value].Name;
            }
        }
    }
}
