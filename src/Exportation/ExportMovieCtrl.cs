/*
 * Shows a wizard page where the user picks an export file and movie encoding settings, and writes
 * each choice into the ExportWizardBase passed to the constructor. The constructor builds the
 * controls, and SetText fills labels and combo lists from MoviePresets, MovieFormats, AudioCodecs
 * and VideoCodecs. SetValues then copies the parent's state into the controls. Picking a preset
 * copies that preset's values into the parent and locks the fields, while the last preset entry,
 * Custom, unlocks them. Event handlers push edits back to the parent, keep width and height even,
 * optionally tie them to the current document's aspect ratio, and keep the file extension in step
 * with the chosen format.
 */
using System;
using System.Collections.Generic;
using SEForms.Forms;
using GalleNia.DataHandling;

namespace GalleNia.Exportation
{
	public class ExportMovieCtrl : SEPanel
	{
		/// <summary>
		/// The wizard whose properties hold the export settings; this control reads its state from
		/// it and writes edits back to it.
		/// </summary>
		ExportWizardBase _parent;
		/// <summary>
		/// Re-entrancy guard for constrained resizing: set while one dimension handler writes the
		/// other field, so that field's handler skips its own recalculation.
		/// </summary>
		bool _heightwidthchange = false;
		const float PAL_FPS = 25;
		const float NTSC_FPS = 29.97f;
		/// <summary>
		/// The constructor hides the movie-time label and field while this is false.
		/// </summary>
		bool _showTime = false;
		private SETextBox _textBoxFilename;
		private SELabel _labelFilename;
		private SEButton _buttonFilename;
		private SEGroupBox _outputFormatGroupBox;
		private SEComboBox _comboTypeExport;
		private SELabel _labelTypeExport;
		private SENumericUpDown _heightField;
		private SELabel _heightLabel;
		private SENumericUpDown _widthField;
		private SELabel _widthLlabel;
		private SEComboBox _outputFormatComboBox;
		private SELabel _outputFormatLabel;
		private SENumericUpDown _musicQualityField;
		private SELabel _musicQualityLabel;
		private SENumericUpDown _fpsField;
		private SELabel _fpsLabel;
		private SENumericUpDown _bitRateField;
		private SELabel _bitrateLabel;
		private SECheckBox _ratioCheck;
		private SEComboBox _videoCodecCombo;
		private SELabel _videoCodecLabel;
		private SEComboBox _audioCodecCombo;
		private SELabel _audioCodecLabel;
		private SENumericUpDown _abitrateField;
		private SELabel _abitrateLabel;
		private SEGroupBox _videoGroupbox;
		private SEGroupBox _audioGroupbox;
		private SELabel _h264QualityLabel;
		private SEComboBox _h264QualityCombo;
		private SEButton _customButton;
		private SELabel _movieTimeLabel;
		private SENumericUpDown _movieTimeValue;

		/// <summary>
		/// InitializeComponent must run first because it creates the controls. SetText must fill
		/// the combos before SetValues assigns their SelectedIndex values.
		/// </summary>
		public ExportMovieCtrl(ExportWizardBase parent)
		{
			_parent = parent;
			InitializeComponent();
			if (!_showTime)
			{
				_movieTimeLabel.Visible = false;
				_movieTimeValue.Visible = false;
			}
			SetText();
			SetValues();

            BackColor = System.Drawing.Color.Transparent;
        }

