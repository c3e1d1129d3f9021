/*
 * Shows an options dialog that loads saved settings from Tools.Registry into its controls when
 * constructed and writes them back only when OK is clicked. The constructor first builds the
 * controls, then fills labels and combo items, then selects values from the stored settings. The
 * OK handler saves every setting, sets DialogClosedWithOk and closes, while Cancel just closes.
 */
using System;
using SEForms.Forms;

namespace GalleNia
{
    public class OptionsForm : SEForm
    {
        private SETabControl _tabControl;
        private SEPanel _tabCtrlMovie;
        private SEButton _okButton;
        private SEButton _cancelButton;
        private SELabel _labelMovieCodec;
        private SELabel _labelCaution;

        private SELabel _label1;
        private SENumericUpDown _bitrate;

        private SEPanel _tabCtrlLanguage;
        private SEComboBox _comboLanguage;
        private SELabel _labelLanguage;
        private SELabel _labelLanguageInfo;
        private SEComboBox _comboSkin;
        private SELabel _labelSkin;
        private SEPanel _tabCtrlPlayer;

        private SECheckBox _secondScreenCheck;
        private SECheckBox _hardwareCheck;

        /// <summary>
        /// Its Ratio carries the ScreenRatio setting from load to save; -1.0 is the value used when
        /// none is stored.
        /// </summary>
        private ScreenFormatTabCtrl _screenTab = new ScreenFormatTabCtrl();

        private SEComboBox _comboPreviewMode;
        private SELabel _comboPreviewLabel;


        public OptionsForm(SEForm parent) : base(474, 315, false, false, parent)
        {
            // Order matters: controls must exist and SetText must add the combo items before any
            // SelectedIndex below is set.
            InitializeComponent();
            SetText();


            // The stored index follows the item order in SetText: 0 is HTML5 and 1 is FLASH.
            int mode = Tools.Registry.GetInt("BannerPreviewMode", 0);
            _comboPreviewMode.SelectedIndex = mode;


            // The default of 5000 lies within the Min of 500 and Max of 100000 set in
            // InitializeComponent.
            int bitrate = Tools.Registry.GetInt("VideoInputBitRate", 5000);
            _bitrate.Value = bitrate;

            float screenRatio = Tools.Registry.GetFloat("ScreenRatio", -1.0f);
            _screenTab.Ratio = screenRatio;

            int numLang = Tools.Registry.GetInt("Language", 0);
            // The index follows the order of AddItem calls: 0 is the default entry, 1 is en, and
            // so on up to 6 for de.
            _comboLanguage.SelectedIndex = numLang;

            // Skin is stored as an item's data value, not its index, so the loop searches for a
            // matching value. For example, the default 4 selects index 3. With no match, the
            // selection is left as it was.
            int numSkin = Tools.Registry.GetInt("Skin", 4);
            for (int i = 0; i < _comboSkin.NumberItems; i++)
            {
                if (_comboSkin.GetData(i) == numSkin)
                {
                    _comboSkin.SelectedIndex = i;
                }
            }
            
            int hardware = Tools.Registry.GetInt("HardwareFullscreen", 0);

            int secondScreen = Tools.Registry.GetInt("SecondScreen", 0);

            // Only a stored 1 checks a box; any other value leaves it unchecked.
            _secondScreenCheck.Checked = secondScreen == 1;
            _hardwareCheck.Checked = hardware == 1;

            // Second-screen output is disabled while hardware fullscreen is checked;
            // _hardwareCheck_CheckedChanged keeps this rule after load.
            _secondScreenCheck.Enabled = !_hardwareCheck.Checked;

            
        }


