/*
 * Edits six particle speed settings for a BG_ParticleEx owner: base speed, its variation, its
 * change, and random X, Y and Z amounts. The constructor builds the controls and sets the label
 * text. Each edit's change event calls the owner's CallValuesToParameter. LoadParameters and
 * SaveParameters move all six values as floats to and from a ParameterParser in a fixed, mirrored
 * order.
 */
using System;
using SEForms;
using SEForms.Forms;
using GalleNia.DataHandling;
using Res=GalleNia.Properties.Resources;

namespace GalleNia.Backgrounds.BG_ParticleExPanels
{
    public class SpeedPanel : SEPanel
    {
        BG_ParticleEx _parent;

        public SpeedPanel(BG_ParticleEx parent,int index)
        {
            _parent=parent;

            // InitializeComponent must run first so that the labels SetText writes to exist.
            InitializeComponent();
            SetText();
        }

        void SetText()
        {
            _speedLabel.Text=Res.ParticleSpeedLabel;
            _speedVariationLabel.Text=Res.ParticleSpeedVariationLabel;
            _speedChangeLabel.Text=Res.ParticleSpeedChangeLabel;
            _randomSpeedXLAbel.Text=Res.ParticleSpeedRandomX;
            _randomSpeedYLabel.Text=Res.ParticleSpeedRandomY;
            _randomSpeedZLabel.Text=Res.ParticleSpeedRandomZ;
        }

        /// <summary>
        /// Values are matched by position, so this read order must stay identical to the write
        /// order in SaveParameters. Adding a value to one but not the other shifts every later
        /// field.
        /// </summary>
        public void LoadParameters(ParameterParser p)
        {
            _speedEdit.Value=p.GetFloat();
            _speedVariationEdit.Value=p.GetFloat();
            _speedChangeEdit.Value=p.GetFloat();
            _randomSpeedXEdit.Value=p.GetFloat();
            _randomSpeedYEdit.Value=p.GetFloat();
            _randomSpeedZEdit.Value=p.GetFloat();
        }

        public void SaveParameters(ParameterParser p)
        {
            p.SetFloat((float)_speedEdit.Value);
            p.SetFloat((float)_speedVariationEdit.Value);
            p.SetFloat((float)_speedChangeEdit.Value);
            p.SetFloat((float)_randomSpeedXEdit.Value);
            p.SetFloat((float)_randomSpeedYEdit.Value);
            p.SetFloat((float)_randomSpeedZEdit.Value);
        }

        // ********* イベントハンドラ～～～～～
        private void _speedEdit_ValueChanged(object sender, EventArgs e)
        {
            // Every handler in this panel forwards to the owner without inspecting sender or
            // arguments.
            _parent.CallValuesToParameter();
        }

        private void _speedVariationEdit_ValueChanged(object sender, EventArgs e)
        {
            _parent.CallValuesToParameter();
        }

        private void _speedChangeEdit_ValueChanged(object sender, EventArgs e)
        {
            _parent.CallValuesToParameter();
        }

        private void _randomSpeedXEdit_ValueChanged(object sender, EventArgs e)
        {
            _parent.CallValuesToParameter();
        }

        private void _randomSpeedYEdit_ValueChanged(object sender, EventArgs e)
        {
            _parent.CallValuesToParameter();
        }

        private void _randomSpeedZEdit_ValueChanged(object sender, EventArgs e)
        {
            _parent.CallValuesToParameter();
        }

