/*
 * Edits an image background. One image with a mode, its stored pixel size and an optional
 * foreground image are kept in fields and written to and read from a ParameterParser in a fixed
 * order. Whenever setValues runs, they are also sent to MainForm with a black back colour. Picking
 * an image resizes it and records the returned width and height as the inner size. The static
 * SetMediaList re-reads the stored layout to list the background and foreground files.
 */
using System;
using GalleNia.DataHandling;
using GalleNia.Properties;
using System.Drawing;
using SEForms.Forms;

namespace GalleNia.Backgrounds
{
	public class BG_KenBurns : BaseBackground
	{
		public static int BASE_BACKGROUND_ID = 140;

		private string _image;
		private int _imageMode;
		/// <summary>
		/// These hold the width and height returned by ResizeImageEx for the chosen image; they are
		/// passed to MainForm along with it.
		/// </summary>
		private int _imageInnerWidth;
		private int _imageInnerHeight;

		private string _fgImage;
		private int _fgImageMode;
		private int _fgImageWidth;
		private int _fgImageHeight;
		private bool _fgImageEnabled;

		public BG_KenBurns()
		{
			InitializeComponent();
			SetText();
		}

		public BG_KenBurns(GalleNia.DataHandling.SEBackground b)
			: base(b)
		{
			InitializeComponent();
			SetText();
			BaseBackgroundInit();
		}

		public static void OnLoad()
		{
		}

		private void SetText()
		{
			_imageBrowseButton.Text = Resources.browseLabel;
			_imageLabel.Text = Resources.ImageLabel;
			_modeLabel.Text = Resources.LabelImageMode;

			_imageModeComboBox.AddItem(Resources.KenBurnsMode0);
			_imageModeComboBox.AddItem(Resources.KenBurnsMode1);
			_imageModeComboBox.AddItem(Resources.KenBurnsMode2);
			_imageModeComboBox.AddItem(Resources.KenBurnsMode3);
			_advancedButton.Text = Resources.advancedSettingsButtonText;
		}

		protected override void initValues()
		{
			// Only the image path is reset. SetMediaList leaves an empty path out of the media
			// list.
			_image = string.Empty;
		}

		protected override void updateGUI()
		{
			if (_image != null)
				_imageTextBox.Text = GeneralTool.GetFilenameNoTimestamp(_image);
			_imageModeComboBox.SelectedIndex = _imageMode;
		}

		/// <summary>
		/// The read order must match setValues and the skips in SetMediaList: image path, mode,
		/// inner width and inner height, then the five foreground values.
		/// </summary>
		protected override void getValues(ParameterParser p)
		{
			_image = p.GetPath();
			_imageMode = p.GetInt();
			_imageInnerWidth = p.GetInt();
			_imageInnerHeight = p.GetInt();
			_fgImageEnabled = (p.GetInt() == 1);
			_fgImage = p.GetPath();
			_fgImageMode = p.GetInt();
			_fgImageWidth = p.GetInt();
			_fgImageHeight = p.GetInt();
		}

		protected override void setValues(ParameterParser p)
		{
			p.SetString(_image);
			// The mode is read from the combo at save time, so the combo's current selection, not
			// the earlier field value, is what gets stored.
			_imageMode = _imageModeComboBox.SelectedIndex;
			p.SetInt(_imageMode);
			p.SetInt(_imageInnerWidth);
			p.SetInt(_imageInnerHeight);

			if (_fgImageEnabled)
				p.SetInt(1);
			else
				p.SetInt(0);
			p.SetString(_fgImage);
			p.SetInt(_fgImageMode);
			p.SetInt(_fgImageWidth);
			p.SetInt(_fgImageHeight);

			string back = null;
			string fg = null;
			
			back = _image;
			if (_fgImageEnabled)
				fg = _fgImage;

			// MainForm gets the image path with its inner size, plus the foreground path only
			// while it is enabled.
			MainForm.Instance().setBackColor(Color.Black, back, _imageInnerWidth, _imageInnerHeight, 3, fg, _fgImageWidth, _fgImageHeight, _fgImageMode);
		}

		public static void SetMediaList(GalleNia.DataHandling.SEBackground b)
		{
			GalleNia.DataHandling.ParameterParser p = new GalleNia.DataHandling.ParameterParser(b.Parameters);
			string image = p.GetPath();
			// Skips mode, inner width and inner height to reach the foreground flag and path.
			p.GetInt();
			p.GetInt();
			p.GetInt();
			bool useFgImage = (p.GetInt() == 1);
			string fgImage = p.GetPath();

			b.ClearMediaList();

			if (image != string.Empty)
				b.AddToMediaList(image);

			if (useFgImage)
				b.AddToMediaList(fgImage);
		}

