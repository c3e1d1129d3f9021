/*
 * Edits a particle background's start offsets, spread widths, emission shape and inner and outer
 * angles through nine controls, and serialises them in one fixed sequence. LoadParameters pulls
 * six floats and then three ints from a ParameterParser into the controls, and SaveParameters
 * pushes the same nine values back in the same order, so the two methods must stay in step. Every
 * control's change event calls the parent's CallValuesToParameter. The panel holds no values of
 * its own beyond what the controls show.
 */
using System;
using System.Windows.Forms;
using GalleNia.DataHandling;

namespace GalleNia.Backgrounds.BG_ParticleExPanels
{
	public class StartPosPanel : SEForms.Forms.SEPanel
	{
		/// <summary>
		/// Owning background; each of the nine change handlers below calls CallValuesToParameter on
		/// it.
		/// </summary>
		private BG_ParticleEx _parent;

		private SEForms.Forms.SENumericUpDown _offsetWidthZEdit;

		private SEForms.Forms.SELabel _offsetWidthZLabel;
		private SEForms.Forms.SENumericUpDown _offsetWidthYEdit;
		private SEForms.Forms.SELabel _offsetWidthYLabel;
		private SEForms.Forms.SENumericUpDown _offsetWidthXEdit;
		private SEForms.Forms.SELabel _offsetWidthXLabel;
		private SEForms.Forms.SENumericUpDown _offsetStartZEdit;
		private SEForms.Forms.SELabel _offsetStartZLabel;
		private SEForms.Forms.SENumericUpDown _offsetStartYEdit;
		private SEForms.Forms.SELabel _offsetStartYLabel;
		private SEForms.Forms.SENumericUpDown _offsetStartXEdit;
		private SEForms.Forms.SELabel _offsetStartXLabel;
		private SEForms.Forms.SENumericUpDown _outerAngleEdit;
		private SEForms.Forms.SELabel _outerAngleLabel;
		private SEForms.Forms.SENumericUpDown _innerAngleEdit;
		private SEForms.Forms.SELabel _innerAngleLabel;
		private SEForms.Forms.SELabel _emissionShapeLabel;
		private SEForms.Forms.SEComboBox _emissionShapeCombo;

		public StartPosPanel (BG_ParticleEx parent, int index)
		{
			_parent = parent;
			
			// InitializeComponent must run first, because SetText assigns label texts and fills
			// the combo on controls that exist only once InitializeComponent has created them;
			// reversed, the first label access would throw NullReferenceException.
			InitializeComponent ();
			SetText ();
		}
		
		private void SetText ()
		{
			_offsetStartXLabel.Text = Properties.Resources.OffsetStartX;
			_offsetStartYLabel.Text = Properties.Resources.OffsetStartY;
			_offsetStartZLabel.Text = Properties.Resources.OffsetStartZ;
			_offsetWidthXLabel.Text = Properties.Resources.OffsetWidthX;
			_offsetWidthYLabel.Text = Properties.Resources.OffsetWidthY;
			_offsetWidthZLabel.Text = Properties.Resources.OffsetWidthZ;
			
			_emissionShapeLabel.Text = Properties.Resources.EmissionShape;

			// The four shape entries are added in this order, so their positions 0 to 3 are the
			// integers that LoadParameters and SaveParameters store as SelectedIndex; reordering
			// them changes what saved indices mean.
			_emissionShapeCombo.AddItem (Properties.Resources.EmissionShape0);
			_emissionShapeCombo.AddItem (Properties.Resources.EmissionShape1);
			_emissionShapeCombo.AddItem (Properties.Resources.EmissionShape2);
			_emissionShapeCombo.AddItem (Properties.Resources.EmissionShape3);
			
			_innerAngleLabel.Text = Properties.Resources.InnerAngle;
			_outerAngleLabel.Text = Properties.Resources.OuterAngle;

		}
		
		
		/// <summary>
		/// Each Get call takes the next value with no key, so the order here (start X, Y, Z, width
		/// X, Y, Z, shape index, inner angle, outer angle) must match SaveParameters exactly;
		/// swapping the two angle reads would load a saved inner angle of 30 into the outer angle
		/// editor.
		/// </summary>
		public void LoadParameters (ParameterParser p)
		{
			_offsetStartXEdit.Value = p.GetFloat ();
			_offsetStartYEdit.Value = p.GetFloat ();
			_offsetStartZEdit.Value = p.GetFloat ();

			_offsetWidthXEdit.Value = p.GetFloat ();
			_offsetWidthYEdit.Value = p.GetFloat ();
			_offsetWidthZEdit.Value = p.GetFloat ();
			// The stored integer is used directly as the combo position, so it is expected to lie
			// in 0 to 3, the four entries added in SetText.
			_emissionShapeCombo.SelectedIndex = p.GetInt ();
			_innerAngleEdit.Value = p.GetInt (); 
			_outerAngleEdit.Value = p.GetInt ();
		}
		