        /// <summary>
        /// All six edits cap at 10, and only speed change sets a Min, of -10. The random X, Y and Z
        /// edits show three decimals and step by 0.01; the others show one decimal and step by 0.1.
        /// </summary>
        void InitializeComponent()
        {
            this._randomSpeedXEdit=new SEForms.Forms.SENumericUpDown();
            this._randomSpeedXLAbel=new SEForms.Forms.SELabel();
            this._speedChangeEdit=new SEForms.Forms.SENumericUpDown();
            this._speedChangeLabel=new SEForms.Forms.SELabel();
            this._speedVariationEdit=new SEForms.Forms.SENumericUpDown();
            this._speedVariationLabel=new SEForms.Forms.SELabel();
            this._speedEdit=new SEForms.Forms.SENumericUpDown();
            this._speedLabel=new SEForms.Forms.SELabel();
            this._randomSpeedYEdit=new SEForms.Forms.SENumericUpDown();
            this._randomSpeedYLabel=new SEForms.Forms.SELabel();
            this._randomSpeedZEdit=new SEForms.Forms.SENumericUpDown();
            this._randomSpeedZLabel=new SEForms.Forms.SELabel();
            // 
            // _randomSpeedXEdit
            // 
            this._randomSpeedXEdit.DecimalPlaces=3;
            this._randomSpeedXEdit.Increment=0.01F;
            this._randomSpeedXEdit.Location=new System.Drawing.Point(185,91);
            this._randomSpeedXEdit.Max=10F;
            this._randomSpeedXEdit.Size=new System.Drawing.Size(120,20);
            this._randomSpeedXEdit.Changed+=new System.EventHandler(this._randomSpeedXEdit_ValueChanged);
            // 
            // _randomSpeedXLAbel
            // 
            this._randomSpeedXLAbel.AutoSize=true;
            this._randomSpeedXLAbel.Location=new System.Drawing.Point(13,93);
            this._randomSpeedXLAbel.Size=new System.Drawing.Size(35,13);
            // 
            // _speedChangeEdit
            // 
            this._speedChangeEdit.DecimalPlaces=1;
            this._speedChangeEdit.Increment=0.1F;
            this._speedChangeEdit.Location=new System.Drawing.Point(185,65);
            this._speedChangeEdit.Max=10F;
            this._speedChangeEdit.Min=-10F;
            this._speedChangeEdit.Size=new System.Drawing.Size(120,20);
            this._speedChangeEdit.Changed+=new System.EventHandler(this._speedChangeEdit_ValueChanged);
            // 
            // _speedChangeLabel
            // 
            this._speedChangeLabel.AutoSize=true;
            this._speedChangeLabel.Location=new System.Drawing.Point(13,67);
            this._speedChangeLabel.Size=new System.Drawing.Size(35,13);
            // 
            // _speedVariationEdit
            // 
            this._speedVariationEdit.DecimalPlaces=1;
            this._speedVariationEdit.Increment=0.1F;
            this._speedVariationEdit.Location=new System.Drawing.Point(185,39);
            this._speedVariationEdit.Max=10F;
            this._speedVariationEdit.Size=new System.Drawing.Size(120,20);
            this._speedVariationEdit.Changed+=new System.EventHandler(this._speedVariationEdit_ValueChanged);
            // 
            // _speedVariationLabel
            // 
            this._speedVariationLabel.AutoSize=true;
            this._speedVariationLabel.Location=new System.Drawing.Point(13,41);
            this._speedVariationLabel.Size=new System.Drawing.Size(35,13);
            // 
            // _speedEdit
            // 
            this._speedEdit.DecimalPlaces=1;
            this._speedEdit.Increment=0.1F;
            this._speedEdit.Location=new System.Drawing.Point(185,13);
            this._speedEdit.Max=10F;
            this._speedEdit.Size=new System.Drawing.Size(120,20);
            this._speedEdit.Changed+=new System.EventHandler(this._speedEdit_ValueChanged);
            // 
            // _speedLabel
            // 
            this._speedLabel.AutoSize=true;
            this._speedLabel.Location=new System.Drawing.Point(13,15);
            this._speedLabel.Size=new System.Drawing.Size(35,13);
            // 
            // _randomSpeedYEdit
            // 
            this._randomSpeedYEdit.DecimalPlaces=3;
            this._randomSpeedYEdit.Increment=0.01F;
            this._randomSpeedYEdit.Location=new System.Drawing.Point(185,117);
            this._randomSpeedYEdit.Max=10F;
            this._randomSpeedYEdit.Size=new System.Drawing.Size(120,20);
            this._randomSpeedYEdit.Changed+=new System.EventHandler(this._randomSpeedYEdit_ValueChanged);
            // 
            // _randomSpeedYLabel
            // 
            this._randomSpeedYLabel.AutoSize=true;
            this._randomSpeedYLabel.Location=new System.Drawing.Point(13,119);
            this._randomSpeedYLabel.Size=new System.Drawing.Size(35,13);
            // 
            // _randomSpeedZEdit
            // 
            this._randomSpeedZEdit.DecimalPlaces=3;
            this._randomSpeedZEdit.Increment=0.01F;
            this._randomSpeedZEdit.Location=new System.Drawing.Point(185,143);
            this._randomSpeedZEdit.Max=10F;
            this._randomSpeedZEdit.Size=new System.Drawing.Size(120,20);
            this._randomSpeedZEdit.Changed+=new System.EventHandler(this._randomSpeedZEdit_ValueChanged);
            // 
            // _randomSpeedZLabel
            // 
            this._randomSpeedZLabel.AutoSize=true;
            this._randomSpeedZLabel.Location=new System.Drawing.Point(13,145);
            this._randomSpeedZLabel.Size=new System.Drawing.Size(35,13);

            this.Add(this._randomSpeedZEdit);
            this.Add(this._randomSpeedZLabel);
            this.Add(this._randomSpeedYEdit);
            this.Add(this._randomSpeedYLabel);
            this.Add(this._randomSpeedXEdit);
            this.Add(this._randomSpeedXLAbel);
            this.Add(this._speedChangeEdit);
            this.Add(this._speedChangeLabel);
            this.Add(this._speedVariationEdit);
            this.Add(this._speedVariationLabel);
            this.Add(this._speedEdit);
            this.Add(this._speedLabel);

            this.Size=new System.Drawing.Size(500,250);
        }



        // ********* 部品リスト～～～～～

        private SEForms.Forms.SENumericUpDown _randomSpeedXEdit;
        private SEForms.Forms.SELabel _randomSpeedXLAbel;
        private SEForms.Forms.SENumericUpDown _speedChangeEdit;
        private SEForms.Forms.SELabel _speedChangeLabel;
        private SEForms.Forms.SENumericUpDown _speedVariationEdit;
        private SEForms.Forms.SELabel _speedVariationLabel;
        private SEForms.Forms.SENumericUpDown _speedEdit;
        private SEForms.Forms.SELabel _speedLabel;
        private SEForms.Forms.SENumericUpDown _randomSpeedYEdit;
        private SEForms.Forms.SELabel _randomSpeedYLabel;
        private SEForms.Forms.SENumericUpDown _randomSpeedZEdit;
        private SEForms.Forms.SELabel _randomSpeedZLabel;
    }
}
