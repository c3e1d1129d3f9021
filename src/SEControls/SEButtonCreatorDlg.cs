/*
 * A dialog for designing a button image from a set of preset styles. The constructor fills
 * _templates with preset SEButtonObject styles through AddTemplate, renders each one into a
 * thumbnail for the list, lays out the editor controls, and attaches their handlers. It then
 * selects template 1. Picking a list entry clones that template into _selected, the working copy.
 * Every editor handler writes one value into that copy and calls updatePreview, which re-renders
 * it into the preview box. OK and Cancel set DialogClosedWithOk before closing, and the Button
 * property returns the edited copy or loads an existing button for editing.
 */
using GalleNia.DataHandling.Objects;
using GalleNia.tabs.common;
using SEForms.Forms;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using GalleNia.Properties;

namespace GalleNia.SEControls
{
    /// <summary>
    /// A fixed-layout editor form. Its upper band holds the preview and template list; the lower
    /// 500 pixels hold the editor controls, in a left half (general, text, border) and a right half
    /// (shadow, text shadow).
    /// </summary>
    public class SEButtonCreatorDlg : SEForm
    {
        /// <summary>
        /// The button being edited. It is always a clone, either of a template or of the object
        /// given to Button, so edits never reach _templates. It stays null until the constructor
        /// selects template 1.
        /// </summary>
        private SEButtonObject _selected;
        /// <summary>
        /// Shows the latest rendering of _selected. updatePreview disposes its old image before
        /// assigning a new one.
        /// </summary>
        private SEPictureBox _preview = new SEPictureBox();
        /// <summary>
        /// Template list keyed by template ID. GetSelected matches its Selected value against each
        /// template's ID.
        /// </summary>
        private SEListView _list = new SEListView();
        /// <summary>
        /// Preset styles, appended in AddTemplate in the same order as their thumbnails in _images.
        /// They are only read afterwards, through cloning.
        /// </summary>
        private List<SEButtonObject> _templates = new List<SEButtonObject>();
        /// <summary>
        /// Thumbnails rendered once per template and shown by _list. They are kept here so Dispose
        /// can release them.
        /// </summary>
        private List<Bitmap> _images = new List<Bitmap>();

        /// <summary>
        /// Gradient section headings. Their sizes are set in the layout handler, not by auto
        /// sizing.
        /// </summary>
        private SELabel _titleText = new SELabel(SELabel.LabelType.GRADIENT);
        private SELabel _titleSize = new SELabel(SELabel.LabelType.GRADIENT);
        private SELabel _titleBorder = new SELabel(SELabel.LabelType.GRADIENT);
        private SELabel _titleShadow = new SELabel(SELabel.LabelType.GRADIENT);
        private SELabel _titleShadowText = new SELabel(SELabel.LabelType.GRADIENT);

        private SELabel _textLabel = new SELabel();
        private SETextBox _textValue = new SETextBox();
        private SELabel _sizeTextLabel = new SELabel();
        private SENumericUpDown _sizeTextValue = new SENumericUpDown();
        private SELabel _fontLabel = new SELabel();
        private SEComboBox _fontValue = new SEComboBox();
        private SEPushButton _boldButton = new SEPushButton();
        private SEPushButton _italicButton = new SEPushButton();

        private SELabel _widthLabel = new SELabel();
        private SENumericUpDown _widthValue = new SENumericUpDown();
        private SELabel _heightLabel = new SELabel();
        private SENumericUpDown _heightValue = new SENumericUpDown();
        private SELabel _borderSizeLabel = new SELabel();
        private SENumericUpDown _borderSizeValue = new SENumericUpDown();
        private SELabel _borderRadiusLabel = new SELabel();
        private SENumericUpDown _borderRadiusValue = new SENumericUpDown();
        private SECheckBox _shadowCheckBox = new SECheckBox();
        private SECheckBox _shadowInsetCheckBox = new SECheckBox();
        private SELabel _shadowXLabel = new SELabel();
        private SENumericUpDown _shadowXValue = new SENumericUpDown();
        private SELabel _shadowYLabel = new SELabel();
        private SENumericUpDown _shadowYValue = new SENumericUpDown();
        private SELabel _shadowRadiusLabel = new SELabel();
        private SENumericUpDown _shadowRadiusValue = new SENumericUpDown();
        private SELabel _shadowSpreadLabel = new SELabel();
        private SENumericUpDown _shadowSpreadValue = new SENumericUpDown();

        private SECheckBox _textShadowCheckBox = new SECheckBox();
        private SELabel _textShadowXLabel = new SELabel();
        private SENumericUpDown _textShadowXValue = new SENumericUpDown();
        private SELabel _textShadowYLabel = new SELabel();
        private SENumericUpDown _textShadowYValue = new SENumericUpDown();

        private SEButton _cancelButton = new SEButton();
        private SEButton _okButton = new SEButton();
        private SELabel _color1Label = new SELabel();
        private SEColorControl _color1Value = new SEColorControl();
        private SELabel _color2Label = new SELabel();
        private SEColorControl _color2Value = new SEColorControl();
        private SELabel _textColorLabel = new SELabel();
        private SEColorControl _textColorValue = new SEColorControl();
        private SELabel _borderColorLabel = new SELabel();
        private SEColorControl _borderColorValue = new SEColorControl();
        private SELabel _shadowColorLabel = new SELabel();
        private SEColorControl _shadowColorValue = new SEColorControl();

        private SELabel _textShadowColorLabel = new SELabel();
        private SEColorControl _textShadowColorValue = new SEColorControl();

