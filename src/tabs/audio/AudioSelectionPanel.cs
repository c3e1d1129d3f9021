/*
 * Lets the user choose one of three audio settings for a single slide: leave the audio unchanged,
 * stop the audio, or play a chosen file. Two fields hold the shared state: _file, set through
 * CurrentFile, and _music, the slide's SEMusic entry in _file.Musics. The three mode handlers
 * create, change or remove that entry. Setting CurrentSlide reads _file to find the slide's entry,
 * then runs the matching handler. Every mode handler ends in updateGUI, which copies _music back
 * into the check boxes and the filename box.
 */
using System;
using System.Drawing;
using System.IO;
using GalleNia.DataHandling;
using GalleNia.Properties;
using GalleNia.tabs.main.SlideDisplayCtrl;
using GalleNia.Tools;

namespace GalleNia.tabs.audio
{
	using SEForms = global::SEForms.Forms;

	internal class AudioSelectionPanel : SEForms.SEPanel
	{
		/// <summary>
		/// These values are stored in SEMusic.Mode. The loop check box switches an entry between
		/// PLAY and LOOP, and the stop handler sets STOP.
		/// </summary>
		private const int MODE_PLAY = 0;
		private const int MODE_LOOP = 1;
		private const int MODE_STOP = 2;

		private SEForms.SEImageButton _noChangeButton = new SEForms.SEImageButton();
		private SEForms.SEImageButton _stopAudioButton = new SEForms.SEImageButton();
		private SEForms.SEImageButton _playAudioButton = new SEForms.SEImageButton();
		private SEFile _file;
		/// <summary>
		/// This is an index into _file.Slides, not a slide ID. A value of -1 means no slide is
		/// selected.
		/// </summary>
		private int _currentSlide;

		private SEForms.SELabel _verticalLabel = new SEForms.SELabel(SEForms.SELabel.LabelType.VERTICAL);
		private SEForms.SELabel _noChangesTitle = new SEForms.SELabel(SEForms.SELabel.LabelType.ANTIALIAS);
		private SEForms.SELabel _noChangesDesc = new SEForms.SELabel();
		private SEForms.SELabel _playTitle = new SEForms.SELabel(SEForms.SELabel.LabelType.ANTIALIAS);
		private SEForms.SELabel _playDesc = new SEForms.SELabel();
		private SEForms.SELabel _stopTitle = new SEForms.SELabel(SEForms.SELabel.LabelType.ANTIALIAS);
		private SEForms.SELabel _stopAudioDesc = new SEForms.SELabel();

		private SEForms.SECheckBox _fadeout2Check = new SEForms.SECheckBox();
		private SEForms.SECheckBox _fadeinCheck = new SEForms.SECheckBox();
		private SEForms.SECheckBox _loopCheck = new SEForms.SECheckBox();

		private SEForms.SETextBox _filename = new SEForms.SETextBox();
		private SEForms.SEButton _chooseButton = new SEForms.SEButton();
		/// <summary>
		/// A null value means the current slide has no music entry, which the panel shows as the
		/// "no change" choice.
		/// </summary>
		private SEMusic _music;