		public void SaveParameters (ParameterParser p)
		{
			p.SetFloat ((float)_offsetStartXEdit.Value);
			p.SetFloat ((float)_offsetStartYEdit.Value);
			p.SetFloat ((float)_offsetStartZEdit.Value);

			p.SetFloat ((float)_offsetWidthXEdit.Value);
			p.SetFloat ((float)_offsetWidthYEdit.Value);
			p.SetFloat ((float)_offsetWidthZEdit.Value);
			// The index is saved rather than the item text, so the stored value does not depend on
			// the localized strings.
			p.SetInt (_emissionShapeCombo.SelectedIndex);
			// The (int) cast truncates toward zero, so a fractional -12.7 would be saved as -12;
			// within the -180 to 180 range set below, the cast cannot overflow.
			p.SetInt ((int)_innerAngleEdit.Value);
			p.SetInt ((int)_outerAngleEdit.Value);
		}

		/// <summary>
		/// All nine handlers share this body and ignore sender, so the parent is told only that
		/// something changed, not which control.
		/// </summary>
		private void _offsetStartXEdit_ValueChanged (object sender, EventArgs e)
		{
			_parent.CallValuesToParameter();
		}

		private void _offsetStartYEdit_ValueChanged (object sender, EventArgs e)
		{
			_parent.CallValuesToParameter();
		}

		private void _offsetStartZEdit_ValueChanged (object sender, EventArgs e)
		{
			_parent.CallValuesToParameter();
		}

		private void _offsetWidthXEdit_ValueChanged (object sender, EventArgs e)
		{
			_parent.CallValuesToParameter();
		}

		private void _offsetWidthYEdit_ValueChanged (object sender, EventArgs e)
		{
			_parent.CallValuesToParameter();
		}

		private void _offsetWidthZEdit_ValueChanged (object sender, EventArgs e)
		{
			_parent.CallValuesToParameter();
		}

		private void _emissionShapeCombo_SelectedIndexChanged (object sender, EventArgs e)
		{
			_parent.CallValuesToParameter();
		}

		private void _innerAngleEdit_ValueChanged (object sender, EventArgs e)
		{
			_parent.CallValuesToParameter();
		}

		private void _outerAngleEdit_ValueChanged (object sender, EventArgs e)
		{
			_parent.CallValuesToParameter();
		}