        /// <summary>
        /// Builds the whole dialog in a set order: controls added, value ranges set, fonts listed,
        /// templates created, layout run, handlers attached, then template 1 selected. Handlers are
        /// attached only after the templates exist and the first SetUIValues call has run (it
        /// returns at once while _selected is null).
        /// </summary>
        public SEButtonCreatorDlg(SEForm parent)
            : base(1000, 800, true, false, parent)
        {
            // The dark gray behind the preview keeps light or white button renderings visible
            // against the background.
            _preview.BackColor = Color.DarkGray;
            _list.BackColor = Color.White;

            Controls.Add(_preview);
            Controls.Add(_list);
            Controls.Add(_titleSize);
            Controls.Add(_widthLabel);
            Controls.Add(_widthValue);
            Controls.Add(_heightLabel);
            Controls.Add(_heightValue);
            Controls.Add(_color1Label);
            Controls.Add(_color1Value);
            Controls.Add(_color2Label);
            Controls.Add(_color2Value);
            Controls.Add(_titleText);
            Controls.Add(_textLabel);
            Controls.Add(_textValue);
            Controls.Add(_boldButton);
            Controls.Add(_italicButton);
            Controls.Add(_fontLabel);
            Controls.Add(_fontValue);
            Controls.Add(_sizeTextLabel);
            Controls.Add(_sizeTextValue);
            Controls.Add(_textColorLabel);
            Controls.Add(_textColorValue);
            Controls.Add(_titleBorder);
            Controls.Add(_borderSizeLabel);
            Controls.Add(_borderSizeValue);
            Controls.Add(_borderRadiusLabel);
            Controls.Add(_borderRadiusValue);
            Controls.Add(_borderColorLabel);
            Controls.Add(_borderColorValue);
            Controls.Add(_titleShadow);
            Controls.Add(_shadowCheckBox);
            Controls.Add(_shadowInsetCheckBox);
            Controls.Add(_shadowXLabel);
            Controls.Add(_shadowXValue);
            Controls.Add(_shadowYLabel);
            Controls.Add(_shadowYValue);
            Controls.Add(_shadowRadiusLabel);
            Controls.Add(_shadowRadiusValue);
            Controls.Add(_shadowSpreadLabel);
            Controls.Add(_shadowSpreadValue);
            Controls.Add(_shadowColorLabel);
            Controls.Add(_shadowColorValue);
            Controls.Add(_titleShadowText);
            Controls.Add(_textShadowCheckBox);
            Controls.Add(_textShadowXLabel);
            Controls.Add(_textShadowXValue);
            Controls.Add(_textShadowYLabel);
            Controls.Add(_textShadowYValue);
            Controls.Add(_textShadowColorLabel);
            Controls.Add(_textShadowColorValue);
            Controls.Add(_cancelButton);
            Controls.Add(_okButton);

            // Captions and check boxes size to their text, which SetText assigns at the end of the
            // constructor. The layout handler therefore only positions them.
            _textLabel.AutoSize = true;
            _fontLabel.AutoSize = true;
            _sizeTextLabel.AutoSize = true;
            _widthLabel.AutoSize = true;
            _heightLabel.AutoSize = true;
            _borderSizeLabel.AutoSize = true;
            _borderRadiusLabel.AutoSize = true;
            _shadowCheckBox.AutoSize = true;
            _shadowInsetCheckBox.AutoSize = true;
            _shadowXLabel.AutoSize = true;
            _shadowYLabel.AutoSize = true;
            _shadowRadiusLabel.AutoSize = true;
            _shadowSpreadLabel.AutoSize = true;
            _textShadowCheckBox.AutoSize = true;
            _textShadowXLabel.AutoSize = true;
            _textShadowYLabel.AutoSize = true;
            _color1Label.AutoSize = true;
            _color1Label.AutoSize = true;
            _textColorLabel.AutoSize = true;
            _borderColorLabel.AutoSize = true;
            _shadowColorLabel.AutoSize = true;
            _textShadowColorLabel.AutoSize = true;

            // Auto sizing is switched off for the five section titles because
            // SEButtonCreatorDlg_SizeChanged gives each one an explicit width spanning half the
            // dialog.
            _titleBorder.AutoSize = false;
            _titleBorder.Big = false;
            _titleText.AutoSize = false;
            _titleText.Big = false;
            _titleSize.AutoSize = false;
            _titleSize.Big = false;
            _titleShadow.AutoSize = false;
            _titleShadow.Big = false;
            _titleShadowText.AutoSize = false;
            _titleShadowText.Big = false;

            _boldButton.Image = Resources.bold1;
            _italicButton.Image = Resources.italic1;

            // The bounds limit what the user can enter. Text size runs 1 to 500, width and height
            // 1 to 5000, border size 0 to 100, radii 0 to 500, and shadow offsets and spread -500
            // to 500, so shadows can move left or up and spread can shrink.
            _sizeTextValue.Min = 1;
            _sizeTextValue.Max = 500;
            _sizeTextValue.Increment = 1;
            _widthValue.Min = 1;
            _widthValue.Max = 5000;
            _widthValue.Increment = 1;
            _heightValue.Min = 1;
            _heightValue.Max = 5000;
            _heightValue.Increment = 1;
            _borderSizeValue.Min = 0;
            _borderSizeValue.Max = 100;
            _borderSizeValue.Increment = 1;
            _borderRadiusValue.Min = 0;
            _borderRadiusValue.Max = 500;
            _borderRadiusValue.Increment = 1;
            _shadowXValue.Min = -500;
            _shadowXValue.Max = 500;
            _shadowXValue.Increment = 1;
            _shadowYValue.Min = -500;
            _shadowYValue.Max = 500;
            _shadowYValue.Increment = 1;
            _shadowRadiusValue.Min = 0;
            _shadowRadiusValue.Max = 500;
            _shadowRadiusValue.Increment = 1;
            _shadowSpreadValue.Min = -500;
            _shadowSpreadValue.Max = 500;
            _shadowSpreadValue.Increment = 1;
            _textShadowXValue.Min = -500;
            _textShadowXValue.Max = 500;
            _textShadowXValue.Increment = 1;
            _textShadowYValue.Min = -500;
            _textShadowYValue.Max = 500;
            _textShadowYValue.Increment = 1;

            // The combo box is cleared first so that it holds exactly the font names returned by
            // SEApplication.AvailableFonts, in that order.
            _fontValue.ClearItems();
            List<SEApplication.FontStruct> fonts = SEApplication.AvailableFonts();
            foreach (SEApplication.FontStruct font in fonts)
            {
                _fontValue.AddItem(font._font);
            }

            // Arguments map in AddTemplate's order. For this first preset: ID 1, size 100 by 30;
            // the six colors go to button colors 1 and 2, border, text, shadow and text shadow.
            // Then come font Arial at 17, not bold, not italic. Next are borderRadius 18,
            // borderSize 1, shadowX 3, shadowY 4, shadowRadius 5 and shadowSpread 0. Last come
            // inset false, shadow true, textShadow true, and text shadow offset 0, 1.
            AddTemplate(1, 100, 30, Color.FromArgb(198, 45, 31), Color.FromArgb(242, 68, 55), Color.FromArgb(208, 39, 24), Color.White, Color.FromArgb(138, 42, 33), Color.FromArgb(129, 13, 5), "Arial", 17, false, false, 18, 1, 3, 4, 5, 0, false, true, true, 0, 1);
            AddTemplate(2, 100, 30, Color.FromArgb(237, 237, 237), Color.FromArgb(203, 203, 203), Color.FromArgb(220, 220, 220), Color.FromArgb(117, 117, 117), Color.White, Color.White, "Arial", 15, true, false, 6, 1, 0, 1, 0, 0, true, true, true, 0, 1);
            AddTemplate(3, 100, 30, Color.FromArgb(119, 181, 90), Color.FromArgb(114, 179, 82), Color.FromArgb(75, 143, 81), Color.White, Color.FromArgb(62, 115, 39), Color.FromArgb(91, 138, 60), "Arial", 13, true, false, 4, 1, 0, 10, 14, -7, false, true, true, 0, 1);
            AddTemplate(4, 100, 30, Color.FromArgb(68, 199, 103), Color.FromArgb(68, 199, 103), Color.FromArgb(24, 171, 41), Color.White, Color.FromArgb(0, 0, 0), Color.FromArgb(47, 102, 39), "Arial", 17, false, false, 18, 1, 0, 0, 0, 0, false, false, true, 0, 1);
            AddTemplate(5, 100, 30, Color.FromArgb(89, 155, 179), Color.FromArgb(64, 140, 153), Color.FromArgb(41, 102, 143), Color.White, Color.FromArgb(39, 104, 115), Color.FromArgb(61, 118, 138), "Arial", 15, true, false, 8, 0, 0, 10, 14, -7, false, true, true, 0, 1);
            AddTemplate(6, 100, 30, Color.FromArgb(118, 141, 135), Color.FromArgb(108, 124, 124), Color.FromArgb(86, 105, 99), Color.White, Color.FromArgb(145, 184, 179), Color.FromArgb(43, 102, 94), "Arial", 15, true, false, 5, 1, 0, 1, 3, 0, true, true, true, 0, -1);
            AddTemplate(7, 100, 30, Color.FromArgb(228, 104, 93), Color.FromArgb(228, 104, 93), Color.FromArgb(255, 255, 255), Color.White, Color.FromArgb(230, 122, 115), Color.FromArgb(178, 61, 53), "Arial", 15, false, false, 4, 1, 0, 14, 0, -24, true, true, true, 0, 1);
            AddTemplate(8, 100, 30, Color.FromArgb(167, 63, 45), Color.FromArgb(167, 63, 45), Color.FromArgb(36, 29, 19), Color.White, Color.FromArgb(181, 75, 58), Color.FromArgb(122, 42, 29), "Arial", 15, true, false, 0, 1, 0, 14, 0, -15, true, true, true, 0, -1);
            AddTemplate(9, 100, 30, Color.FromArgb(45, 171, 249), Color.FromArgb(6, 136, 250), Color.FromArgb(11, 14, 7), Color.White, Color.FromArgb(41, 187, 255), Color.FromArgb(38, 54, 102), "Arial", 15, false, false, 3, 1, 0, -3, 0, 0, true, true, true, 0, 1);
            AddTemplate(10, 100, 30, Color.FromArgb(46, 70, 110), Color.FromArgb(65, 89, 137), Color.FromArgb(31, 47, 71), Color.White, Color.FromArgb(35, 57, 94), Color.FromArgb(38, 54, 102), "Arial", 15, false, false, 17, 1, 0, 0, 15, 3, true, true, true, 0, 1);
            AddTemplate(11, 100, 30, Color.FromArgb(208, 69, 27), Color.FromArgb(188, 51, 21), Color.FromArgb(148, 41, 17), Color.White, Color.FromArgb(207, 134, 108), Color.FromArgb(133, 70, 41), "Arial", 13, false, false, 3, 1, 0, 1, 0, 0, true, true, true, 0, 1);
            AddTemplate(12, 100, 30, Color.FromArgb(234, 224, 194), Color.FromArgb(204, 194, 166), Color.FromArgb(51, 48, 41), Color.FromArgb(80, 87, 57), Color.FromArgb(28, 27, 24), Color.FromArgb(255, 255, 255), "Arial", 14, true, false, 15, 2, 0, 1, 0, 0, false, true, true, 0, 1);
            AddTemplate(13, 100, 30, Color.FromArgb(125, 93, 59), Color.FromArgb(99, 75, 48), Color.FromArgb(84, 56, 30), Color.White, Color.FromArgb(166, 130, 126), Color.FromArgb(77, 53, 52), "Arial", 13, false, false, 3, 1, 0, 1, 0, 0, true, true, true, 0, 1);
            AddTemplate(14, 100, 30, Color.FromArgb(0, 125, 193), Color.FromArgb(0, 97, 167), Color.FromArgb(18, 77, 119), Color.White, Color.FromArgb(84, 163, 247), Color.FromArgb(21, 70, 130), "Arial", 13, false, false, 3, 1, 0, 1, 0, 0, true, true, true, 0, 1);
            AddTemplate(15, 100, 30, Color.FromArgb(51, 189, 239), Color.FromArgb(1, 154, 210), Color.FromArgb(5, 127, 208), Color.White, Color.FromArgb(240, 247, 250), Color.FromArgb(91, 97, 120), "Arial", 15, true, false, 6, 1, 0, 1, 0, 0, false, true, true, 0, -1);
            AddTemplate(16, 100, 30, Color.FromArgb(255, 237, 100), Color.FromArgb(255, 171, 35), Color.FromArgb(255, 170, 34), Color.FromArgb(51, 51, 51), Color.FromArgb(255, 246, 175), Color.FromArgb(255, 237, 102), "Arial", 15, true, false, 6, 1, 0, 1, 0, 0, false, true, true, 0, 1);
            AddTemplate(17, 100, 30, Color.FromArgb(116, 173, 90), Color.FromArgb(104, 165, 75), Color.FromArgb(59, 110, 34), Color.White, Color.FromArgb(154, 204, 133), Color.FromArgb(154, 204, 133), "Arial", 13, true, false, 0, 1, 0, 1, 0, 0, true, true, false, 0, 0);
            AddTemplate(18, 100, 30, Color.FromArgb(99, 122, 173), Color.FromArgb(89, 114, 167), Color.FromArgb(49, 20, 121), Color.White, Color.FromArgb(122, 142, 185), Color.FromArgb(122, 142, 185), "Arial", 13, true, false, 0, 1, 0, 1, 0, 0, true, true, false, 0, 0);
            AddTemplate(19, 100, 30, Color.FromArgb(237, 237, 237), Color.FromArgb(186, 177, 186), Color.FromArgb(214, 188, 214), Color.FromArgb(58, 138, 158), Color.FromArgb(137, 149, 153), Color.FromArgb(225, 226, 237), "Arial", 17, false, false, 15, 1, 3, 4, 0, 0, false, true, true, 0, 1);
            AddTemplate(20, 100, 30, Color.FromArgb(121, 188, 255), Color.FromArgb(55, 142, 229), Color.FromArgb(51, 123, 196), Color.White, Color.FromArgb(21, 100, 173), Color.FromArgb(82, 143, 204), "Arial", 17, true, false, 5, 1, 3, 4, 0, 0, false, true, true, 0, 1);
            AddTemplate(21, 100, 30, Color.FromArgb(219, 230, 196), Color.FromArgb(155, 168, 146), Color.FromArgb(178, 184, 173), Color.FromArgb(117, 125, 111), Color.FromArgb(242, 250, 220), Color.FromArgb(206, 217, 191), "Arial", 15, true, false, 6, 1, 0, 0, 14, -3, true, true, true, 0, 1);
            AddTemplate(22, 100, 30, Color.FromArgb(223, 189, 250), Color.FromArgb(188, 128, 234), Color.FromArgb(197, 132, 243), Color.White, Color.FromArgb(239, 220, 251), Color.FromArgb(151, 82, 204), "Arial", 15, true, false, 6, 1, 0, 1, 0, 0, true, true, true, 0, 1);
            AddTemplate(23, 100, 30, Color.FromArgb(189, 220, 250), Color.FromArgb(128, 181, 234), Color.FromArgb(132, 188, 243), Color.White, Color.FromArgb(220, 236, 251), Color.FromArgb(82, 143, 204), "Arial", 15, true, false, 6, 1, 0, 1, 0, 0, true, true, true, 0, 1);
            AddTemplate(24, 100, 30, Color.FromArgb(255, 255, 255), Color.FromArgb(246, 246, 246), Color.FromArgb(220, 220, 220), Color.FromArgb(102, 102, 102), Color.FromArgb(255, 255, 255), Color.FromArgb(255, 255, 255), "Arial", 15, true, false, 6, 1, 0, 1, 0, 0, true, true, true, 0, 1);
            AddTemplate(25, 100, 30, Color.FromArgb(252, 141, 131), Color.FromArgb(228, 104, 93), Color.FromArgb(216, 53, 38), Color.FromArgb(255, 255, 255), Color.FromArgb(247, 196, 192), Color.FromArgb(178, 61, 53), "Arial", 15, true, false, 6, 1, 0, 1, 0, 0, true, true, true, 0, 1);
            AddTemplate(26, 100, 30, Color.FromArgb(99, 185, 238), Color.FromArgb(70, 141, 207), Color.FromArgb(56, 103, 163), Color.FromArgb(20, 57, 106), Color.FromArgb(190, 227, 249), Color.FromArgb(124, 171, 222), "Arial", 15, true, false, 6, 1, 0, 1, 0, 0, true, true, true, 0, 1);
            AddTemplate(27, 100, 30, Color.FromArgb(255, 237, 100), Color.FromArgb(255, 171, 35), Color.FromArgb(255, 170, 34), Color.FromArgb(51, 51, 51), Color.FromArgb(255, 246, 175), Color.FromArgb(255, 237, 102), "Arial", 15, true, false, 6, 1, 0, 1, 0, 0, true, true, true, 0, 1);
            AddTemplate(28, 100, 30, Color.FromArgb(138, 196, 3), Color.FromArgb(120, 168, 9), Color.FromArgb(116, 184, 7), Color.FromArgb(255, 255, 255), Color.FromArgb(164, 226, 113), Color.FromArgb(82, 128, 9), "Arial", 15, true, false, 6, 1, 0, 1, 0, 0, true, true, true, 0, 1);
            AddTemplate(29, 100, 30, Color.FromArgb(249, 249, 249), Color.FromArgb(233, 233, 233), Color.FromArgb(220, 220, 220), Color.FromArgb(102, 102, 102), Color.FromArgb(255, 255, 255), Color.FromArgb(255, 255, 255), "Arial", 15, true, false, 6, 1, 0, 1, 0, 0, true, true, true, 0, 1);
            AddTemplate(30, 100, 30, Color.FromArgb(194, 35, 222), Color.FromArgb(163, 13, 189), Color.FromArgb(166, 17, 192), Color.FromArgb(255, 255, 255), Color.FromArgb(225, 132, 243), Color.FromArgb(155, 20, 179), "Arial", 15, true, false, 6, 1, 0, 1, 0, 0, true, true, true, 0, 1);
            AddTemplate(31, 100, 30, Color.FromArgb(61, 147, 246), Color.FromArgb(30, 98, 208), Color.FromArgb(51, 129, 237), Color.FromArgb(255, 255, 255), Color.FromArgb(151, 196, 254), Color.FromArgb(21, 113, 205), "Arial", 15, true, false, 6, 1, 0, 1, 0, 0, true, true, true, 0, 1);
            AddTemplate(32, 100, 30, Color.FromArgb(255, 91, 176), Color.FromArgb(239, 2, 124), Color.FromArgb(238, 30, 182), Color.FromArgb(255, 255, 255), Color.FromArgb(251, 175, 227), Color.FromArgb(199, 0, 103), "Arial", 15, true, false, 6, 1, 0, 1, 0, 0, true, true, true, 0, 1);
            AddTemplate(33, 100, 30, Color.FromArgb(240, 203, 17), Color.FromArgb(242, 171, 30), Color.FromArgb(230, 95, 170), Color.FromArgb(201, 34, 0), Color.FromArgb(249, 236, 160), Color.FromArgb(222, 209, 124), "Arial", 15, true, false, 6, 1, 0, 1, 0, 0, true, true, true, 0, 1);
            AddTemplate(34, 100, 30, Color.FromArgb(242, 68, 55), Color.FromArgb(198, 45, 31), Color.FromArgb(208, 39, 24), Color.FromArgb(255, 255, 255), Color.FromArgb(245, 151, 142), Color.FromArgb(129, 13, 5), "Arial", 15, true, false, 6, 1, 0, 1, 0, 0, true, true, true, 0, 1);
            AddTemplate(35, 100, 30, Color.FromArgb(185, 227, 86), Color.FromArgb(165, 204, 82), Color.FromArgb(131, 196, 26), Color.FromArgb(255, 255, 255), Color.FromArgb(217, 251, 190), Color.FromArgb(135, 174, 71), "Arial", 15, true, false, 6, 1, 0, 1, 0, 0, true, true, true, 0, 1);
            AddTemplate(36, 100, 30, Color.FromArgb(255, 196, 119), Color.FromArgb(251, 158, 37), Color.FromArgb(238, 180, 79), Color.FromArgb(255, 255, 255), Color.FromArgb(252, 226, 193), Color.FromArgb(204, 159, 82), "Arial", 15, true, false, 6, 1, 0, 1, 0, 0, true, true, true, 0, 1);
            AddTemplate(37, 100, 30, Color.FromArgb(237, 237, 237), Color.FromArgb(223, 223, 223), Color.FromArgb(220, 220, 220), Color.FromArgb(119, 119, 119), Color.FromArgb(255, 255, 255), Color.FromArgb(255, 255, 255), "Arial", 15, true, false, 6, 1, 0, 1, 0, 0, true, true, true, 0, 1);
            AddTemplate(38, 100, 30, Color.FromArgb(121, 188, 255), Color.FromArgb(55, 142, 229), Color.FromArgb(132, 188, 243), Color.FromArgb(255, 255, 255), Color.FromArgb(187, 218, 247), Color.FromArgb(82, 143, 204), "Arial", 15, true, false, 6, 1, 0, 1, 0, 0, true, true, true, 0, 1);
            AddTemplate(39, 100, 30, Color.FromArgb(119, 212, 42), Color.FromArgb(92, 184, 17), Color.FromArgb(38, 138, 22), Color.FromArgb(48, 97, 8), Color.FromArgb(201, 239, 171), Color.FromArgb(170, 222, 124), "Arial", 15, true, false, 6, 1, 0, 1, 0, 0, true, true, true, 0, 1);
            AddTemplate(40, 100, 30, Color.FromArgb(254, 25, 0), Color.FromArgb(206, 0, 0), Color.FromArgb(216, 53, 38), Color.FromArgb(255, 255, 255), Color.FromArgb(242, 157, 147), Color.FromArgb(178, 61, 53), "Arial", 15, true, false, 6, 1, 0, 1, 0, 0, true, true, true, 0, 1);

            // Runs while _selected is still null, so it returns without touching any control. The
            // real values are loaded when template 1 is selected below.
            SetUIValues();

            SizeChanged += SEButtonCreatorDlg_SizeChanged;
            // Calls the layout once with null arguments, which the handler never reads. This
            // places the controls for the initial size before any resize event arrives.
            SEButtonCreatorDlg_SizeChanged(null, null);

            _list.SelectionChanged += new EventHandler(_list_SelectionChanged);
            _list.DoubleClick += new EventHandler(_list_DoubleClick);
            _textValue.Changed += new EventHandler(_textValue_Changed);
            _boldButton.Clicked += new EventHandler(_boldButton_Clicked);
            _italicButton.Clicked += new EventHandler(_italicButton_Clicked);
            _fontValue.Clicked += new EventHandler(_fontValue_Clicked);
            _sizeTextValue.Changed += new EventHandler(_sizeTextValue_Changed);
            _widthValue.Changed += new EventHandler(_widthValue_Changed);
            _heightValue.Changed += new EventHandler(_heightValue_Changed);
            _borderSizeValue.Changed += new EventHandler(_borderSizeValue_Changed);
            _borderRadiusValue.Changed += new EventHandler(_borderRadiusValue_Changed);
            _shadowCheckBox.Clicked += new EventHandler(_shadowCheckBox_Clicked);
            _shadowInsetCheckBox.Clicked += new EventHandler(_shadowInsetCheckBox_Clicked);
            _shadowXValue.Changed += new EventHandler(_shadowXValue_Changed);
            _shadowYValue.Changed += new EventHandler(_shadowYValue_Changed);
            _shadowRadiusValue.Changed += new EventHandler(_shadowRadiusValue_Changed);
            _shadowSpreadValue.Changed += new EventHandler(_shadowSpreadValue_Changed);
            _textShadowCheckBox.Clicked += new EventHandler(_textShadowCheckBox_Clicked);
            _textShadowXValue.Changed += new EventHandler(_textShadowXValue_Changed);
            _textShadowYValue.Changed += new EventHandler(_textShadowYValue_Changed);
            _cancelButton.Clicked += new EventHandler(_cancelButton_Clicked);
            _okButton.Clicked += new EventHandler(_okButton_Clicked);
            _color1Value.ColorChanged +=new EventHandler(_color1Value_ColorChanged);
            _color2Value.ColorChanged += new EventHandler(_color2Value_ColorChanged);
            _textColorValue.ColorChanged += new EventHandler(_textColorValue_ColorChanged);
            _borderColorValue.ColorChanged += new EventHandler(_borderColorValue_ColorChanged);
            _shadowColorValue.ColorChanged += new EventHandler(_shadowColorValue_ColorChanged);
            _textShadowColorValue.ColorChanged +=new EventHandler(_textShadowColorValue_ColorChanged);

            // Selects the list entry keyed 1, the first template. The selection handler is then
            // called directly so that _selected, the editor controls and the preview are filled
            // before the dialog is shown.
            _list.Selected = 1;
            _list_SelectionChanged(null, null);

            SetText();
        }