		public AudioSelectionPanel()
		{
			// The panel's size at construction time sets the first label height. OnResize
			// recomputes it whenever the panel is resized.
			Size size = Size;

			_verticalLabel.Location = new Point(0,0);
			_verticalLabel.Size = new Size(70, size.Height);
			_verticalLabel.Text = Resources.musicGroupText;
			_verticalLabel.Image = Resources.sound48;
			Add(_verticalLabel);

			_noChangeButton.OnImage = Resources.audio_button_nothing_over;
			_noChangeButton.OffImage = Resources.audio_button_nothing_std;
			_noChangeButton.SelectedImage = Resources.audio_button_nothing_on;
			_noChangeButton.Location = new Point(120,30);
			_noChangeButton.Size = new Size(100,100);
			_noChangeButton.BackColor = Color.Transparent;
			_noChangeButton.CanUnSelect = false;
			Add(_noChangeButton);

			_stopAudioButton.OnImage = Resources.audio_button_noaudio_over;
			_stopAudioButton.OffImage = Resources.audio_button_noaudio_std;
			_stopAudioButton.SelectedImage = Resources.audio_button_noaudio_on;
			_stopAudioButton.Location = new Point(120,160);
			_stopAudioButton.Size = new Size(100,100);
			_stopAudioButton.BackColor = Color.Transparent;
			_stopAudioButton.CanUnSelect = false;
			Add(_stopAudioButton);

			_playAudioButton.OnImage = Resources.audio_button_audio_over;
			_playAudioButton.OffImage = Resources.audio_button_audio_std;
			_playAudioButton.SelectedImage = Resources.audio_button_audio_on;
			_playAudioButton.Location = new Point(120,290);
			_playAudioButton.Size = new Size(100,100);
			_playAudioButton.BackColor = Color.Transparent;
			_playAudioButton.CanUnSelect = false;
			Add(_playAudioButton);

			_noChangesTitle.Size = new Size(700,30);
			_noChangesTitle.Location = new Point(220,40);
			_noChangesTitle.Big = true;
			Add(_noChangesTitle);

			_stopTitle.Size = new Size(700,30);
			_stopTitle.Location = new Point(220,170);
			_stopTitle.Big = true;
			Add(_stopTitle);

			_playTitle.Size = new Size(700,30);
			_playTitle.Location = new Point(220,300);
			_playTitle.Big = true;
			Add(_playTitle);

			_noChangesDesc.Location = new Point(240,80);
			_noChangesDesc.AutoSize = true;
			Add(_noChangesDesc);

			_stopAudioDesc.Location = new Point(240,210);
			_stopAudioDesc.AutoSize = true;
			Add(_stopAudioDesc);

			_playDesc.Location = new Point(240,340);
			_playDesc.AutoSize = true;
			Add(_playDesc);

			_filename.Location = new Point(440,340);
			_filename.Size = new Size(180,20);
			_filename.ReadOnly = true;
			Add(_filename);

			_chooseButton.Location = new Point(640,340);
			Add(_chooseButton);

			_fadeinCheck.Location = new Point(280,360);
			_fadeinCheck.AutoSize = true;
			Add(_fadeinCheck);

			_fadeout2Check.Location = new Point(280,380);
			_fadeout2Check.AutoSize = true;
			Add(_fadeout2Check);

			_loopCheck.Location = new Point(280,400);
			Add(_loopCheck);

			_noChangeButton.Clicked +=new EventHandler(_noChangeButton_Click);
			_playAudioButton.Clicked +=new EventHandler(_playAudioButton_Click);
			_stopAudioButton.Clicked +=new EventHandler(_stopAudioButton_Click);
			
			_fadeinCheck.Clicked +=new EventHandler(_fadeinCheck_Click);
			_fadeout2Check.Clicked +=new EventHandler(_fadeoutCheck_Click);
			_loopCheck.Clicked +=new EventHandler(_loopCheck_Click);
			_chooseButton.Clicked +=new EventHandler(_chooseButton_Click);

			SetText();

			BackgroundImage = SESkin.BackgroundBGImage;
			BackgroundImageLayout = SEForms.SEPanel.TBackgroundImageLayout.STRETCH;

			Resize +=new EventHandler(AudioPanel_Resize);
		}

		/// <summary>
		/// This is write-only. The CurrentSlide setter reads _file, so set this property first.
		/// </summary>
		public SEFile CurrentFile
		{
			set { _file = value; }
		}

