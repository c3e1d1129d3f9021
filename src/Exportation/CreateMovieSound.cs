/*
 * Builds one WAV soundtrack for the current document by creating a silent WAV as long as the whole
 * timeline and mixing audio into it in place. Create first mixes each slide-attached music track
 * over its span, up to the slide where the next music entry appears. It then adds the audio of
 * movie objects and of movie backgrounds at their slide start times. Consecutive slides whose
 * looping movie backgrounds match are merged into one span. AddSound extracts a movie's audio to a
 * shared temporary WAV and mixes it at an offset, repeating it when looping. ComputeGlobalVolume
 * picks a volume reduction used on both the music and the movie audio when both are present.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace GalleNia.Exportation
{
    /// <summary>
    /// Holds no state of its own; every member is static and reads the document through
    /// MainForm.Instance().getCurrentDoc().
    /// </summary>
    class CreateMovieSound
    {
        public CreateMovieSound()
        {
        }

        /// <summary>
        /// Create the movie sound and store it in the tmp directory. The name is soundwave_out.wav
        /// </summary>
        /// <param name="stop">If true, the operation is stopped</param>
        /// <returns>the path/filename of the wav or string.empty in case of error or stop</returns>
        public static string Create(ref bool stop)
        {
            Tools.Log.WriteInFile("CreateMovieSound.Create:: Entering");
            // Computed before any mixing because the same value scales the mixed music at the end
            // of the music branch and every movie track passed to AddSound; it is nonzero only
            // when the document has music and an analyzed movie has audio.
            short volumeDecrease = ComputeGlobalVolume();
            //decrease global volume if there is musics and movies
            bool movieSound = false;
            string webBasedMP3Link = string.Empty;
            // The output name is fixed in the temp directory, so each call rebuilds and overwrites
            // the same file.
            webBasedMP3Link = GeneralTool.GetTmpDir() + "\\soundwave_out.wav";

            int globalTime = MainForm.Instance().getCurrentDoc().getTotalTime();
            string pathMovies = GeneralTool.GetTmpPath();

            // Must run before any mixing, because WaveMixEx and WaveMix mix into this existing
            // file rather than creating it.
            clsWaveProcessor.CreateEmptyWav(webBasedMP3Link, globalTime);

            Tools.Log.WriteInFile("CreateMovieSound.Create:: blank wav created");

            if (MainForm.Instance().getCurrentDoc().Musics.Count > 0)     //there is a global music in the play list
            {
                // The music that has started but not yet been mixed; it is only mixed once its end
                // is known, that is, when a later slide carries music or the slide loop ends.
                DataHandling.SEMusic lastMusic = null;
                movieSound = true;

                // Running start time of the current slide, the sum of all earlier slide durations
                // plus their end transitions; with a 5000 slide and 1000 transition before it, the
                // second slide starts at 6000.
                int currentSlidesTime = 0;

                // Start time of the slide where lastMusic began, used as the base of its mix
                // delay.
                int lastMusicSlideOffset=0;
                foreach (DataHandling.SESlide slide in MainForm.Instance().getCurrentDoc().Slides)
                {
                    DataHandling.SEMusic theMusic = MainForm.Instance().getCurrentDoc().getMusic(slide.ID);
                    if (theMusic != null)
                    {
                        // Any music found on this slide ends the pending one at this slide's
                        // start, even a Mode 2 entry that does not itself become pending; a
                        // pending entry with an empty filename is dropped without mixing.
                        if (lastMusic != null && lastMusic.Filename!=string.Empty)
                        {
                            Tools.Log.WriteInFile("CreateMovieSound.Create:: Convert Sound " + lastMusic.Filename);

                            // The decoded WAV is written next to the source music file, with
                            // ".wav" appended to its full name.
                            ConvertSound convert1 = new ConvertSound();
                            convert1.InFilename = lastMusic.Filename;
                            convert1.OutFilename = lastMusic.Filename + ".wav";
                            convert1.StartConversion();
                            // Blocks this thread, polling every 200 ms, until the converter
                            // reports completion, since the WAV must be complete before WaveMixEx
                            // reads it.
                            while (convert1.IsConversionDone() == false)
                            {
                                Tools.Log.Write(convert1.Log);
                                System.Threading.Thread.Sleep(200);
                                convert1.GetPercentConversion();
                            }

                            clsWaveProcessor wvProc = new clsWaveProcessor();

                            // The music starts 500 after its slide's start and fills the rest of
                            // the span: started at 6000 and ended at 20000, pdelay is 6500 and the
                            // length is 13500.
                            int pdelay = lastMusicSlideOffset;
                            pdelay += 500;
                            Tools.Log.WriteInFile("CreateMovieSound.Create:: Mix ...");
                            Tools.Log.WriteInFile("CreateMovieSound.Create:: WaveMixEx "+webBasedMP3Link + " - " + convert1.OutFilename + " - " + pdelay + " - " + (currentSlidesTime - pdelay) +" - "+(lastMusic.Mode==1)+" - "+lastMusic.FadeIn+" - "+lastMusic.FadeOut);
                            // Mixes the converted music into the base WAV in place; Mode 1 is
                            // passed as a flag, along with the music's fade-in and fade-out
                            // values.
                            wvProc.WaveMixEx(webBasedMP3Link, convert1.OutFilename, pdelay, currentSlidesTime - pdelay, lastMusic.Mode == 1, lastMusic.FadeIn, lastMusic.FadeOut);
                            Tools.Log.WriteInFile("CreateMovieSound.Create:: Mixed");

                            
                            wvProc = null;
                            lastMusic = null;
                        }

                        if (theMusic.Mode != 2) //not a selected start music
                        {
                            lastMusic = theMusic;
                            lastMusicSlideOffset = currentSlidesTime;
                        }
                    }
                    // The end transition of every slide, the last one included, is added, so after
                    // the loop currentSlidesTime is the end of the full timeline.
                    currentSlidesTime += slide.Duration;
                    int idTrans = slide.EndTransitionID;
                    currentSlidesTime += MainForm.Instance().getCurrentDoc().getTransition(idTrans).Duration;
                }
                
                // The music still pending after the last slide runs to the end of the timeline,
                // using the same conversion and mix steps as inside the loop.
                if (lastMusic != null && lastMusic.Filename!=string.Empty)
                {
                    Tools.Log.WriteInFile("CreateMovieSound.Create:: Convert last sound " + lastMusic.Filename);

                    ConvertSound convert = new ConvertSound();
                    convert.InFilename = lastMusic.Filename;
                    convert.OutFilename = lastMusic.Filename + ".wav";
                    convert.StartConversion();
                    while (convert.IsConversionDone() == false)
                    {
                        Tools.Log.Write(convert.Log);
                        System.Threading.Thread.Sleep(200);
                        convert.GetPercentConversion();
                    }

                    clsWaveProcessor wvProc = new clsWaveProcessor();

                    int pdelay = lastMusicSlideOffset;
                    pdelay += 500;
                    Tools.Log.WriteInFile("CreateMovieSound.Create:: Mix ...");
                    Tools.Log.WriteInFile("CreateMovieSound.Create:: WaveMixEx " + webBasedMP3Link + " - " + convert.OutFilename + " - " + pdelay + " - " + (currentSlidesTime - pdelay) + " - " + (lastMusic.Mode == 1) + " - " + lastMusic.FadeIn + " - " + lastMusic.FadeOut);
                    wvProc.WaveMixEx(webBasedMP3Link, convert.OutFilename, pdelay, currentSlidesTime - pdelay, lastMusic.Mode == 1, lastMusic.FadeIn, lastMusic.FadeOut);
                    Tools.Log.WriteInFile("CreateMovieSound.Create:: Mixed");

                    wvProc = null;
                    lastMusic = null;
                }

                // Applied to the whole base file after all music is mixed and before movie audio
                // is added, so the movie tracks get only the reduction that AddSound applies to
                // each extracted track.
                if (volumeDecrease != 0)
                {
                    Tools.Log.WriteInFile("CreateMovieSound.Create:: Change volume " + webBasedMP3Link + " - " + volumeDecrease);
                    clsWaveProcessor.ChangeVolume(webBasedMP3Link, false, volumeDecrease);
                    Tools.Log.WriteInFile("CreateMovieSound.Create:: Volume changed...");
                }
            }
            Tools.Log.WriteInFile("CreateMovieSound.Create:: End of mix");

            Tools.Log.WriteInFile("CreateMovieSound.Create::Check movies...");
            //check object movies sound
            foreach (DataHandling.SEObject obj in MainForm.Instance().getCurrentDoc().Objects)
            {
                // Each non-empty media entry of a movie object is mixed separately; entries ending
                // in ".png" in any letter case are skipped.
                if (obj.TypeID == 1)//movie
                {
                    List<string> media = obj.GetMediaList();
                    for (int cpt = 0; cpt < media.Count; cpt++)
                    {
                        if (media[cpt] != string.Empty && !media[cpt].ToLower().EndsWith(".png"))
                        {
                            int idSlide = obj.SlideID;
                            // Absolute position is the slide's start time plus the object's own
                            // offset inside the slide.
                            int offset = MainForm.Instance().getCurrentDoc().getStartTime(idSlide);
                            offset += obj.StartOffset;
                            int duration = obj.Duration;
                            // A zero duration means the movie plays to the end of its slide: on an
                            // 8000 slide with a 2000 start offset it lasts 6000.
                            if (duration == 0)
                            {
                                DataHandling.SESlide slide = MainForm.Instance().getCurrentDoc().getSlide(idSlide);
                                duration = slide.Duration - obj.StartOffset;
                            }
                            // The cast requires every object with TypeID 1 to be an SEMovieObject;
                            // any other type throws InvalidCastException here.
                            bool loop = ((DataHandling.Objects.SEMovieObject)obj).Loop;

                            Tools.Log.WriteInFile("CreateMovieSound.Create:: AddSound " + pathMovies + media[cpt] + " - " + webBasedMP3Link + " - " + offset + " - " + duration + " - " + loop + " - " + volumeDecrease);
                            // movieSound is set only when AddSound found an audio track, so silent
                            // movies alone leave the result empty.
                            if (AddSound(pathMovies + media[cpt], webBasedMP3Link, offset, duration, loop, volumeDecrease))
                            {
                                movieSound = true;
                            }
                        }
                    }
                }
            }

            //check background movies sound

            Tools.Log.WriteInFile("CreateMovieSound.Create::Check movie backgrounds...");
			//intended to handle seamless matching
			int bk_count = 0;
            // Index of the current slide, incremented before it is used, so that
            // Slides[countSlides + 1] is the next slide.
            int countSlides = 0;
			int totalDuration = 0;
            // bk_count, totalDuration and bk_time describe the pending group of matching looping
            // backgrounds, with -1 meaning no group; they persist from slide to slide and are
            // shared by both movie background kinds.
            int bk_time=-1;
            foreach (DataHandling.SESlide slide in MainForm.Instance().getCurrentDoc().Slides)
            {
                DataHandling.SEBackground bg = MainForm.Instance().getCurrentDoc().getBackground(slide.BackgroundID);
				bool _matching_next = false;
				DataHandling.SEBackground _bg_slide_next = null;
				if(MainForm.Instance().getCurrentDoc().Slides.Count > (countSlides+1))
				{
					//there is a slide afterwards
					_bg_slide_next = MainForm.Instance().getCurrentDoc().getBackground(MainForm.Instance().getCurrentDoc().Slides[countSlides + 1].BackgroundID);
					// Backgrounds match when both TypeID and Parameters compare equal with ==; the
					// last slide has no successor, so it never matches.
					if(bg.TypeID == _bg_slide_next.TypeID && bg.Parameters == _bg_slide_next.Parameters)
					{
						_matching_next = true;
					}
				}
				countSlides++;
				
                if (bg.TypeID >= 130 && bg.TypeID < 140)//Movie
                {
                    List<string> media = bg.GetMediaList();
                    for (int cpt = 0; cpt < media.Count; cpt++)
                    {
                        if (media[cpt] != string.Empty)
                        {
                            // Only entries ending in ".wmv" or ".avi" are mixed, and this check is
                            // case-sensitive.
                            if (media[cpt].EndsWith(".wmv") || media[cpt].EndsWith(".avi"))
                            {
                                        int offset = MainForm.Instance().getCurrentDoc().getStartTime(slide.ID);
                                        int duration = slide.Duration;
                                        // One loop flag covers every media entry of this
                                        // background kind.
                                        bool loop = GalleNia.Backgrounds.BG_Movie.GetLoop(bg);

                                        string file = pathMovies + media[cpt];
                                        // Paths starting with \data\backgrounds\ are taken
                                        // relative to the application directory, those containing
                                        // \bgtemplates\ are used as they stand, and all others are
                                        // relative to the temp path; the log line below always
                                        // shows the temp-path form.
                                        if (media[cpt].ToLower().StartsWith("\\data\\backgrounds\\")==true)
                                        {
                                            file = GeneralTool.GetAppDir() + media[cpt];
                                        }
                                        else if (media[cpt].ToLower().Contains( "\\bgtemplates\\" )==true)
                                        {
                                            file = media[cpt];
                                        }
                                        else
                                        {
                                            file = pathMovies + media[cpt];
                                        }
                                        
                                        // A looping background that matches the next slide is not
                                        // mixed yet; its slide only lengthens the pending group.
                                        if(loop && _matching_next != false)
                                        {
                                            //part of a matching group
                                            bk_count++;
											totalDuration += duration;
                                            // The group's start is the start time of its first
                                            // slide.
                                            if(bk_time == -1)
                                            {
                                                bk_time = offset;
                                            }
                                        }
                                        else
                                        {
                                            // A group is mixed in one pass when it reaches a slide
                                            // that is not part of it: three 5000 slides starting
                                            // at 0 give bk_time 0 and a length of 10000 + 5000 =
                                            // 15000; transition durations between them are not
                                            // added to the length.
                                            if(bk_count>0)
                                            {
                                                Tools.Log.WriteInFile("CreateMovieSound.Create:: AddSound (seamless)" + pathMovies + media[cpt] + " - " + webBasedMP3Link + " - " + bk_time + " - " + (totalDuration+duration) + " - " + loop + " - " + volumeDecrease);
                                                if (AddSound(file, webBasedMP3Link, bk_time, totalDuration+duration, loop, volumeDecrease))
                                                {
                                                    movieSound = true;
                                                }
                                            }
                                            else
                                            {
                                                Tools.Log.WriteInFile("CreateMovieSound.Create:: AddSound " + pathMovies + media[cpt] + " - " + webBasedMP3Link + " - " + offset + " - " + duration + " - " + loop + " - " + volumeDecrease);
                                                if (AddSound(file, webBasedMP3Link, offset, duration, loop, volumeDecrease))
                                                {
                                                    movieSound = true;
                                                }
                                            }
                                            //start new matching
                                            bk_count = 0;
                                            // Resets the group so the next matching run starts
                                            // fresh.
                                            bk_time = -1;
											totalDuration = 0;
                                        }
                            }
                        }
                    }
                }
				//Movie new version
                if (bg.TypeID >= 170 && bg.TypeID < 180)//Movie
                {
                    List<string> media = bg.GetMediaList();
                    // Counts only the entries that pass the extension filter, so it indexes the
                    // per-movie loop flags and not the raw media list.
                    int idMediaMovie = 0;
                    // One loop flag per movie entry, read in the same order as the .wmv/.avi
                    // entries of the media list.
                    List<bool> loops = GalleNia.Backgrounds.BG_MovieEx.GetLoop(bg);
                    for (int cpt = 0; cpt < media.Count; cpt++)
                    {
                        if (media[cpt] != string.Empty)
                        {
                            if (media[cpt].EndsWith(".wmv") || media[cpt].EndsWith(".avi"))
                            {
                                        int offset = MainForm.Instance().getCurrentDoc().getStartTime(slide.ID);
                                        int duration = slide.Duration;
                                        // Requires loops to hold at least as many flags as there
                                        // are .wmv/.avi entries; fewer throws
                                        // ArgumentOutOfRangeException.
                                        bool loop = loops[idMediaMovie];

                                        string file = pathMovies + media[cpt];
                                        if (media[cpt].ToLower().StartsWith("\\data\\backgrounds\\")==true)
                                        {
                                            file = GeneralTool.GetAppDir() + media[cpt];
                                        }
                                        else if (media[cpt].ToLower().Contains( "\\bgtemplates\\" )==true)
                                        {
                                            file = media[cpt];
                                        }
                                        else
                                        {
                                            file = pathMovies + media[cpt];
                                        }
                                        // Same grouping rule as for the older movie backgrounds,
                                        // now with this entry's own loop flag.
                                        if(loop && _matching_next != false)
                                        {
                                            //part of a matching group
                                            bk_count++;
											totalDuration += duration;
                                            if(bk_time == -1)
                                            {
                                                bk_time = offset;
                                            }
                                        }
                                        else
                                        {
                                            if(bk_count>0)
                                            {
                                                Tools.Log.WriteInFile("CreateMovieSound.Create:: AddSound (seamless) " + pathMovies + media[cpt] + " - " + webBasedMP3Link + " - " + bk_time + " - " + (totalDuration+duration) + " - " + loop + " - " + volumeDecrease);
                                                if (AddSound(file, webBasedMP3Link, bk_time, totalDuration+duration, loop, volumeDecrease))
                                                {
                                                    movieSound = true;
                                                }
                                            }
                                            else
                                            {
                                                Tools.Log.WriteInFile("CreateMovieSound.Create:: AddSound " + pathMovies + media[cpt] + " - " + webBasedMP3Link + " - " + offset + " - " + duration + " - " + loop + " - " + volumeDecrease);
                                                if (AddSound(file, webBasedMP3Link, offset, duration, loop, volumeDecrease))
                                                {
                                                    movieSound = true;
                                                }
                                            }
                                            //start new matching
                                            bk_count = 0;
                                            bk_time = -1;
											totalDuration = 0;
                                        }
                                // Advanced only after a movie entry is handled, keeping it in step
                                // with the loop flags.
                                idMediaMovie++;
                            }
                        }
                    }
                }
            }

            Tools.Log.WriteInFile("CreateMovieSound.Create:: Leaving");

            // The silent base WAV stays on disk even when the empty string is returned.
            if (movieSound)
            {
                return webBasedMP3Link;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Compute the global volume decrease
        /// </summary>
        public static short OLD_ComputeGlobalVolume()
        {
            // Same analysis as ComputeGlobalVolume, except that the music must also have a
            // non-empty first filename, and the result is 50 instead of 75.
            string pathMovies = GeneralTool.GetTmpPath();
            bool globalMusic = false;
            bool movieSound = false;

            if (MainForm.Instance().getCurrentDoc().Musics.Count > 0 && MainForm.Instance().getCurrentDoc().Musics[0].Filename != string.Empty)
                globalMusic = true;

            //analyze the movie objects
            foreach (DataHandling.SEObject obj in MainForm.Instance().getCurrentDoc().Objects)
            {
                if (obj.TypeID == 1)//movie
                {
                    List<string> media = obj.GetMediaList();
                    for (int cpt = 0; cpt < media.Count; cpt++)
                    {
                        if (media[cpt] != string.Empty)
                        {
                            MovieToPictures mtp = new MovieToPictures();
                            mtp.InFilename = pathMovies + media[cpt];
                            mtp.Analyze();
                            if(mtp.HasAudio)
                                movieSound = true;
                        }
                    }
                }
            }

            //analyze the movie backgrounds
            foreach (DataHandling.SEBackground bg in MainForm.Instance().getCurrentDoc().Backgrounds)
            {
                if (bg.TypeID >= 130 && bg.TypeID < 140)//Movie
                {
                    List<string> media = bg.GetMediaList();
                    for (int cpt = 0; cpt < media.Count; cpt++)
                    {
                        if (media[cpt] != string.Empty)
                        {
                            if (media[cpt].EndsWith(".wmv") || media[cpt].EndsWith(".avi"))
                            {
                                //find all slides associated to this background
                                foreach (DataHandling.SESlide slide in MainForm.Instance().getCurrentDoc().Slides)
                                {
                                    if (slide.BackgroundID == bg.ID)
                                    {
                                        MovieToPictures mtp = new MovieToPictures();
                                        mtp.InFilename = pathMovies + media[cpt];
                                        mtp.Analyze();
                                        if (mtp.HasAudio)
                                            movieSound = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (globalMusic)
            {
                if (movieSound)
                {
                    return 50;
                }
            }
            return 0;
        }

        /// <summary>
        /// Compute the global volume decrease
        /// </summary>
        public static short ComputeGlobalVolume()
        {
            // Returns 75 when the document has any music entry and at least one movie object, or a
            // movie background of TypeID 130 to 139 used by some slide, has audio; otherwise 0.
            // Backgrounds of TypeID 170 to 179 are not analyzed.
            string pathMovies = GeneralTool.GetTmpPath();
            bool globalMusic = false;
            bool movieSound = false;

            if (MainForm.Instance().getCurrentDoc().Musics.Count > 0)
                globalMusic = true;

            //analyze the movie objects
            foreach (DataHandling.SEObject obj in MainForm.Instance().getCurrentDoc().Objects)
            {
                if (obj.TypeID == 1)//movie
                {
                    List<string> media = obj.GetMediaList();
                    for (int cpt = 0; cpt < media.Count; cpt++)
                    {
                        if (media[cpt] != string.Empty)
                        {
                            // Every non-empty entry is analyzed, with no early exit once audio is
                            // found; unlike Create, ".png" entries are analyzed too.
                            MovieToPictures mtp = new MovieToPictures();
                            mtp.InFilename = pathMovies + media[cpt];
                            mtp.Analyze();
                            if (mtp.HasAudio)
                                movieSound = true;
                        }
                    }
                }
            }

            //analyze the movie backgrounds
            foreach (DataHandling.SEBackground bg in MainForm.Instance().getCurrentDoc().Backgrounds)
            {
                if (bg.TypeID >= 130 && bg.TypeID < 140)//Movie
                {
                    List<string> media = bg.GetMediaList();
                    for (int cpt = 0; cpt < media.Count; cpt++)
                    {
                        if (media[cpt] != string.Empty)
                        {
                            if (media[cpt].EndsWith(".wmv") || media[cpt].EndsWith(".avi"))
                            {
                                //find all slides associated to this background
                                foreach (DataHandling.SESlide slide in MainForm.Instance().getCurrentDoc().Slides)
                                {
                                    // A background file is analyzed once for each slide that uses
                                    // it, and one with audio is enough to set movieSound.
                                    if (slide.BackgroundID == bg.ID)
                                    {
                                        MovieToPictures mtp = new MovieToPictures();
                                        mtp.InFilename = pathMovies + media[cpt];
                                        mtp.Analyze();
                                        if (mtp.HasAudio)
                                            movieSound = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (globalMusic)
            {
                if (movieSound)
                {
                    return 75;
                }
            }
            return 0;
        }

        /// <summary>
        /// Add the sound to the main wav file. Extract the sound from the movie as wav and mix it
        /// </summary>
        /// <param name="inFilename">movie file in wmv or avi</param>
        /// <param name="outFilename">the file where the sound of the movie will be mixed (with delay)</param>
        /// <param name="delay">delayed time in ms, time from where the movie sound will be stored in outWav</param>
        /// <param name="duration">the duration of the sound</param>
        /// <param name="loop">if true, the sound will be repeated till it is longer than duration</param>
        /// <param name="volumeDecrease">decrease the volume</param>
        private static bool AddSound(string inFilename, string outFilename, int delay, int duration, bool loop, short volumeDecrease)
        {
            // Analyze supplies both HasAudio and TotalLength; a movie without audio is skipped and
            // reports false.
            string pathMovies = GeneralTool.GetTmpPath();
            MovieToPictures mtp = new MovieToPictures();
            mtp.InFilename = inFilename;
            GalleNia.Tools.Log.Write("Movie: "+mtp.InFilename+" analyze... to know if there is a sound track");
            mtp.Analyze();

            bool movieSound = false;
            if (mtp.HasAudio)
            {
                movieSound = true;
                // TotalLength is scaled by 1000 into the timeline's unit before it is compared
                // with duration: 12 gives 12000.
                int maxDelay = mtp.TotalLength*1000;

                ConvertSound convert = new ConvertSound();
                convert.InFilename = inFilename;
                // Every call writes the same temp file, so calls must run one after another, each
                // finished before the next extraction.
                convert.OutFilename = pathMovies + "out_sound_movie.wav";
                convert.StartConversion();
                // Blocks until the extraction completes, polling every 200 ms.
                while (convert.IsConversionDone() == false)
                {
                    GalleNia.Tools.Log.Write(convert.Log);
                    System.Threading.Thread.Sleep(200);
                }
                // Reduces only the extracted movie track, not the base file it is mixed into.
                if (volumeDecrease != 0)
                {
                    clsWaveProcessor.ChangeVolume(convert.OutFilename, false, volumeDecrease);
                }
                clsWaveProcessor wvProc = new clsWaveProcessor();

                // A zero duration means the whole clip is used once.
                if (duration == 0)
                    duration = maxDelay;

                // A span shorter than the clip mixes only its first duration; with no loop, a
                // longer span mixes the full clip once and leaves the rest silent.
                if (duration < maxDelay)
                {
                    wvProc.WaveMix(outFilename, convert.OutFilename, delay, duration);
                }
                else if (loop == false)
                {
                    wvProc.WaveMix(outFilename, convert.OutFilename, delay, maxDelay);
                }
                else //loop
                {
                    // Copies are placed back to back and the last one is cut at the span's end:
                    // with delay 1000, duration 25000 and a 10000 clip, mixes go at 1000 (10000),
                    // 11000 (10000) and 21000 (5000).
                    int adelay = delay;
                    int adur = maxDelay;
                    while (adelay < (delay + duration))
                    {
                        int a = adur;
                        if ((adelay + adur) > (delay + duration))
                        {
                            a = (delay + duration) - adelay;
                        }
                        wvProc.WaveMix(outFilename, convert.OutFilename, adelay, a);
                        adelay += adur;
                    }
                }
            }
            // Reports whether the movie had an audio track, which Create uses to decide whether to
            // return the output path.
            return movieSound;
        }

    }
}
