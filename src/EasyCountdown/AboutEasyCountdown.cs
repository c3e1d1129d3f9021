/*
 * Shows a fixed-size about box owned by the main form, with the product image, name, slogan,
 * version line and a web link; the only action is the OK button, which closes it.
 */
using System;
using System.Windows.Forms;
using SEForms.Forms;

namespace GalleNia.EasyCountdown
{
  class AboutEasyCountdown : SEForm
  {
    private SEButton      _okButton;
    private SEPictureBox  _pictureBox;
    private SELabel       _label1;
    private SELinkLabel   _linkLabel;
    private SELabel       _label2;
    private SELabel       _label3;

    public AboutEasyCountdown(MainForm parent) : base(435, 302, false, false, (SEForm) MainForm.Instance())
    {
      InitializeComponent();
      Text = "Easy Countdowns";
      _label3.Text = "Version @VERSION@";
    }

    private void _okButton_Click(object sender, EventArgs e)
    {
      Close();
    }

    private void InitializeComponent()
    {
      this._okButton = new SEForms.Forms.SEButton();
      this._pictureBox = new SEForms.Forms.SEPictureBox();
      this._label1 = new SEForms.Forms.SELabel();
      this._linkLabel = new SEForms.Forms.SELinkLabel();
      this._label2 = new SEForms.Forms.SELabel();
      this._label3 = new SEForms.Forms.SELabel();
      this._okButton.Location = new System.Drawing.Point(347, 265);
      this._okButton.Size = new System.Drawing.Size(75, 23);
      this._okButton.Text = "&OK";
      this._okButton.Clicked += new System.EventHandler(this._okButton_Click);
      this._pictureBox.Image = Properties.Resources.ecd_vertical;
      this._pictureBox.Location = new System.Drawing.Point(0, 0);
      this._pictureBox.Size = new System.Drawing.Size(102, 300);
      this._label1.AutoSize = false;
      this._label1.Big = true;
      this._label1.Location = new System.Drawing.Point(160, 12);
      this._label1.Size = new System.Drawing.Size(263, 44);
      this._label1.Alignment = SEForms.Forms.SELabel.Align.RIGHT;
      this._label1.Text = "Easy Countdowns";
      this._linkLabel.AutoSize = false;
      this._linkLabel.Location = new System.Drawing.Point(160, 127);
      this._linkLabel.Size = new System.Drawing.Size(263, 16);
      this._linkLabel.Text = "www.product-site.example";
      this._linkLabel.Url = "http://www.product-site.example";
      this._linkLabel.Alignment = SEForms.Forms.SELinkLabel.Align.RIGHT;
      this._label2.AutoSize = false;
      this._label2.Location = new System.Drawing.Point(90, 56);
      this._label2.Size = new System.Drawing.Size(333, 16);
      this._label2.Text = Properties.Resources.Countdown_slogan;
      this._label2.Alignment = SEForms.Forms.SELabel.Align.RIGHT;
      this._label3.AutoSize = false;
      this._label3.Location = new System.Drawing.Point(160, 95);
      this._label3.Size = new System.Drawing.Size(263, 16);
      this._label3.Text = "Version @VERSION@";
      this._label3.Alignment = SEForms.Forms.SELabel.Align.RIGHT;
      this.Controls.Add(this._label3);
      this.Controls.Add(this._label2);
      this.Controls.Add(this._linkLabel);
      this.Controls.Add(this._label1);
      this.Controls.Add(this._pictureBox);
      this.Controls.Add(this._okButton);
    }
  }
}
