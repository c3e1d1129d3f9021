/*
 * Modal dialog that edits one click action in place. The constructor builds controls for the
 * action's target kind and then fills in captions. OK writes the entered value back into the same
 * object's _url and sets DialogClosedWithOk, while Cancel only closes. Callers read the result
 * through getData().
 */
using System;
using System.Drawing;

namespace GalleNia.SEControls.SEPropertyGrid.Editors
{
	internal class ClickEditorSettingsDlg : SEForms.Forms.SEForm
	{
		SEForms.Forms.SEButton					_cancelButton;
		SEForms.Forms.SEButton					_OkButton;
		SEForms.Forms.SELabel					_labelMain;
		SEForms.Forms.SELabel					_labelInfo;
		SEForms.Forms.SETextBox					_valueUrl;
		SEForms.Forms.SENumericUpDown					_valueSlide;

		DataHandling.SEObject.TClick	_data;

		public ClickEditorSettingsDlg(DataHandling.SEObject.TClick data) : base(450, 200, false, false, MainForm.Instance() as SEForms.Forms.SEForm)
		{
			_data				= data;
			
			// The controls must exist before SetText assigns their captions, so this order
			// matters.
			InitializeComponent();
			SetText();

		}

		public DataHandling.SEObject.TClick getData()
		{
			return _data;
		}

		void SetText()
		{
			_OkButton.Text		= Properties.Resources.okLabel;
			_cancelButton.Text	= Properties.Resources.cancelButton;

			
			// A target value that matches none of the four cases leaves the title and both labels
			// without text.
			switch (_data._target)
			{
				case DataHandling.SEObject.TClick.TARGET_BLANK_URL:
					Text			= Properties.Resources.ClickTargetBlank;
					_labelMain.Text = Properties.Resources.SettingsClickTagUrl;
					_labelInfo.Text = Properties.Resources.SettingsClickTagUrlExample;
				break;
				case DataHandling.SEObject.TClick.TARGET_SELF_URL:
					Text			= Properties.Resources.ClickTargetSelf;
					_labelMain.Text = Properties.Resources.SettingsClickTagUrl;
					_labelInfo.Text = Properties.Resources.SettingsClickTagUrlExample;
				break;
				case DataHandling.SEObject.TClick.TARGET_JAVASCRIPT:
					Text			= Properties.Resources.ClickTargetJavascript;
					_labelMain.Text = Properties.Resources.ClickEditorJavascript;
					_labelInfo.Text = Properties.Resources.ClickEditorJavascriptHelp;
				break;
				case DataHandling.SEObject.TClick.TARGET_GOTO_SLIDE:
					Text			= Properties.Resources.ClickTargetSlide;
					_labelMain.Text = Properties.Resources.ClickEditorSlide;
					_labelInfo.Text = Properties.Resources.ClickEditorSlideHelp;
				break;
			}	
		}

		private void InitializeComponent()
		{
			// buttons
			_cancelButton		= new SEForms.Forms.SEButton();
			_cancelButton.Location			= new Point(356, 170);
			_cancelButton.Size				= new System.Drawing.Size(75, 23); 
			_cancelButton.Clicked += delegate
            {
                DialogClosedWithOk = false;
                Close();
            };

			_OkButton			= new SEForms.Forms.SEButton();
			_OkButton.Location				= new Point(277, 170);
			_OkButton.Size					= new Size(75,23);
			_OkButton.Clicked += delegate
            {
                // apply changes
                if (_data._target == DataHandling.SEObject.TClick.TARGET_GOTO_SLIDE)
                {
                    _data._url = ((int) _valueSlide.Value).ToString();
                }
                else if (_data._target == DataHandling.SEObject.TClick.TARGET_BLANK_URL ||
                         _data._target == DataHandling.SEObject.TClick.TARGET_SELF_URL)
                {
                    if (!_valueUrl.Text.StartsWith("http"))
                        _data._url = "http://" + _valueUrl.Text;
                    else
                        _data._url = _valueUrl.Text;
                }
                else
                {
                    _data._url = _valueUrl.Text;
                }
                DialogClosedWithOk = true;
                Close();
            };

			_labelMain			= new SEForms.Forms.SELabel();
			_labelInfo			= new SEForms.Forms.SELabel();
			_valueSlide			= new SEForms.Forms.SENumericUpDown();
			_valueUrl			= new SEForms.Forms.SETextBox();

			int y = 30;

			_labelMain.AutoSize		= true;
			_labelMain.Location		= new System.Drawing.Point(10, y);
			_labelMain.Size			= new System.Drawing.Size(35, 13);

			_valueSlide.Location	= new Point(150, y);
			_valueSlide.Size		= new System.Drawing.Size(274, 20);

			_valueUrl.Location		= new Point(150, y);
			_valueUrl.Size			= new System.Drawing.Size(274, 20);

			_labelInfo.AutoSize		= false;
			_labelInfo.Location		= new System.Drawing.Point(150, 60);			
			_labelInfo.Size			= new System.Drawing.Size(274, 100);

			if (_data._target == DataHandling.SEObject.TClick.TARGET_GOTO_SLIDE)
			{
				_valueUrl.Visible						= false;
				_valueSlide.Visible						= true;
				_valueSlide.DecimalPlaces				= 0;	
				_valueSlide.Min							= 1;
				_valueSlide.Max							= MainForm.Instance().getCurrentDoc().Slides.Count;
				try 
				{
					_valueSlide.Value = int.Parse(_data._url);
				}
				catch (Exception)
				{
					_valueSlide.Value				= 1;
				}
			}
			else
			{
				_valueUrl.Visible=true;
				_valueSlide.Visible=false;
				_valueUrl.Text=_data._url;
			}
            this.Controls.Add(_valueUrl);
            this.Controls.Add(_valueSlide);
            this.Controls.Add(_labelInfo);
            this.Controls.Add(_labelMain);
            this.Controls.Add(_OkButton);
            this.Controls.Add(_cancelButton);

        }
	}
}