		/// <summary>
		/// Lays out two columns, labels at x 22 and editors at x 194, with rows roughly 26 pixels
		/// apart: start X, Y, Z at y 11, 37, 63, widths X, Y, Z at 89, 115, 141, then shape, inner
		/// angle and outer angle at 166, 193 and 219. Each label sits 2 or 3 pixels below its
		/// editor's top.
		/// </summary>
		private void InitializeComponent ()
		{
			_offsetWidthZEdit = new SEForms.Forms.SENumericUpDown ();
			_offsetWidthZLabel = new SEForms.Forms.SELabel ();
			_offsetWidthYEdit = new SEForms.Forms.SENumericUpDown ();
			_offsetWidthYLabel = new SEForms.Forms.SELabel ();
			_offsetWidthXEdit = new SEForms.Forms.SENumericUpDown ();
			_offsetWidthXLabel = new SEForms.Forms.SELabel ();
			_offsetStartZEdit = new SEForms.Forms.SENumericUpDown ();
			_offsetStartZLabel = new SEForms.Forms.SELabel ();
			_offsetStartYEdit = new SEForms.Forms.SENumericUpDown ();
			_offsetStartYLabel = new SEForms.Forms.SELabel ();
			_offsetStartXEdit = new SEForms.Forms.SENumericUpDown ();
			_offsetStartXLabel = new SEForms.Forms.SELabel ();
			_outerAngleEdit = new SEForms.Forms.SENumericUpDown ();
			_outerAngleLabel = new SEForms.Forms.SELabel ();
			_innerAngleEdit = new SEForms.Forms.SENumericUpDown ();
			_innerAngleLabel = new SEForms.Forms.SELabel ();
			_emissionShapeLabel = new SEForms.Forms.SELabel ();
			_emissionShapeCombo = new SEForms.Forms.SEComboBox ();

			_offsetWidthZEdit.DecimalPlaces = 1;
			_offsetWidthZEdit.Increment = 1f;
			_offsetWidthZEdit.Location = new System.Drawing.Point (194, 141);
			_offsetWidthZEdit.Size = new System.Drawing.Size (120, 20);
			_offsetWidthZEdit.Changed += new EventHandler (_offsetWidthZEdit_ValueChanged);
			_offsetWidthZLabel.AutoSize = true;
			_offsetWidthZLabel.Location = new System.Drawing.Point (22, 143);
			_offsetWidthZLabel.Size = new System.Drawing.Size (35, 13);


			_offsetWidthYEdit.DecimalPlaces = 1;
			_offsetWidthYEdit.Increment = 1f;
			_offsetWidthYEdit.Location = new System.Drawing.Point (194, 115);
			_offsetWidthYEdit.Size = new System.Drawing.Size (120, 20);
			_offsetWidthYEdit.Changed += new EventHandler (_offsetWidthYEdit_ValueChanged);
			_offsetWidthYLabel.AutoSize = true;
			_offsetWidthYLabel.Location = new System.Drawing.Point (22, 117);
			_offsetWidthYLabel.Size = new System.Drawing.Size (35, 13);


			_offsetWidthXEdit.DecimalPlaces = 1;
			_offsetWidthXEdit.Increment = 1f;
			_offsetWidthXEdit.Location = new System.Drawing.Point (194, 89);
			_offsetWidthXEdit.Size = new System.Drawing.Size (120, 20);
			_offsetWidthXEdit.Changed += new EventHandler (_offsetWidthXEdit_ValueChanged);
			_offsetWidthXLabel.AutoSize = true;
			_offsetWidthXLabel.Location = new System.Drawing.Point (22, 91);
			_offsetWidthXLabel.Size = new System.Drawing.Size (35, 13);


			_offsetStartZEdit.DecimalPlaces = 1;
			_offsetStartZEdit.Increment = 1f;
			_offsetStartZEdit.Location = new System.Drawing.Point (194, 63);
			// Only the three start offsets get a minimum of -100; the width editors keep the
			// control's default minimum.
			_offsetStartZEdit.Min = -100f;
			_offsetStartZEdit.Size = new System.Drawing.Size (120, 20);
			_offsetStartZEdit.Changed += new EventHandler (_offsetStartZEdit_ValueChanged);
			_offsetStartZLabel.AutoSize = true;
			_offsetStartZLabel.Location = new System.Drawing.Point (22, 65);
			_offsetStartZLabel.Size = new System.Drawing.Size (35, 13);


			_offsetStartYEdit.DecimalPlaces = 1;
			_offsetStartYEdit.Increment = 1f;
			_offsetStartYEdit.Location = new System.Drawing.Point (194, 37);
			_offsetStartYEdit.Min = -100f;
			_offsetStartYEdit.Size = new System.Drawing.Size (120, 20);
			_offsetStartYEdit.Changed += new EventHandler (_offsetStartYEdit_ValueChanged);
			_offsetStartYLabel.AutoSize = true;
			_offsetStartYLabel.Location = new System.Drawing.Point (22, 39);
			_offsetStartYLabel.Size = new System.Drawing.Size (35, 13);


			_offsetStartXEdit.DecimalPlaces = 1;
			_offsetStartXEdit.Increment = 1f;
			_offsetStartXEdit.Location = new System.Drawing.Point (194, 11);
			_offsetStartXEdit.Min = -100f;
			_offsetStartXEdit.Size = new System.Drawing.Size (120, 20);
			_offsetStartXEdit.Changed += new EventHandler (_offsetStartXEdit_ValueChanged);
			_offsetStartXLabel.AutoSize = true;
			_offsetStartXLabel.Location = new System.Drawing.Point (22, 13);
			_offsetStartXLabel.Size = new System.Drawing.Size (35, 13);
			

			// The angle editors set no DecimalPlaces, unlike the offset editors, and are limited
			// to -180 through 180, which fits the integer reads and writes.
			_outerAngleEdit.Location = new System.Drawing.Point (194, 219);
			_outerAngleEdit.Max = 180f;
			_outerAngleEdit.Min = -180f;
			_outerAngleEdit.Size = new System.Drawing.Size (120, 20);
			_outerAngleEdit.Changed += new EventHandler (_outerAngleEdit_ValueChanged);
			_outerAngleLabel.AutoSize = true;
			_outerAngleLabel.Location = new System.Drawing.Point (22, 221);
			_outerAngleLabel.Size = new System.Drawing.Size (35, 13);


			_innerAngleEdit.Location = new System.Drawing.Point (194, 193);
			_innerAngleEdit.Min = -180f;
			_innerAngleEdit.Max = 180f;
			_innerAngleEdit.Size = new System.Drawing.Size (120, 20);
			_innerAngleEdit.Changed += new EventHandler (_innerAngleEdit_ValueChanged);
			_innerAngleLabel.AutoSize = true;
			_innerAngleLabel.Location = new System.Drawing.Point (22, 195);
			_innerAngleLabel.Size = new System.Drawing.Size (89, 13);
			_emissionShapeLabel.AutoSize = true;
			_emissionShapeLabel.Location = new System.Drawing.Point (22, 169);
			_emissionShapeLabel.Size = new System.Drawing.Size (35, 13);
			_emissionShapeCombo.Location = new System.Drawing.Point (193, 166);
			_emissionShapeCombo.Size = new System.Drawing.Size (121, 21);
			// The combo's Clicked event, not a value-change event, drives the selection handler.
			_emissionShapeCombo.Clicked += new EventHandler (_emissionShapeCombo_SelectedIndexChanged);

			Add (_emissionShapeCombo);
			Add (_outerAngleEdit);
			Add (_outerAngleLabel);
			Add (_innerAngleEdit);
			Add (_innerAngleLabel);
			Add (_emissionShapeLabel);
			Add (_offsetWidthZEdit);
			Add (_offsetWidthZLabel);
			Add (_offsetWidthYEdit);
			Add (_offsetWidthYLabel);
			Add (_offsetWidthXEdit);
			Add (_offsetWidthXLabel);
			Add (_offsetStartZEdit);
			Add (_offsetStartZLabel);
			Add (_offsetStartYEdit);
			Add (_offsetStartYLabel);
			Add (_offsetStartXEdit);
			Add (_offsetStartXLabel);
			// Fixed panel size; the rightmost editors end at x 314 and the last row ends near y
			// 239.
			Size = new System.Drawing.Size (500, 250);
		}
	}
}
