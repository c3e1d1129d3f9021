/*
 * Settings dialog with two parallel image sections, foreground and background, each with an enable
 * check box, a browse button, a read-only name box, a preview and a layout-mode combo box. Each
 * section has its own stored name and size. The browse handlers fill these fields, and the public
 * properties expose them to a caller that sets them before showing the dialog and reads them
 * afterwards. DialogClosedWithOk, set by the OK and Cancel buttons just before Close, tells the
 * caller which button ended the dialog. InitializeComponent must run before SetText, because
 * SetText writes to the created controls and fills both combo lists.
 */
using System;
using SEForms.Forms;

namespace GalleNia.Backgrounds
{
	public class StdAdvancedDlg2: SEForm
	{
		/// <summary>
		/// The foreground fields hold the stored image name and the width and height returned by
		/// the last resize. They change only through browsing or the matching property setters.
		/// </summary>
		private string _fgImage;
		private int _fgImageInnerHeight;
		private int _fgImageInnerWidth;

		/// <summary>
		/// The background fields mirror the foreground ones but are written only by the background
		/// browse handler and the Background_Image, BackgroundImageWidth and BackgroundImageHeight
		/// setters.
		/// </summary>
		private string _bgImage;
		private int _bgImageInnerHeight;
		private int _bgImageInnerWidth;

		public StdAdvancedDlg2(): base(435, 314, false, true, MainForm.Instance())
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
		private SEGroupBox _bgImageGroupBox;
		private SEComboBox _bgImageModeCombo;
		private SELabel _bgImageModeLabel;
		private SEButton _bgImageButton;
		private SETextBox _bgImageTextBox;
		private SELabel _bgImageLabel;
		private SECheckBox _bgImageEnabledCheckBox;
		private SEPictureBox _bgImagePictureBox;

		#endregion Controls
		public bool ForegroundImageEnabled
		{
			get
			{
				return _fgImageEnabledCheckBox.Checked;
			}
			// Enables the section's controls directly, in step with the check box, instead of
			// depending on its Clicked handler.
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

				// Null or empty leaves the current text and preview in place, and the size fields
				// are not changed.
				if (_fgImage != null && _fgImage != string.Empty)
				{
					_fgImageTextBox.Text = GeneralTool.GetFilenameNoTimestamp(_fgImage);
					_fgImagePictureBox.Image = GeneralTool.LoadImageFromFile(GeneralTool.AddFullPath(_fgImage));
				}
			}
		}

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
		/// Center maps to 0, Tile to 1 and Stretch to 2, while the list order is Center, Stretch,
		/// Tile. Unmatched text gives 0, and values other than 0, 1 or 2 are ignored by the setter.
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

		public bool BackgroundImageEnabled
		{
			get
			{
				return _bgImageEnabledCheckBox.Checked;
			}
			// Mirrors ForegroundImageEnabled for the background controls.
			set
			{
				_bgImageEnabledCheckBox.Checked = value;
				_bgImageButton.Enabled = value;
				_bgImageLabel.Enabled = value;
				_bgImageTextBox.Enabled = value;
				_bgImagePictureBox.Enabled = value;
				_bgImageModeCombo.Enabled = value;
			}
		}

		public string Background_Image
		{
			get
			{
				return _bgImage;
			}
			set
			{
				_bgImage = value;

				// As with ForegroundImage, an empty name keeps the old display. Width and height
				// must be set separately through their own properties.
				if (_bgImage != null && _bgImage != string.Empty)
				{
					_bgImageTextBox.Text = GeneralTool.GetFilenameNoTimestamp(_bgImage);
					_bgImagePictureBox.Image = GeneralTool.LoadImageFromFile(GeneralTool.AddFullPath(_bgImage));
				}
			}
		}

		public int BackgroundImageWidth
		{
			get
			{
				return _bgImageInnerWidth;
			}
			set
			{
				_bgImageInnerWidth = value;
			}
		}

		public int BackgroundImageHeight
		{
			get
			{
				return _bgImageInnerHeight;
			}
			set
			{
				_bgImageInnerHeight = value;
			}
		}