        /// <summary>
        /// Getter returns the working copy with all edits applied.
        /// </summary>
        public SEButtonObject Button
        {
            get
            {
                return _selected;
            }
            // The setter clones the given button and clears the clone's ID to 0. It then loads the
            // clone into the controls and highlights the template the button was built from via
            // TemplateID. The value must be a non-null object whose clone is an SEButtonObject.
            set
            {
                _selected = value.cloneKeepID() as SEButtonObject;
                _selected.ID = 0;
                SetUIValues();
                _list.Selected = _selected.TemplateID;
                updatePreview();
            }
        }

        /// <summary>
        /// Releases every thumbnail bitmap that AddTemplate created for the list. The preview's
        /// image is a separate bitmap held by _preview.
        /// </summary>
        public void Dispose()
        {
            foreach (var item in _images)
            {
                item.Dispose();
            }
        }

        #region operations

        /// <summary>
        /// Each handler in this region copies one control's current value into the matching
        /// property of _selected and then re-renders the preview. They all assume _selected is
        /// non-null, which holds once the constructor has selected template 1.
        /// </summary>
        void _textShadowColorValue_ColorChanged(object sender, EventArgs e)
        {
            _selected.TextShadowColor = _textShadowColorValue.Color;
            updatePreview();
        }

        void _shadowColorValue_ColorChanged(object sender, EventArgs e)
        {
            _selected.ShadowColor = _shadowColorValue.Color;
            updatePreview();
        }