		/// <summary>
		/// Adds one preset entry per MoviePresets item plus a final Custom entry, so Custom always
		/// sits at index NumberItems - 1. The format and codec combos take their lists in the same
		/// order as their source lists, and later code indexes those lists by SelectedIndex.
		/// </summary>
		private void SetText()
		{
			_labelFilename.Text = Properties.Resources.ExportNameFilename;
			_buttonFilename.Text = Properties.Resources.ExportBrowseFilename;
			_outputFormatGroupBox.Text = Properties.Resources.ExportMovieGroupTitle;
			_labelTypeExport.Text = Properties.Resources.MovieExportPresetLabel;
			List<MoviePresets> pres = MoviePresets.GetPresets();
			foreach (MoviePresets p in pres)
			{
				_comboTypeExport.AddItem(p.Name);
			}
			_comboTypeExport.AddItem(Properties.Resources.MovieExportCustom);
			_outputFormatLabel.Text = Properties.Resources.MovieExportFormat;
			List<MovieFormats> forms = MovieFormats.GetFormats();
			foreach (MovieFormats f in forms)
			{
				_outputFormatComboBox.AddItem(f.Description);
			}
			List<AudioCodecs> audio = AudioCodecs.GetCodecs();
			foreach (AudioCodecs f in audio)
			{
				_audioCodecCombo.AddItem(f.Description);
			}
			List<VideoCodecs> video = VideoCodecs.GetCodecs();
			foreach (VideoCodecs f in video)
			{
				_videoCodecCombo.AddItem(f.Description);
			}

			_widthLlabel.Text = Properties.Resources.MovieExportWidth;
			_heightLabel.Text = Properties.Resources.MovieExportHeight;
			_fpsLabel.Text = Properties.Resources.MovieExportFPS;
			_musicQualityLabel.Text = Properties.Resources.MovieExportAudioQualityLabel;
			_bitrateLabel.Text = Properties.Resources.MovieExportBitRate;
			_abitrateLabel.Text = Properties.Resources.MovieExportBitRate;
			_ratioCheck.Text = Properties.Resources.MovieExportConstraint;
			_audioGroupbox.Text = Properties.Resources.MovieExportAudioGroup;
			_videoGroupbox.Text = Properties.Resources.MovieExportVideoGroup;
			_audioCodecLabel.Text = Properties.Resources.MovieExportCodec;
			_videoCodecLabel.Text = Properties.Resources.MovieExportCodec;
			_h264QualityLabel.Text = Properties.Resources.MovieExportQuality;
			_h264QualityCombo.AddItem(Properties.Resources.MovieExportQuality1);
			_h264QualityCombo.AddItem(Properties.Resources.MovieExportQuality2);
			_h264QualityCombo.AddItem(Properties.Resources.MovieExportQuality3);
			_h264QualityCombo.AddItem(Properties.Resources.MovieExportQuality4);
			_customButton.Text = Properties.Resources.Customize;
			_movieTimeLabel.Text = Properties.Resources.LabelSlideTimeTransitionLabel;
		}

		/// <summary>
		/// Example with three presets: the combo holds four items. MoviePreset 3 is Custom, leaves
		/// the parent's values untouched and unlocks the fields. MoviePreset 1 first overwrites the
		/// parent with preset 1's values and then locks the fields.
		/// </summary>
		private void SetValues()
		{
			if (_parent.ExportFilename != string.Empty)
			{
				_textBoxFilename.Text = GeneralTool.GetFilename(_parent.ExportFilename);
			}
			else
			{
				_textBoxFilename.Text = string.Empty;
			}
			
			_comboTypeExport.SelectedIndex = _parent.MoviePreset;
			if (_comboTypeExport.SelectedIndex == _comboTypeExport.NumberItems - 1)
			{ //Custom
				enableSettings(true);

			}
			else
			{ //Preset
				// The preset values go into the parent before the controls below are filled, so
				// the controls show the preset rather than earlier custom edits.
				_parent.MovieFps = MoviePresets.GetPresets()[_parent.MoviePreset].Fps;
				_parent.MovieHeight = MoviePresets.GetPresets()[_parent.MoviePreset].Height;
				_parent.MovieWidth = MoviePresets.GetPresets()[_parent.MoviePreset].Width;
				_parent.MovieVideoBitRate = MoviePresets.GetPresets()[_parent.MoviePreset].VideoBitRate;
				_parent.MovieSoundQuality = MoviePresets.GetPresets()[_parent.MoviePreset].SoundQuality;
				_parent.MovieAudioBitRate = MoviePresets.GetPresets()[_parent.MoviePreset].AudioBitRate;
				_parent.MovieACodec = MoviePresets.GetPresets()[_parent.MoviePreset].ACodec;
				_parent.MovieVCodec = MoviePresets.GetPresets()[_parent.MoviePreset].VCodec;
				_parent.MovieRatioConstrain = MoviePresets.GetPresets()[_parent.MoviePreset].RatioConstrain;
				_parent.MovieFormat = MoviePresets.GetPresets()[_parent.MoviePreset].Format;
				_parent.Quality = MoviePresets.GetPresets()[_parent.MoviePreset].MovieQuality;
				_parent.AdditionalCommandLine = MoviePresets.GetPresets()[_parent.MoviePreset].AdditionalCommandLine;
				enableSettings(false);
			}
			_fpsField.Value = _parent.MovieFps;
			_heightField.Value = _parent.MovieHeight;
			_widthField.Value = _parent.MovieWidth;

			_bitRateField.Value = _parent.MovieVideoBitRate;

			_musicQualityField.Value = _parent.MovieSoundQuality;
			_abitrateField.Value = _parent.MovieAudioBitRate;
			_audioCodecCombo.SelectedIndex = _parent.MovieACodec;
			_videoCodecCombo.SelectedIndex = _parent.MovieVCodec;
			
			_ratioCheck.Checked = _parent.MovieRatioConstrain;

			_outputFormatComboBox.SelectedIndex = _parent.MovieFormat;

			_h264QualityCombo.SelectedIndex = _parent.Quality;
			// MovieTime is kept in milliseconds and shown in whole seconds by integer division,
			// e.g. 2500 shows as 2.
			_movieTimeValue.Value = (_parent.MovieTime / 1000);
			updateQualityControls();
		}

