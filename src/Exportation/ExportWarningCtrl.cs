/*
 * Warning page of the movie export path: a warning icon and three auto-sized labels whose texts
 * come from resources. The wizard argument is accepted but not stored.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using SEForms.Forms;
using SEForms.Drawing;

using GalleNia.DataHandling;

using GalleNia.Properties;


namespace GalleNia.Exportation
{
    public class ExportWarningCtrl : SEPanel
    {
        public ExportWarningCtrl(ExportWizardBase parent)
        {
            InitializeComponent();
            BackColor = Color.Transparent;

            _label1.Text = Resources.MovieExportWarning1;
            _label2.Text = Resources.MovieExportWarning2;
            _label3.Text = Resources.MovieExportWarning3;
        }

        private void InitializeComponent()
        {
            this.pictureBox1 = new SEPictureBox();
            this._label1 = new SELabel();
            this._label2 = new SELabel();
            this._label3 = new SELabel();
            this.pictureBox1.Image = Resources.warning;
            this.pictureBox1.Location = new Point(14, 21);
            this.pictureBox1.Size = new Size(64, 64);
            this._label1.AutoSize = true;
            this._label1.Location = new Point(107, 34);
            this._label2.AutoSize = true;
            this._label2.Location = new Point(107, 72);
            this._label3.AutoSize = true;
            this._label3.Location = new Point(11, 140);
            this.Add(this._label3);
            this.Add(this._label2);
            this.Add(this._label1);
            this.Add(this.pictureBox1);
            this.Size = new Size(450, 290);
        }

        private SEPictureBox pictureBox1;
        private SELabel _label1;
        private SELabel _label2;
        private SELabel _label3;
    }
}
