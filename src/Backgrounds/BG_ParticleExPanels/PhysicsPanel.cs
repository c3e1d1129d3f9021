/*
 * Edits six particle physics settings for a BG_ParticleEx owner. The constructor builds the
 * controls, then fills their label text from resources. LoadParameters pushes stored values into
 * the numeric edits, and SaveParameters writes them back in the same order. Each edit's change
 * event calls the owner's CallValuesToParameter, so the owner hears of every user edit.
 */
using System;
using SEForms;
using SEForms.Forms;
using GalleNia.DataHandling;
using Res=GalleNia.Properties.Resources;

namespace GalleNia.Backgrounds.BG_ParticleExPanels
{
    public class PhysicsPanel : SEPanel
    {
        /// <summary>
        /// Owner that each value-change handler below reports to.
        /// </summary>
        BG_ParticleEx _parent;

        public PhysicsPanel(BG_ParticleEx parent,int index)
        {
            _parent=parent;

            // The controls must exist before SetText assigns their label text, so this call comes
            // first.
            InitializeComponent();
            SetText();
        }

        void SetText()
        {
            _weightLabel.Text=Res.ParticlePhysicsWeight;
            _weightVariationLabel.Text=Res.ParticlePhysicsWeightVariation;
            _lifeTimeLabel.Text=Res.ParticlePhysicsLifetime;
            _groundHeightLabel.Text=Res.ParticlePhysicsGroundHeight;
            _elasticityLabel.Text=Res.ParticlePhysicsElasticity;
            _maxBounceLabel.Text=Res.PArticlePhysicsMaxBounce;
        }

        /// <summary>
        /// No key is passed to the getters, so each value is matched only by its position. This
        /// read order (weight, weight variation, lifetime, ground height, elasticity, max bounce)
        /// must stay identical to the write order in SaveParameters, or every later field shifts.
        /// </summary>
        public void LoadParameters(ParameterParser p)
        {
            _weightEdit.Value=p.GetFloat();
            _weightVariationEdit.Value=p.GetFloat();
            _lifeTimeEdit.Value=p.GetInt();
            _groundHeightEdit.Value=p.GetFloat();
            _elasticityEdit.Value=p.GetFloat();
            _maxBounceEdit.Value=p.GetInt();
        }

        public void SaveParameters(ParameterParser p)
        {
            p.SetFloat((float)_weightEdit.Value);
            p.SetFloat((float)_weightVariationEdit.Value);
            // Lifetime and max bounce are stored as ints, and the cast drops any fraction.
            p.SetInt((int)_lifeTimeEdit.Value);
            p.SetFloat((float)_groundHeightEdit.Value);
            p.SetFloat((float)_elasticityEdit.Value);
            p.SetInt((int)_maxBounceEdit.Value);
        }

        // ********* イベントハンドラ～～～～～
        private void _weightEdit_ValueChanged(object sender, EventArgs e)
        {
            // Each handler here does the same thing: it reports the change to the owner and
            // ignores sender and arguments.
            _parent.CallValuesToParameter();
        }

        private void _weightVariationEdit_ValueChanged(object sender, EventArgs e)
        {
            _parent.CallValuesToParameter();
        }

        private void _lifeTimeEdit_ValueChanged(object sender, EventArgs e)
        {
            _parent.CallValuesToParameter();
        }

        private void _groundHeightEdit_ValueChanged(object sender, EventArgs e)
        {
            _parent.CallValuesToParameter();
        }

        private void _elasticityEdit_ValueChanged(object sender, EventArgs e)
        {
            _parent.CallValuesToParameter();
        }

        private void _maxBounceEdit_ValueChanged(object sender, EventArgs e)
        {
            _parent.CallValuesToParameter();
        }

