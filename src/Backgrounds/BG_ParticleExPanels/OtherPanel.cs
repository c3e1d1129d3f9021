/*
 * Edits three particle options: pulsation speed, an additional blending mode with two choices, and
 * a near-camera value. LoadParameters reads float, int, float, and SaveParameters writes them in
 * that same order, so the two methods must match. Every control change asks the parent to resync
 * its parameters, and no load flag suppresses that here.
 */
using System;
using System.Drawing;
using SEForms.Forms;
using GalleNia.DataHandling;
using GalleNia.Properties;

namespace GalleNia.Backgrounds.BG_ParticleExPanels
{
    public class OtherPanel : SEPanel
    {
        private BG_ParticleEx _parent;

        private SEComboBox _addedBlenCombo;
        private SELabel _addedBlendLabel;
        private SELabel _nearCameraLabel;
        private SENumericUpDown _pulsationEdit;
        private SELabel _pulsationLabel;
        private SENumericUpDown _nearCameraEdit;

        public OtherPanel(BG_ParticleEx parent, int index)
        {
            _parent = parent;
            InitializeComponent();
            SetText();
        }

        private void SetText()
        {
            // additional blending mode
            _addedBlendLabel.Text = Resources.ParticleOtherBlend;
            _addedBlenCombo.AddItem(Resources.ParticleOtherBlend0);
            _addedBlenCombo.AddItem(Resources.ParticleOtherBlend1);

            // particles near the camera eye
            _nearCameraLabel.Text = Resources.ParticleOtherNearCamera;

            // particles pulsation speed
            _pulsationLabel.Text = Resources.ParticleOtherPulsation;
        }

        // pass parameters from data to controls
        public void LoadParameters(ParameterParser p)
        {
            // The read order is pulsation, blend, near camera, which differs from the on-screen
            // layout where near camera sits above pulsation.
            _pulsationEdit.Value = p.GetFloat();

            // The index selects one of the two blend items added in SetText.
            _addedBlenCombo.SelectedIndex = p.GetInt();

            _nearCameraEdit.Value = p.GetFloat();
        }

        // pass parameters from controls to data
        public void SaveParameters(ParameterParser p)
        {
            // Control values are narrowed to float for storage.
            p.SetFloat((float) _pulsationEdit.Value);

            p.SetInt(_addedBlenCombo.SelectedIndex);

            p.SetFloat((float) _nearCameraEdit.Value);
        }

        /// <summary>
        /// Wired to the combo's Clicked event rather than a selection-change event.
        /// </summary>
        private void _addedBlenCombo_SelectedIndexChanged(object sender,
            EventArgs e)
        {
            _parent.CallValuesToParameter();
        }

        private void _pulsationEdit_ValueChanged(object sender, EventArgs e)
        {
            _parent.CallValuesToParameter();
        }

        private void _nearCameraEdit_ValueChanged(object sender, EventArgs e)
        {
            _parent.CallValuesToParameter();
        }

        /// <summary>
        /// Both numeric edits show one decimal place and step by 0.1.
        /// </summary>
        private void InitializeComponent()
        {
            _addedBlenCombo = new SEComboBox();
            _addedBlendLabel = new SELabel();
            _nearCameraLabel = new SELabel();
            _pulsationEdit = new SENumericUpDown();
            _pulsationLabel = new SELabel();
            _nearCameraEdit = new SENumericUpDown();

            // _addedBlenCombo
            _addedBlenCombo.Location = new Point(191, 15);
            _addedBlenCombo.Size = new Size(121, 21);
            _addedBlenCombo.Clicked += _addedBlenCombo_SelectedIndexChanged;

            // _addedBlendLabel
            _addedBlendLabel.AutoSize = true;
            _addedBlendLabel.Location = new Point(20, 18);
            _addedBlendLabel.Size = new Size(35, 13);

            // _nearCameraLabel
            _nearCameraLabel.AutoSize = true;
            _nearCameraLabel.Location = new Point(20, 45);
            _nearCameraLabel.Size = new Size(35, 13);

            // _pulsationEdit
            _pulsationEdit.DecimalPlaces = 1;
            _pulsationEdit.Increment = 0.1f;
            _pulsationEdit.Location = new Point(191, 69);
            _pulsationEdit.Size = new Size(120, 20);
            _pulsationEdit.Changed += _pulsationEdit_ValueChanged;

            // _pulsationLabel
            _pulsationLabel.AutoSize = true;
            _pulsationLabel.Location = new Point(19, 71);
            _pulsationLabel.Size = new Size(35, 13);

            // _nearCameraEdit
            _nearCameraEdit.DecimalPlaces = 1;
            _nearCameraEdit.Increment = 0.1f;
            _nearCameraEdit.Location = new Point(192, 42);
            _nearCameraEdit.Size = new Size(120, 20);
            _nearCameraEdit.Changed += _nearCameraEdit_ValueChanged;

            // panel
            Add(_nearCameraEdit);
            Add(_pulsationEdit);
            Add(_pulsationLabel);
            Add(_nearCameraLabel);
            Add(_addedBlenCombo);
            Add(_addedBlendLabel);
            Size = new Size(500, 250);
        }
    }
}
