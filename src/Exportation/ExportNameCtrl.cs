/*
 * Wizard page that collects an export title and output path, stores both on the parent wizard, and
 * calls its AuthorizeNext once the inputs needed for the export type are present. The constructor
 * builds the controls, sets captions and visibility by type, then loads the parent's current
 * values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

using SEForms.Forms;

using GalleNia.Properties;

namespace GalleNia.Exportation
{
	public class ExportNameCtrl : SEPanel
    {
		private ExportWizardBase _parent;
		private SEButton _buttonFilename;
		private SELabel _labelName;
		private SELabel _labelFilename;
		private SETextBox _textBoxName;
		private SEForms.Forms.SETextBox _textBoxFilename;
		private SELabel _labelCaption;
		/// <summary>
		/// Last title that passed validation; a rejected edit restores the box to it.
		/// </summary>
		private string _lastTitle = string.Empty;
		
		public ExportNameCtrl(ExportWizardBase parent)
		{	
			_parent = parent;
			
			// The controls must exist before SetText and SetValues use them.
			InitializeComponent();
			SetText();
			SetValues();
			
			BackColor = Color.Transparent;
		}

		private static string EXE_FILTER = "Exported executable(*.exe)|*.exe";

		private void SetText()
		{		
			if((_parent.Type == ExportWizardBase.TExportType.EXPORT_EXE) ||
				(_parent.Type == ExportWizardBase.TExportType.EXPORT_SAVER))
			{
				_buttonFilename.Text = Resources.ExportBrowseFilename;
				_labelFilename.Text = Resources.ExportNameFilename;
				_labelName.Text = Resources.ExportNameLabel;
				_labelCaption.Text = Resources.ExportNameCaption;
		
				_labelName.Visible = true;
				_textBoxName.Visible = true;
				
			}
			else
			{
				_buttonFilename.Text = Resources.ExportBrowseFilename;
				_labelFilename.Text = Resources.ExportNameFilename;
				_labelCaption.Text = Resources.ExportNameCaption2;
		
				_labelName.Visible = false;
				_textBoxName.Visible = false;

			}
		}

		private void SetValues()
		{
			if(_parent.ExportFilename != string.Empty)
			{
				// Only the name from GetFilename is shown, while the parent keeps the full path.
				_textBoxFilename.Text = GeneralTool.GetFilename(_parent.ExportFilename);
			}	
			
			_textBoxName.Text = _parent.ExportTitle;
		}

		private void _buttonFilename_Click(object sender, System.EventArgs e)
		{
			SESaveDialog dialog = new SESaveDialog();
			dialog.SetFilter(EXE_FILTER);
			dialog.Filename = _parent.ExportFilename;

			if(dialog.Show())
			{
				string filename = GeneralTool.GetFilename(dialog.Filename);

				_textBoxFilename.Text = filename;
				_parent.ExportFilename = dialog.Filename;

				// An executable also needs a title before Next is allowed; other types need only
				// the path.
				if(_parent.Type == ExportWizardBase.TExportType.EXPORT_EXE)
				{
					if(_parent.ExportTitle != string.Empty)
						_parent.AuthorizeNext();
				}
				else				
					_parent.AuthorizeNext();
			}
		}

		private void _textBoxName_TextChanged(object sender, System.EventArgs e)
		{	// need to check if it's a good fiename 
			string text = _textBoxName.Text;

			for(int i=0 ; i < text.Length ; i++)
			{
				char letter = text[i];
				
				// The accepted characters are '-', '.', '_', digits, '@', A–Z and a–z, so
				// "My-Show" passes and "Mé" fails at 'é'.
				bool isValid = ((letter == '-') || (letter == '.') || (letter == '_')
					|| ((letter >= '0') && (letter <= '9'))
					|| ((letter >= '@') && (letter <= 'Z'))			
					|| ((letter >= 'a') && (letter <= 'z')));
				
				if(isValid == false)
				{
					MainForm.Instance().DisplayError(Resources.ErrorDoNotAcceptNoAsciiChar);				
					_textBoxName.Text = _lastTitle;					
					return;
				}
			}

			// "SHOW1234" passes, but "SHOW12345" is rejected.
			if(text.Length > 8)
			{
				MainForm.Instance().DisplayError(Resources.ErrorDoNotAcceptMoreThan8Char);
				_textBoxName.Text = _lastTitle;					
				return;
			}

			_lastTitle = _textBoxName.Text;
			_parent.ExportTitle = _textBoxName.Text;
			
			// The same readiness rule as the browse handler: a path, plus a non-empty title for
			// executables.
			if((_parent.ExportFilename != string.Empty) &&
				((text != string.Empty) || (_parent.Type != ExportWizardBase.TExportType.EXPORT_EXE)))
			{
				_parent.AuthorizeNext();
			}
		}

		/// <summary>
		/// The filename box is read-only, so only the browse dialog fills it.
		/// </summary>
		private void InitializeComponent()
		{
			_buttonFilename = new SEButton();
			_labelName = new SELabel();
			_labelFilename = new SELabel();
			_textBoxName = new SETextBox();
			_textBoxFilename = new SETextBox();
			_labelCaption = new SELabel();
			
			_buttonFilename.Location = new Point(355, 48);
			_buttonFilename.Size = new Size(75, 23);			
			_buttonFilename.Clicked += new EventHandler(_buttonFilename_Click);

			_labelName.AutoSize = true;
			_labelName.Location = new Point(23, 25);
			_labelName.Size = new Size(35, 13);
		
			_labelFilename.AutoSize = true;
			_labelFilename.Location = new Point(23, 54);
			_labelFilename.Size = new Size(35, 13);
		
			_textBoxName.Location = new Point(144, 22);
			_textBoxName.Size = new Size(286, 20);
			_textBoxName.Changed += new EventHandler(_textBoxName_TextChanged);
				
			_textBoxFilename.Location = new Point(144, 51);
			_textBoxFilename.ReadOnly = true;
			_textBoxFilename.Size = new Size(205, 20);
			
			_labelCaption.Location = new Point(23, 88);
			_labelCaption.Size = new Size(407, 189);
		
			Add(_labelCaption);
			Add(_textBoxFilename);
			Add(_textBoxName);
			Add(_labelFilename);
			Add(_labelName);
			Add(_buttonFilename);

			Size = new Size(450, 290);
		}	
	}
}