        void _borderColorValue_ColorChanged(object sender, EventArgs e)
        {
            _selected.BorderColor = _borderColorValue.Color;
            updatePreview();
        }

        void _textColorValue_ColorChanged(object sender, EventArgs e)
        {
            _selected.TextColor = _textColorValue.Color;
            updatePreview();
        }

        void _color2Value_ColorChanged(object sender, EventArgs e)
        {
            _selected.ButtonColor2 = _color2Value.Color;
            updatePreview();
        }

        void _color1Value_ColorChanged(object sender, EventArgs e)
        {
            _selected.ButtonColor1 = _color1Value.Color;
            updatePreview();
        }

        /// <summary>
        /// Pushes every property of _selected into its editor control. This is the reverse of the
        /// individual handlers, so a newly selected template or assigned button shows its own
        /// values. It does nothing while _selected is null.
        /// </summary>
        void SetUIValues()
        {
            if (_selected == null)
                return;

            _textValue.Text = _selected.Text;
            _fontValue.SelectedItem = _selected.Font;
            _sizeTextValue.Value = _selected.TextSize;
            _boldButton.Pushed = _selected.Bold;
            _italicButton.Pushed = _selected.Italic;
            _widthValue.Value = _selected.Width;
            _heightValue.Value = _selected.Height;
            _borderSizeValue.Value = _selected.BorderSize;
            _borderRadiusValue.Value = _selected.BorderRadius;
            _shadowCheckBox.Checked = _selected.Shadow;
            _shadowInsetCheckBox.Checked = _selected.InsetShadow;
            _shadowXValue.Value = _selected.ShadowX;
            _shadowYValue.Value = _selected.ShadowY;
            _shadowSpreadValue.Value = _selected.ShadowSpread;
            _shadowRadiusValue.Value = _selected.ShadowRadius;
            _textShadowCheckBox.Checked = _selected.TextShadow;
            _textShadowXValue.Value = _selected.ShadowXText;
            _textShadowYValue.Value = _selected.ShadowYText;
            _color1Value.Color = _selected.ButtonColor1;
            _color2Value.Color = _selected.ButtonColor2;
            _borderColorValue.Color = _selected.BorderColor;
            _textColorValue.Color = _selected.TextColor;
            _shadowColorValue.Color = _selected.ShadowColor;
            _textShadowColorValue.Color = _selected.TextShadowColor;
        }

