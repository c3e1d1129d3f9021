/*
 * Edits particle rotation settings for a BG_ParticleEx owner: a mode, a value, a horizontal
 * alignment and a circular motion amount. Controls are built first, then SetText fills the labels
 * and combo entries. The owner is told through CallValuesToParameter whenever a combo or numeric
 * edit changes. Load and save move four ints through a ParameterParser in one fixed order.
 */
using System;
using SEForms;
using SEForms.Forms;
using GalleNia.DataHandling;
using Res=GalleNia.Properties.Resources;

namespace GalleNia.Backgrounds.BG_ParticleExPanels
{
    public class RotationPanel : SEPanel
    {
        BG_ParticleEx _parent;

        public RotationPanel(BG_ParticleEx parent,int index)
        {
            _parent=parent;

            InitializeComponent();
            SetText();
        }

        void SetText()
        {
            _modeLabel.Text=Res.ParticleRotationMode;
            // Mode offers three entries, so its stored index runs from 0 to 2. Horizontal align
            // below offers two entries, 0 to 1.
            _modeCombo.AddItem(Res.ParticleRotationMode0);
            _modeCombo.AddItem(Res.ParticleRotationMode1);
            _modeCombo.AddItem(Res.ParticleRotationMode2);
            _valueLabel.Text=Res.ParticleRotationValue;

            _horizontalAlignLabel.Text=Res.ParticleRotationHorizontalAlign;
            _horizontalAlignCombo.AddItem(Res.ParticleRotationHorizontalAlign0);
            _horizontalAlignCombo.AddItem(Res.ParticleRotationHorizontalAlign1);

            _circularMotionLabel.Text=Res.ParticleRotationCircularMotion;
        }

        /// <summary>
        /// The constructor has already added the combo items through SetText, so these stored
        /// indices can be selected. Values are matched by position, so this order must mirror
        /// SaveParameters.
        /// </summary>
        public void LoadParameters(ParameterParser p)
        {
            _modeCombo.SelectedIndex=p.GetInt();
            _valueEdit.Value=p.GetInt();
            _horizontalAlignCombo.SelectedIndex=p.GetInt();
            _circularMotionEdit.Value=p.GetInt();            
        }

        public void SaveParameters(ParameterParser p)
        {
            // Combo selections are stored as their index, not their text, so reordering the
            // AddItem calls in SetText changes what saved values mean.
            p.SetInt(_modeCombo.SelectedIndex);
            p.SetInt((int)_valueEdit.Value);
            p.SetInt(_horizontalAlignCombo.SelectedIndex);
            p.SetInt((int)_circularMotionEdit.Value);
        }

        // ********* イベントハンドラ～～～～～

        private void _modeCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            _parent.CallValuesToParameter();
        }

        private void _valueEdit_ValueChanged(object sender, EventArgs e)
        {
            _parent.CallValuesToParameter();
        }
        
        private void _horizontalAlignCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            _parent.CallValuesToParameter();
        }

        private void _circularMotionEdit_ValueChanged(object sender, EventArgs e)
        {
            _parent.CallValuesToParameter();
        }

        /// <summary>
        /// The value and circular motion edits are limited to -180 through 180.
        /// </summary>
        void InitializeComponent()
        {
            this._modeCombo=new SEForms.Forms.SEComboBox();
            this._valueEdit=new SEForms.Forms.SENumericUpDown();
            this._valueLabel=new SEForms.Forms.SELabel();
            this._modeLabel=new SEForms.Forms.SELabel();
            this._horizontalAlignCombo=new SEForms.Forms.SEComboBox();
            this._circularMotionEdit=new SEForms.Forms.SENumericUpDown();
            this._circularMotionLabel=new SEForms.Forms.SELabel();
            this._horizontalAlignLabel=new SEForms.Forms.SELabel();
            // 
            // _modeCombo
            // 
            this._modeCombo.Location=new System.Drawing.Point(190,13);
            this._modeCombo.Size=new System.Drawing.Size(121,21);
            this._modeCombo.Clicked+=new System.EventHandler(this._modeCombo_SelectedIndexChanged);
            // 
            // _valueEdit
            // 
            this._valueEdit.Location=new System.Drawing.Point(191,40);
            this._valueEdit.Max=180F;
            this._valueEdit.Min=-180F;
            this._valueEdit.Size=new System.Drawing.Size(120,20);
            this._valueEdit.Changed+=new System.EventHandler(this._valueEdit_ValueChanged);
            // 
            // _valueLabel
            // 
            this._valueLabel.AutoSize=true;
            this._valueLabel.Location=new System.Drawing.Point(19,42);
            this._valueLabel.Size=new System.Drawing.Size(89,13);
            // 
            // _modeLabel
            // 
            this._modeLabel.AutoSize=true;
            this._modeLabel.Location=new System.Drawing.Point(19,16);
            this._modeLabel.Size=new System.Drawing.Size(35,13);
            // 
            // _horizontalAlignCombo
            // 
            this._horizontalAlignCombo.Location=new System.Drawing.Point(190,66);
            this._horizontalAlignCombo.Size=new System.Drawing.Size(121,21);
            this._horizontalAlignCombo.Clicked+=new System.EventHandler(this._horizontalAlignCombo_SelectedIndexChanged);
            // 
            // _circularMotionEdit
            // 
            this._circularMotionEdit.Location=new System.Drawing.Point(191,93);
            this._circularMotionEdit.Max=180F;
            this._circularMotionEdit.Min=-180F;
            this._circularMotionEdit.Size=new System.Drawing.Size(120,20);
            this._circularMotionEdit.Changed+=new System.EventHandler(this._circularMotionEdit_ValueChanged);
            // 
            // _circularMotionLabel
            // 
            this._circularMotionLabel.AutoSize=true;
            this._circularMotionLabel.Location=new System.Drawing.Point(19,95);
            this._circularMotionLabel.Size=new System.Drawing.Size(35,13);
            // 
            // _horizontalAlignLabel
            // 
            this._horizontalAlignLabel.AutoSize=true;
            this._horizontalAlignLabel.Location=new System.Drawing.Point(19,69);
            this._horizontalAlignLabel.Size=new System.Drawing.Size(35,13);

            this.Add(this._horizontalAlignCombo);
            this.Add(this._circularMotionEdit);
            this.Add(this._circularMotionLabel);
            this.Add(this._horizontalAlignLabel);
            this.Add(this._modeCombo);
            this.Add(this._valueEdit);
            this.Add(this._valueLabel);
            this.Add(this._modeLabel);

            this.Size=new System.Drawing.Size(500,250);
        }



        // ********* 部品リスト～～～～～

        private SEForms.Forms.SEComboBox _modeCombo;
        private SEForms.Forms.SENumericUpDown _valueEdit;
        private SEForms.Forms.SELabel _valueLabel;
        private SEForms.Forms.SELabel _modeLabel;
        private SEForms.Forms.SEComboBox _horizontalAlignCombo;
        private SEForms.Forms.SENumericUpDown _circularMotionEdit;
        private SEForms.Forms.SELabel _circularMotionLabel;
        private SEForms.Forms.SELabel _horizontalAlignLabel;
    }
}