		/// <summary>
		/// b is true for Custom. The format and codec combos stay disabled either way, and the
		/// customize button is enabled only while the settings are locked. Without sound, the audio
		/// controls are disabled whatever b is.
		/// </summary>
		private void enableSettings(bool b)
		{
			_fpsField.Enabled = b;
			_fpsLabel.Enabled = b;
			_heightField.Enabled = b;
			_heightLabel.Enabled = b;
			_widthField.Enabled = b;
			_widthLlabel.Enabled = b;
			_bitRateField.Enabled = b;
			_bitrateLabel.Enabled = b;
			_outputFormatComboBox.Enabled = false;
			_outputFormatLabel.Enabled = b;
			
			_ratioCheck.Enabled = b;

			_videoCodecCombo.Enabled = false;
			_videoCodecLabel.Enabled = b;
			_videoGroupbox.Enabled = b;
			_customButton.Enabled = !b;
			if (_parent.HasSound)
			{
				_audioGroupbox.Enabled = b;
				_audioCodecCombo.Enabled = false;
				_audioCodecLabel.Enabled = b;
				_musicQualityField.Enabled = b;
				_musicQualityLabel.Enabled = b;
			}
			else
			{
				_audioGroupbox.Enabled = false;
				_audioCodecCombo.Enabled = false;
				_audioCodecLabel.Enabled = false;
				_musicQualityField.Enabled = false;
				_musicQualityLabel.Enabled = false;

			}
		}

		/// <summary>
		/// Shows the quality choice only when the selected video codec's Quality flag is set. This
		/// relies on the combo order matching VideoCodecs.GetCodecs() and on a selection existing.
		/// </summary>
		private void updateQualityControls()
		{
			
			if (VideoCodecs.GetCodecs()[_videoCodecCombo.SelectedIndex].Quality)
			{

				_h264QualityCombo.Visible = true;
				_h264QualityLabel.Visible = true;

			}
			else
			{
				_h264QualityCombo.Visible = false;
				_h264QualityLabel.Visible = false;
			}
		}


		#region eventhandlers for controls
		/// <summary>
		/// Switches to the Custom entry. SetValues then unlocks the fields, and because the Custom
		/// branch does not overwrite the parent, the current preset values become the starting
		/// point for editing.
		/// </summary>
		private void _customButton_Click(object sender, EventArgs e)
		{
			_parent.MoviePreset = _comboTypeExport.NumberItems - 1;
			ChangeExtension();
			SetValues();
		}