        private void SetText()
        {
            _okButton.Text = Properties.Resources.okLabel;
            _cancelButton.Text = Properties.Resources.cancelButton;
            this.Text = Properties.Resources.OptionsTitleBanner;


            _labelMovieCodec.Text = Properties.Resources.OptionsMovieCodecLabel;
            // The two caution texts are joined with CRLF so the label shows them on two lines.
            _labelCaution.Text = Properties.Resources.OptionMovieCodecCaution1 + "\r\n" + Properties.Resources.OptionMovieCodecCaution2;

            _labelLanguage.Text = Properties.Resources.OptionLanguage;
            _labelLanguageInfo.Text = Properties.Resources.OptionLanguageDescription;

            _comboLanguage.AddItem(Properties.Resources.OptionLanguageDefault);
            _comboLanguage.AddItem(Properties.Resources.OptionLanguage_en);
            _comboLanguage.AddItem(Properties.Resources.OptionLanguage_fr);
            _comboLanguage.AddItem(Properties.Resources.OptionLanguage_it);
            _comboLanguage.AddItem(Properties.Resources.OptionLanguage_es);
            _comboLanguage.AddItem(Properties.Resources.OptionLanguage_nl);
            _comboLanguage.AddItem(Properties.Resources.OptionLanguage_de);

            _labelSkin.Text = Properties.Resources.OptionsSkinLabel;
            // The third argument is the data value saved as the Skin setting and matched in the
            // constructor.
            _comboSkin.AddItem(Properties.Resources.OptionsSkin1, null, 1);
            _comboSkin.AddItem(Properties.Resources.OptionsSkin2, null, 2);
            _comboSkin.AddItem(Properties.Resources.OptionsSkin3, null, 3);
            _comboSkin.AddItem(Properties.Resources.OptionsSkin4, null, 4);


            _hardwareCheck.Text = Properties.Resources.OptionHardware;
            _secondScreenCheck.Text = Properties.Resources.OptionSecondScreen;

            _comboPreviewLabel.Text = Properties.Resources.previewLabel + ":";
            _comboPreviewMode.AddItem("HTML5");
            _comboPreviewMode.AddItem("FLASH");
        }

        private void _okButton_Click(object sender, EventArgs e)
        {
            Tools.Registry.SetInt("VideoInputBitRate", (int)_bitrate.Value);
            Tools.Registry.SetFloat("ScreenRatio", _screenTab.Ratio);
            Tools.Registry.SetInt("Language", _comboLanguage.SelectedIndex);
            // This saves the data value, not the index, matching the lookup in the constructor.
            Tools.Registry.SetInt("Skin", _comboSkin.SelectedData);
            if (_hardwareCheck.Checked)
               Tools.Registry.SetInt("HardwareFullscreen", 1);
            else
                Tools.Registry.SetInt("HardwareFullscreen", 0);
            if (_secondScreenCheck.Checked)
                Tools.Registry.SetInt("SecondScreen", 1);
            else
                Tools.Registry.SetInt("SecondScreen", 0);
            Tools.Registry.SetInt("BannerPreviewMode", _comboPreviewMode.SelectedIndex);
            // The flag is set before Close so that code reading it after the dialog closes can
            // tell OK from Cancel.
            DialogClosedWithOk = true;
            Close();
        }

        private void _cancelButton_Click(object sender, EventArgs e)
        {
            // Nothing is written, so stored settings keep their previous values.
            Close();
        }

        private void _hardwareCheck_CheckedChanged(object sender, EventArgs e)
        {
            _secondScreenCheck.Enabled = !_hardwareCheck.Checked;
        }