		private void _imageBrowseButton_Click(object sender, EventArgs e)
		{
			SEOpenDialog dlg = new SEOpenDialog();
			dlg.SetFilter(Resources.FilterImages);
			if (dlg.Show())
			{
				string title = GeneralTool.GetFilename(dlg.Filename);
				// ResizeImageEx is called with a 1024 argument. Its returned width and height
				// become the inner size, and GetTmpFilename of its returned file becomes the
				// stored path.
				GeneralTool.TImageInfo bla = GeneralTool.ResizeImageEx(dlg.Filename, title, false, 1024);
				string file = bla.filename;
				_imageInnerHeight = bla.h;
				_imageInnerWidth = bla.w;
				_imageTextBox.Text = title;
				_image = GeneralTool.GetTmpFilename(file);

				ValuesToParameter();
			}
		}

		private void _imageModeComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// No field needs updating here, because setValues reads the combo index itself.
			ValuesToParameter();
		}

		private void _imageButton_Click(object sender, EventArgs e)
		{
			SEOpenDialog dlg = new SEOpenDialog();
			dlg.SetFilter(Resources.FilterImages);
			if (dlg.Show())
			{
				string title = GeneralTool.GetFilename(dlg.Filename);
				// Unlike the browse handler, this passes true and no size, and leaves the inner
				// width and height unchanged.
				GeneralTool.TImageInfo bla = GeneralTool.ResizeImageEx(dlg.Filename, title, true);
				string file = bla.filename;

				_image = GeneralTool.GetTmpFilename(file);
				_imageTextBox.Text = GeneralTool.GetFilenameNoTimestamp(_image);

				ValuesToParameter();
			}
		}

		private void _advancedButton_Click(object sender, EventArgs e)
		{
			StdAdvancedDlg dlg = new StdAdvancedDlg();
			dlg.ForegroundImage = _fgImage;
			dlg.ForegroundImageHeight = _fgImageHeight;
			dlg.ForegroundImageWidth = _fgImageWidth;
			dlg.ForegroundImageEnabled = _fgImageEnabled;
			dlg.ForegroundImageMode = _fgImageMode;

			// The foreground fields change and are pushed only when the dialog returns true; a
			// cancel keeps them.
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

		private void InitializeComponent()
		{
			this._imageModeComboBox = new SEForms.Forms.SEComboBox();
			this._modeLabel = new SEForms.Forms.SELabel();
			this._imageBrowseButton = new SEForms.Forms.SEButton();
			this._imageTextBox = new SEForms.Forms.SETextBox();
			this._imageLabel = new SEForms.Forms.SELabel();
			this._advancedButton = new SEForms.Forms.SEButton();
			this._imageModeComboBox.Location = new Point(110, 46);
			this._imageModeComboBox.Size = new System.Drawing.Size(148, 21);
			this._imageModeComboBox.Clicked += new EventHandler(this._imageModeComboBox_SelectedIndexChanged);
			this._modeLabel.AutoSize = true;
			this._modeLabel.Location = new Point(19, 49);
			this._modeLabel.Size = new System.Drawing.Size(37, 13);
			this._modeLabel.Text = "Mode:";
			this._imageBrowseButton.Location = new Point(264, 16);
			this._imageBrowseButton.Size = new System.Drawing.Size(75, 23);
			this._imageBrowseButton.Text = "Browse...";
			this._imageBrowseButton.Clicked += new EventHandler(this._imageBrowseButton_Click);
			this._imageTextBox.Location = new Point(110, 18);
			this._imageTextBox.ReadOnly = true;
			this._imageTextBox.Size = new System.Drawing.Size(148, 20);
			this._imageLabel.AutoSize = true;
			this._imageLabel.Location = new Point(19, 21);
			this._imageLabel.Size = new System.Drawing.Size(39, 13);
			this._imageLabel.Text = "Image:";
			this._advancedButton.Location = new Point(205, 105);
			this._advancedButton.Size = new System.Drawing.Size(134, 23);
			this._advancedButton.Text = "button1";
			this._advancedButton.Clicked += new EventHandler(this._advancedButton_Click);
			this.Add(this._advancedButton);
			this.Add(this._imageModeComboBox);
			this.Add(this._imageLabel);
			this.Add(this._imageTextBox);
			this.Add(this._imageBrowseButton);
			this.Add(this._modeLabel);
			this.Size = new System.Drawing.Size(403, 189);
		}

		private SEComboBox _imageModeComboBox;
		private SELabel _modeLabel;
		private SEButton _imageBrowseButton;
		private SETextBox _imageTextBox;
		private SELabel _imageLabel;
		private SEButton _advancedButton;
	}
}