		/// <summary>
		/// Builds the filter text from the format extensions. For example, avi and mp4 give
		/// "Movies(*.avi, *.mp4)|*.avi;*.mp4", with the Substring calls trimming the trailing ", "
		/// and ";".
		/// </summary>
		private void _buttonFilename_Click(object sender, EventArgs e)
		{
			SESaveDialog fileDlg = new SESaveDialog();
			string options = "Movies(";
			List<MovieFormats> exts = MovieFormats.GetFormats();
			foreach (MovieFormats f in exts)
			{
				options = options + "*." + f.Extension + ", ";
			}
			options = options.Substring(0, options.Length - 2);
			options = options + ")|";
			foreach (MovieFormats f in exts)
			{
				options = options + "*." + f.Extension + ";";
			}
			options = options.Substring(0, options.Length - 1);
			fileDlg.SetFilter(options);
			fileDlg.Filename = _parent.ExportFilename;
			// On confirm, the parent keeps the full path, the text box shows only the file name,
			// and the extension is forced to match the format. The next wizard step is allowed
			// only for a non-empty name.
			if (fileDlg.Show())
			{
				string filename = GeneralTool.GetFilename(fileDlg.Filename);
				_textBoxFilename.Text = filename;
				_parent.ExportFilename = fileDlg.Filename;
				ChangeExtension();
				if (fileDlg.Filename != string.Empty)
				{
					_parent.AuthorizeNext();
				}
			}
		}

		/// <summary>
		/// Does nothing while no format is selected (index -1). Otherwise it replaces the extension
		/// of the parent's filename with the selected format's extension and refreshes the text
		/// box.
		/// </summary>
		private void ChangeExtension()
		{
			int curIndex = _outputFormatComboBox.SelectedIndex;
			if (curIndex != -1)
			{
				string extension = MovieFormats.GetFormats()[_outputFormatComboBox.SelectedIndex].Extension;
				_parent.ExportFilename = GeneralTool.ChangeExtension(_parent.ExportFilename, extension);
				string filename = GeneralTool.GetFilename(_parent.ExportFilename);
				_textBoxFilename.Text = filename;
			}
		}

		/// <summary>
		/// SetValues runs first so that the preset's format is selected before ChangeExtension
		/// reads the format combo; the reverse order would apply the previous format's extension.
		/// </summary>
		private void _comboTypeExport_SelectedIndexChanged(object sender, EventArgs e)
		{
			_parent.MoviePreset = _comboTypeExport.SelectedIndex;
			SetValues();
			ChangeExtension();
		}

		/// <summary>
		/// The index is stored before renaming. SetValues then re-syncs every control from the
		/// parent.
		/// </summary>
		private void _outputFormatComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			_parent.MovieFormat = _outputFormatComboBox.SelectedIndex;
			ChangeExtension();
			SetValues();

		}

		/// <summary>
		/// In constrained mode, height is computed as round(width / ratio). Example at 16:9: width
		/// 1001 gives height 563, which is evened to 562 with width 1000. If the height would
		/// exceed the height field's 2160 maximum, it is capped and the width is recomputed: at
		/// ratio 1.0, width 4096 becomes 2160 by 2160.
		/// </summary>
		private void _widthField_ValueChanged(object sender, EventArgs e)
		{
			if (_parent.MovieRatioConstrain)
			{
				if (!_heightwidthchange)
				{
					_heightwidthchange = true;
					int width = (int)_widthField.Value;
					_parent.MovieWidth = width;
					SEFile doc = MainForm.Instance().getCurrentDoc();
					float ratio = doc.RealRatio;
					int height = (int)System.Math.Round(width / ratio);
					if (height > _heightField.Max)
					{
						height = (int)_heightField.Max;
						width = (int)System.Math.Round(height * ratio);
						_widthField.Value = width;
					}
					// Halving and doubling with integer division drops an odd value to the even
					// number below it, e.g. 563 becomes 562.
					height = (height / 2) * 2;
					width = (width / 2) * 2;
					_widthField.Value = width;
					_parent.MovieHeight = height;
					_parent.MovieWidth = width;
					_heightField.Value = _parent.MovieHeight;
					_heightwidthchange = false;
				}
			}
			else
			{
				// Without the constraint, only the width is evened and stored. SetValues then
				// refreshes the field with the even value.
				int width = (int)_widthField.Value;
				width = (width / 2) * 2;
				_parent.MovieWidth = width;
				SetValues();
			}

		}
		
