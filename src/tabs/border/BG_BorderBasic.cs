/*
 * Edits one SEBorder in place through a mode combo, a scale spinner, a color picker with an
 * opacity spinner, and two groups of eight image buttons: one group for the border pictures and
 * one for their alpha pictures. The constructor builds the controls and fills their text, then
 * calls UpdateUI, which copies every border value into the controls and draws a thumbnail for each
 * stored image path. Each handler writes its value back into the shared _border, saving an undo
 * state through SEFile when the edit calls for it. It then calls UpdateUI again and asks the
 * parent BorderSelectionPanel to refresh its preview. Image buttons go through OpenImage, which
 * copies the chosen file and returns the short name that the border stores.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SEForms.Forms;
using GalleNia.DataHandling;
using GalleNia.Properties;

namespace GalleNia.tabs.border
{
    /// <summary>
    /// This is the basic border tab
    /// </summary>
    public class BG_BorderBasic : SEPanel
    {
        #region variables

        private readonly SELabel _labelWarning = new SELabel();
        private readonly SELabel _modeLabel = new SELabel();
        private readonly SEComboBox _modeCombo = new SEComboBox();

        private readonly SECheckBox _alphaCheck = new SECheckBox();
        private readonly SECheckBox _borderCheck = new SECheckBox();
        private readonly SEGroupBox _alphaGroup = new SEGroupBox();
        private readonly SEGroupBox _borderGroup = new SEGroupBox();

        /// <summary>
        /// InitializeComponent gives both groups the same layout. The corners sit at c0 (50,50), c1
        /// (305,50), c2 (305,150) and c3 (50,150), and the edges at b0 (178,50), b1 (305,100), b2
        /// (178,150) and b3 (50,100), where 178 is 200 minus 45/2 with integer division. The "a"
        /// buttons sit in the alpha group on a black background; the others sit in the border group
        /// on light gray.
        /// </summary>
        private readonly SEButton _b0Button = new SEButton();
        private readonly SEButton _b1Button = new SEButton();
        private readonly SEButton _b2Button = new SEButton();
        private readonly SEButton _b3Button = new SEButton();
        private readonly SEButton _c0Button = new SEButton();
        private readonly SEButton _c1Button = new SEButton();
        private readonly SEButton _c2Button = new SEButton();
        private readonly SEButton _c3Button = new SEButton();
        private readonly SEButton _b0aButton = new SEButton();
        private readonly SEButton _b1aButton = new SEButton();
        private readonly SEButton _b2aButton = new SEButton();
        private readonly SEButton _b3aButton = new SEButton();
        private readonly SEButton _c0aButton = new SEButton();
        private readonly SEButton _c1aButton = new SEButton();
        private readonly SEButton _c2aButton = new SEButton();
        private readonly SEButton _c3aButton = new SEButton();

        private readonly SELabel _colorLabel = new SELabel();
        /// <summary>
        /// The color control supplies only red, green and blue; the alpha part comes from
        /// _alphaValue, which runs from 0 to 100 in steps of 10.
        /// </summary>
        private readonly SEColorControl _colorControl = new SEColorControl();
        private readonly SELabel _alphaLabel = new SELabel();
        private readonly SENumericUpDown _alphaValue = new SENumericUpDown();

        private readonly SELabel _scaleLabel = new SELabel();
        /// <summary>
        /// Runs from 10 to 1000 in steps of 10, is labelled as a percentage, and is disabled while
        /// Mode is 2.
        /// </summary>
        private readonly SENumericUpDown _scaleValue = new SENumericUpDown();

        /// <summary>
        /// Handlers write into this object directly, and the Border setter can swap it for another
        /// one.
        /// </summary>
        private SEBorder _border;
        /// <summary>
        /// Receives UpdatePreviewBox after every handler, so the preview follows each edit.
        /// </summary>
        private readonly BorderSelectionPanel _parent;

        #endregion

        /// <summary>
        /// This is the constructor
        /// </summary>
        /// <param name="b">the border to edit</param>
        /// <param name="parent">there's something we have to tell the parent</param>
        public BG_BorderBasic(SEBorder b, BorderSelectionPanel parent)
        {
            // Both fields must be set before UpdateUI, which reads _border.
            _parent = parent;
            _border = b;
            InitializeComponent();
            // SetText adds the three mode items, so it has to run before UpdateUI sets
            // _modeCombo.SelectedIndex to the border's Mode.
            SetText();
            UpdateUI();
        }

        /// <summary>
        /// Set the border to work with
        /// </summary>
        public SEBorder Border
        {
            set
            {
                // Every button image is cleared first, so a button whose path is empty in the new
                // border shows none; UpdateUI draws the others.
                _border = value;
                foreach (SEButton b in new SEButton[] { _b0Button, _b1Button, _b2Button, _b3Button, _c0Button, _c1Button, _c2Button, _c3Button,
                    _b0aButton, _b1aButton, _b2aButton, _b3aButton, _c0aButton, _c1aButton, _c2aButton, _c3aButton })
                {
                    b.Image = null;
                }
                // UpdateUI reloads every non-empty path from the new border, resizes the first
                // corner pair for its mode, and resets the enabled and visible flags.
                UpdateUI();
            }
        }

        /// <summary>
        /// Resize and return an image for a button
        /// </summary>
        /// <param name="p">path</param>
        /// <param name="b">button to use as size</param>
        /// <returns>the image</returns>
        private Image CreateImageForButton(string p, SEButton b)
        {
            // A null path gives no image; UpdateUI skips only empty strings, so a null path does
            // reach this method.
            if (p == null) return null;
            // The thumbnail is 10 pixels smaller than the button in each direction. A 45 by 45
            // button gets a 35 by 35 bitmap, and a first corner button enlarged to 300 by 150 gets
            // 290 by 140. The source is stretched to that size whatever its proportions.
            int w = b.Size.Width - 10;
            int h = b.Size.Height - 10;
            // Paths are stored in short form, and AddFullPath turns them into the file location,
            // matching how OpenImage wrote the copy.
            Image img = GeneralTool.LoadImageFromFile(GeneralTool.AddFullPath(p));
            Image newImage = new Bitmap(w, h);
            // The loaded image is needed only for drawing and is disposed when the block ends; the
            // new bitmap is returned to the caller.
            using (img)
            using (
                Graphics g = Graphics.FromImage(newImage)
                )
            {
                g.DrawImage(img, 0, 0, w, h);
            }
            // Every caller assigns the result to b.Image right away, so the image it replaces is
            // disposed here first.
            if (b.Image != null) b.Image.Dispose();
            return newImage;
        }

        /// <summary>
        /// update the user interface
        /// </summary>
        private void UpdateUI()
        {
            // Mode is used as the combo index, so it has to be 0, 1 or 2 to match the three items
            // that SetText adds.
            _modeCombo.SelectedIndex = _border.Mode;
            _alphaCheck.Checked = _border.UseAlpha;
            _borderCheck.Checked = _border.UseBorder;
            _colorControl.Color = _border.Color;
            // Alpha is stored from 0 to 255 but shown as a percentage: an alpha of 255 divided by
            // 2.55 shows 100, and 0 shows 0.
            _alphaValue.Value = _border.Color.A/2.55f;
            _scaleValue.Value = _border.Scale;

            // Mode 2 is the third combo item. In that mode the first corner buttons grow to 300 by
            // 150, scale is disabled, and the other fourteen buttons are hidden further down.
            if (_border.Mode == 2)
            {
                _c0Button.Size = new Size(300, 150);
                _c0aButton.Size = new Size(300, 150);
                _scaleValue.Enabled = false;
                _scaleLabel.Enabled = false;
            }
            else
            {
                _c0Button.Size = new Size(45, 45);
                _c0aButton.Size = new Size(45, 45);
                _scaleValue.Enabled = true;
                _scaleLabel.Enabled = true;
            }
            // Both branches put the first corner buttons back at (50,50), then hand them to their
            // group's UpdateLocation once their size has changed.
            _c0Button.Location = new Point(50, 50);
            _c0aButton.Location = new Point(50, 50);
            _alphaGroup.UpdateLocation(_c0aButton);
            _borderGroup.UpdateLocation(_c0Button);

            // Sizes are set above before any thumbnail is made, because CreateImageForButton
            // scales to the button's current size. An empty path leaves the button's current image
            // as it is.
            if (_border.Border0 != string.Empty)
            {
                _b0Button.Image = CreateImageForButton(_border.Border0, _b0Button);
            }
            if (_border.Border1 != string.Empty)
            {
                _b1Button.Image = CreateImageForButton(_border.Border1, _b1Button);
            }
            if (_border.Border2 != string.Empty)
            {
                _b2Button.Image = CreateImageForButton(_border.Border2, _b2Button);
            }
            if (_border.Border3 != string.Empty)
            {
                _b3Button.Image = CreateImageForButton(_border.Border3, _b3Button);
            }
            if (_border.Corner0 != string.Empty)
            {
                _c0Button.Image = CreateImageForButton(_border.Corner0, _c0Button);
            }
            if (_border.Corner1 != string.Empty)
            {
                _c1Button.Image = CreateImageForButton(_border.Corner1, _c1Button);
            }
            if (_border.Corner2 != string.Empty)
            {
                _c2Button.Image = CreateImageForButton(_border.Corner2, _c2Button);
            }
            if (_border.Corner3 != string.Empty)
            {
                _c3Button.Image = CreateImageForButton(_border.Corner3, _c3Button);
            }

            // The alpha buttons follow the same pattern with their own paths, drawn on their
            // group's black background.
            if (_border.BorderAlpha0 != string.Empty)
            {
                _b0aButton.Image = CreateImageForButton(_border.BorderAlpha0, _b0aButton);
            }
            if (_border.BorderAlpha1 != string.Empty)
            {
                _b1aButton.Image = CreateImageForButton(_border.BorderAlpha1, _b1aButton);
            }
            if (_border.BorderAlpha2 != string.Empty)
            {
                _b2aButton.Image = CreateImageForButton(_border.BorderAlpha2, _b2aButton);
            }
            if (_border.BorderAlpha3 != string.Empty)
            {
                _b3aButton.Image = CreateImageForButton(_border.BorderAlpha3, _b3aButton);
            }
            if (_border.CornerAlpha0 != string.Empty)
            {
                _c0aButton.Image = CreateImageForButton(_border.CornerAlpha0, _c0aButton);
            }
            if (_border.CornerAlpha1 != string.Empty)
            {
                _c1aButton.Image = CreateImageForButton(_border.CornerAlpha1, _c1aButton);
            }
            if (_border.CornerAlpha2 != string.Empty)
            {
                _c2aButton.Image = CreateImageForButton(_border.CornerAlpha2, _c2aButton);
            }
            if (_border.CornerAlpha3 != string.Empty)
            {
                _c3aButton.Image = CreateImageForButton(_border.CornerAlpha3, _c3aButton);
            }

            // Only the first corner button of each group stays visible in mode 2; the hidden
            // buttons still get their thumbnails above.
            _c1Button.Visible = (_border.Mode != 2);
            _c2Button.Visible = (_border.Mode != 2);
            _c3Button.Visible = (_border.Mode != 2);
            _b0Button.Visible = (_border.Mode != 2);
            _b1Button.Visible = (_border.Mode != 2);
            _b2Button.Visible = (_border.Mode != 2);
            _b3Button.Visible = (_border.Mode != 2);
            _c1aButton.Visible = (_border.Mode != 2);
            _c2aButton.Visible = (_border.Mode != 2);
            _c3aButton.Visible = (_border.Mode != 2);
            _b0aButton.Visible = (_border.Mode != 2);
            _b1aButton.Visible = (_border.Mode != 2);
            _b2aButton.Visible = (_border.Mode != 2);
            _b3aButton.Visible = (_border.Mode != 2);

            // Each group's eight buttons follow that group's own flag, UseBorder for the border
            // group and UseAlpha for the alpha group, whatever the mode.
            _c0Button.Enabled = _border.UseBorder;
            _c1Button.Enabled = _border.UseBorder;
            _c2Button.Enabled = _border.UseBorder;
            _c3Button.Enabled = _border.UseBorder;
            _b0Button.Enabled = _border.UseBorder;
            _b1Button.Enabled = _border.UseBorder;
            _b2Button.Enabled = _border.UseBorder;
            _b3Button.Enabled = _border.UseBorder;
            _c0aButton.Enabled = _border.UseAlpha;
            _c1aButton.Enabled = _border.UseAlpha;
            _c2aButton.Enabled = _border.UseAlpha;
            _c3aButton.Enabled = _border.UseAlpha;
            _b0aButton.Enabled = _border.UseAlpha;
            _b1aButton.Enabled = _border.UseAlpha;
            _b2aButton.Enabled = _border.UseAlpha;
            _b3aButton.Enabled = _border.UseAlpha;
        }


        /// <summary>
        /// set the GUI text
        /// </summary>
        private void SetText()
        {
            // All visible text comes from the Resources strings, so the labels follow the resource
            // set in use.
            _borderGroup.Text = Resources.BorderTitle;
            _alphaGroup.Text = Resources.BorderAlphaTitle;
            _modeLabel.Text = Resources.Mode;
            // Both check boxes reuse the LogoEnabled string with every colon removed.
            _alphaCheck.Text = Resources.LogoEnabled.Replace(":", String.Empty);
            _borderCheck.Text = Resources.LogoEnabled.Replace(":", String.Empty);
            _labelWarning.Text = Resources.WarningBorderSize;
            _colorLabel.Text = Resources.ColorLabel;
            _alphaLabel.Text = Resources.Opacity;
            // The order of these three items fixes the Mode values: index 0 shows Stretch, 1 shows
            // Tile and 2 shows Picture, the value that UpdateUI treats specially.
            _modeCombo.AddItem(Resources.Stretch);
            _modeCombo.AddItem(Resources.Tile);
            _modeCombo.AddItem(Resources.Picture);
            // The scale is shown as a percentage, so the label gets a literal percent suffix.
            _scaleLabel.Text = Resources.ScaleLabel + " [%]";
        }

        /// <summary>
        /// create the GUI
        /// </summary>
        private void InitializeComponent()
        {
            _modeLabel.AutoSize = true;
            _modeLabel.Location = new Point(10, 13);
            _modeCombo.Location = new Point(100, 10);
            _modeCombo.Size = new Size(200, 22);

            _borderGroup.Location = new Point(10, 60);
            _alphaGroup.Location = new Point(450, 60);
            _borderGroup.Size = new Size(400, 250);
            _alphaGroup.Size = new Size(400, 250);
            Add(_modeLabel);
            Add(_modeCombo);
            Add(_borderGroup);
            Add(_alphaGroup);

            _scaleLabel.AutoSize = true;
            _scaleValue.Size = new Size(100, 22);
            _scaleLabel.Location = new Point(350, 13);
            _scaleValue.Location = new Point(450, 10);
            Add(_scaleLabel);
            Add(_scaleValue);

            _labelWarning.AutoSize = true;
            _labelWarning.Location = new Point(10, 33);
            _labelWarning.TextColor = Color.DarkGray;

            Add(_labelWarning);

            _alphaCheck.AutoSize = true;
            _borderCheck.AutoSize = true;
            _alphaCheck.Location = new Point(10, 15);
            _borderCheck.Location = new Point(10, 15);
            _alphaGroup.Add(_alphaCheck);
            _borderGroup.Add(_borderCheck);

            _colorControl.Size = new Size(30, 20);
            _colorControl.Location = new Point(150, 20);
            _colorControl.ColorChanged += _colorControl_ColorChanged;
            _colorLabel.AutoSize = true;
            _colorLabel.Location = new Point(100, 20);
            _borderGroup.Add(_colorControl);
            _borderGroup.Add(_colorLabel);

            _alphaLabel.AutoSize = true;
            _alphaLabel.Location = new Point(200, 20);
            _alphaValue.Size = new Size(100, 22);
            _alphaValue.Location = new Point(300, 20);
            _borderGroup.Add(_alphaLabel);
            _borderGroup.Add(_alphaValue);

            //buttons
            const int s = 45;
            _c0Button.SquareButton =
                _c1Button.SquareButton =
                _c2Button.SquareButton =
                _c3Button.SquareButton =
                _b0Button.SquareButton =
                _b1Button.SquareButton =
                _b2Button.SquareButton =
                _b3Button.SquareButton =
                _c0aButton.SquareButton =
                _c1aButton.SquareButton =
                _c2aButton.SquareButton =
                _c3aButton.SquareButton =
                _b0aButton.SquareButton =
                _b1aButton.SquareButton =
                _b2aButton.SquareButton =
                _b3aButton.SquareButton = true;
            _c0Button.Size = new Size(s, s);
            _c1Button.Size = new Size(s, s);
            _c2Button.Size = new Size(s, s);
            _c3Button.Size = new Size(s, s);
            _b0Button.Size = new Size(s, s);
            _b1Button.Size = new Size(s, s);
            _b2Button.Size = new Size(s, s);
            _b3Button.Size = new Size(s, s);
            _c0aButton.Size = new Size(s, s);
            _c1aButton.Size = new Size(s, s);
            _c2aButton.Size = new Size(s, s);
            _c3aButton.Size = new Size(s, s);
            _b0aButton.Size = new Size(s, s);
            _b1aButton.Size = new Size(s, s);
            _b2aButton.Size = new Size(s, s);
            _b3aButton.Size = new Size(s, s);

            const int y = 50;
            _c0Button.Location = new Point(50, y);
            _c1Button.Location = new Point(350 - s, y);
            _c2Button.Location = new Point(350 - s, y + 100);
            _c3Button.Location = new Point(50, y + 100);
            _c0aButton.Location = new Point(50, y);
            _c1aButton.Location = new Point(350 - s, y);
            _c2aButton.Location = new Point(350 - s, y + 100);
            _c3aButton.Location = new Point(50, y + 100);

            _b0Button.Location = new Point(200 - s/2, y);
            _b1Button.Location = new Point(350 - s, y + 50);
            _b2Button.Location = new Point(200 - s/2, y + 100);
            _b3Button.Location = new Point(50, y + 50);
            _b0aButton.Location = new Point(200 - s/2, y);
            _b1aButton.Location = new Point(350 - s, y + 50);
            _b2aButton.Location = new Point(200 - s/2, y + 100);
            _b3aButton.Location = new Point(50, y + 50);

            _borderGroup.Add(_c0Button);
            _borderGroup.Add(_b0Button);
            _borderGroup.Add(_c1Button);
            _borderGroup.Add(_b1Button);
            _borderGroup.Add(_c2Button);
            _borderGroup.Add(_b2Button);
            _borderGroup.Add(_c3Button);
            _borderGroup.Add(_b3Button);
            _alphaGroup.Add(_c0aButton);
            _alphaGroup.Add(_b0aButton);
            _alphaGroup.Add(_c1aButton);
            _alphaGroup.Add(_b1aButton);
            _alphaGroup.Add(_c2aButton);
            _alphaGroup.Add(_b2aButton);
            _alphaGroup.Add(_c3aButton);
            _alphaGroup.Add(_b3aButton);
            _modeCombo.Clicked += _modeCombo_Clicked;

            // Checks
            _alphaCheck.Clicked += _alphaCheck_Clicked;
            _borderCheck.Clicked += _borderCheck_Clicked;

            // Buttons
            _b0Button.Clicked += _b0Button_Clicked;
            _b1Button.Clicked += _b1Button_Clicked;
            _b2Button.Clicked += _b2Button_Clicked;
            _b3Button.Clicked += _b3Button_Clicked;
            _c0Button.Clicked += _c0Button_Clicked;
            _c1Button.Clicked += _c1Button_Clicked;
            _c2Button.Clicked += _c2Button_Clicked;
            _c3Button.Clicked += _c3Button_Clicked;

            _b0aButton.Clicked += _b0aButton_Clicked;
            _b1aButton.Clicked += _b1aButton_Clicked;
            _b2aButton.Clicked += _b2aButton_Clicked;
            _b3aButton.Clicked += _b3aButton_Clicked;
            _c0aButton.Clicked += _c0aButton_Clicked;
            _c1aButton.Clicked += _c1aButton_Clicked;
            _c2aButton.Clicked += _c2aButton_Clicked;
            _c3aButton.Clicked += _c3aButton_Clicked;


            _c0aButton.BackColor = Color.Black;
            _c1aButton.BackColor = Color.Black;
            _c2aButton.BackColor = Color.Black;
            _c3aButton.BackColor = Color.Black;
            _b0aButton.BackColor = Color.Black;
            _b1aButton.BackColor = Color.Black;
            _b2aButton.BackColor = Color.Black;
            _b3aButton.BackColor = Color.Black;

            _c0Button.BackColor = Color.LightGray;
            _c1Button.BackColor = Color.LightGray;
            _c2Button.BackColor = Color.LightGray;
            _c3Button.BackColor = Color.LightGray;
            _b0Button.BackColor = Color.LightGray;
            _b1Button.BackColor = Color.LightGray;
            _b2Button.BackColor = Color.LightGray;
            _b3Button.BackColor = Color.LightGray;

            _alphaValue.Min = 0;
            _alphaValue.Max = 100;
            _alphaValue.Increment = 10;
            _alphaValue.Changed += _alphaValue_Changed;

            _scaleValue.Min = 10;
            _scaleValue.Max = 1000;
            _scaleValue.Increment = 10;
            _scaleValue.Changed += _scaleValue_Changed;
        }

        /// <summary>
        /// the scale changed
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event arguments</param>
        private void _scaleValue_Changed(object sender, EventArgs e)
        {
            // UpdateUI sets both spinners too, which raises Changed; only a value that differs from
            // the border is an edit and saves the undo state.
            if (_border.Scale != (int) _scaleValue.Value)
            {
                SEFile.SaveUndoState();
            }
            // The spinner value is cast to int, dropping any fraction, before it is stored; the
            // comparison above uses the same cast, so both agree.
            _border.Scale = (int) _scaleValue.Value;
            // UpdateUI rewrites every control from the border, and the parent redraws its preview
            // with the new scale.
            UpdateUI();
            _parent.UpdatePreviewBox();
        }

        /// <summary>
        /// alpha value changed
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event arguments</param>
        private void _alphaValue_Changed(object sender, EventArgs e)
        {
            // The percentage is turned back into an alpha byte and compared with the stored one,
            // so reapplying the same value adds no undo state. For example, 100 times 2.55 rounds
            // to 255, which matches a fully opaque color.
            if (_border.Color.A != (int) System.Math.Round((_alphaValue.Value*2.55f)))
            {
                SEFile.SaveUndoState();
            }
            // Only the alpha part changes; red, green and blue are copied from the current border
            // color.
            _border.Color = Color.FromArgb((int) System.Math.Round((_alphaValue.Value*2.55f)), _border.Color.R,
                                           _border.Color.G, _border.Color.B);
            UpdateUI();
            _parent.UpdatePreviewBox();
        }

        /// <summary>
        /// The color changed
        /// </summary>
        /// <param name="sender">the send</param>
        /// <param name="e">the event arguments</param>
        private void _colorControl_ColorChanged(object sender, EventArgs e)
        {
            // Unlike the spinners, a color change saves an undo state every time, even when the
            // picked color equals the stored one.
            SEFile.SaveUndoState();
            // The picked color's own alpha is ignored; the border keeps the alpha set by the
            // opacity spinner.
            _border.Color = Color.FromArgb(_border.Color.A, _colorControl.Color.R, _colorControl.Color.G,
                                           _colorControl.Color.B);
            UpdateUI();
            _parent.UpdatePreviewBox();
        }

        /// <summary>
        /// Open a file
        /// </summary>
        /// <returns>the path or string.empty</returns>
        private string OpenImage()
        {
            // Returns the name under which the chosen image was copied, or an empty string when
            // the dialog is not confirmed; the handlers read the empty string as a cancel.
            SEOpenDialog open = new SEOpenDialog();
            open.SetFilter(Resources.FilterImages);
            if (open.Show())
            {
                // The stored name is built from the chosen file's name through GetFilename,
                // GetTmpFilename and StripUnicodeChar. The file is then copied to that name under
                // AddFullPath, overwriting any file already there.
                string f = GeneralTool.StripUnicodeChar(GeneralTool.GetTmpFilename(GeneralTool.GetFilename(open.Filename)));
                GeneralTool.CopyFileOverwrite(open.Filename, GeneralTool.AddFullPath(f));
                // Only the short name is returned, because CreateImageForButton adds the full path
                // again when it loads the thumbnail.
                return f;
            }
            return string.Empty;
        }

        /// <summary>
        /// Clicked
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event arguments</param>
        private void _c3aButton_Clicked(object sender, EventArgs e)
        {
            // Each image handler runs in this order: pick a file, save undo only if a file was
            // picked, store the name, then refresh. This one sets CornerAlpha3, the bottom-left
            // button of the alpha group.
            string open = OpenImage();
            if (open != string.Empty)
            {
                SEFile.SaveUndoState();
                _border.CornerAlpha3 = open;
            }
            // UpdateUI and the preview refresh run even when the dialog was cancelled; with no new
            // path, the button keeps its old thumbnail.
            UpdateUI();
            _parent.UpdatePreviewBox();
        }

        /// <summary>
        /// Clicked
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event arguments</param>
        private void _c2aButton_Clicked(object sender, EventArgs e)
        {
            string open = OpenImage();
            if (open != string.Empty)
            {
                SEFile.SaveUndoState();
                // CornerAlpha2 belongs to the bottom-right alpha button at (305,150).
                _border.CornerAlpha2 = open;
            }
            UpdateUI();
            _parent.UpdatePreviewBox();
        }

        /// <summary>
        /// Clicked
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event arguments</param>
        private void _c1aButton_Clicked(object sender, EventArgs e)
        {
            string open = OpenImage();
            if (open != string.Empty)
            {
                SEFile.SaveUndoState();
                // CornerAlpha1 belongs to the top-right alpha button at (305,50).
                _border.CornerAlpha1 = open;
            }
            UpdateUI();
            _parent.UpdatePreviewBox();
        }

        /// <summary>
        /// Clicked
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event arguments</param>
        private void _c0aButton_Clicked(object sender, EventArgs e)
        {
            string open = OpenImage();
            if (open != string.Empty)
            {
                SEFile.SaveUndoState();
                // CornerAlpha0 is the first corner, the only alpha button still shown in mode 2,
                // where it is enlarged to 300 by 150.
                _border.CornerAlpha0 = open;
            }
            UpdateUI();
            _parent.UpdatePreviewBox();
        }

        /// <summary>
        /// Clicked
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event arguments</param>
        private void _b3aButton_Clicked(object sender, EventArgs e)
        {
            string open = OpenImage();
            if (open != string.Empty)
            {
                SEFile.SaveUndoState();
                // BorderAlpha3 belongs to the left edge button of the alpha group at (50,100).
                _border.BorderAlpha3 = open;
            }
            UpdateUI();
            _parent.UpdatePreviewBox();
        }

        /// <summary>
        /// Clicked
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event arguments</param>
        private void _b2aButton_Clicked(object sender, EventArgs e)
        {
            string open = OpenImage();
            if (open != string.Empty)
            {
                SEFile.SaveUndoState();
                // BorderAlpha2 belongs to the bottom edge alpha button at (178,150).
                _border.BorderAlpha2 = open;
            }
            UpdateUI();
            _parent.UpdatePreviewBox();
        }

        /// <summary>
        /// Clicked
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event arguments</param>
        private void _b1aButton_Clicked(object sender, EventArgs e)
        {
            string open = OpenImage();
            if (open != string.Empty)
            {
                SEFile.SaveUndoState();
                // BorderAlpha1 belongs to the right edge alpha button at (305,100).
                _border.BorderAlpha1 = open;
            }
            UpdateUI();
            _parent.UpdatePreviewBox();
        }

        /// <summary>
        /// Clicked
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event arguments</param>
        private void _b0aButton_Clicked(object sender, EventArgs e)
        {
            string open = OpenImage();
            if (open != string.Empty)
            {
                SEFile.SaveUndoState();
                // BorderAlpha0 belongs to the top edge alpha button at (178,50).
                _border.BorderAlpha0 = open;
            }
            UpdateUI();
            _parent.UpdatePreviewBox();
        }

        /// <summary>
        /// Clicked
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event arguments</param>
        private void _c3Button_Clicked(object sender, EventArgs e)
        {
            string open = OpenImage();
            if (open != string.Empty)
            {
                SEFile.SaveUndoState();
                // Corner3 belongs to the bottom-left button of the border group.
                _border.Corner3 = open;
            }
            UpdateUI();
            _parent.UpdatePreviewBox();
        }

        /// <summary>
        /// Clicked
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event arguments</param>
        private void _c2Button_Clicked(object sender, EventArgs e)
        {
            string open = OpenImage();
            if (open != string.Empty)
            {
                SEFile.SaveUndoState();
                // Corner2 belongs to the bottom-right border button.
                _border.Corner2 = open;
            }
            UpdateUI();
            _parent.UpdatePreviewBox();
        }

        /// <summary>
        /// Clicked
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event arguments</param>
        private void _c1Button_Clicked(object sender, EventArgs e)
        {
            string open = OpenImage();
            if (open != string.Empty)
            {
                SEFile.SaveUndoState();
                // Corner1 belongs to the top-right border button.
                _border.Corner1 = open;
            }
            UpdateUI();
            _parent.UpdatePreviewBox();
        }

        /// <summary>
        /// Clicked
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event arguments</param>
        private void _c0Button_Clicked(object sender, EventArgs e)
        {
            string open = OpenImage();
            if (open != string.Empty)
            {
                SEFile.SaveUndoState();
                // Corner0 is the one border image still used in mode 2, where its button grows to
                // 300 by 150 and its thumbnail is drawn at 290 by 140.
                _border.Corner0 = open;
            }
            UpdateUI();
            _parent.UpdatePreviewBox();
        }

        /// <summary>
        /// Clicked
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event arguments</param>
        private void _b3Button_Clicked(object sender, EventArgs e)
        {
            string open = OpenImage();
            if (open != string.Empty)
            {
                SEFile.SaveUndoState();
                // Border3 belongs to the left edge border button.
                _border.Border3 = open;
            }
            UpdateUI();
            _parent.UpdatePreviewBox();
        }

        /// <summary>
        /// Clicked
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event arguments</param>
        private void _b2Button_Clicked(object sender, EventArgs e)
        {
            string open = OpenImage();
            if (open != string.Empty)
            {
                SEFile.SaveUndoState();
                // Border2 belongs to the bottom edge border button.
                _border.Border2 = open;
            }
            UpdateUI();
            _parent.UpdatePreviewBox();
        }

        /// <summary>
        /// Clicked
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event arguments</param>
        private void _b1Button_Clicked(object sender, EventArgs e)
        {
            string open = OpenImage();
            if (open != string.Empty)
            {
                SEFile.SaveUndoState();
                // Border1 belongs to the right edge border button.
                _border.Border1 = open;
            }
            UpdateUI();
            _parent.UpdatePreviewBox();
        }

        /// <summary>
        /// Clicked
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event arguments</param>
        private void _b0Button_Clicked(object sender, EventArgs e)
        {
            string open = OpenImage();
            if (open != string.Empty)
            {
                SEFile.SaveUndoState();
                // Border0 belongs to the top edge border button.
                _border.Border0 = open;
            }
            UpdateUI();
            _parent.UpdatePreviewBox();
        }

        /// <summary>
        /// Clicked
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event arguments</param>
        private void _borderCheck_Clicked(object sender, EventArgs e)
        {
            // Every click saves an undo state and copies the check state as it is; UpdateUI then
            // enables or disables the eight border buttons to match.
            SEFile.SaveUndoState();
            _border.UseBorder = _borderCheck.Checked;
            UpdateUI();
            _parent.UpdatePreviewBox();
        }

        /// <summary>
        /// Clicked
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event arguments</param>
        private void _alphaCheck_Clicked(object sender, EventArgs e)
        {
            // Every click saves an undo state; UpdateUI then enables or disables the eight alpha
            // buttons to match UseAlpha.
            SEFile.SaveUndoState();
            _border.UseAlpha = _alphaCheck.Checked;
            UpdateUI();
            _parent.UpdatePreviewBox();
        }

        /// <summary>
        /// Clicked
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event arguments</param>
        private void _modeCombo_Clicked(object sender, EventArgs e)
        {
            // SelectedIndex becomes Mode directly. UpdateUI then resizes the first corner buttons,
            // redraws their thumbnails at the new size, shows or hides the others and toggles the
            // scale spinner.
            SEFile.SaveUndoState();
            _border.Mode = _modeCombo.SelectedIndex;
            UpdateUI();
            _parent.UpdatePreviewBox();
        }
    }
}