		/// <summary>
		/// Uses the same code table as ForegroundImageMode, applied to the background combo.
		/// </summary>
		public int BackgroundImageMode
		{
			get
			{
				String s = _bgImageModeCombo.SelectedItem.ToString();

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
					_bgImageModeCombo.SelectedItem = (Properties.Resources.Center);

				if (value == 2)
					_bgImageModeCombo.SelectedItem = (Properties.Resources.Stretch);

				if (value == 1)
					_bgImageModeCombo.SelectedItem = (Properties.Resources.Tile);
			}
		}
		private void SetText()
		{
			// Both sections reuse the BackgroundImageCheck, BackgroundImageFile and
			// BackgroundImageBrowse texts and differ only in their group box titles.
			_fgImageGroupBox.Text = Properties.Resources.MaskBackgroundImageGroupBox;
			_fgImageEnabledCheckBox.Text = Properties.Resources.BackgroundImageCheck;
			_fgImageLabel.Text = Properties.Resources.BackgroundImageFile;
			_fgImageButton.Text = Properties.Resources.BackgroundImageBrowse;

			_bgImageGroupBox.Text = Properties.Resources.BackgroundImageGroupBox;
			_bgImageEnabledCheckBox.Text = Properties.Resources.BackgroundImageCheck;
			_bgImageLabel.Text = Properties.Resources.BackgroundImageFile;
			_bgImageButton.Text = Properties.Resources.BackgroundImageBrowse;

			_okButton.Text = Properties.Resources.AdvancedButtonOK;
			_cancelButton.Text = Properties.Resources.AdvancedButtonCancel;
			Text = Properties.Resources.AdvancedSettingsTitle;

			this._fgImageModeLabel.Text = Properties.Resources.LabelImageMode;
			this._fgImageModeComboBox.AddItem(Properties.Resources.Center);
			this._fgImageModeComboBox.AddItem(Properties.Resources.Stretch);
			this._fgImageModeComboBox.AddItem(Properties.Resources.Tile);

			_bgImageModeLabel.Text = Properties.Resources.LabelImageMode;
			// The background combo gets its own copy of the three entries in the same order, so
			// both mode properties can match them by text.
			_bgImageModeCombo.AddItem(Properties.Resources.Center);
			_bgImageModeCombo.AddItem(Properties.Resources.Stretch);
			_bgImageModeCombo.AddItem(Properties.Resources.Tile);
		}