		public int CurrentSlide
		{
			set 
			{ 
				_currentSlide = value;
				// With -1, every child control is hidden and _music is left as it was.
				if(_currentSlide == -1)
				{
					for(int i=0;i<NumberControls;i++)
						GetControl(i).Visible = false;
				}
				else
				{
					for(int i=0;i<NumberControls;i++)
						GetControl(i).Visible = true;

					// The entry is looked up by the slide's ID, not by _currentSlide. This
					// replaces any entry kept from the previously shown slide.
					_music = _file.getMusic(_file.Slides[_currentSlide].ID);

					if(_music == null)
					{
						_noChangeButton.Value = true;
						// The handler is called with a null sender, so its title check never
						// fires. That is why the button's Value is set on the line above. Here
						// _music is null, so the handler has no entry to remove.
						_noChangeButton_Click(null, null);
					}
					else if(_music.Mode == MODE_STOP)
					{
						_stopAudioButton.Value = true;
						// The entry already exists, so the handler only re-applies STOP and
						// updates the controls.
						_stopAudioButton_Click(null, null);
					}
					else
					{
						_playAudioButton.Value = true;
						// The entry is in PLAY or LOOP mode. The handler changes only STOP, so
						// LOOP survives this call.
						_playAudioButton_Click(null, null);
					}
				}
			}
		}

		private void AudioPanel_Resize(object sender, EventArgs e)
		{
			OnResize();
		}

		/// <summary>
		/// The extra pixel makes the vertical label one pixel taller than the panel.
		/// </summary>
		protected virtual void OnResize()
		{
			Size size = Size;

			_verticalLabel.Location = new Point(0,0);
			_verticalLabel.Size = new Size(70, size.Height+1);
		}

		#region GUI events
		private void _chooseButton_Click(object sender, EventArgs e)
		{
			// The file can be chosen only while a music entry exists, which the play handler
			// ensures.
			if(_music != null)
			{
				SEForms.SEOpenDialog fd = new SEForms.SEOpenDialog();

				fd.SetFilter(Resources.FilterMusic);
				
				if(fd.Show())
				{
					// The working copy's name gets a time stamp in front, so two files with the
					// same name from different folders get working paths of their own.
					String filename = GeneralTool.GetTmpPath() + @"\" + MainForm.Instance().TmpPath +
						DateTime.Now.Ticks + "_" + GeneralTool.GetFilename(fd.Filename);
				
					// A failed copy keeps the slide's earlier file.
					try
					{
						GeneralTool.CopyFileOverwrite(fd.Filename, filename);
						_music.Filename = filename;
					}
					catch(IOException)
					{					
					}
				}

				// This runs even if the dialog was cancelled, so the box keeps showing the current
				// entry.
				updateGUI();
			}
		}

		private void _loopCheck_Click(object sender, EventArgs e)
		{
			if(_music != null)
			{
				// Loop is stored only as a mode. Unchecking it returns the entry to PLAY.
				if(_loopCheck.Checked)
					_music.Mode = MODE_LOOP;
				else
					_music.Mode = MODE_PLAY;
			}
		}

		private void _fadeoutCheck_Click(object sender, EventArgs e)
		{
			if(_music != null)
			{
				_music.FadeOut = _fadeout2Check.Checked;
			}
		}

		private void _fadeinCheck_Click(object sender, EventArgs e)
		{
			if(_music != null)
			{
				_music.FadeIn = _fadeinCheck.Checked;
			}
		}

		private void _stopAudioButton_Click(object sender, EventArgs e)
		{
			_noChangesDesc.Enabled = false;
			_stopAudioDesc.Enabled = true;
			_playDesc.Enabled = false;
			_filename.Enabled = false;
			_chooseButton.Enabled = false;
			_fadeinCheck.Enabled = false;
			_fadeout2Check.Enabled = false;
			_loopCheck.Enabled = false;

			_playAudioButton.Value = false;
			_noChangeButton.Value = false;

			// A click reported from the title label also marks the button, since the label holds
			// no selection itself.
			if(sender == _stopTitle)
				_stopAudioButton.Value = true;

			if(_music == null)
			{
				// The new entry gets the next free music ID and is bound to the slide by its ID.
				// It joins _file.Musics so the file holds the setting.
				_music = new SEMusic(_file.GetNextFreeMusicID());
				_music.SlideId = _file.Slides[_currentSlide].ID;
				_music.Mode = MODE_STOP;
				_music.FadeIn = false;
				_music.FadeOut = false;
				_music.Filename = String.Empty;

				_file.Musics.Add(_music);
			}
			
			// An entry coming from play mode keeps its filename and fade flags and only changes
			// mode. updateGUI then shows cleared controls even though those values remain stored.
			_music.Mode = MODE_STOP;

			updateGUI();
		}