        /// <summary>
        /// Closing with DialogClosedWithOk set to true marks _selected as accepted. Button then
        /// returns it with the current edits.
        /// </summary>
        void _okButton_Clicked(object sender, EventArgs e)
        {
            DialogClosedWithOk = true;
            Close();
        }

        /// <summary>
        /// Cancel only clears the flag. The edits stay in _selected, so a caller must check
        /// DialogClosedWithOk before using Button.
        /// </summary>
        void _cancelButton_Clicked(object sender, EventArgs e)
        {
            DialogClosedWithOk = false;
            Close();
        }

        /// <summary>
        /// Numeric editor values are cast to int before being stored. Ranges come from the Min and
        /// Max set in the constructor, so the text shadow offset stays within -500 to 500 here.
        /// </summary>
        void _textShadowYValue_Changed(object sender, EventArgs e)
        {
            _selected.ShadowYText = (int)_textShadowYValue.Value;
            updatePreview();
        }

        void _textShadowXValue_Changed(object sender, EventArgs e)
        {
            _selected.ShadowXText = (int)_textShadowXValue.Value;
            updatePreview();
        }

        /// <summary>
        /// Toggling the text shadow also changes which text shadow controls are enabled, because
        /// updatePreview derives their Enabled state from this check box.
        /// </summary>
        void _textShadowCheckBox_Clicked(object sender, EventArgs e)
        {
            _selected.TextShadow = _textShadowCheckBox.Checked;
            updatePreview();
        }

