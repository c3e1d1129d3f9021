/*
 * First page of the export wizard, offering one full-width button per export type. Each click
 * clears the wizard's ExportFilename and then sets its Type, and the Type setter in
 * ExportWizardBase validates the document and moves the wizard to the next page, so these handlers
 * do no navigation of their own.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using SEForms.Forms;
using SEForms.Drawing;

using GalleNia.DataHandling;

using GalleNia.Properties;

namespace GalleNia.Exportation
{
    public class ExportTypeCtrl : SEPanel
    {
        private ExportWizardBase _parent = null;

        public ExportTypeCtrl(ExportWizardBase parent)
        {
            _parent = parent;

            InitializeComponent();

            SetText();

            BackColor = Color.Transparent;
        }

        private void SetText()
        {
            _exeButton.Text = Resources.ExportToExeTextButton;
            _exe2Button.Text = Resources.ExportToExeTextButton2;
            _saverButton.Text = Resources.ExportToSaverTextButton;
            _movieButton.Text = Resources.ExportToMovieTextButton;
        }

        private void _saverButton_Click(object sender, EventArgs e)
        {
            // The filename is cleared before Type is set because Next refuses to leave page 1
            // while ExportFilename is empty, so a name picked for an earlier type cannot carry
            // over.
            _parent.ExportFilename = String.Empty;
            _parent.Type = ExportWizardBase.TExportType.EXPORT_SAVER;
        }

        private void _movieButton_Click(object sender, EventArgs e)
        {
            _parent.ExportFilename = String.Empty;
            _parent.Type = ExportWizardBase.TExportType.EXPORT_MOVIE;
        }

        private void _exeButton_Click(object sender, EventArgs e)
        {
            _parent.ExportFilename = String.Empty;
            _parent.Type = ExportWizardBase.TExportType.EXPORT_EXE;
        }

        private void _exe2Button_Click(object sender, EventArgs e)
        {
            _parent.ExportFilename = String.Empty;
            _parent.Type = ExportWizardBase.TExportType.EXPORT_EXE2;
        }

        /// <summary>
        /// The EXE button is added but hidden. The visible buttons sit at Y = 16 (EXE2), 95 (movie)
        /// and 176 (saver) inside the 653x290 panel.
        /// </summary>
        private void InitializeComponent()
        {
            this._movieButton = new SEButton();
            this._saverButton = new SEButton();
            this._exeButton = new SEButton();
            this._exe2Button = new SEButton();

            this._movieButton.Image = Resources.export_movie;
            this._movieButton.Location = new Point(11, 95);
            this._movieButton.Size = new Size(632, 60);
            this._movieButton.Clicked += new EventHandler(_movieButton_Click);

            this._saverButton.Image = Resources.export_saver;
            this._saverButton.Location = new Point(11, 176);
            this._saverButton.Size = new Size(632, 60);
            this._saverButton.Clicked += new EventHandler(_saverButton_Click);

            // Hide the windows EXE button
            this._exeButton.Image = Resources.export_exe;
            this._exeButton.Location = new Point(11, 214);
            this._exeButton.Size = new Size(632, 60);
            this._exeButton.Visible = false;
            this._exeButton.Clicked += new EventHandler(_exeButton_Click);

            this._exe2Button.Image = Resources.export_exe2;
            this._exe2Button.Location = new Point(11, 16);
            this._exe2Button.Size = new Size(632, 60);
            this._exe2Button.Clicked += new EventHandler(_exe2Button_Click);

            this.Add(_exe2Button);
            this.Add(_exeButton);
            this.Add(_saverButton);
            this.Add(_movieButton);

            Size = new Size(653, 290);
        }

        private SEButton _movieButton;
        private SEButton _saverButton;
        private SEButton _exeButton;
        private SEButton _exe2Button;
    }
}
