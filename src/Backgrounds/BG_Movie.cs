/*
 * Edits and previews a slide background that plays a movie centred on a solid colour, with
 * optional zoom, filter, looping and a foreground image. getValues reads the background's stored
 * parameters into fields, updateGUI copies them into the controls, and each control handler
 * changes one field and calls ValuesToParameter. setValues writes the fields back in the same
 * order getValues reads them, then draws a 1024x768 preview from the movie's thumbnail and hands
 * it to the main form. The static readers skip a fixed number of fields to pull one value out of a
 * background's parameters without building the panel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using GalleNia.Tools;
using GalleNia.DataHandling;
using SEForms.Forms;


namespace GalleNia.Backgrounds
{
	public class BG_Movie : BaseBackground
	{
		// vars
		private Color		_backColor;
		private string		_fgImage;
		/// <summary>
		/// The mode, width and height of the foreground image are set only by the advanced dialog
		/// and are stored unchanged.
		/// </summary>
		private int			_fgImageMode;
		private int			_fgImageWidth;
		private int			_fgImageHeight;
		private bool		_fgImageEnabled;
		private int			_movieWidth;
		private int			_movieHeight;
		private int			_zoomMovie;
		private string		_movie;
		/// <summary>
		/// Holds the combo box SelectedIndex and not a resource number, so it depends on the order
		/// of items added in SetText.
		/// </summary>
		private int			_fx;
		private bool _loop;
		

		
		// gui
		private SELabel _backColorLabel;
		private SEColorControl _backColorPictureBox;
		private SEButton _advancedButton;
		
		private SELabel _movieLabel;
		private SETextBox _movieTextBox;
		private SEButton _movieButton;
		private SELabel _zoomLabel;
		private SENumericUpDown _zoomEdit;
		
		private SELabel _fxLabel;
		private SEComboBox _fxValue;
		private SECheckBox _loopCheckbox;
		
		// init
		public BG_Movie()
		{
			InitializeComponent();
			SetText();
		}


		public BG_Movie(SEBackground b)
			: base(b)
		{
			InitializeComponent();
			SetText();
			BaseBackgroundInit();
		}
		
		public static void OnLoad()
		{
		}

		/// <summary>
		/// Written into the background's TypeID when getValues switches a missing movie to its temp
		/// name.
		/// </summary>
		public static int BASE_BACKGROUND_ID = 130;
		
		private void SetText()
		{
			_backColorLabel.Text = Properties.Resources.BackgroundColorLabel;
			_advancedButton.Text = Properties.Resources.advancedSettingsButtonText;
			
			_zoomLabel.Text = Properties.Resources.ZoomMovie;
			_movieLabel.Text = Properties.Resources.NameMovie;
			_movieButton.Text = Properties.Resources.ChooseLabel;
			
			_fxLabel.Text = Properties.Resources.MovieFilter;
			_loopCheckbox.Text = Properties.Resources.LoopMovie;
			
			_fxValue.AddItem(Properties.Resources.MovieFilterItem0);
			_fxValue.AddItem(Properties.Resources.MovieFilterItem1);
			_fxValue.AddItem(Properties.Resources.MovieFilterItem2);
			_fxValue.AddItem(Properties.Resources.MovieFilterItem3);
			_fxValue.AddItem(Properties.Resources.MovieFilterItem4);
			_fxValue.AddItem(Properties.Resources.MovieFilterItem5);
			_fxValue.AddItem(Properties.Resources.MovieFilterItem6);
			_fxValue.AddItem(Properties.Resources.MovieFilterItem7);
			_fxValue.AddItem(Properties.Resources.MovieFilterItem8);
			_fxValue.AddItem(Properties.Resources.MovieFilterItem9);
			// Slot 10 holds Item11 and slot 11 holds Item10, so swapping these lines changes which
			// filter any stored index selects.
			_fxValue.AddItem(Properties.Resources.MovieFilterItem11);
			_fxValue.AddItem(Properties.Resources.MovieFilterItem10);
			_fxValue.AddItem(Properties.Resources.MovieFilterItem12);
			_fxValue.AddItem(Properties.Resources.MovieFilterItem13);
			_fxValue.AddItem(Properties.Resources.MovieFilterItem14);
		}
		
		override protected void initValues()
		{
			// The foreground-image and movie-size fields keep their defaults here. Zoom 100 means
			// the thumbnail is drawn at its native size.
			_backColor	= Color.FromArgb(0, 0, 0);
			_zoomMovie	= 100;
			_movie		= String.Empty;
			_fx			= 0;

			_loop = true;
		}


		override protected void updateGUI()
		{
			_backColorPictureBox.Color = _backColor;
			// Only the display name is shown; _movie keeps the full stored path.
			_movieTextBox.Text = GeneralTool.GetFilenameNoTimestamp(_movie);
			_zoomEdit.Value = _zoomMovie;
			_fxValue.SelectedIndex = _fx;
			_loopCheckbox.Checked = _loop;
		}


		override protected void getValues(ParameterParser p)
		{
			int r = p.GetInt();
			int g = p.GetInt();
			int b = p.GetInt();
			_movie = p.GetPath();
			bool rewriteParameters = false;
			
			if( _movie.StartsWith(@"\Data\") )
			{
				try
				{
					// If the movie is not under the app directory, the path is switched to its
					// temp name, and the type ID and stored parameters are rewritten once all
					// fields are read, so the slide keeps the new path. Any exception leaves the
					// path as read.
					if( ! System.IO.File.Exists(GeneralTool.GetAppDir()+_movie) )
					{
						_movie = GeneralTool.GetTmpFilename(_movie);
						_bg.TypeID = BG_Movie.BASE_BACKGROUND_ID;
						rewriteParameters = true;
					}
				}
				catch(Exception)
				{
				}
			}
			
			// Unlike the \Data\ case, this path is checked as stored, without the app directory in
			// front.
			if(_movie.Contains(@"BGTemplates\"))
			{
				try
				{
					string s = _movie;
					if( ! System.IO.File.Exists(s) )
					{
						_movie = GeneralTool.GetTmpFilename(s);
						_bg.TypeID = BG_Movie.BASE_BACKGROUND_ID;
						rewriteParameters = true;
					}
				}
				catch(Exception)
				{					
				}
			}
			
			// Reading resumes here, so the fields after the path must keep the order that
			// setValues writes.
			_zoomMovie	= p.GetInt();
			
			_backColor = Color.FromArgb(r, g, b);
			_fgImageEnabled = (p.GetInt() == 1);
			_fgImage = p.GetPath();
			_fgImageMode = p.GetInt();
			_fgImageWidth = p.GetInt();
			_fgImageHeight = p.GetInt();

			_movieWidth = p.GetInt();
			_movieHeight = p.GetInt();
			_fx = p.GetInt();
			// Loop is on only when the stored value is 1.
			_loop = ((p.GetInt(1) == 1));

			// The rewrite waits until every field is read, so setValues writes the full state with
			// the new path. A failure keeps the old buffer, and loading goes on.
			if (rewriteParameters)
			{
				try
				{
					ParameterParser pp = new ParameterParser();
					setValues(pp);
					_bg.Parameters = pp.Buffer;
				}
				catch(Exception)
				{
				}
			}
		}

		/// <summary>
		/// Skips the twelve values stored before the filter (colour, movie, zoom, foreground flag,
		/// path and sizes, movie size) and returns the thirteenth.
		/// </summary>
		public static int GetFilter( SEBackground b )
		{
			ParameterParser p = new ParameterParser( b.Parameters );

			p.GetInt();
			p.GetInt();
			p.GetInt();
			p.GetPath();
			p.GetInt();
			p.GetInt();
			p.GetPath();
			p.GetInt();
			p.GetInt();
			p.GetInt();
			p.GetInt();
			p.GetInt();
			
			return p.GetInt();
		}
		
		/// <summary>
		/// Skips thirteen values, the filter included, and reads the loop flag that setValues
		/// writes with SetBool.
		/// </summary>
		public static bool GetLoop( SEBackground b )
		{
			ParameterParser p = new ParameterParser( b.Parameters );
			
			p.GetInt();
			p.GetInt();
			p.GetInt();
			p.GetPath();
			p.GetInt();
			p.GetInt();
			p.GetPath();
			p.GetInt();
			p.GetInt();
			p.GetInt();
			p.GetInt();
			p.GetInt();
			p.GetInt();
			
			return p.GetBool();
		}

		override protected void setValues(ParameterParser p)
		{
			// Changing this order breaks getValues, GetFilter and GetLoop, which read by position.
			p.SetInt(_backColor.R);
			p.SetInt(_backColor.G);
			p.SetInt(_backColor.B);
			
			p.SetString(_movie);
			p.SetInt(_zoomMovie);

			if (_fgImageEnabled)
				p.SetInt(1);
			else
				p.SetInt(0);

			p.SetString(_fgImage);
			p.SetInt(_fgImageMode);
			p.SetInt(_fgImageWidth);
			p.SetInt(_fgImageHeight);

			p.SetInt(_movieWidth);
			p.SetInt(_movieHeight);
			
			p.SetInt(_fx);
			p.SetBool(_loop);

			// update background image

			Bitmap bmp = new Bitmap(1024, 768);
			Graphics g = Graphics.FromImage(bmp);

			// With no movie the name is empty, File.Exists fails, and the preview shows only the
			// background colour.
			string thumbFile = _movie != String.Empty ? GeneralTool.GetMovieThumbname(GeneralTool.AddFullPath(_movie)) : String.Empty;

			// Without a movie or its thumbnail the preview shows only the background colour.
			if (File.Exists(thumbFile))
			{
				Image image = Image.FromFile(thumbFile);

				int iWidth = image.Width;
				int iHeight = image.Height;

				// Zoom is a percentage. For example, a 640x480 thumbnail at zoom 50 becomes
				// 320x240 and is drawn at (352, 264), centred on 1024x768.
				iWidth = iWidth * _zoomMovie / 100;
				iHeight = iHeight * _zoomMovie / 100;

				// Filter index 0 draws the thumbnail unchanged.
				if (_fx != 0)
				{
					Image img = ImageFilter.AddFilter(image as Bitmap, _fx);
					g.DrawImage(img, (1024 - iWidth) / 2, (768 - iHeight) / 2, iWidth, iHeight);
				}
				else
					g.DrawImage(image, (1024 - iWidth) / 2, (768 - iHeight) / 2, iWidth, iHeight);

				image.Dispose();
			}

			g.Dispose();

			string s = null;

			// The foreground image goes to the main form only when enabled; otherwise null is
			// passed.
			if (_fgImageEnabled)
				s = _fgImage;

			MainForm.Instance().setBackColor(_backColor, bmp, s, _fgImageWidth, _fgImageHeight, _fgImageMode);
			bmp.Dispose();
		}


		/// <summary>
		/// Rebuilds the background's media list from its parameters, so old entries are cleared
		/// before the new ones are added. The movie is listed together with its thumbnail.
		/// </summary>
		public static void SetMediaList(SEBackground b)
		{
			ParameterParser p = new ParameterParser(b.Parameters);

			p.GetInt();
			p.GetInt();
			p.GetInt();

			string movie = p.GetPath();
			p.GetFloat();

			bool audioUseFile = (p.GetInt() == 1);

			string audioFile = p.GetPath();

			b.ClearMediaList();

			if (audioUseFile)
				b.AddToMediaList(audioFile);

			if (movie != String.Empty)
			{
				b.AddToMediaList(movie);
				b.AddToMediaList(GeneralTool.GetMovieThumbname(movie));
			}
		}


		/// <summary>
		/// Wired to the colour control's ColorChanged event, not to a button.
		/// </summary>
		private void _chooseButton_Click(object sender, EventArgs e)
		{
			_backColor = _backColorPictureBox.Color;
			ValuesToParameter();
		}


		/// <summary>
		/// The foreground fields change only when the dialog is confirmed; cancelling leaves them
		/// and the parameters untouched.
		/// </summary>
		private void _advancedButton_Click(object sender, EventArgs e)
		{
			StdAdvancedDlg dlg = new StdAdvancedDlg();
			dlg.ForegroundImage = _fgImage;
			dlg.ForegroundImageHeight = _fgImageHeight;
			dlg.ForegroundImageWidth = _fgImageWidth;
			dlg.ForegroundImageEnabled = _fgImageEnabled;
			dlg.ForegroundImageMode = _fgImageMode;

			if (dlg.ShowModal())
			{
				_fgImage = dlg.ForegroundImage;
				_fgImageEnabled = dlg.ForegroundImageEnabled;
				_fgImageHeight = dlg.ForegroundImageHeight;
				_fgImageWidth = dlg.ForegroundImageWidth;
				_fgImageMode = dlg.ForegroundImageMode;
				ValuesToParameter();
			}
		}


		private void _movieButton_Click(object sender, EventArgs e)
		{
			SEOpenDialog dlg = new SEOpenDialog();

			dlg.SetFilter(Properties.Resources.FilterVideos);

			if (dlg.Show())
			{
				// The chosen file goes through this form, and the stored path names the form's
				// output file in \tmp\, not the file the user picked.
				VideoSelectAudioForm form = new VideoSelectAudioForm(dlg.Filename);

				if (form.ShowModal())
				{
					string movie = form.OutName;

					_movie = @"\tmp\" + GeneralTool.GetFilename(movie);
					_movieTextBox.Text = GeneralTool.GetFilenameNoTimestamp(_movie);
					_movieWidth = form.MovieOutWidth;
					_movieHeight = form.MovieOutHeight;

					// The sound flag comes from the form and is set on the background directly,
					// not stored in the parameters.
					_bg.HasSound = form.HasSound;

					ValuesToParameter();
				}
			}
		}


		private void _zoomEdit_ValueChanged(object sender, EventArgs e)
		{
			// The control limits zoom to between 1 and 1000 percent.
			_zoomMovie = (int)_zoomEdit.Value;
			ValuesToParameter();
		}


		private void _fxValue_Clicked(object sender, EventArgs e)
		{
			_fx = _fxValue.SelectedIndex;
			ValuesToParameter();
		}


		private void _loopCheckbox_Clicked(object sender, EventArgs e)
		{
			this._loop = this._loopCheckbox.Checked;
			this.ValuesToParameter();
		}


		/// <summary>
		/// Builds and places the controls and wires each one's event to the handler that updates
		/// its field.
		/// </summary>
		private void InitializeComponent()
		{
			this._backColorLabel = new SEForms.Forms.SELabel();
			this._backColorPictureBox = new SEForms.Forms.SEColorControl();
			this._advancedButton = new SEForms.Forms.SEButton();
			this._movieLabel = new SEForms.Forms.SELabel();
			this._movieTextBox = new SEForms.Forms.SETextBox();
			this._movieButton = new SEForms.Forms.SEButton();
			this._zoomLabel = new SEForms.Forms.SELabel();
			this._zoomEdit = new SEForms.Forms.SENumericUpDown();
			this._loopCheckbox = new SEForms.Forms.SECheckBox();
			this._fxLabel = new SEForms.Forms.SELabel();
			this._fxValue = new SEForms.Forms.SEComboBox();

			// _backColorLabel
			this._backColorLabel.AutoSize = true;
			this._backColorLabel.Location = new System.Drawing.Point(13, 11);
			this._backColorLabel.Size = new System.Drawing.Size(95, 13);

			// _backColorPictureBox
			this._backColorPictureBox.Location = new System.Drawing.Point(114, 11);
			this._backColorPictureBox.Size = new System.Drawing.Size(109, 21);
			this._backColorPictureBox.ColorChanged += new System.EventHandler(this._chooseButton_Click);

			// _advancedButton
			this._advancedButton.Location = new System.Drawing.Point(16, 186);
			this._advancedButton.Size = new System.Drawing.Size(134, 23);
			this._advancedButton.Clicked += new System.EventHandler(this._advancedButton_Click);

			// _movieLabel
			this._movieLabel.AutoSize = true;
			this._movieLabel.Location = new System.Drawing.Point(16, 39);
			this._movieLabel.Size = new System.Drawing.Size(35, 13);

			// _movieTextBox
			this._movieTextBox.Location = new System.Drawing.Point(114, 36);
			this._movieTextBox.ReadOnly = true;
			this._movieTextBox.Size = new System.Drawing.Size(173, 20);

			// _movieButton
			this._movieButton.Location = new System.Drawing.Point(293, 34);
			this._movieButton.Size = new System.Drawing.Size(75, 23);
			this._movieButton.Clicked += new System.EventHandler(this._movieButton_Click);

			// _zoomLabel
			this._zoomLabel.AutoSize = true;
			this._zoomLabel.Location = new System.Drawing.Point(16, 67);
			this._zoomLabel.Size = new System.Drawing.Size(35, 13);

			// _zoomEdit
			this._zoomEdit.Location = new System.Drawing.Point(114, 65);
			this._zoomEdit.Max = 1000f;
			this._zoomEdit.Min = 1f;
			this._zoomEdit.Size = new System.Drawing.Size(109, 20);
			this._zoomEdit.Value = 1f;
			this._zoomEdit.Changed += new System.EventHandler(this._zoomEdit_ValueChanged);

			// _fxLabel
			this._fxLabel.AutoSize = true;
			this._fxLabel.Location = new System.Drawing.Point(16, 95);

			// _fxValue
			this._fxValue.Size = new System.Drawing.Size(173, 20);
			this._fxValue.Location = new System.Drawing.Point(114, 92);
			this._fxValue.Clicked += new System.EventHandler(this._fxValue_Clicked);
			
			// _loopCheckbox
			this._loopCheckbox.AutoSize = true;
			this._loopCheckbox.Location = new System.Drawing.Point(114, 129);
			this._loopCheckbox.Clicked += new System.EventHandler(this._loopCheckbox_Clicked);

			// Content:
			this.Add(this._zoomEdit);
			this.Add(this._zoomLabel);
			this.Add(this._movieButton);
			this.Add(this._movieTextBox);
			this.Add(this._movieLabel);
			this.Add(this._advancedButton);
			this.Add(this._backColorPictureBox);
			this.Add(this._backColorLabel);
			this.Add(this._fxLabel);
			this.Add(this._fxValue);
			this.Add(_loopCheckbox);
			this.Size = new System.Drawing.Size(822, 249);
		}
	}
}