        void _shadowSpreadValue_Changed(object sender, EventArgs e)
        {
            _selected.ShadowSpread = (int)_shadowSpreadValue.Value;
            updatePreview();
        }

        void _shadowRadiusValue_Changed(object sender, EventArgs e)
        {
            _selected.ShadowRadius = (int)_shadowRadiusValue.Value;
            updatePreview();
        }

        void _shadowYValue_Changed(object sender, EventArgs e)
        {
            _selected.ShadowY = (int)_shadowYValue.Value;
            updatePreview();
        }

        void _shadowXValue_Changed(object sender, EventArgs e)
        {
            _selected.ShadowX = (int)_shadowXValue.Value;
            updatePreview();
        }

        void _shadowInsetCheckBox_Clicked(object sender, EventArgs e)
        {
            _selected.InsetShadow = _shadowInsetCheckBox.Checked;
            updatePreview();
        }

        /// <summary>
        /// Besides storing the flag, the following updatePreview call enables or disables every
        /// shadow field according to this check box.
        /// </summary>
        void _shadowCheckBox_Clicked(object sender, EventArgs e)
        {
            _selected.Shadow = _shadowCheckBox.Checked;
            updatePreview();
        }

        void _borderRadiusValue_Changed(object sender, EventArgs e)
        {
            _selected.BorderRadius = (int)_borderRadiusValue.Value;
            updatePreview();
        }

        void _borderSizeValue_Changed(object sender, EventArgs e)
        {
            _selected.BorderSize = (int)_borderSizeValue.Value;
            updatePreview();
        }

        void _heightValue_Changed(object sender, EventArgs e)
        {
            _selected.Height = (int)_heightValue.Value;
            updatePreview();
        }

        void _widthValue_Changed(object sender, EventArgs e)
        {
            _selected.Width = (int)_widthValue.Value;
            updatePreview();
        }

        void _sizeTextValue_Changed(object sender, EventArgs e)
        {
            _selected.TextSize = (int)_sizeTextValue.Value;
            updatePreview();
        }

        /// <summary>
        /// The font is taken on the combo box's Clicked event and stored as the selected item's
        /// text.
        /// </summary>
        void _fontValue_Clicked(object sender, EventArgs e)
        {
            _selected.Font = _fontValue.SelectedItem;
            updatePreview();
        }

        void _italicButton_Clicked(object sender, EventArgs e)
        {
            _selected.Italic = _italicButton.Pushed;
            updatePreview();
        }

        void _boldButton_Clicked(object sender, EventArgs e)
        {
            _selected.Bold = _boldButton.Pushed;
            updatePreview();
        }

        void _textValue_Changed(object sender, EventArgs e)
        {
            _selected.Text = _textValue.Text;
            updatePreview();
        }

        /// <summary>
        /// Assigns every visible caption from the localized Resources strings. Several controls
        /// share one string, such as ColorLabel for four color captions and XProperty for both X
        /// offsets. The font caption gets ":" appended in code.
        /// </summary>
        void SetText()
        {
            Text = Resources.ButtonCreatorTitle;
            _titleText.Text = Resources.Text;
            _titleSize.Text = Resources.GeneralSection;
            _titleBorder.Text = Resources.TabBorder;
            _titleShadow.Text = Resources.Shadow;
            _titleShadowText.Text = Resources.ButtonCreatorShadowText;

            _textLabel.Text = Resources.t2dTextLabel;
            _fontLabel.Text = Resources.Font + ":";
            _sizeTextLabel.Text = Resources.SizeLabel; 
            _widthLabel.Text = Resources.SettingsWidth;
            _heightLabel.Text = Resources.SettingsHeight;
            _borderSizeLabel.Text = Resources.SizeProperty;
            _borderRadiusLabel.Text = Resources.ButtonCreatorRadius;
            _shadowCheckBox.Text = Resources.BackgroundImageCheck;
            _shadowXLabel.Text = Resources.XProperty;
            _shadowYLabel.Text = Resources.YProperty;
            _shadowRadiusLabel.Text = Resources.ButtonCreatorBlurRadius;
            _shadowSpreadLabel.Text = Resources.ButtonCreatorSpreadRadius;
            _shadowInsetCheckBox.Text = Resources.ButtonCreatorInset;
            _textShadowCheckBox.Text = Resources.BackgroundImageCheck;
            _textShadowXLabel.Text = Resources.XProperty;
            _textShadowYLabel.Text = Resources.YProperty;
            _color1Label.Text = Resources.FirstColorLabel;
            _color2Label.Text = Resources.SecondColorLabel;
            _textColorLabel.Text = Resources.ColorLabel;
            _borderColorLabel.Text = Resources.ColorLabel;
            _shadowColorLabel.Text = Resources.ColorLabel;
            _textShadowColorLabel.Text = Resources.ColorLabel;

            _cancelButton.Text = Resources.cancelButton;
            _okButton.Text = Resources.okLabel;
        }