		private void _playAudioButton_Click(object sender, EventArgs e)
		{
			_noChangesDesc.Enabled = false;
			_stopAudioDesc.Enabled = false;
			_fadeout2Check.Enabled = true;
			_playDesc.Enabled = true;
			_filename.Enabled = true;
			_chooseButton.Enabled = true;
			_fadeinCheck.Enabled = true;
			_loopCheck.Enabled = true;

			_stopAudioButton.Value = false;
			_noChangeButton.Value = false;

			if(sender == _playTitle)
				_playAudioButton.Value = true;

			if(_music == null)
			{
				_music = new SEMusic(_file.GetNextFreeMusicID());
				_music.SlideId = _file.Slides[_currentSlide].ID;
				_music.Mode = MODE_PLAY;
				_music.FadeIn = false;
				_music.FadeOut = false;
				_music.Filename = String.Empty;

				_file.Musics.Add(_music);
			}

			// Switching back from stop restores PLAY, together with the filename and fades kept on
			// the entry. An existing LOOP mode is left untouched.
			if(_music.Mode == MODE_STOP)
				_music.Mode = MODE_PLAY;

			updateGUI();
		}

		private void _noChangeButton_Click(object sender, EventArgs e)
		{
			_noChangesDesc.Enabled = true;
			_stopAudioDesc.Enabled = false;
			_fadeout2Check.Enabled = false;
			_playDesc.Enabled = false;
			_filename.Enabled = false;
			_chooseButton.Enabled = false;
			_fadeinCheck.Enabled = false;
			_loopCheck.Enabled = false;

			_stopAudioButton.Value = false;
			_playAudioButton.Value = false;


			if(sender == _noChangesTitle )
				_noChangeButton.Value = true;

			if(_music != null)
			{
				// "No change" means the slide has no music record at all, so the entry is removed
				// from the file, not just marked.
				_file.Musics.Remove(_music);
				_music = null;
			}

			updateGUI();
		}
		#endregion

		private void SetText()
		{
			_noChangesTitle.Text = Resources.Audio_noAudioChangeTitle;
			_playTitle.Text = Resources.Audio_playAudioTitle;
			_stopTitle.Text = Resources.Audio_stopAudioTitle;
			_noChangesDesc.Text = Resources.Audio_noChangeDesc;
			_playDesc.Text = Resources.Audio_playAudioDesc;
			_chooseButton.Text = Resources.Choose;
			_fadeinCheck.Text = Resources.Audio_fadein;
			_stopAudioDesc.Text = Resources.Audio_stopAudioDesc;
			_fadeout2Check.Text = Resources.Audio_fadeout;
			_loopCheck.Text = Resources.Audio_loop;
		}

		/// <summary>
		/// A null entry and a STOP entry both show cleared controls. Otherwise the check boxes
		/// mirror the entry, with loop checked only for MODE_LOOP. The filename goes through
		/// GetFilenameNoTimestamp, the counterpart of the ticks-prefixed working name built in
		/// _chooseButton_Click.
		/// </summary>
		private void updateGUI()
		{
			if(_music == null)
			{
				_fadeinCheck.Checked = false;
				_fadeout2Check.Checked = false;
				_loopCheck.Checked = false;
				_filename.Text = String.Empty;
			}
			else
			{
				if(_music.Mode == MODE_STOP)
				{
					_fadeinCheck.Checked = false;
					_fadeout2Check.Checked = false;
					_loopCheck.Checked = false;
					_filename.Text = String.Empty;
				}
				else
				{		
					_fadeinCheck.Checked = _music.FadeIn;
					_fadeout2Check.Checked = _music.FadeOut;
					_loopCheck.Checked = (_music.Mode == MODE_LOOP);
					_filename.Text = GeneralTool.GetFilenameNoTimestamp(_music.Filename);
				}
			}
		}
	}
}