        /// <summary>
        /// Weight and ground height set a Min of -100 and show one decimal. Lifetime sets a Max of
        /// 1000000 with steps of 1.
        /// </summary>
        void InitializeComponent()
        {
            this._weightEdit=new SEForms.Forms.SENumericUpDown();
            this._weightLabel=new SEForms.Forms.SELabel();
            this._weightVariationEdit=new SEForms.Forms.SENumericUpDown();
            this._weightVariationLabel=new SEForms.Forms.SELabel();
            this._lifeTimeEdit=new SEForms.Forms.SENumericUpDown();
            this._lifeTimeLabel=new SEForms.Forms.SELabel();
            this._groundHeightEdit=new SEForms.Forms.SENumericUpDown();
            this._groundHeightLabel=new SEForms.Forms.SELabel();
            this._elasticityEdit=new SEForms.Forms.SENumericUpDown();
            this._elasticityLabel=new SEForms.Forms.SELabel();
            this._maxBounceEdit=new SEForms.Forms.SENumericUpDown();
            this._maxBounceLabel=new SEForms.Forms.SELabel();
            // 
            // _weightEdit
            // 
            this._weightEdit.DecimalPlaces=1;
            this._weightEdit.Increment=0.1F;
            this._weightEdit.Location=new System.Drawing.Point(193,15);
            this._weightEdit.Min=-100F;
            this._weightEdit.Size=new System.Drawing.Size(120,20);
            this._weightEdit.Changed+=new System.EventHandler(this._weightEdit_ValueChanged);
            // 
            // _weightLabel
            // 
            this._weightLabel.AutoSize=true;
            this._weightLabel.Location=new System.Drawing.Point(21,18);
            this._weightLabel.Size=new System.Drawing.Size(35,13);
            // 
            // _weightVariationEdit
            // 
            this._weightVariationEdit.DecimalPlaces=1;
            this._weightVariationEdit.Increment=0.1F;
            this._weightVariationEdit.Location=new System.Drawing.Point(193,41);
            this._weightVariationEdit.Size=new System.Drawing.Size(120,20);
            this._weightVariationEdit.Changed+=new System.EventHandler(this._weightVariationEdit_ValueChanged);
            // 
            // _weightVariationLabel
            // 
            this._weightVariationLabel.AutoSize=true;
            this._weightVariationLabel.Location=new System.Drawing.Point(21,44);
            this._weightVariationLabel.Size=new System.Drawing.Size(35,13);
            // 
            // _lifeTimeEdit
            // 
            this._lifeTimeEdit.Increment=1F;
            this._lifeTimeEdit.Location=new System.Drawing.Point(193,67);
            this._lifeTimeEdit.Max=1000000F;
            this._lifeTimeEdit.Size=new System.Drawing.Size(120,20);
            this._lifeTimeEdit.Changed+=new System.EventHandler(this._lifeTimeEdit_ValueChanged);
            // 
            // _lifeTimeLabel
            // 
            this._lifeTimeLabel.AutoSize=true;
            this._lifeTimeLabel.Location=new System.Drawing.Point(21,70);
            this._lifeTimeLabel.Size=new System.Drawing.Size(35,13);
            // 
            // _groundHeightEdit
            // 
            this._groundHeightEdit.DecimalPlaces=1;
            this._groundHeightEdit.Increment=0.1F;
            this._groundHeightEdit.Location=new System.Drawing.Point(193,93);
            this._groundHeightEdit.Min=-100F;
            this._groundHeightEdit.Size=new System.Drawing.Size(120,20);
            this._groundHeightEdit.Changed+=new System.EventHandler(this._groundHeightEdit_ValueChanged);
            // 
            // _groundHeightLabel
            // 
            this._groundHeightLabel.AutoSize=true;
            this._groundHeightLabel.Location=new System.Drawing.Point(21,96);
            this._groundHeightLabel.Size=new System.Drawing.Size(35,13);
            // 
            // _elasticityEdit
            // 
            this._elasticityEdit.DecimalPlaces=1;
            this._elasticityEdit.Increment=0.1F;
            this._elasticityEdit.Location=new System.Drawing.Point(193,119);
            this._elasticityEdit.Size=new System.Drawing.Size(120,20);
            this._elasticityEdit.Changed+=new System.EventHandler(this._elasticityEdit_ValueChanged);
            // 
            // _elasticityLabel
            // 
            this._elasticityLabel.AutoSize=true;
            this._elasticityLabel.Location=new System.Drawing.Point(21,122);
            this._elasticityLabel.Size=new System.Drawing.Size(35,13);
            // 
            // _maxBounceEdit
            // 
            this._maxBounceEdit.Location=new System.Drawing.Point(193,145);
            this._maxBounceEdit.Size=new System.Drawing.Size(120,20);
            this._maxBounceEdit.Changed+=new System.EventHandler(this._maxBounceEdit_ValueChanged);
            // 
            // _maxBounceLabel
            // 
            this._maxBounceLabel.AutoSize=true;
            this._maxBounceLabel.Location=new System.Drawing.Point(21,148);
            this._maxBounceLabel.Size=new System.Drawing.Size(35,13);

            this.Add(this._maxBounceEdit);
            this.Add(this._maxBounceLabel);
            this.Add(this._elasticityEdit);
            this.Add(this._elasticityLabel);
            this.Add(this._groundHeightEdit);
            this.Add(this._groundHeightLabel);
            this.Add(this._lifeTimeEdit);
            this.Add(this._lifeTimeLabel);
            this.Add(this._weightVariationEdit);
            this.Add(this._weightVariationLabel);
            this.Add(this._weightEdit);
            this.Add(this._weightLabel);

            this.Size=new System.Drawing.Size(500,250);
        }



        // ********* 部品リスト～～～～～
        private SEForms.Forms.SENumericUpDown _weightEdit;
        private SEForms.Forms.SELabel _weightLabel;
        private SEForms.Forms.SENumericUpDown _weightVariationEdit;
        private SEForms.Forms.SELabel _weightVariationLabel;
        private SEForms.Forms.SENumericUpDown _lifeTimeEdit;
        private SEForms.Forms.SELabel _lifeTimeLabel;
        private SEForms.Forms.SENumericUpDown _groundHeightEdit;
        private SEForms.Forms.SELabel _groundHeightLabel;
        private SEForms.Forms.SENumericUpDown _elasticityEdit;
        private SEForms.Forms.SELabel _elasticityLabel;
        private SEForms.Forms.SENumericUpDown _maxBounceEdit;
        private SEForms.Forms.SELabel _maxBounceLabel;
    }
}