		/// <summary>
		/// Mirrors the width handler, with the width as round(height * ratio) capped at 4096.
		/// Example at 16:9: height 721 gives width 1282, then the height is evened to 720 while the
		/// width stays 1282.
		/// </summary>
		private void _heightField_ValueChanged(object sender, EventArgs e)
		{
			if (_parent.MovieRatioConstrain)
			{
				if (!_heightwidthchange)
				{
					_heightwidthchange = true;
					int height = (int)_heightField.Value;
					SEFile doc = MainForm.Instance().getCurrentDoc();
					float ratio = doc.RealRatio;
					int width = (int)System.Math.Round((height * ratio));
					if (width > _widthField.Max)
					{
						width = (int)_widthField.Max;
						height = (int)System.Math.Round((width / ratio));
						_heightField.Value = height;
					}
					height = (height / 2) * 2;
					width = (width / 2) * 2;
					_heightField.Value = height;
					_parent.MovieHeight = height;
					_parent.MovieWidth = width;
					_widthField.Value = _parent.MovieWidth;
					_heightwidthchange = false;
				}
			}
			else
			{
				int height = (int)_heightField.Value;
				height = (height / 2) * 2;
				_parent.MovieHeight = height;
				SetValues();
			}
		}

		/// <summary>
		/// The cast truncates the field value to whole frames per second.
		/// </summary>
		private void _fpsField_ValueChanged(object sender, EventArgs e)
		{
			int fps = (int)_fpsField.Value;
			_parent.MovieFps = fps;
		}

		private void _bitRateField_ValueChanged(object sender, EventArgs e)
		{
			int br = (int)_bitRateField.Value;
			_parent.MovieVideoBitRate = br;
		}
		private void _musicQualityField_ValueChanged(object sender, EventArgs e)
		{
			int sq = (int)_musicQualityField.Value;
			_parent.MovieSoundQuality = sq;
		}
		
		/// <summary>
		/// Turning the constraint on recomputes the height from the current width, using the same
		/// steps as the width handler. Turning it off only evens the width and re-syncs the
		/// controls.
		/// </summary>
		private void _ratioCheck_CheckedChanged(object sender, EventArgs e)
		{
			_parent.MovieRatioConstrain = (bool)_ratioCheck.Checked;
			if (_parent.MovieRatioConstrain)
			{
				if (!_heightwidthchange)
				{
					_heightwidthchange = true;
					int width = (int)_widthField.Value;
					_parent.MovieWidth = width;
					SEFile doc = MainForm.Instance().getCurrentDoc();
					float ratio = doc.RealRatio;
					int height = (int)System.Math.Round(width / ratio);
					if (height > _heightField.Max)
					{
						height = (int)_heightField.Max;
						width = (int)System.Math.Round(height * ratio);
						_widthField.Value = width;
					}
					height = (height / 2) * 2;
					width = (width / 2) * 2;
					_widthField.Value = width;
					_parent.MovieHeight = height;
					_parent.MovieWidth = width;
					_heightField.Value = _parent.MovieHeight;
					_heightwidthchange = false;
				}
			}
			else
			{
				int width = (int)_widthField.Value;
				width = (width / 2) * 2;
				_parent.MovieWidth = width;
				SetValues();
			}
		}

