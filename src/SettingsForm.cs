/*
 * Modal dialog for banner settings: frame rate, size, background color and transparency, animation
 * looping, music and click behaviour. Callers push current values in through the public
 * properties, show the dialog, then read them back when it closes with DialogClosedWithOk; most
 * properties read and write the controls directly. The click URL differs: it is copied from its
 * text box into _url only when OK is pressed. Choosing a click target in the combo, or setting
 * BannerTarget, calls SetBannerClickLayout to relabel the URL row and show or hide it.
 */
using System;
using System.Drawing;
using SEForms.Forms;

namespace GalleNia
{
    public class SettingsForm : SEForm
    {
        private string _musicName;

        private string _url = string.Empty;

        private ScreenFormatTabCtrl _screenTab = new ScreenFormatTabCtrl();

        private SEButton _cancelButton;
        private SEButton _okButton;
        private SETextBox _musicTextBox;
        private SELabel _labelMusic;
        private SECheckBox _musicCheckBox;
        private SEButton _browseButton;
        private SEComboBox _loopMusicComboBox;
        private SELabel _loopMusicLabel;
        private SEComboBox _loopAnimComboBox;
        private SELabel _loopAnimLabel;
        private SECheckBox _checkWaitSpaceStart;
        private SETabControl _tabControl;
        private SEPanel _tabPageGlobal;
        private SEPanel _tabPageMusic;
        private SELabel _labelFPS;
        private SELabel _labelWidth;
        private SELabel _labelHeight;
        private SENumericUpDown _heightField;
        private SENumericUpDown _widthField;
        private SENumericUpDown _fpsField;
        private SELabel _bgColorLabel;
        private SEColorControl _bgColor;
        private SECheckBox _bgTransparentCheckBox;
        private SELabel _bgTransparentLabel;
        private SEPanel _tabPageClickTag;
        private SELabel _exampleUrlLabel;
        private SEComboBox _targetCombo;
        private SELabel _targetLabel;
        private SELabel _urlLabel;
        private SETextBox _urlTextBox;

        public SettingsForm(SEForm parent)
            : base(445, 369, false, false, parent)
        {
            // The controls must exist before the localized texts below can be assigned to them.
            InitializeComponent();

            _browseButton.Text = Properties.Resources.browseLabel;
            _okButton.Text = Properties.Resources.okLabel;
            _labelMusic.Text = Properties.Resources.musicLabel;
            _cancelButton.Text = Properties.Resources.cancelButton;
            _musicCheckBox.Text = Properties.Resources.enableMusic;

            Text = Properties.Resources.titleSettingsDlg;

            _loopAnimLabel.Text = Properties.Resources.loopGlobalText;
            _loopMusicLabel.Text = Properties.Resources.loopMusicText;

            _loopAnimComboBox.AddItem(Properties.Resources.loopOption1);
            _loopAnimComboBox.AddItem(Properties.Resources.loopOption2);

            _loopMusicComboBox.AddItem(Properties.Resources.loopOption1);
            _loopMusicComboBox.AddItem(Properties.Resources.loopOption2);

            _checkWaitSpaceStart.Text = Properties.Resources.checkSpaceStart;

            _labelFPS.Text = Properties.Resources.SettingsFPS;
            _labelHeight.Text = Properties.Resources.SettingsHeight;
            _labelWidth.Text = Properties.Resources.SettingsWidth;

            _bgColorLabel.Text = Properties.Resources.BackgroundColorLabel;
            _bgTransparentCheckBox.Text = Properties.Resources.BackgroundColorTransparent;
            // The transparency resource is split at its first '(': the part from the parenthesis
            // onward goes to the label beneath, and the part before it becomes the checkbox text.
            // The string must therefore contain '(', or these Substring calls throw.
            _bgTransparentLabel.Text = Properties.Resources.BackgroundColorTransparent.Substring(Properties.Resources.BackgroundColorTransparent.IndexOf('('));
            _bgTransparentCheckBox.Text = Properties.Resources.BackgroundColorTransparent.Substring(0, Properties.Resources.BackgroundColorTransparent.IndexOf('('));


            _targetLabel.Text = Properties.Resources.ClickTargetSection;
            _targetCombo.AddItem(Properties.Resources.ClickTargetNone);
            _targetCombo.AddItem(Properties.Resources.ClickTargetBlank);
            _targetCombo.AddItem(Properties.Resources.ClickTargetSelf);
            _targetCombo.AddItem(Properties.Resources.ClickTargetJavascript);

            // Pro serials get two extra targets at combo indices 4 and 5. The order of the AddItem
            // calls fixes the index of each target, which BannerTarget and SetBannerClickLayout
            // rely on.
            if (Utils.SESerial.isPro())
            {
                _targetCombo.AddItem(Properties.Resources.SettingsClickTagRadioClickTag);
                _targetCombo.AddItem(Properties.Resources.SettingsMSClickTagRadioClickTag);
            }

            // Overrides the loop label text set above with the banner variant.
            _loopAnimLabel.Text = Properties.Resources.loopGlobalTextBanner;
        }

