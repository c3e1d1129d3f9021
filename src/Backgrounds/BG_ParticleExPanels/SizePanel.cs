/*
 * Edits four particle size settings for a BG_ParticleEx owner: initial, variation, change and
 * maximum. Controls are built and labels filled from resources. Every edit change is passed to the
 * owner's CallValuesToParameter. LoadParameters and SaveParameters move the four floats to and
 * from a ParameterParser in one fixed order.
 */
using System;
using SEForms;
using SEForms.Forms;
using GalleNia.DataHandling;
using Res=GalleNia.Properties.Resources;

namespace GalleNia.Backgrounds.BG_ParticleExPanels
{
    public class SizePanel : SEPanel
    {
        BG_ParticleEx _parent;

        public SizePanel(BG_ParticleEx parent,int index)
        {
            // Kept so the change handlers can reach the owner.
            _parent=parent;

            InitializeComponent();
            SetText();
        }

        void SetText()
        {
            _initialSizeLabel.Text=Res.ParticleInitialSizeLabel;
            _maxSizeLabel.Text=Res.ParticleMaxSizeLabel;
            _sizeChangeLabel.Text=Res.ParticleChangeSizeLabel;
            _sizeVariationLabel.Text=Res.ParticleVariationSizeLabel;
        }

        /// <summary>
        /// The read order (initial, variation, change, max) must match SaveParameters, because the
        /// getters take no key and values are matched only by position.
        /// </summary>
        public void LoadParameters(ParameterParser p)
        {
            _initialSizeEdit.Value=p.GetFloat();
            _sizeVariationEdit.Value=p.GetFloat();
            _sizeChangeEdit.Value=p.GetFloat();
            _maxSizeEdit.Value=p.GetFloat();
        }

        public void SaveParameters(ParameterParser p)
        {
            p.SetFloat((float)_initialSizeEdit.Value);
            p.SetFloat((float)_sizeVariationEdit.Value);
            p.SetFloat((float)_sizeChangeEdit.Value);
            p.SetFloat((float)_maxSizeEdit.Value);
        }

        // ********* イベントハンドラ～～～～～
        private void _initialSizeEdit_ValueChanged(object sender, EventArgs e)
        {
            // Any edit change is forwarded to the owner at once.
            _parent.CallValuesToParameter();
        }

        private void _sizeVariationEdit_ValueChanged(object sender, EventArgs e)
        {
            _parent.CallValuesToParameter();
        }

        private void _sizeChangeEdit_ValueChanged(object sender, EventArgs e)
        {
            _parent.CallValuesToParameter();
        }

        private void _maxSizeEdit_ValueChanged(object sender, EventArgs e)
        {
            _parent.CallValuesToParameter();
        }

        /// <summary>
        /// All four edits step by 0.1 with one decimal. Only the size change edit sets a Min, of
        /// -100, allowing negative values.
        /// </summary>
        void InitializeComponent()
        {
            this._initialSizeLabel=new SEForms.Forms.SELabel();
            this._initialSizeEdit=new SEForms.Forms.SENumericUpDown();
            this._sizeVariationEdit=new SEForms.Forms.SENumericUpDown();
            this._sizeVariationLabel=new SEForms.Forms.SELabel();
            this._sizeChangeEdit=new SEForms.Forms.SENumericUpDown();
            this._sizeChangeLabel=new SEForms.Forms.SELabel();
            this._maxSizeEdit=new SEForms.Forms.SENumericUpDown();
            this._maxSizeLabel=new SEForms.Forms.SELabel();
            // 
            // _initialSizeLabel
            // 
            this._initialSizeLabel.AutoSize=true;
            this._initialSizeLabel.Location=new System.Drawing.Point(16,15);
            this._initialSizeLabel.Size=new System.Drawing.Size(35,13);
            // 
            // _initialSizeEdit
            // 
            this._initialSizeEdit.DecimalPlaces=1;
            this._initialSizeEdit.Increment=0.1F;
            this._initialSizeEdit.Location=new System.Drawing.Point(188,13);
            this._initialSizeEdit.Size=new System.Drawing.Size(120,20);
            this._initialSizeEdit.Changed+=new System.EventHandler(this._initialSizeEdit_ValueChanged);
            // 
            // _sizeVariationEdit
            // 
            this._sizeVariationEdit.DecimalPlaces=1;
            this._sizeVariationEdit.Increment=0.1F;
            this._sizeVariationEdit.Location=new System.Drawing.Point(188,39);
            this._sizeVariationEdit.Size=new System.Drawing.Size(120,20);
            this._sizeVariationEdit.Changed+=new System.EventHandler(this._sizeVariationEdit_ValueChanged);
            // 
            // _sizeVariationLabel
            // 
            this._sizeVariationLabel.AutoSize=true;
            this._sizeVariationLabel.Location=new System.Drawing.Point(16,41);
            this._sizeVariationLabel.Size=new System.Drawing.Size(35,13);
            // 
            // _sizeChangeEdit
            // 
            this._sizeChangeEdit.DecimalPlaces=1;
            this._sizeChangeEdit.Increment=0.1F;
            this._sizeChangeEdit.Location=new System.Drawing.Point(188,65);
            this._sizeChangeEdit.Min=-100F;
            this._sizeChangeEdit.Size=new System.Drawing.Size(120,20);
            this._sizeChangeEdit.Changed+=new System.EventHandler(this._sizeChangeEdit_ValueChanged);
            // 
            // _sizeChangeLabel
            // 
            this._sizeChangeLabel.AutoSize=true;
            this._sizeChangeLabel.Location=new System.Drawing.Point(16,67);
            this._sizeChangeLabel.Size=new System.Drawing.Size(35,13);
            // 
            // _maxSizeEdit
            // 
            this._maxSizeEdit.DecimalPlaces=1;
            this._maxSizeEdit.Increment=0.1F;
            this._maxSizeEdit.Location=new System.Drawing.Point(188,91);
            this._maxSizeEdit.Size=new System.Drawing.Size(120,20);
            this._maxSizeEdit.Changed+=new System.EventHandler(this._maxSizeEdit_ValueChanged);
            // 
            // _maxSizeLabel
            // 
            this._maxSizeLabel.AutoSize=true;
            this._maxSizeLabel.Location=new System.Drawing.Point(16,93);
            this._maxSizeLabel.Size=new System.Drawing.Size(35,13);

            this.Add(this._maxSizeEdit);
            this.Add(this._maxSizeLabel);
            this.Add(this._sizeChangeEdit);
            this.Add(this._sizeChangeLabel);
            this.Add(this._sizeVariationEdit);
            this.Add(this._sizeVariationLabel);
            this.Add(this._initialSizeEdit);
            this.Add(this._initialSizeLabel);

            this.Size=new System.Drawing.Size(500,250);
        }



        // ********* 部品リスト～～～～～

        private SEForms.Forms.SELabel _initialSizeLabel;
        private SEForms.Forms.SENumericUpDown _initialSizeEdit;
        private SEForms.Forms.SENumericUpDown _sizeVariationEdit;
        private SEForms.Forms.SELabel _sizeVariationLabel;
        private SEForms.Forms.SENumericUpDown _sizeChangeEdit;
        private SEForms.Forms.SELabel _sizeChangeLabel;
        private SEForms.Forms.SENumericUpDown _maxSizeEdit;
        private SEForms.Forms.SELabel _maxSizeLabel;
    }
}