        /// <summary>
        /// Linear search over _templates for the first template whose ID equals the list's Selected
        /// key. It returns null when no template matches, for example when the list holds no
        /// selection key present in _templates.
        /// </summary>
        SEButtonObject GetSelected()
        {
            foreach (var item in _templates)
            {
                if (item.ID == _list.Selected)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Renders _selected into a new bitmap, then refreshes which shadow fields are enabled. The
        /// previous preview bitmap is disposed first so repeated edits do not pile up undisposed
        /// images. Enabled states read the check boxes, not _selected, so they follow whatever the
        /// controls currently show.
        /// </summary>
        void updatePreview()
        {
            if (_preview.Image != null)
            {
                _preview.Image.Dispose();
            }
            _preview.Image = _selected.CreateButton();

            _shadowInsetCheckBox.Enabled = _shadowCheckBox.Checked;
            _shadowRadiusLabel.Enabled = _shadowCheckBox.Checked;
            _shadowRadiusValue.Enabled = _shadowCheckBox.Checked;
            _shadowSpreadLabel.Enabled = _shadowCheckBox.Checked;
            _shadowSpreadValue.Enabled = _shadowCheckBox.Checked;
            _shadowXLabel.Enabled = _shadowCheckBox.Checked;
            _shadowXValue.Enabled = _shadowCheckBox.Checked;
            _shadowYLabel.Enabled = _shadowCheckBox.Checked;
            _shadowYValue.Enabled = _shadowCheckBox.Checked;
            _shadowColorLabel.Enabled = _shadowCheckBox.Checked;
            _shadowColorValue.Enabled = _shadowCheckBox.Checked;
            _textShadowXLabel.Enabled = _textShadowCheckBox.Checked;
            _textShadowXValue.Enabled = _textShadowCheckBox.Checked;
            _textShadowYLabel.Enabled = _textShadowCheckBox.Checked;
            _textShadowYValue.Enabled = _textShadowCheckBox.Checked;
            _textShadowColorLabel.Enabled = _textShadowCheckBox.Checked;
            _textShadowColorValue.Enabled = _textShadowCheckBox.Checked;
        }

        /// <summary>
        /// Replaces the working copy with a fresh clone of the chosen template, discarding any
        /// edits made so far. It then loads the controls and redraws the preview. The clone keeps
        /// the template's ID.
        /// </summary>
        void _list_SelectionChanged(object sender, EventArgs e)
        {
            _selected = GetSelected().cloneKeepID() as SEButtonObject;
            SetUIValues();
            updatePreview();
        }

        /// <summary>
        /// Double-clicking a template accepts it like OK. The click has already made it the working
        /// copy through the selection handler.
        /// </summary>
        void _list_DoubleClick(object sender, EventArgs e)
        {
            _okButton_Clicked(null, null);
        }

        /// <summary>
        /// Lays out the dialog from its current Size. With a 1000 by 800 size, the preview is 300
        /// by 300 at the origin and the list is 680 by 300 at x 300. The editor area starts at y
        /// 320.
        /// </summary>
        void SEButtonCreatorDlg_SizeChanged(object sender, EventArgs e)
        {
            int minSize = 500;
            _preview.Size = new Size(300, Size.Height - minSize);
            _preview.Location = new Point(0, 0);

            _list.Location = new Point(300, 0);
            _list.Size = new Size(Size.Width - 320, Size.Height - minSize);

            // The left-half labels start at x 20, because i is raised by 10 below, and the section
            // titles start at x 10.
            int i = 10;
            int tmp = Size.Height - minSize + 20;

            int j = 10;
            // The width is split into eight columns. At 1000 wide, elementWidth is (1000 - 20 -
            // 10) / 8 = 121 with integer division. That gives column starts 10, 131, 252, 373,
            // 494, 615, 736 and 857, and controlWidth 111.
            int elementWidth = (Size.Width - 20 - j) / 8;
            int j2 = j + elementWidth;
            int j3 = j2 + elementWidth;
            int j4 = j3 + elementWidth;

            int j5 = j4 + elementWidth;
            int j6 = j5 + elementWidth;
            int j7 = j6 + elementWidth;
            int j8 = j7 + elementWidth;

            int controlWidth = elementWidth - 10;
            // deltaY is the gap below a section title, deltaYcontrol the gap between rows, and
            // deltaYsection the gap before the next section.
            int deltaY = 40;
            int deltaYsection = 60;
            int deltaYcontrol = 30;

            int startX = j;
            i += 10;
            // j9 keeps the unindented start of the fifth column (494 at 1000 wide) for the
            // right-half titles. The right-half controls use j5, which is moved 10 pixels further
            // right.
            int j9 = j5;

            j5 += 10;
            // Each title spans four columns less the margins. At 1000 wide that is 494 - 10 - 10 =
            // 474 pixels.
            _titleText.Size = new Size(j9 - startX - 10, 20);
            _titleBorder.Size = new Size(j9 - startX - 10, 20);
            _titleSize.Size = new Size(j9 - startX - 10, 20);
            _titleShadow.Size = new Size(j9 - startX - 10, 20);
            _titleShadowText.Size = new Size(j9 - startX - 10, 20);

            int controlHeight = 22;

            // The text box is twice a column's control width, so it covers columns two and three
            // on its row. That is why the bold button sits in column four.
            _textValue.Size = new Size(2 * controlWidth, controlHeight);
            _fontValue.Size = new Size(controlWidth, controlHeight);
            _sizeTextValue.Size = new Size(controlWidth, controlHeight);
            _boldButton.Size = new Size(30, 30);
            _italicButton.Size = new Size(30, 30);
            _widthValue.Size = new Size(controlWidth, controlHeight);
            _heightValue.Size = new Size(controlWidth, controlHeight);
            _borderRadiusValue.Size = new Size(controlWidth, controlHeight);
            _borderSizeValue.Size = new Size(controlWidth, controlHeight);
            _shadowXValue.Size = new Size(controlWidth, controlHeight);
            _shadowYValue.Size = new Size(controlWidth, controlHeight);
            _shadowRadiusValue.Size = new Size(controlWidth, controlHeight);
            _shadowSpreadValue.Size = new Size(controlWidth, controlHeight);
            _textShadowXValue.Size = new Size(controlWidth, controlHeight);
            _textShadowYValue.Size = new Size(controlWidth, controlHeight);
            _color1Value.Size = new Size(100, controlHeight);
            _color2Value.Size = new Size(100, controlHeight);
            _textColorValue.Size = new Size(100, controlHeight);
            _borderColorValue.Size = new Size(100, controlHeight);
            _shadowColorValue.Size = new Size(100, controlHeight);
            _textShadowColorValue.Size = new Size(100, controlHeight);

            // Left half, from top to bottom: general section, text section, then border section.
            // At 800 high the rows land at y 320, 360, 390, 450, 490, 530, 560, 620, 660 and 690.
            _titleSize.Location = new Point(startX, tmp);
            tmp += deltaY;

            _widthLabel.Location = new Point(i, tmp);
            _widthValue.Location = new Point(j2, tmp);
            _heightLabel.Location = new Point(j3, tmp);
            _heightValue.Location = new Point(j4, tmp);
            tmp += deltaYcontrol;

            _color1Label.Location = new Point(i, tmp);
            _color1Value.Location = new Point(j2, tmp);
            _color2Label.Location = new Point(j3, tmp);
            _color2Value.Location = new Point(j4, tmp);

            tmp += deltaYsection;

            _titleText.Location = new Point(startX, tmp);
            tmp += deltaY;
            _textLabel.Location = new Point(i, tmp);
            _textValue.Location = new Point(j2, tmp);
            _boldButton.Location = new Point(j4, tmp);
            // Forty pixels right of the 30-pixel bold button, leaving a 10-pixel gap between the
            // two.
            _italicButton.Location = new Point(j4 + 40, tmp);
            tmp += deltaYcontrol;
            
            // The extra 10 pixels put the font row 40 below the text row. This clears the
            // 30-pixel-high bold and italic buttons on that row.
            tmp += 10;
            _fontLabel.Location = new Point(i, tmp);
            _fontValue.Location = new Point(j2, tmp);
            _sizeTextLabel.Location = new Point(j3, tmp);
            _sizeTextValue.Location = new Point(j4, tmp);
            tmp += deltaYcontrol;

            _textColorLabel.Location = new Point(i, tmp);
            _textColorValue.Location = new Point(j2, tmp);

            tmp += deltaYsection;

            _titleBorder.Location = new Point(startX, tmp);
            tmp += deltaY;
            _borderSizeLabel.Location = new Point(i, tmp);
            _borderSizeValue.Location = new Point(j2, tmp);
            _borderRadiusLabel.Location = new Point(j3, tmp);
            _borderRadiusValue.Location = new Point(j4, tmp);
            tmp += deltaYcontrol;

            _borderColorLabel.Location = new Point(i, tmp);
            _borderColorValue.Location = new Point(j2, tmp);

            // The right half starts again at the top of the editor area, so the shadow sections
            // line up with the general section on the left.
            tmp = tmp = Size.Height - minSize + 20;

            // Right half: shadow section at y 320, with rows at 360, 390, 420 and 450 when the
            // height is 800. The text shadow section follows at 510, with rows at 550, 580 and
            // 610.
            _titleShadow.Location = new Point(j9, tmp);
            tmp += deltaY;
            _shadowCheckBox.Location = new Point(j5, tmp);
            _shadowInsetCheckBox.Location = new Point(j7, tmp);
            tmp += deltaYcontrol;

            _shadowXLabel.Location = new Point(j5, tmp);
            _shadowXValue.Location = new Point(j6, tmp);
            _shadowYLabel.Location = new Point(j7, tmp);
            _shadowYValue.Location = new Point(j8, tmp);
            tmp += deltaYcontrol;

            _shadowRadiusLabel.Location = new Point(j5, tmp);
            _shadowRadiusValue.Location = new Point(j6, tmp);
            _shadowSpreadLabel.Location = new Point(j7, tmp);
            _shadowSpreadValue.Location = new Point(j8, tmp);
            tmp += deltaYcontrol;

            _shadowColorLabel.Location = new Point(j5, tmp);
            _shadowColorValue.Location = new Point(j6, tmp);
            tmp += deltaYsection;

            _titleShadowText.Location = new Point(j9, tmp);
            tmp += deltaY;
            _textShadowCheckBox.Location = new Point(j5, tmp);
            tmp += deltaYcontrol;

            _textShadowXLabel.Location = new Point(j5, tmp);
            _textShadowXValue.Location = new Point(j6, tmp);
            _textShadowYLabel.Location = new Point(j7, tmp);
            _textShadowYValue.Location = new Point(j8, tmp);
            tmp += deltaYcontrol;

            _textShadowColorLabel.Location = new Point(j5, tmp);
            _textShadowColorValue.Location = new Point(j6, tmp);

            // Cancel and OK sit 80 pixels above the bottom edge, in the last two columns. At 1000
            // by 800 they are at (736, 720) and (857, 720), each 111 by 30.
            tmp = Size.Height - 80;
            _cancelButton.Size = new Size(controlWidth, 30);
            _okButton.Size = new Size(controlWidth, 30);

            _cancelButton.Location = new Point(j7, tmp);
            _okButton.Location = new Point(j8, tmp);
        }

        /// <summary>
        /// Creates one preset style, stores it, and adds its thumbnail to the list. The parameters
        /// follow the property order below. Note that borderRadius comes before borderSize, and c3
        /// is the border color while cs and cst are the shadow and text shadow colors.
        /// </summary>
        void AddTemplate(int templateID, int w, int h, Color c1, Color c2, Color c3, Color ct, Color cs, Color cst, string font, int textSize, bool bold, bool italic, 
            int borderRadius, int borderSize, int shadowX, int shadowY, int shadowRadius, int shadowSpread, bool inset, bool shadow, bool textShadow, int shadowXtext, int shadowYtext)
        {
            // The template ID is passed to the constructor and is also stored as TemplateID. The
            // Button setter uses TemplateID to re-select the matching list entry.
            SEButtonObject button = new SEButtonObject(templateID);
            button.TemplateID = templateID;
            button.Width = w;
            button.Height = h;
            button.ButtonColor1 = c1;
            button.ButtonColor2 = c2;
            button.BorderColor = c3;
            button.TextColor = ct;
            button.ShadowColor = cs;
            button.TextShadowColor = cst;
            button.Font = font;
            button.TextSize = textSize;
            button.Bold = bold;
            button.Italic = italic;
            button.BorderRadius = borderRadius;
            button.BorderSize = borderSize;
            button.ShadowX = shadowX;
            button.ShadowY = shadowY;
            button.ShadowRadius = shadowRadius;
            button.ShadowSpread = shadowSpread;
            button.InsetShadow = inset;
            button.Shadow = shadow;
            button.TextShadow = textShadow;
            button.ShadowXText = shadowXtext;
            button.ShadowYText = shadowYtext;
            _templates.Add(button);

            // Each template is rendered once into a thumbnail. The bitmap is kept in _images so
            // Dispose can release it, and it is shown in the list under the key templateID with no
            // caption text.
            Bitmap img = button.CreateButton();
            _images.Add(img);
            _list.Add(templateID, string.Empty, img);
            
        }
        #endregion
    }
}