        public float BannerFPS
        {
            get
            {
                // Value comes straight from the numeric field, whose Min and Max are set to 1 and
                // 1000 in InitializeComponent.
                return _fpsField.Value;
            }
            set
            {
                _fpsField.Value = value;
            }
        }

        public int BannerWidth
        {
            get
            {
                // Truncated to int; the field's Min and Max are 1 and 5000.
                return (int)_widthField.Value;
            }
            set
            {
                _widthField.Value = (float)value;
            }
        }

        public int BannerHeight
        {
            get
            {
                return (int)_heightField.Value;
            }
            set
            {
                _heightField.Value = (float)value;
            }
        }

        /// <summary>
        /// Translates between combo index and stored target code. Indices 0 to 3 equal the code,
        /// index 4 maps to code 5 and index 5 to code 6, so the getter never produces code 4.
        /// </summary>
        public int BannerTarget
        {
            get
            {
                if (_targetCombo.SelectedIndex == 4)
                {
                    return 5;
                }
                else if(_targetCombo.SelectedIndex == 5)
                {
                    return 6;
                }
                else
                {
                    return _targetCombo.SelectedIndex;
                }
            }
            set
            {
                // Without pro, codes above 3 have no matching combo entry and fall back to 0; a
                // stored 6 on a non-pro install selects index 0.
                if (!Utils.SESerial.isPro() && value > 3)
                {
                    value = 0;
                }

                // For example, code 6 selects index 5, the second pro entry.
                if (value == 5)
                {
                    _targetCombo.SelectedIndex = 4;
                }
                else if(value == 6)
                {
                    _targetCombo.SelectedIndex = 5;
                }
                else
                {
                    _targetCombo.SelectedIndex = value;
                }

                // Keeps the URL row in step with the new selection; otherwise SetBannerClickLayout
                // runs only from the combo's Clicked handler.
                SetBannerClickLayout();
            }
        }

        public string BannerClickUrl
        {
            get
            {
                if (_targetCombo.SelectedIndex == 1 || _targetCombo.SelectedIndex == 2)
                {
                    if (!_url.StartsWith("http"))
                    {
                        return "http://" + _url;
                    }
                }

                return _url;
            }
            set
            {
                // Only fills the text box; _url itself changes when OK is pressed.
                _urlTextBox.Text  = value;
            }
        }

        public Color BackgroundColor
        {
            get
            {
                Color col = _bgColor.Color;

                // Alpha is reduced to two states: 0 when transparency is checked, otherwise 255.
                if (_bgTransparentCheckBox.Checked)
                {
                    return Color.FromArgb(0, col.R, col.G, col.B);
                }
                else
                {
                    return Color.FromArgb(255, col.R, col.G, col.B);
                }
            }
            set
            {
                // The color control receives an opaque copy, and only an alpha of exactly 0 ticks
                // the checkbox; a value with alpha 128 comes back from the getter with alpha 255.
                _bgColor.Color = Color.FromArgb(value.R, value.G, value.B);

                if (value.A == 0)
                {
                    _bgTransparentCheckBox.Checked = true;
                }
                else
                {
                    _bgTransparentCheckBox.Checked = false;
                }
            }
        }

