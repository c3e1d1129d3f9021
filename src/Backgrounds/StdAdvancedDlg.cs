/*
 * Settings dialog with one image section. A check box turns the section on, a browse button
 * resizes a picked image and keeps it under a temporary name, and a combo box picks how the image
 * is laid out. The caller sets the public properties, shows the dialog, then reads them back
 * together with DialogClosedWithOk, which the OK and Cancel buttons set before closing. The
 * constructor builds the controls before SetText, because SetText writes to controls that
 * InitializeComponent creates.
 */
using System;
using SEForms.Forms;

namespace GalleNia.Backgrounds
{
	public class StdAdvancedDlg: SEForm
	{
		/// <summary>
		/// The image name comes either from a caller or from GeneralTool.GetTmpFilename after
		/// browsing; the text box shows it without its timestamp.
		/// </summary>
		private string _fgImage;
		private int _fgImageInnerHeight;
		private int _fgImageInnerWidth;

		public StdAdvancedDlg(): base(435, 162, false, true, MainForm.Instance())
		{
			InitializeComponent();

			SetText();
		}

		#region Controls
		private SEButton _cancelButton;
		private SEButton _okButton;
		private SEGroupBox _fgImageGroupBox;
		private SEComboBox _fgImageModeComboBox;
		private SELabel _fgImageModeLabel;
		private SEButton _fgImageButton;
		private SETextBox _fgImageTextBox;
		private SELabel _fgImageLabel;
		private SECheckBox _fgImageEnabledCheckBox;
		private SEPictureBox _fgImagePictureBox;

		#endregion Controls
		public bool ForegroundImageEnabled
		{
			get
			{
				return _fgImageEnabledCheckBox.Checked;
			}
			// Does the same enabling as the check box's Clicked handler, so the dependent controls
			// match the check box without relying on that handler.
			set
			{
				_fgImageEnabledCheckBox.Checked = value;
				_fgImageButton.Enabled = value;
				_fgImageLabel.Enabled = value;
				_fgImageTextBox.Enabled = value;
				_fgImagePictureBox.Enabled = value;
				_fgImageModeComboBox.Enabled = value;
			}
		}

		public string ForegroundImage
		{
			get
			{
				return _fgImage;
			}
			set
			{
				_fgImage = value;

				// A null or empty name leaves the text box and preview showing what they showed
				// before, and the stored size is not touched here.
				if (_fgImage != null && _fgImage != string.Empty)
				{
					_fgImageTextBox.Text = GeneralTool.GetFilenameNoTimestamp(_fgImage);
					_fgImagePictureBox.Image = GeneralTool.LoadImageFromFile(GeneralTool.AddFullPath(_fgImage));
				}
			}
		}

		/// <summary>
		/// Only the browse handler or a caller writes the size; setting ForegroundImage does not
		/// update it.
		/// </summary>
		public int ForegroundImageWidth
		{
			get
			{
				return _fgImageInnerWidth;
			}
			set
			{
				_fgImageInnerWidth = value;
			}
		}

		public int ForegroundImageHeight
		{
			get
			{
				return _fgImageInnerHeight;
			}
			set
			{
				_fgImageInnerHeight = value;
			}
		}

		/// <summary>
		/// The codes are Center 0, Tile 1 and Stretch 2, which is not the combo's list order
		/// (Center, Stretch, Tile). For example, Stretch is item 1 but code 2. Unknown text reads
		/// as 0, and setting a value outside 0 to 2 leaves the selection unchanged.
		/// </summary>
		public int ForegroundImageMode
		{
			get
			{
				String s = _fgImageModeComboBox.SelectedItem.ToString();

				if (s == Properties.Resources.Center)
					return 0;

				if (s == Properties.Resources.Stretch)
					return 2;

				if (s == Properties.Resources.Tile)
					return 1;

				return 0;
			}
			set
			{
				if (value == 0)
					_fgImageModeComboBox.SelectedItem = (Properties.Resources.Center);

				if (value == 2)
					_fgImageModeComboBox.SelectedItem = (Properties.Resources.Stretch);

				if (value == 1)
					_fgImageModeComboBox.SelectedItem = (Properties.Resources.Tile);
			}
		}
		private void SetText()
		{
			_fgImageGroupBox.Text = Properties.Resources.MaskBackgroundImageGroupBox;
			_fgImageEnabledCheckBox.Text = Properties.Resources.BackgroundImageCheck;
			_fgImageLabel.Text = Properties.Resources.BackgroundImageFile;
			_fgImageButton.Text = Properties.Resources.BackgroundImageBrowse;

			_okButton.Text = Properties.Resources.AdvancedButtonOK;
			_cancelButton.Text = Properties.Resources.AdvancedButtonCancel;
			Text = Properties.Resources.AdvancedSettingsTitle;

			this._fgImageModeLabel.Text = Properties.Resources.LabelImageMode;
			// Items are added only here, so the mode setter can match an entry only after the
			// constructor has run SetText.
			this._fgImageModeComboBox.AddItem(Properties.Resources.Center);
			this._fgImageModeComboBox.AddItem(Properties.Resources.Stretch);
			this._fgImageModeComboBox.AddItem(Properties.Resources.Tile);
		}

