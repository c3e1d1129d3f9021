/*
 * Modal dialog for an effect's advanced settings. InitializeComponent shows only the duration,
 * amplitude and colour rows the effect enables, stacked 30 pixels apart. OK copies every control's
 * value back into the same TEffect object.
 */
using System;
using System.Drawing;
using GalleNia.Tools;

namespace GalleNia.SEControls.SEPropertyGrid.Editors
{
	internal class EffectEditorSettingsDlg : SEForms.Forms.SEForm
	{
		SEForms.Forms.SEButton					_cancelButton;
		SEForms.Forms.SEButton					_OkButton;
		SEForms.Forms.SELabel					_labelDuration;
		SEForms.Forms.SELabel					_labelSeconds;
		SEForms.Forms.SELabel					_labelAmplitude;
		SEForms.Forms.SELabel					_labelColor;
		SEForms.Forms.SELabel					_labelPercent;
		SEForms.Forms.SENumericUpDown				_valueDuration;
		SEForms.Forms.SENumericUpDown				_valueAmplitude;
		SEForms.Forms.SEColorControl				_valueColor;
		SEForms.Forms.SECheckBox					_checkColor;

		DataHandling.SEObject.TEffect	_effect;
		bool						_customColor;
		/// <summary>
		/// Upper bound in seconds for the duration box. InitializeComponent reads it during
		/// construction, so a later MaxDuration assignment must also update the control.
		/// </summary>
		int							_maxDuration = 10;

		public EffectEditorSettingsDlg(DataHandling.SEObject.TEffect effect, bool customColor) : base(320, 200, false, false, MainForm.Instance() as SEForms.Forms.SEForm)
		{
			_effect=effect;
			_customColor=customColor;
			
			InitializeComponent();
			SetText();
		}

		public int MaxDuration
		{
			set { _maxDuration=value; _valueDuration.Max = _maxDuration; }
		}

		public DataHandling.SEObject.TEffect getEffect()
		{
			return _effect;
		}

		void SetText()
		{
			_OkButton.Text		= Properties.Resources.okLabel;
			_cancelButton.Text	= Properties.Resources.cancelButton;

			Text				= Properties.Resources.AdvancedSettingsTitle;
			if(_effect._showAsSpeed)
			{
				_labelDuration.Text	= Properties.Resources.SpeedLabel;
				_labelSeconds.Text	= "[%]";	
			}
			else
			{
				_labelDuration.Text	= Properties.Resources.Duration;
				_labelSeconds.Text	= Properties.Resources.SecondsLabel;	
			}
			_labelAmplitude.Text = Properties.Resources.Amplitude;
			_labelColor.Text	= Properties.Resources.ColorLabel;
			_labelPercent.Text	= "[%]";
			_checkColor.Text	= Properties.Resources.CustomColor;
		}

