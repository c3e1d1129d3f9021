/*
 * Settings panel for one particle emitter, hosted by a BG_ParticleEx parent and identified to it
 * by an index. Ten integer values (rate, position, three angles, movement speed and amplitude) are
 * read from and written to a ParameterParser in one fixed order. Any edit calls the parent's
 * CallValuesToParameter. Toggling the checkbox reports the new state and index to the parent's
 * UpdateTree, then enables or disables the value controls.
 */
using System;
using System.Drawing;
using SEForms.Forms;
using GalleNia.DataHandling;
using GalleNia.Properties;

namespace GalleNia.Backgrounds.BG_ParticleExPanels
{
	public class EmitterPanel : SEPanel
	{
		private BG_ParticleEx _parent;
		private SECheckBox _enabledCheckBox;
		private SELabel _labelPositionX;
		private SENumericUpDown _valuePositionX;
		private SENumericUpDown _valuePositionY;
		private SELabel _labelPositionY;
		private SEGroupBox _emitterMoveGroupBox;
		private SENumericUpDown _speedYEdit;
		private SENumericUpDown _amplitudeYEdit;
		private SENumericUpDown _speedXEdit;
		private SENumericUpDown _amplitudeXEdit;
		private SELabel _speedYLabel;
		private SELabel _amplitudeYLabel;
		private SELabel _speedXLabel;
		private SELabel _amplitudeXLabel;
		private SELabel _rateLabel;
		private SENumericUpDown _rateEdit;
		private SELabel _unitLabel;
		private SENumericUpDown _angleXEdit;
		private SELabel _angleXLabel;
		private SENumericUpDown _angleYEdit;
		private SELabel _angleYLabel;
		private SENumericUpDown _angleZEdit;
		private SELabel _angleZLabel;
		/// <summary>
		/// Passed to UpdateTree so the parent knows which emitter's checkbox changed.
		/// </summary>
		private int _index = -1;