		private void _fgImageButton_Click(object sender, EventArgs e)
		{
			SEOpenDialog dlg = new SEForms.Forms.SEOpenDialog();
			dlg.SetFilter(Properties.Resources.FilterImages);

			// If the open dialog is cancelled, the image name, size and preview all stay as they
			// were.
			if (dlg.Show())
			{
				string s1 = GeneralTool.GetFilename(dlg.Filename);
				// The size kept and the name stored come from ResizeImageEx's returned info, not
				// from the file the user picked.
				GeneralTool.TImageInfo info = GeneralTool.ResizeImageEx(dlg.Filename, s1, false, 1024);

				string s = info.filename;

				_fgImageInnerHeight = info.h;
				_fgImageInnerWidth = info.w;

				_fgImage = GeneralTool.GetTmpFilename(s);
				_fgImageTextBox.Text = GeneralTool.GetFilenameNoTimestamp(_fgImage);
				_fgImagePictureBox.Image = GeneralTool.LoadImageFromFile(GeneralTool.AddFullPath(_fgImage));
			}

			return;
		}

		private void _fgImageEnabledCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			bool b = _fgImageEnabledCheckBox.Checked;

			_fgImageButton.Enabled = b;
			_fgImageLabel.Enabled = b;
			_fgImageTextBox.Enabled = b;
			_fgImagePictureBox.Enabled = b;
			_fgImageModeComboBox.Enabled = b;
		}

		private void InitializeComponent()
		{
			this._cancelButton = new SEForms.Forms.SEButton();
			this._okButton = new SEForms.Forms.SEButton();
			this._fgImageGroupBox = new SEForms.Forms.SEGroupBox();
			this._fgImageModeComboBox = new SEForms.Forms.SEComboBox();
			this._fgImageModeLabel = new SEForms.Forms.SELabel();
			this._fgImageButton = new SEForms.Forms.SEButton();
			this._fgImageTextBox = new SEForms.Forms.SETextBox();
			this._fgImageLabel = new SEForms.Forms.SELabel();
			this._fgImageEnabledCheckBox = new SEForms.Forms.SECheckBox();
			this._fgImagePictureBox = new SEForms.Forms.SEPictureBox();

			// ============ _cancelButton ============
			this._cancelButton.Location = new System.Drawing.Point(308, 125);
			this._cancelButton.Size = new System.Drawing.Size(115, 23);
			this._cancelButton.Clicked += new EventHandler((a, b) =>
				{
					DialogClosedWithOk = false;
					Close();
				}
			);

			// ============ _okButton ============
			this._okButton.Location = new System.Drawing.Point(187, 125);
			this._okButton.Size = new System.Drawing.Size(115, 23);
			this._okButton.Clicked += new EventHandler((a, b) =>
				{
					DialogClosedWithOk = true;
					Close();
				}
			);

			// ============ _fgImageGroupBox ============
			this._fgImageGroupBox.Add(this._fgImageModeComboBox);
			this._fgImageGroupBox.Add(this._fgImageModeLabel);
			this._fgImageGroupBox.Add(this._fgImageButton);
			this._fgImageGroupBox.Add(this._fgImageTextBox);
			this._fgImageGroupBox.Add(this._fgImageLabel);
			this._fgImageGroupBox.Add(this._fgImageEnabledCheckBox);
			this._fgImageGroupBox.Add(this._fgImagePictureBox);
			this._fgImageGroupBox.Location = new System.Drawing.Point(13, 14);
			this._fgImageGroupBox.Size = new System.Drawing.Size(410, 100);

			// ============ _fgImageModeComboBox ============
			this._fgImageModeComboBox.Location = new System.Drawing.Point(129, 68);
			this._fgImageModeComboBox.Size = new System.Drawing.Size(121, 21);

			// ============ _fgImageModeLabel ============
			this._fgImageModeLabel.AutoSize = true;
			this._fgImageModeLabel.Location = new System.Drawing.Point(84, 71);
			this._fgImageModeLabel.Size = new System.Drawing.Size(35, 13);
			this._fgImageModeLabel.Text = "label1";

			// ============ _fgImageButton ============
			this._fgImageButton.Location = new System.Drawing.Point(329, 39);
			this._fgImageButton.Size = new System.Drawing.Size(75, 23);
			this._fgImageButton.Text = "button1";
			this._fgImageButton.Clicked += new EventHandler(this._fgImageButton_Click);

			// ============ _fgImageTextBox ============
			this._fgImageTextBox.Location = new System.Drawing.Point(128, 41);
			this._fgImageTextBox.ReadOnly = true;
			this._fgImageTextBox.Size = new System.Drawing.Size(195, 20);

			// ============ _fgImageLabel ============
			this._fgImageLabel.AutoSize = true;
			this._fgImageLabel.Location = new System.Drawing.Point(84, 44);
			this._fgImageLabel.Size = new System.Drawing.Size(35, 13);
			this._fgImageLabel.Text = "label1";

			// ============ _fgImageEnabledCheckBox ============
			this._fgImageEnabledCheckBox.AutoSize = true;
			this._fgImageEnabledCheckBox.Location = new System.Drawing.Point(87, 20);
			this._fgImageEnabledCheckBox.Size = new System.Drawing.Size(80, 17);
			this._fgImageEnabledCheckBox.Text = "checkBox3";
			this._fgImageEnabledCheckBox.Clicked += new EventHandler(this._fgImageEnabledCheckBox_CheckedChanged);

			// ============ _fgImagePictureBox ============
			this._fgImagePictureBox.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this._fgImagePictureBox.Border = true;
			this._fgImagePictureBox.Location = new System.Drawing.Point(7, 20);
			this._fgImagePictureBox.Size = new System.Drawing.Size(73, 74);
			this._fgImagePictureBox.Stretched = true;

			// ============ this ============
			Controls.Add(this._fgImageGroupBox);
			Controls.Add(this._okButton);
			Controls.Add(this._cancelButton);
		}
	}
}