        /// <summary>
        /// Creates the controls, sets their layout and wires the Clicked handlers; it must run
        /// before SetText, which writes into these fields.
        /// </summary>
        private void InitializeComponent()
        {
            _tabControl = new SETabControl(false);
            _tabCtrlMovie = new SEPanel();
            _label1 = new SELabel();
            _bitrate = new SENumericUpDown();
            _labelCaution = new SELabel();
            _labelMovieCodec = new SELabel();
            _tabCtrlLanguage = new SEPanel();
            _comboSkin = new SEComboBox();
            _labelSkin = new SELabel();
            _labelLanguageInfo = new SELabel();
            _comboLanguage = new SEComboBox();
            _labelLanguage = new SELabel();
            _tabCtrlPlayer = new SEPanel();
            _secondScreenCheck = new SECheckBox();
            _hardwareCheck = new SECheckBox();
            _okButton = new  SEButton();
            _cancelButton = new SEButton();
            _comboPreviewLabel = new SELabel();
            _comboPreviewMode = new SEComboBox();



            _tabControl.AddTab(Properties.Resources.OptionLanguageTitle, _tabCtrlLanguage, Properties.Resources.Globe);
            _tabControl.Location = new System.Drawing.Point(12, 12);
            _tabControl.Size = new System.Drawing.Size(450, 259);



            _tabCtrlMovie.Add(_label1);
            _tabCtrlMovie.Add(_bitrate);
            _tabCtrlMovie.Add(_labelCaution);
            _tabCtrlMovie.Add(_labelMovieCodec);

            _label1.AutoSize = true;
            _label1.Location = new System.Drawing.Point(368, 41);
            _label1.Size = new System.Drawing.Size(57, 13);
            _label1.Text = "[kbits/sec]";

            _bitrate.Increment = 100;
            _bitrate.Location = new System.Drawing.Point(303, 39);
            _bitrate.Max = 100000;
            _bitrate.Min = 500;
            _bitrate.Size = new System.Drawing.Size(62, 22);
            _bitrate.Value = 500;

            _labelCaution.AutoSize = true;
            _labelCaution.Location = new System.Drawing.Point(20, 110);
            _labelCaution.Size = new System.Drawing.Size(35, 52);

            _labelMovieCodec.AutoSize = true;
            _labelMovieCodec.Location = new System.Drawing.Point(20, 41);
            _labelMovieCodec.Size = new System.Drawing.Size(35, 13);
          

            _tabCtrlLanguage.Add(_labelLanguageInfo);
            _tabCtrlLanguage.Add(_comboLanguage);
            _tabCtrlLanguage.Add(_labelLanguage);
            _tabCtrlLanguage.Add(_comboSkin);
            _tabCtrlLanguage.Add(_labelSkin);
            _tabCtrlLanguage.Add(_comboPreviewLabel);
            _tabCtrlLanguage.Add(_comboPreviewMode);



            _comboPreviewLabel.AutoSize = true;
            _comboPreviewLabel.Location = new System.Drawing.Point(22, 88);

            _comboPreviewMode.Size = new System.Drawing.Size(169, 22);
            _comboPreviewMode.Location = new System.Drawing.Point(168, 85);
            
            _comboSkin.Location = new System.Drawing.Point(168, 58);
            _comboSkin.Size = new System.Drawing.Size(169, 22);
            _labelSkin.AutoSize = true;
            _labelSkin.Location = new System.Drawing.Point(22, 61);
            _labelSkin.Size = new System.Drawing.Size(35, 13);
            _labelLanguageInfo.AutoSize = false;
            _labelLanguageInfo.Location = new System.Drawing.Point(22, 116);
            _labelLanguageInfo.Size = new System.Drawing.Size(400, 50);
            _comboLanguage.Location = new System.Drawing.Point(168, 31);
            _comboLanguage.Size = new System.Drawing.Size(169, 22);
            _labelLanguage.AutoSize = true;
            _labelLanguage.Location = new System.Drawing.Point(22, 34);
            _labelLanguage.Size = new System.Drawing.Size(35, 13);

            
            
            _tabCtrlPlayer.Add(_secondScreenCheck);
            _tabCtrlPlayer.Add(_hardwareCheck);

            _secondScreenCheck.Location = new System.Drawing.Point(24, 47);
            _secondScreenCheck.Size = new System.Drawing.Size(80, 17);

            _hardwareCheck.Location = new System.Drawing.Point(24, 24);
            _hardwareCheck.Size = new System.Drawing.Size(80, 17);
            _hardwareCheck.Clicked += _hardwareCheck_CheckedChanged;

            _okButton.Location = new System.Drawing.Point(306, 280);
            _okButton.Size = new System.Drawing.Size(75, 23);
            _okButton.Clicked += _okButton_Click;

            _cancelButton.Location = new System.Drawing.Point(387, 280);
            _cancelButton.Size = new System.Drawing.Size(75, 23);
            _cancelButton.Clicked += _cancelButton_Click;



            Controls.Add(_tabControl);
            Controls.Add(_okButton);
            Controls.Add(_cancelButton);
        }
    }
}