        public string MusicName
        {
            get
            {
                return _musicName;
            }

            set
            {
                // Keeps the full path, while the read-only box shows just the name returned by
                // GeneralTool.GetFilename.
                _musicName = value;
                _musicTextBox.Text = GeneralTool.GetFilename(value);
            }
        }

        public Boolean MusicEnabled
        {
            get
            {
                return _musicCheckBox.Checked;
            }
            set
            {
                // Mirrors _musicCheckBox_CheckedChanged so the dependent music controls match a
                // value set from code.
                _musicCheckBox.Checked = value;
                _loopMusicComboBox.Enabled = value;
                _browseButton.Enabled = value;
                _musicTextBox.Enabled = value;
                _labelMusic.Enabled = value;
                _loopMusicLabel.Enabled = value;
            }
        }
        public Boolean LoopSlideShow
        {
            get
            {
                // Only loopOption1 means no loop; any other selection, including none, reads as
                // looping.
                if (_loopAnimComboBox.SelectedItem == Properties.Resources.loopOption1)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            set
            {
                if (value == true)
                {
                    _loopAnimComboBox.SelectedItem = Properties.Resources.loopOption2;
                }
                else
                {
                    _loopAnimComboBox.SelectedItem = Properties.Resources.loopOption1;
                }
            }
        }

        public Boolean WaitSpaceStart
        {
            get
            {
                return _checkWaitSpaceStart.Checked;
            }
            set
            {
                _checkWaitSpaceStart.Checked = value;
            }
        }

        public Boolean LoopMusic
        {
            get
            {
                // Same rule as LoopSlideShow: loopOption1 is off, and anything else is on.
                if (_loopMusicComboBox.SelectedItem == Properties.Resources.loopOption1)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            set
            {
                if (value)
                {
                    _loopMusicComboBox.SelectedItem = Properties.Resources.loopOption2;
                }
                else
                {
                    _loopMusicComboBox.SelectedItem = Properties.Resources.loopOption1;
                }
            }
        }

        public float Ratio
        {
            get
            {
                return _screenTab.Ratio;
            }
            set
            {
                _screenTab.Ratio = value;
            }
        }

        private void SetBannerClickLayout()
        {
            // Index 3 is the JavaScript target, whose row gets script labels instead of URL
            // labels.
            if (_targetCombo.SelectedIndex == 3)
            {
                _urlLabel.Text = Properties.Resources.ClickEditorJavascript;
                _exampleUrlLabel.Text = Properties.Resources.ClickEditorJavascriptHelp;
            }
            else
            {
                _urlLabel.Text = Properties.Resources.SettingsClickTagUrl;
                _exampleUrlLabel.Text = Properties.Resources.SettingsClickTagUrlExample;
            }

            // Index 0 (none) and the pro entries at 4 and 5 take no text, so the whole URL row is
            // hidden for them.
            if (_targetCombo.SelectedIndex == 4 || _targetCombo.SelectedIndex == 5 || _targetCombo.SelectedIndex == 0)
            {
                _urlLabel.Visible = false;
                _urlTextBox.Visible = false;
                _exampleUrlLabel.Visible = false;
            }
            else
            {
                _urlLabel.Visible = true;
                _urlTextBox.Visible = true;
                _exampleUrlLabel.Visible = true;
            }
        }

        void _browseButton_Click(object sender, EventArgs e)
        {
            SEOpenDialog dlg = new SEOpenDialog();
            dlg.SetFilter(Properties.Resources.FilterMusic);

            // Only a confirmed selection replaces the music file; cancelling keeps the previous
            // MusicName.
            if (dlg.Show())
            {
                MusicName = dlg.Filename;
            }
        }

        void _musicCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _loopMusicComboBox.Enabled = _musicCheckBox.Checked;
            _browseButton.Enabled = _musicCheckBox.Checked;
            _musicTextBox.Enabled = _musicCheckBox.Checked;
            _labelMusic.Enabled = _musicCheckBox.Checked;
            _loopMusicLabel.Enabled = _musicCheckBox.Checked;
        }

        void _checkWaitSpaceStart_CheckedChanged(object sender, EventArgs e)
        {
        }
    
        /// <summary>
        /// Builds the controls and tabs; the global and click-tag panels are added to the tab
        /// control. Numeric fields start at 1 and DialogClosedWithOk at false, so closing any way
        /// other than OK reports a cancel. OK copies the URL text into _url before closing.
        /// </summary>
        private void InitializeComponent()
        {
            _cancelButton = new SEButton();
            _okButton = new SEButton();
            _loopMusicComboBox = new SEComboBox();
            _loopMusicLabel = new SELabel();
            _musicCheckBox = new SECheckBox();
            _browseButton = new SEButton();
            _musicTextBox = new SETextBox();
            _labelMusic = new SELabel();
            _checkWaitSpaceStart = new SECheckBox();
            _loopAnimComboBox = new SEComboBox();
            _loopAnimLabel = new SELabel();
            _tabControl = new SETabControl(false);
            _tabPageGlobal = new SEPanel();
            _labelFPS = new SELabel();
            _labelWidth = new SELabel();
            _labelHeight = new SELabel();
            _heightField = new SENumericUpDown();
            _widthField = new SENumericUpDown();
            _fpsField = new SENumericUpDown();
            _tabPageMusic = new SEPanel();
            _tabPageClickTag = new SEPanel();
            _exampleUrlLabel = new SELabel();
            _urlTextBox = new SETextBox();
            _urlLabel = new SELabel();
            _targetLabel = new SELabel();
            _targetCombo = new SEComboBox();
            _bgColorLabel = new SELabel();
            _bgColor = new SEColorControl();
            _bgTransparentCheckBox = new SECheckBox();
            _bgTransparentLabel = new SELabel();

            this.DialogClosedWithOk = false;

            //
            // _cancelButton
            //
            _cancelButton.Location = new System.Drawing.Point(358, 334);
            _cancelButton.Size = new System.Drawing.Size(75, 23);
            _cancelButton.Clicked += delegate(object a , EventArgs b)
            {
                DialogClosedWithOk = false;
                Close();
                return;
            };

            //
            // _okButton
            //
            _okButton.Location = new System.Drawing.Point(277, 334);
            _okButton.Size = new System.Drawing.Size(75, 23);
            _okButton.Clicked += delegate(object a , EventArgs b)
            {
                _url = _urlTextBox.Text;
                DialogClosedWithOk = true;
                Close();
                return;
            };

            //
            // _loopMusicComboBox
            //
            _loopMusicComboBox.Location = new System.Drawing.Point(204, 75);
            _loopMusicComboBox.Size = new System.Drawing.Size(118, 22);

            //
            // _loopMusicLabel
            //
            _loopMusicLabel.AutoSize = true;
            _loopMusicLabel.Location = new System.Drawing.Point(12, 76);
            _loopMusicLabel.Size = new System.Drawing.Size(35, 13);

            //
            // _musicCheckBox
            //
            _musicCheckBox.Location = new System.Drawing.Point(14, 17);
            _musicCheckBox.Size = new System.Drawing.Size(80, 17);
    		_musicCheckBox.Clicked += new EventHandler(_musicCheckBox_CheckedChanged);

            //
            // _browseButton
            //
            _browseButton.Location = new System.Drawing.Point(332, 37);
            _browseButton.Size = new System.Drawing.Size(75, 23);
            _browseButton.Clicked += new EventHandler(_browseButton_Click);

            //
            // _musicTextBox
            //
            _musicTextBox.Location = new System.Drawing.Point(119, 40);
            _musicTextBox.ReadOnly = true;
            _musicTextBox.Size = new System.Drawing.Size(203, 20);

            //
            // _labelMusic
            //
            _labelMusic.AutoSize = true;
            _labelMusic.Location = new System.Drawing.Point(13, 43);
            _labelMusic.Size = new System.Drawing.Size(35, 13);

            //
            // _checkWaitSpaceStart
            //
            _checkWaitSpaceStart.Location = new System.Drawing.Point(19, 69);
            _checkWaitSpaceStart.Size = new System.Drawing.Size(80, 17);
            _checkWaitSpaceStart.Clicked += new EventHandler(_checkWaitSpaceStart_CheckedChanged);

            //
            // _loopAnimComboBox
            //
            _loopAnimComboBox.Location = new System.Drawing.Point(261, 20);
            _loopAnimComboBox.Size = new System.Drawing.Size(118, 22);

            //
            // _loopAnimLabel
            //
            _loopAnimLabel.AutoSize = true;
            _loopAnimLabel.Location = new System.Drawing.Point(16, 23);
            _loopAnimLabel.Size = new System.Drawing.Size(35, 13);

           
            _checkWaitSpaceStart.Visible = false;

            //
            // _tabControl
            //
            _tabControl.AddTab(Properties.Resources.animGroupText, _tabPageGlobal, Properties.Resources.settings_global);
            _tabControl.AddTab(Properties.Resources.SettingsClickTagTitle,_tabPageClickTag, Properties.Resources.mouse);
            _tabControl.Location = new System.Drawing.Point(12, 12);
            _tabControl.Size = new System.Drawing.Size(421, 316);

            //
            // _tabPageGlobal
            //
            _tabPageGlobal.Add(_labelFPS);
            _tabPageGlobal.Add(_labelWidth);
            _tabPageGlobal.Add(_labelHeight);
            _tabPageGlobal.Add(_loopAnimComboBox);
            _tabPageGlobal.Add(_fpsField);
            _tabPageGlobal.Add(_widthField);
            _tabPageGlobal.Add(_heightField);
            _tabPageGlobal.Add(_checkWaitSpaceStart);
            _tabPageGlobal.Add(_loopAnimLabel);
            _tabPageGlobal.Add(_bgColorLabel);
            _tabPageGlobal.Add(_bgColor);
            _tabPageGlobal.Location = new System.Drawing.Point(4, 22);
            _tabPageGlobal.Size = new System.Drawing.Size(413, 290);

            //
            // _labelFPS
            //
            _labelFPS.AutoSize = true;
            _labelFPS.Location = new System.Drawing.Point(16, 70);
            _labelFPS.Size = new System.Drawing.Size(35, 13);

            //
            // _labelWidth
            //
            _labelWidth.AutoSize = true;
            _labelWidth.Location = new System.Drawing.Point(16, 112);
            _labelWidth.Size = new System.Drawing.Size(35, 13);

            //
            // _labelHeight
            //
            _labelHeight.AutoSize = true;
            _labelHeight.Location = new System.Drawing.Point(16, 138);
            _labelHeight.Size = new System.Drawing.Size(35, 13);

            //
            // _heightField
            //
            _heightField.Location = new System.Drawing.Point(261, 136);
            _heightField.Max = 5000F;
            _heightField.Min = 1F;
            _heightField.Size = new System.Drawing.Size(120, 22);
            _heightField.Value = 1F;

            //
            // _widthField
            //
            _widthField.Location = new System.Drawing.Point(261, 110);
            _widthField.Max = 5000F;
            _widthField.Min = 1F;
            _widthField.Size = new System.Drawing.Size(120, 22);
            _widthField.Value = 1F;

            //
            // _fpsField
            //
            _fpsField.Location = new System.Drawing.Point(261, 66);
            _fpsField.Max = 1000F;
            _fpsField.Min = 1F;
            _fpsField.Size = new System.Drawing.Size(120, 22);
            _fpsField.Value = 1F;

            //
            // _tabPageMusic
            //
            _tabPageMusic.Add(_loopMusicComboBox);
            _tabPageMusic.Add(_labelMusic);
            _tabPageMusic.Add(_loopMusicLabel);
            _tabPageMusic.Add(_musicTextBox);
            _tabPageMusic.Add(_browseButton);
            _tabPageMusic.Add(_musicCheckBox);
            _tabPageMusic.Location = new System.Drawing.Point(4, 22);
            _tabPageMusic.Size = new System.Drawing.Size(413, 290);

            //
            // _tabPageClickTag
            //
            _tabPageClickTag.Add(_targetCombo);
            _tabPageClickTag.Add(_targetLabel);
            _tabPageClickTag.Add(_exampleUrlLabel);
            _tabPageClickTag.Add(_urlTextBox);
            _tabPageClickTag.Add(_urlLabel);
            
            _tabPageClickTag.Location = new System.Drawing.Point(4, 22);
            _tabPageClickTag.Size = new System.Drawing.Size(413, 290);

            //
            // _exampleUrlLabel
            //
            _exampleUrlLabel.AutoSize = false;
            _exampleUrlLabel.Location = new System.Drawing.Point(95, 90);
            _exampleUrlLabel.Size = new System.Drawing.Size(297, 60);

            //
            // _urlTextBox
            //
            _urlTextBox.Location = new System.Drawing.Point(98, 60);
            _urlTextBox.Size = new System.Drawing.Size(297, 20);

            //
            // _urlLabel
            //
            _urlLabel.AutoSize = true;
            _urlLabel.Location = new System.Drawing.Point(14, 60);
            _urlLabel.Size = new System.Drawing.Size(35, 13);

            //
            // _targetLabel
            //
            _targetLabel.AutoSize = true;
            _targetLabel.Location = new System.Drawing.Point(14, 30);
            _targetLabel.Size = new System.Drawing.Size(35, 13);

            //
            // _targetCombo
            //
            _targetCombo.Location = new System.Drawing.Point(98, 30);
            _targetCombo.Size = new System.Drawing.Size(297, 22);
            _targetCombo.Clicked += new EventHandler(_targetCombo_Clicked);

            //
            // _bgColorLabel
            //
            _bgColorLabel.AutoSize = true;
            _bgColorLabel.Location = new System.Drawing.Point(16, 162);
            _bgColorLabel.Size = new System.Drawing.Size(35, 13);

            //
            // _bgTransparentCheckBox
            //
            _bgTransparentCheckBox.AutoSize = false;
            _bgTransparentCheckBox.Location = new System.Drawing.Point(16, 192);
            _bgTransparentCheckBox.Size = new System.Drawing.Size(410, 45);
            _bgTransparentCheckBox.Location = new System.Drawing.Point(16, 182);
            _bgTransparentCheckBox.Size = new System.Drawing.Size(410, 25);

            //
            // _bgTransparentLabel
            //
            _bgTransparentLabel.AutoSize = false;
            _bgTransparentLabel.Location = new System.Drawing.Point(36, 202);
            _bgTransparentLabel.Size = new System.Drawing.Size(380, 55);

            _tabPageGlobal.Add(_bgTransparentCheckBox);
            _tabPageGlobal.Add(_bgTransparentLabel);

            //
            // _bgColor
            //
            _bgColor.Location = new System.Drawing.Point(261, 162);
            _bgColor.Size = new System.Drawing.Size(120, 20);

            //
            // SettingsForm
            //
            this.Controls.Add(_tabControl);
            this.Controls.Add(_okButton);
            this.Controls.Add(_cancelButton);
        }

        /// <summary>
        /// Re-runs the layout whenever the target combo is clicked, so the URL row matches the
        /// current selection.
        /// </summary>
        void _targetCombo_Clicked(object sender, EventArgs e)
        {
            SetBannerClickLayout();
        }
    }
}