		public EmitterPanel(BG_ParticleEx parent, int index)
		{
			_parent = parent;
			_index = index;
			// Must run before SetText, which assigns text to controls created here.
			InitializeComponent();
			SetText();
		}
		/// <summary>
		/// The setter enables or disables the controls but does not call UpdateTree; only the
		/// checkbox handler reports to the parent.
		/// </summary>
		public Boolean EmitterEnabled
		{
			get { return _enabledCheckBox.Checked; }
			set { _enabledCheckBox.Checked = value; enableControls(value); }
		}
		/// <summary>
		/// Reads ten ints in the same order SaveParameters writes them; changing one order without
		/// the other shifts every later value into the wrong control.
		/// </summary>
		public void LoadParameters(ParameterParser p)
		{
			_rateEdit.Value = p.GetInt();
			_valuePositionX.Value = p.GetInt();
			_valuePositionY.Value = p.GetInt();
			_angleXEdit.Value = p.GetInt();
			_angleYEdit.Value = p.GetInt();
			_angleZEdit.Value = p.GetInt();
			_speedXEdit.Value = p.GetInt();
			_speedYEdit.Value = p.GetInt();
			_amplitudeXEdit.Value = p.GetInt();
			_amplitudeYEdit.Value = p.GetInt();
		}
		/// <summary>
		/// The (int) casts drop any fraction toward zero, so an edit value of 2.7 is saved as 2.
		/// </summary>
		public void SaveParameters(ParameterParser p)
		{
			p.SetInt((int)_rateEdit.Value);
			p.SetInt((int)_valuePositionX.Value);
			p.SetInt((int)_valuePositionY.Value);
			p.SetInt((int)_angleXEdit.Value);
			p.SetInt((int)_angleYEdit.Value);
			p.SetInt((int)_angleZEdit.Value);
			p.SetInt((int)_speedXEdit.Value);
			p.SetInt((int)_speedYEdit.Value);
			p.SetInt((int)_amplitudeXEdit.Value);
			p.SetInt((int)_amplitudeYEdit.Value);
		}
		void SetText()
		{
			_enabledCheckBox.Text = Resources.EnableEmitter;
			_amplitudeXLabel.Text = Resources.EmitterMoveAmplitudeX;
			_speedXLabel.Text = Resources.EmitterMoveSpeedX;
			_amplitudeYLabel.Text = Resources.EmitterMoveAmplitudeY;
			_speedYLabel.Text = Resources.EmitterMoveSpeedY;
			_emitterMoveGroupBox.Text = Resources.EmitterMoveGroupBox;
			_rateLabel.Text = Resources.EmitterRate;
			_unitLabel.Text = Resources.EmitterRateUnit;
			_labelPositionX.Text = Resources.EmitterXPos;
			_labelPositionY.Text = Resources.EmitterYPos;
			_angleXLabel.Text = Resources.EmitterXAngle;
			_angleYLabel.Text = Resources.EmitterYAngle;
			_angleZLabel.Text = Resources.EmitterZAngle;
		}
		/// <summary>
		/// Wired to the checkbox's Clicked event.
		/// </summary>
		void _enabledCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			_parent.UpdateTree(_enabledCheckBox.Checked, _index);
			enableControls(_enabledCheckBox.Checked);
		}
		/// <summary>
		/// The checkbox itself is left enabled so the emitter can be switched back on.
		/// </summary>
		void enableControls(Boolean e)
		{
			_amplitudeXEdit.Enabled = e;
			_amplitudeXLabel.Enabled = e;
			_amplitudeYEdit.Enabled = e;
			_amplitudeYLabel.Enabled = e;
			_angleXEdit.Enabled = e;
			_angleXLabel.Enabled = e;
			_angleYEdit.Enabled = e;
			_angleYLabel.Enabled = e;
			_angleZEdit.Enabled = e;
			_angleZLabel.Enabled = e;
			_emitterMoveGroupBox.Enabled = e;
			_labelPositionX.Enabled = e;
			_labelPositionY.Enabled = e;
			_rateEdit.Enabled = e;
			_rateLabel.Enabled = e;
			_speedXEdit.Enabled = e;
			_speedXLabel.Enabled = e;
			_speedYEdit.Enabled = e;
			_speedYLabel.Enabled = e;
			_unitLabel.Enabled = e;
			_valuePositionX.Enabled = e;
			_valuePositionY.Enabled = e;
		}
		/// <summary>
		/// Each value handler below does the same thing, so the parent re-reads all values
		/// whichever edit changed.
		/// </summary>
		void _amplitudeXEdit_ValueChanged(object sender, EventArgs e)
		{
			_parent.CallValuesToParameter();
		}
		void _speedXEdit_ValueChanged(object sender, EventArgs e)
		{
			_parent.CallValuesToParameter();
		}
		void _amplitudeYEdit_ValueChanged(object sender, EventArgs e)
		{
			_parent.CallValuesToParameter();
		}
		void _speedYEdit_ValueChanged(object sender, EventArgs e)
		{
			_parent.CallValuesToParameter();
		}
		void _rateEdit_ValueChanged(object sender, EventArgs e)
		{
			_parent.CallValuesToParameter();
		}
		void _angleXEdit_ValueChanged(object sender, EventArgs e)
		{
			_parent.CallValuesToParameter();
		}
		void _angleYEdit_ValueChanged(object sender, EventArgs e)
		{
			_parent.CallValuesToParameter();
		}
		void _angleZEdit_ValueChanged(object sender, EventArgs e)
		{
			_parent.CallValuesToParameter();
		}
		void _valuePositionY_ValueChanged(object sender, EventArgs e)
		{
			_parent.CallValuesToParameter();
		}
		void _valuePositionX_ValueChanged(object sender, EventArgs e)
		{
			_parent.CallValuesToParameter();
		}
		/// <summary>
		/// Position X is limited to ±600, Y to ±450, and each angle to ±180. The rate edit has a
		/// max of 10000 and no Min set here. The four movement edits have no Min or Max set, and
		/// their locations are relative to the group box.
		/// </summary>
		void InitializeComponent()
		{
			_enabledCheckBox = new SECheckBox();
			_labelPositionX = new SELabel();
			_valuePositionX = new SENumericUpDown();
			_valuePositionY = new SENumericUpDown();
			_labelPositionY = new SELabel();
			_emitterMoveGroupBox = new SEGroupBox();
			_speedYEdit = new SENumericUpDown();
			_amplitudeYEdit = new SENumericUpDown();
			_speedXEdit = new SENumericUpDown();
			_amplitudeXEdit = new SENumericUpDown();
			_speedYLabel = new SELabel();
			_amplitudeYLabel = new SELabel();
			_speedXLabel = new SELabel();
			_amplitudeXLabel = new SELabel();
			_rateLabel = new SELabel();
			_rateEdit = new SENumericUpDown();
			_unitLabel = new SELabel();
			_angleXEdit = new SENumericUpDown();
			_angleXLabel = new SELabel();
			_angleYEdit = new SENumericUpDown();
			_angleYLabel = new SELabel();
			_angleZEdit = new SENumericUpDown();
			_angleZLabel = new SELabel();
			// 
			// _enabledCheckBox
			// 
			this._enabledCheckBox.AutoSize = true;
			this._enabledCheckBox.Location = new Point(14, 12);
			this._enabledCheckBox.Size = new Size(89, 17);
			this._enabledCheckBox.Clicked += _enabledCheckBox_CheckedChanged;
			// 
			// _labelPositionX
			// 
			this._labelPositionX.AutoSize = true;
			this._labelPositionX.Location = new Point(14, 48);
			this._labelPositionX.Size = new Size(35, 13);
			// 
			// _valuePositionX
			// 
			this._valuePositionX.Location = new Point(107, 46);
			this._valuePositionX.Max = 600f;
			this._valuePositionX.Min = -600f;
			this._valuePositionX.Size = new Size(83, 20);
			this._valuePositionX.Changed += _valuePositionX_ValueChanged;
			// 
			// _valuePositionY
			// 
			this._valuePositionY.Location = new Point(107, 72);
			this._valuePositionY.Max = 450f;
			this._valuePositionY.Min = -450f;
			this._valuePositionY.Size = new Size(83, 20);
			this._valuePositionY.Changed += _valuePositionY_ValueChanged;
			// 
			// _labelPositionY
			// 
			this._labelPositionY.AutoSize = true;
			this._labelPositionY.Location = new Point(14, 74);
			this._labelPositionY.Size = new Size(79, 13);
			// 
			// _emitterMoveGroupBox
			// 
			this._emitterMoveGroupBox.Add(_speedYEdit);
			this._emitterMoveGroupBox.Add(_amplitudeYEdit);
			this._emitterMoveGroupBox.Add(_speedXEdit);
			this._emitterMoveGroupBox.Add(_amplitudeXEdit);
			this._emitterMoveGroupBox.Add(_speedYLabel);
			this._emitterMoveGroupBox.Add(_amplitudeYLabel);
			this._emitterMoveGroupBox.Add(_speedXLabel);
			this._emitterMoveGroupBox.Add(_amplitudeXLabel);
			this._emitterMoveGroupBox.Location = new Point(17, 136);
			this._emitterMoveGroupBox.Size = new Size(410, 100);
			// 
			// _speedYEdit
			// 
			this._speedYEdit.Location = new Point(317, 46);
			this._speedYEdit.Size = new Size(83, 20);
			this._speedYEdit.Changed += _speedYEdit_ValueChanged;
			// 
			// _amplitudeYEdit
			// 
			this._amplitudeYEdit.Location = new Point(317, 18);
			this._amplitudeYEdit.Size = new Size(83, 20);
			this._amplitudeYEdit.Changed += _amplitudeYEdit_ValueChanged;
			// 
			// _speedXEdit
			// 
			this._speedXEdit.Location = new Point(90, 46);
			this._speedXEdit.Size = new Size(83, 20);
			this._speedXEdit.Changed += _speedXEdit_ValueChanged;
			// 
			// _amplitudeXEdit
			// 
			this._amplitudeXEdit.Location = new Point(90, 18);
			this._amplitudeXEdit.Size = new Size(83, 20);
			this._amplitudeXEdit.Changed += _amplitudeXEdit_ValueChanged;
			// 
			// _speedYLabel
			// 
			this._speedYLabel.AutoSize = true;
			this._speedYLabel.Location = new Point(209, 48);
			this._speedYLabel.Size = new Size(35, 13);
			// 
			// _amplitudeYLabel
			// 
			this._amplitudeYLabel.AutoSize = true;
			this._amplitudeYLabel.Location = new Point(209, 20);
			this._amplitudeYLabel.Size = new Size(35, 13);
			// 
			// _speedXLabel
			// 
			this._speedXLabel.AutoSize = true;
			this._speedXLabel.Location = new Point(7, 48);
			this._speedXLabel.Size = new Size(35, 13);
			// 
			// _amplitudeXLabel
			// 
			this._amplitudeXLabel.AutoSize = true;
			this._amplitudeXLabel.Location = new Point(7, 20);
			this._amplitudeXLabel.Size = new Size(35, 13);
			// 
			// _rateLabel
			// 
			this._rateLabel.AutoSize = true;
			this._rateLabel.Location = new Point(14, 100);
			this._rateLabel.Size = new Size(35, 13);
			// 
			// _rateEdit
			// 
			this._rateEdit.Location = new Point(107, 98);
			this._rateEdit.Max = 10000f;
			this._rateEdit.Size = new Size(64, 20);
			this._rateEdit.Changed += _rateEdit_ValueChanged;
			// 
			// _unitLabel
			// 
			this._unitLabel.AutoSize = true;
			this._unitLabel.Location = new Point(177, 100);
			this._unitLabel.Size = new Size(35, 13);
			// 
			// _angleXEdit
			// 
			this._angleXEdit.Location = new Point(334, 46);
			this._angleXEdit.Max = 180f;
			this._angleXEdit.Min = -180f;
			this._angleXEdit.Size = new Size(83, 20);
			this._angleXEdit.Changed += _angleXEdit_ValueChanged;
			// 
			// _angleXLabel
			// 
			this._angleXLabel.AutoSize = true;
			this._angleXLabel.Location = new Point(252, 48);
			this._angleXLabel.Size = new Size(35, 13);
			// 
			// _angleYEdit
			// 
			this._angleYEdit.Location = new Point(334, 72);
			this._angleYEdit.Max = 180f;
			this._angleYEdit.Min = -180f;
			this._angleYEdit.Size = new Size(83, 20);
			this._angleYEdit.Changed += _angleYEdit_ValueChanged;
			// 
			// _angleYLabel
			// 
			this._angleYLabel.AutoSize = true;
			this._angleYLabel.Location = new Point(252, 74);
			this._angleYLabel.Size = new Size(35, 13);
			// 
			// _angleZEdit
			// 
			this._angleZEdit.Location = new Point(334, 98);
			this._angleZEdit.Max = 180f;
			this._angleZEdit.Min = -180f;
			this._angleZEdit.Size = new Size(83, 20);
			this._angleZEdit.Changed += _angleZEdit_ValueChanged;
			// 
			// _angleZLabel
			// 
			this._angleZLabel.AutoSize = true;
			this._angleZLabel.Location = new Point(252, 100);
			this._angleZLabel.Size = new Size(35, 13);
			// 
			// EmitterPanel
			// 
			this.Add(_angleZEdit);
			this.Add(_angleZLabel);
			this.Add(_angleYEdit);
			this.Add(_angleYLabel);
			this.Add(_angleXEdit);
			this.Add(_angleXLabel);
			this.Add(_unitLabel);
			this.Add(_rateEdit);
			this.Add(_rateLabel);
			this.Add(_emitterMoveGroupBox);
			this.Add(_valuePositionY);
			this.Add(_labelPositionY);
			this.Add(_valuePositionX);
			this.Add(_labelPositionX);
			this.Add(_enabledCheckBox);
			Size = new Size(500, 250);
		}
	}
}