		/// <summary>
		/// Changing the codec can show or hide the quality choice, so visibility is refreshed here.
		/// </summary>
		private void _videoCodecCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			_parent.MovieVCodec = _videoCodecCombo.SelectedIndex;
			updateQualityControls();
		}

		private void _audioCodecCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			_parent.MovieACodec = _audioCodecCombo.SelectedIndex;
		}

		private void _abitrateField_ValueChanged(object sender, EventArgs e)
		{
			int br = (int)_abitrateField.Value;
			_parent.MovieAudioBitRate = br;
		}
		#endregion
		
		private void _h264QualityCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			_parent.Quality = _h264QualityCombo.SelectedIndex;
			
		}

		private void _movieTimeValue_ValueChanged(object sender, EventArgs e)
		{
			// Converts seconds back to milliseconds, e.g. 5 is stored as 5000.
			_parent.MovieTime = (int)_movieTimeValue.Value * 1000;
		}

		#region initialize component
		/// <summary>
		/// Creates the controls, lays them out and subscribes the handlers; the combo and checkbox
		/// handlers are attached to Clicked. The width range is 10 to 4096 and the height range 10
		/// to 2160, both in steps of 2, and the resize handlers use these maximums as caps. The
		/// movie-time controls are added directly to the panel rather than to a group box.
		/// </summary>
		private void InitializeComponent()
		{
			_textBoxFilename = new SEForms.Forms.SETextBox();
			_labelFilename = new SEForms.Forms.SELabel();
			_buttonFilename = new SEForms.Forms.SEButton();
			_outputFormatGroupBox = new SEForms.Forms.SEGroupBox();
			_customButton = new SEForms.Forms.SEButton();
			_audioGroupbox = new SEForms.Forms.SEGroupBox();
			_audioCodecLabel = new SEForms.Forms.SELabel();
			_musicQualityLabel = new SEForms.Forms.SELabel();
			_abitrateField = new SEForms.Forms.SENumericUpDown();
			_musicQualityField = new SEForms.Forms.SENumericUpDown();
			_abitrateLabel = new SEForms.Forms.SELabel();
			_audioCodecCombo = new SEForms.Forms.SEComboBox();
			_videoGroupbox = new SEForms.Forms.SEGroupBox();
			_videoCodecCombo = new SEForms.Forms.SEComboBox();
			_widthLlabel = new SEForms.Forms.SELabel();
			_widthField = new SEForms.Forms.SENumericUpDown();
			_heightLabel = new SEForms.Forms.SELabel();
			_heightField = new SEForms.Forms.SENumericUpDown();
			_fpsLabel = new SEForms.Forms.SELabel();
			_fpsField = new SEForms.Forms.SENumericUpDown();
			_bitrateLabel = new SEForms.Forms.SELabel();
			_h264QualityLabel = new SEForms.Forms.SELabel();
			_h264QualityCombo = new SEForms.Forms.SEComboBox();
			_videoCodecLabel = new SEForms.Forms.SELabel();
			_bitRateField = new SEForms.Forms.SENumericUpDown();
			_ratioCheck = new SEForms.Forms.SECheckBox();
			_outputFormatComboBox = new SEForms.Forms.SEComboBox();
			_outputFormatLabel = new SEForms.Forms.SELabel();
			_comboTypeExport = new SEForms.Forms.SEComboBox();
			_labelTypeExport = new SEForms.Forms.SELabel();
			_movieTimeLabel = new SEForms.Forms.SELabel();
			_movieTimeValue = new SEForms.Forms.SENumericUpDown();
			//
			//_textBoxFilename
			//
			_textBoxFilename.Location = new System.Drawing.Point(137, 18);
			_textBoxFilename.ReadOnly = true;
			_textBoxFilename.Size = new System.Drawing.Size(430, 20);
			//
			//_labelFilename
			//
			_labelFilename.AutoSize = true;
			_labelFilename.Location = new System.Drawing.Point(15, 21);
			//
			//_buttonFilename
			//
			_buttonFilename.Location = new System.Drawing.Point(573, 15);
			_buttonFilename.Size = new System.Drawing.Size(75, 23);
			_buttonFilename.Clicked += new System.EventHandler(_buttonFilename_Click);
			//
			//_customButton
			//
			_customButton.Location = new System.Drawing.Point(335, 242);
			_customButton.Size = new System.Drawing.Size(289, 23);
			_customButton.Clicked += new System.EventHandler(_customButton_Click);
			//
			//_audioCodecLabel
			//
			_audioCodecLabel.AutoSize = true;
			_audioCodecLabel.Location = new System.Drawing.Point(6, 24);
			//
			//_musicQualityLabel
			//
			_musicQualityLabel.AutoSize = true;
			_musicQualityLabel.Location = new System.Drawing.Point(6, 53);
			//
			//_abitrateField
			//
			_abitrateField.Increment = 1000;
			_abitrateField.Location = new System.Drawing.Point(124, 77);
			_abitrateField.Max = 100000;
			_abitrateField.Min = 10;
			_abitrateField.Size = new System.Drawing.Size(66, 20);
			_abitrateField.Value = 1000;
			_abitrateField.Changed += new System.EventHandler(_abitrateField_ValueChanged);
			//
			//_musicQualityField
			//
			_musicQualityField.Increment = 1000;
			_musicQualityField.Location = new System.Drawing.Point(124, 51);
			_musicQualityField.Max = 48000;
			_musicQualityField.Min = 1000;
			_musicQualityField.Size = new System.Drawing.Size(66, 20);
			_musicQualityField.Value = 1000;
			_musicQualityField.Changed += new System.EventHandler(_musicQualityField_ValueChanged);
			//
			//_abitrateLabel
			//
			_abitrateLabel.AutoSize = true;
			_abitrateLabel.Location = new System.Drawing.Point(6, 79);
			//
			//_audioCodecCombo
			//
			_audioCodecCombo.Location = new System.Drawing.Point(124, 21);
			_audioCodecCombo.Size = new System.Drawing.Size(145, 21);
			_audioCodecCombo.Clicked += new System.EventHandler(_audioCodecCombo_SelectedIndexChanged);
			//
			//_videoCodecCombo
			//
			_videoCodecCombo.Location = new System.Drawing.Point(125, 19);
			_videoCodecCombo.Size = new System.Drawing.Size(169, 21);
			_videoCodecCombo.Clicked += new System.EventHandler(_videoCodecCombo_SelectedIndexChanged);
			//
			//_widthLlabel
			//
			_widthLlabel.AutoSize = true;
			_widthLlabel.Location = new System.Drawing.Point(6, 49);
			//
			//_widthField
			//
			_widthField.Increment = 2;
			_widthField.Location = new System.Drawing.Point(125, 46);
			_widthField.Max = 4096;
			_widthField.Min = 10;
			_widthField.Size = new System.Drawing.Size(68, 20);
			_widthField.Value = 10;
			_widthField.Changed += new System.EventHandler(_widthField_ValueChanged);
			//
			//_heightLabel
			//
			_heightLabel.AutoSize = true;
			_heightLabel.Location = new System.Drawing.Point(5, 74);
			//
			//_heightField
			//
			_heightField.Increment = 2;
			_heightField.Location = new System.Drawing.Point(125, 71);
			_heightField.Max = 2160;
			_heightField.Min = 10;
			_heightField.Size = new System.Drawing.Size(68, 20);
			_heightField.Value = 10;
			_heightField.Changed += new System.EventHandler(_heightField_ValueChanged);
			//
			//_fpsLabel
			//
			_fpsLabel.AutoSize = true;
			_fpsLabel.Location = new System.Drawing.Point(6, 100);
			//
			//_fpsField
			//
			_fpsField.Location = new System.Drawing.Point(125, 98);
			_fpsField.Min = 1;
			_fpsField.Size = new System.Drawing.Size(68, 20);
			_fpsField.Value = 1;
			_fpsField.Changed += new System.EventHandler(_fpsField_ValueChanged);
			//
			//_bitrateLabel
			//
			_bitrateLabel.AutoSize = true;
			_bitrateLabel.Location = new System.Drawing.Point(6, 126);
			//
			//_h264QualityLabel
			//
			_h264QualityLabel.AutoSize = true;
			_h264QualityLabel.Location = new System.Drawing.Point(5, 153);
			//
			//_h264QualityCombo
			//

			_h264QualityCombo.Location = new System.Drawing.Point(125, 150);
			_h264QualityCombo.Size = new System.Drawing.Size(169, 21);
			_h264QualityCombo.Clicked += new System.EventHandler(_h264QualityCombo_SelectedIndexChanged);
			//
			//_videoCodecLabel
			//
			_videoCodecLabel.AutoSize = true;
			_videoCodecLabel.Location = new System.Drawing.Point(6, 22);
			//
			//_bitRateField
			//
			_bitRateField.Increment = 100;
			_bitRateField.Location = new System.Drawing.Point(125, 124);
			_bitRateField.Max = 100000;
			_bitRateField.Min = 10;
			_bitRateField.Size = new System.Drawing.Size(68, 20);
			_bitRateField.Value = 10;
			_bitRateField.Changed += new System.EventHandler(_bitRateField_ValueChanged);
			//
			//_ratioCheck
			//
			_ratioCheck.AutoSize = true;
			_ratioCheck.Location = new System.Drawing.Point(199, 47);
			_ratioCheck.Clicked += new System.EventHandler(_ratioCheck_CheckedChanged);
			//
			//_outputFormatComboBox
			//
			_outputFormatComboBox.Location = new System.Drawing.Point(119, 46);
			_outputFormatComboBox.Size = new System.Drawing.Size(485, 21);
			_outputFormatComboBox.Clicked += new System.EventHandler(_outputFormatComboBox_SelectedIndexChanged);
			//
			//_outputFormatLabel
			//
			_outputFormatLabel.AutoSize = true;
			_outputFormatLabel.Location = new System.Drawing.Point(15, 49);
			//
			//_comboTypeExport
			//
			_comboTypeExport.Location = new System.Drawing.Point(119, 19);
			_comboTypeExport.Size = new System.Drawing.Size(485, 21);
			_comboTypeExport.Clicked += new System.EventHandler(_comboTypeExport_SelectedIndexChanged);
			//
			//_labelTypeExport
			//
			_labelTypeExport.AutoSize = true;
			_labelTypeExport.Location = new System.Drawing.Point(15, 22);

			_movieTimeLabel.AutoSize = true;
			_movieTimeLabel.Location = new System.Drawing.Point(15, 46);
			//
			//_movieTimeValue
			//
			_movieTimeValue.Location = new System.Drawing.Point(137, 44);
			_movieTimeValue.Max = 10000;
			_movieTimeValue.Min = 1;
			_movieTimeValue.Size = new System.Drawing.Size(120, 20);
			_movieTimeValue.Value = 1;
			_movieTimeValue.Changed += new System.EventHandler(_movieTimeValue_ValueChanged);
			//
			//_audioGroupbox
			//
			_audioGroupbox.Location = new System.Drawing.Point(335, 73);
			_audioGroupbox.Size = new System.Drawing.Size(289, 163);

			_audioGroupbox.Add(_audioCodecLabel);
			_audioGroupbox.Add(_musicQualityLabel);
			_audioGroupbox.Add(_abitrateField);
			_audioGroupbox.Add(_musicQualityField);
			_audioGroupbox.Add(_abitrateLabel);
			_audioGroupbox.Add(_audioCodecCombo);
			//
			//_videoGroupbox
			//
			_videoGroupbox.Location = new System.Drawing.Point(18, 73);
			_videoGroupbox.Size = new System.Drawing.Size(311, 192);

			_videoGroupbox.Add(_videoCodecCombo);
			_videoGroupbox.Add(_widthLlabel);
			_videoGroupbox.Add(_widthField);
			_videoGroupbox.Add(_heightLabel);
			_videoGroupbox.Add(_heightField);
			_videoGroupbox.Add(_fpsLabel);
			_videoGroupbox.Add(_fpsField);
			_videoGroupbox.Add(_bitrateLabel);
			_videoGroupbox.Add(_h264QualityLabel);
			_videoGroupbox.Add(_h264QualityCombo);
			_videoGroupbox.Add(_videoCodecLabel);
			_videoGroupbox.Add(_bitRateField);
			_videoGroupbox.Add(_ratioCheck);
			//
			//_outputFormatGroupBox
			//
			_outputFormatGroupBox.Location = new System.Drawing.Point(18, 83);
			_outputFormatGroupBox.Size = new System.Drawing.Size(640, 291);
			
			_outputFormatGroupBox.Add(_customButton);
			_outputFormatGroupBox.Add(_audioGroupbox);
			_outputFormatGroupBox.Add(_videoGroupbox);
			_outputFormatGroupBox.Add(_outputFormatComboBox);
			_outputFormatGroupBox.Add(_outputFormatLabel);
			_outputFormatGroupBox.Add(_comboTypeExport);
			_outputFormatGroupBox.Add(_labelTypeExport);

			Add(_movieTimeValue);
			Add(_movieTimeLabel);
			
			Add(_outputFormatGroupBox);
			Add(_textBoxFilename);
			Add(_labelFilename);
			Add(_buttonFilename);

			Size = new System.Drawing.Size(653, 370);
		}
		#endregion
	}
}