		private void _fgImageButton_Click(object sender, EventArgs e)
		{
			SEOpenDialog dlg = new SEForms.Forms.SEOpenDialog();
			dlg.SetFilter(Properties.Resources.FilterImages);

			// Cancelling the open dialog changes nothing in the foreground section.
			if (dlg.Show())
			{
				string s1 = GeneralTool.GetFilename(dlg.Filename);
				// The returned info supplies both the file name that becomes the stored temporary
				// name and the width and height kept for the caller.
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

		private void _bgImageButton_Click(object sender, EventArgs e)
		{
			SEOpenDialog dlg = new SEOpenDialog();
			dlg.SetFilter(Properties.Resources.FilterImages);

			// Same flow as the foreground browse, writing only the background fields and controls.
			if (dlg.Show())
			{
				string s1 = GeneralTool.GetFilename(dlg.Filename);
				GeneralTool.TImageInfo info = GeneralTool.ResizeImageEx(dlg.Filename, s1, false, 1024);

				string s = info.filename;

				_bgImageInnerHeight = info.h;
				_bgImageInnerWidth = info.w;

				_bgImage = GeneralTool.GetTmpFilename(s);
				_bgImageTextBox.Text = GeneralTool.GetFilenameNoTimestamp(_bgImage);
				_bgImagePictureBox.Image = GeneralTool.LoadImageFromFile(GeneralTool.AddFullPath(_bgImage));
			}

			return;
		}

		/// <summary>
		/// Wired to the check box's Clicked event in InitializeComponent; it enables or disables
		/// every background control except the check box itself.
		/// </summary>
		private void _bgImageEnabledCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			bool b = _bgImageEnabledCheckBox.Checked;

			_bgImageButton.Enabled = b;
			_bgImageLabel.Enabled = b;
			_bgImageTextBox.Enabled = b;
			_bgImagePictureBox.Enabled = b;
			_bgImageModeCombo.Enabled = b;
		}

		/// <summary>
		/// The OK and Cancel lambdas set DialogClosedWithOk before calling Close, so the flag is
		/// ready once the dialog has closed. The two group boxes share one inner layout and differ
		/// only in their vertical offset, 14 versus 120.
		/// </summary>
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
			this._bgImageGroupBox = new SEForms.Forms.SEGroupBox();
			this._bgImageModeCombo = new SEForms.Forms.SEComboBox();
			this._bgImageModeLabel = new SEForms.Forms.SELabel();
			this._bgImageButton = new SEForms.Forms.SEButton();
			this._bgImageTextBox = new SEForms.Forms.SETextBox();
			this._bgImageLabel = new SEForms.Forms.SELabel();
			this._bgImageEnabledCheckBox = new SEForms.Forms.SECheckBox();
			this._bgImagePictureBox = new SEForms.Forms.SEPictureBox();

			// ============ _cancelButton ============
			this._cancelButton.Location = new System.Drawing.Point(306, 279);
			this._cancelButton.Size = new System.Drawing.Size(115, 23);
			this._cancelButton.Clicked += new EventHandler((a, b) =>
				{
					DialogClosedWithOk = false;
					Close();
				}
			);

			// ============ _okButton ============
			this._okButton.Location = new System.Drawing.Point(185, 279);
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

			// ============ _fgImageButton ============
			this._fgImageButton.Location = new System.Drawing.Point(329, 39);
			this._fgImageButton.Size = new System.Drawing.Size(75, 23);
			this._fgImageButton.Clicked += new EventHandler(this._fgImageButton_Click);

			// ============ _fgImageTextBox ============
			this._fgImageTextBox.Location = new System.Drawing.Point(128, 41);
			this._fgImageTextBox.ReadOnly = true;
			this._fgImageTextBox.Size = new System.Drawing.Size(195, 20);

			// ============ _fgImageLabel ============
			this._fgImageLabel.AutoSize = true;
			this._fgImageLabel.Location = new System.Drawing.Point(84, 44);
			this._fgImageLabel.Size = new System.Drawing.Size(35, 13);

			// ============ _fgImageEnabledCheckBox ============
			this._fgImageEnabledCheckBox.AutoSize = true;
			this._fgImageEnabledCheckBox.Location = new System.Drawing.Point(87, 20);
			this._fgImageEnabledCheckBox.Size = new System.Drawing.Size(80, 17);
			this._fgImageEnabledCheckBox.Clicked += new EventHandler(this._fgImageEnabledCheckBox_CheckedChanged);

			// ============ _fgImagePictureBox ============
			this._fgImagePictureBox.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this._fgImagePictureBox.Border = true;
			this._fgImagePictureBox.Stretched = true;
			this._fgImagePictureBox.Location = new System.Drawing.Point(7, 20);
			this._fgImagePictureBox.Size = new System.Drawing.Size(73, 74);

			// ============ _bgImageGroupBox ============
			this._bgImageGroupBox.Add(this._bgImageModeCombo);
			this._bgImageGroupBox.Add(this._bgImageModeLabel);
			this._bgImageGroupBox.Add(this._bgImageButton);
			this._bgImageGroupBox.Add(this._bgImageTextBox);
			this._bgImageGroupBox.Add(this._bgImageLabel);
			this._bgImageGroupBox.Add(this._bgImageEnabledCheckBox);
			this._bgImageGroupBox.Add(this._bgImagePictureBox);
			this._bgImageGroupBox.Location = new System.Drawing.Point(13, 120);
			this._bgImageGroupBox.Size = new System.Drawing.Size(410, 100);

			// ============ _bgImageModeCombo ============
			this._bgImageModeCombo.Location = new System.Drawing.Point(129, 68);
			this._bgImageModeCombo.Size = new System.Drawing.Size(121, 21);

			// ============ _bgImageModeLabel ============
			this._bgImageModeLabel.AutoSize = true;
			this._bgImageModeLabel.Location = new System.Drawing.Point(84, 71);
			this._bgImageModeLabel.Size = new System.Drawing.Size(35, 13);

			// ============ _bgImageButton ============
			this._bgImageButton.Location = new System.Drawing.Point(329, 39);
			this._bgImageButton.Size = new System.Drawing.Size(75, 23);
			this._bgImageButton.Clicked += new EventHandler(this._bgImageButton_Click);

			// ============ _bgImageTextBox ============
			this._bgImageTextBox.Location = new System.Drawing.Point(128, 41);
			this._bgImageTextBox.ReadOnly = true;
			this._bgImageTextBox.Size = new System.Drawing.Size(195, 20);

			// ============ _bgImageLabel ============
			this._bgImageLabel.AutoSize = true;
			this._bgImageLabel.Location = new System.Drawing.Point(84, 44);
			this._bgImageLabel.Size = new System.Drawing.Size(35, 13);

			// ============ _bgImageEnabledCheckBox ============
			this._bgImageEnabledCheckBox.AutoSize = true;
			this._bgImageEnabledCheckBox.Location = new System.Drawing.Point(87, 20);
			this._bgImageEnabledCheckBox.Size = new System.Drawing.Size(80, 17);
			this._bgImageEnabledCheckBox.Clicked += new EventHandler(this._bgImageEnabledCheckBox_CheckedChanged);

			// ============ _bgImagePictureBox ============
			this._bgImagePictureBox.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this._bgImagePictureBox.Location = new System.Drawing.Point(7, 20);
			this._bgImagePictureBox.Size = new System.Drawing.Size(73, 74);
			this._bgImagePictureBox.Stretched = true;

			// ============ this ============
			Controls.Add(this._bgImageGroupBox);
			Controls.Add(this._fgImageGroupBox);
			Controls.Add(this._okButton);
			Controls.Add(this._cancelButton);
		}
	}
}
