using SEForms.Forms;
using GalleNia.Properties;
namespace GalleNia.Exportation
{
    partial class ExportRunCtrl
    {
        private SELabel _exportProgressLabel;
        private SEProgressBar _exportProgressBar;
        private SELabel _resultLabel;
        private SEButton _testButton;
        private SEPictureBox _successPicture;
        private SEPictureBox _previewBox;

        private void InitializeComponent()
        {
            // 
            // _exportProgressLabel
            // 
            this._exportProgressLabel = new SELabel();
            this._exportProgressLabel.AutoSize = true;
            this._exportProgressLabel.Location = new System.Drawing.Point(9, 27);
            this._exportProgressLabel.Size = new System.Drawing.Size(35, 13);

            // 
            // _exportProgressBar
            // 
            this._exportProgressBar = new SEProgressBar();
            this._exportProgressBar.Location = new System.Drawing.Point(245, 17);
            this._exportProgressBar.Size = new System.Drawing.Size(381, 23);

            // 
            // _resultLabel
            // 
            this._resultLabel = new SELabel();
            this._resultLabel.Location = new System.Drawing.Point(145, 70);
            this._resultLabel.Size = new System.Drawing.Size(481, 149);

            // 
            // _testButton
            // 
            this._testButton = new SEButton();
            this._testButton.Location = new System.Drawing.Point(148, 234);
            this._testButton.Size = new System.Drawing.Size(275, 31);
            this._testButton.Clicked += new System.EventHandler(this._testButton_Click);

            // 
            // _successPicture
            // 
            this._successPicture = new SEPictureBox();
            this._successPicture.Image = GalleNia.Properties.Resources.success128;
            this._successPicture.Location = new System.Drawing.Point(12, 70);
            this._successPicture.Size = new System.Drawing.Size(127, 134);

            // 
            // _previewBox
            // 
            this._previewBox = new SEPictureBox();
            this._previewBox.BackColor = System.Drawing.Color.Black;
            this._previewBox.Location = new System.Drawing.Point(12, 70);
            this._previewBox.Size = new System.Drawing.Size(100, 75);
            this._previewBox.Visible = false;

            //
            // this
            //
            this.Add(this._previewBox);
            this.Add(this._successPicture);
            this.Add(this._testButton);
            this.Add(this._resultLabel);
            this.Add(this._exportProgressBar);            
            this.Add(this._exportProgressLabel);                    
            this.Size = new System.Drawing.Size(653, 290);        
        }
    }
}