		/// <summary>
		/// Duration is stored in milliseconds but edited in seconds with one decimal: 2500 shows as
		/// 2.5, and OK turns 2.5 back into 2500. In speed mode the value is a whole number from 1
		/// to 1000, stored unchanged.
		/// </summary>
		private void InitializeComponent()
		{
			// buttons
			_cancelButton		= new SEForms.Forms.SEButton();
			_cancelButton.Location			= new Point(210, 170);
			_cancelButton.Size				= new System.Drawing.Size(100, 23);
			_cancelButton.Clicked += delegate
            {
                    DialogClosedWithOk = false;
                    Close();
            };

			_OkButton			= new SEForms.Forms.SEButton();
			_OkButton.Location				= new Point(100, 170);
			_OkButton.Size					= new System.Drawing.Size(100, 23);
			_OkButton.Clicked += delegate
            {
                _effect._color = _valueColor.Color;
                _effect._amplitude = (int)_valueAmplitude.Value;
                _effect._customColor = _checkColor.Checked;
            
                if (_effect._showAsSpeed)
                    _effect._durationOrSpeed = (int)_valueDuration.Value;
                else
                    _effect._durationOrSpeed = (int)(_valueDuration.Value*1000);
                DialogClosedWithOk = true;
                Close();
            };

			_labelDuration		= new SEForms.Forms.SELabel();
			_labelSeconds		= new SEForms.Forms.SELabel();
			_labelAmplitude		= new SEForms.Forms.SELabel();
			_labelColor			= new SEForms.Forms.SELabel();
			_labelPercent		= new SEForms.Forms.SELabel();
			_valueAmplitude		= new SEForms.Forms.SENumericUpDown();
			_valueDuration		= new SEForms.Forms.SENumericUpDown();
			_valueColor			= new SEForms.Forms.SEColorControl();
			_checkColor			= new SEForms.Forms.SECheckBox();

			int y = 30;

			if (_effect._useDuration)
			{
				_labelDuration.AutoSize			= true;			
				_labelDuration.Location			= new System.Drawing.Point(10, y);
				_labelDuration.Size				= new System.Drawing.Size(35, 13);
				if (_effect._showAsSpeed)
				{
					_valueDuration.DecimalPlaces	= 0;	
					_valueDuration.Min				= 1;
					_valueDuration.Max				= 1000;
					_valueDuration.Value			= _effect._durationOrSpeed;
				}
				else
				{
					_valueDuration.DecimalPlaces	= 1;	
					_valueDuration.Min				= 0.0F;
					_valueDuration.Max				= _maxDuration;
					_valueDuration.Value			= _effect._durationOrSpeed / 1000.0F;
				}
				_valueDuration.Location			= new Point(156, y);
				_valueDuration.Size				= new Size(74, 22);

				_labelSeconds.AutoSize			= true;
				_labelSeconds.Location			= new System.Drawing.Point(240, y);
				_labelSeconds.Size				= new System.Drawing.Size(35, 13);
				y+=30;
			}
			else
			{
				_labelDuration.Visible = false;
				_valueDuration.Visible = false;
				_labelSeconds.Visible = false;
			}

			if (_effect._showAmplitude)
			{
				_labelAmplitude.AutoSize		= true;
				_labelAmplitude.Location		= new System.Drawing.Point(10, y);			
				_labelAmplitude.Size			= new System.Drawing.Size(35, 13);

				_valueAmplitude.DecimalPlaces	= 0;
				_valueAmplitude.Location		= new System.Drawing.Point(156, y);
				_valueAmplitude.Min				= 0; 
				_valueAmplitude.Max				= 1000; 
				_valueAmplitude.Size			= new System.Drawing.Size(74, 22);
				_valueAmplitude.Value			= _effect._amplitude;

				_labelPercent.AutoSize			= true;
				_labelPercent.Location			= new System.Drawing.Point(240, y);
				_labelPercent.Size				= new System.Drawing.Size(35, 13);
				y+=30;
			}
			else
			{
				_labelAmplitude.Visible = false;
				_valueAmplitude.Visible = false;
				_labelPercent.Visible = false;
			}

			if (_effect._showColor)
			{

				_labelColor.AutoSize			= true;
				_labelColor.Location			= new System.Drawing.Point(10, y);			
				_labelColor.Size				= new System.Drawing.Size(35, 13);
				_checkColor.AutoSize			= true;
				_checkColor.Location			= new System.Drawing.Point(10, y);
				_checkColor.Size				= new System.Drawing.Size(35, 13);
					
				_checkColor.Checked				= _effect._customColor;
				_checkColor.Clicked += _checkColor_Clicked;
				if (_checkColor.Checked)
					_valueColor.Enabled			= true;
				else
					_valueColor.Enabled			= false;
					
				_checkColor.AutoSize			= true;
				_checkColor.Location			= new System.Drawing.Point(10, y);
				_checkColor.Size				= new System.Drawing.Size(35, 13);
					
				_valueColor.Location			= new System.Drawing.Point(156, y);
				_valueColor.Size				= new System.Drawing.Size(74, 20);
				_valueColor.Color				= _effect._color;

				if (_customColor)
				{
					_checkColor.Visible				= true;
					_labelColor.Visible				= false;
					
				}
				else
				{
					_checkColor.Visible				= false;
					_labelColor.Visible				= true;
					_valueColor.Enabled				= true;					
				}
			}
			else
			{
				_labelColor.Visible = false;
				_checkColor.Visible = false;
                _valueColor.Visible = false;
                
			}
            this.Controls.Add(_labelAmplitude);
            this.Controls.Add(_labelColor);
            this.Controls.Add(_labelDuration);
            this.Controls.Add(_labelSeconds);
            this.Controls.Add(_labelPercent);
            this.Controls.Add(_valueDuration);
            this.Controls.Add(_valueAmplitude);
            this.Controls.Add(_checkColor);
            this.Controls.Add(_valueColor);
            this.Controls.Add(_OkButton);
            this.Controls.Add(_cancelButton);
		}

		/// <summary>
		/// Keeps the colour picker enabled only while the custom-colour box is ticked.
		/// </summary>
		private void _checkColor_Clicked(object sender, EventArgs e)
		{
			if (_checkColor.Checked)
				_valueColor.Enabled			= true;
			else
				_valueColor.Enabled			= false;
		}
	}
}
