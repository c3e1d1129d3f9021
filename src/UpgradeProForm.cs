/*
 * Fills a fixed layout with texts from the resources; the upgrade button opens the buy page and
 * closes the form, and the close button only closes it.
 */
using System;
using System.Drawing;
using SEForms.Forms;

namespace GalleNia
{
    /// <summary>
    /// Tells what the Pro edition adds and opens the buy page (the address of MainForm's Buy
    /// command). It registers nothing: the edition stays what SESerial says.
    /// </summary>
    public class UpgradeProForm : SEForm
    {
        private const string BUY_URL = "http://www.adstudio.example/buy?utm_source=application&utm_medium=button&utm_campaign=be";

        private SELabel _textLabel;
        private SEButton _upgradeButton;
        private SEButton _closeButton;

        public UpgradeProForm(MainForm parent)
            : base(460, 200, false, false, parent)
        {
            InitializeComponent();

            // The controls are created only in InitializeComponent, so their texts must be set
            // after that call, or these fields would still be null.
            Text = Properties.Resources.UpgradeProTitle;
            _textLabel.Text = Properties.Resources.UpgradeProText;
            _upgradeButton.Text = Properties.Resources.UpgradeProButton;
            _closeButton.Text = Properties.Resources.CloseLabel;
        }

        private void _upgradeButton_Click(object sender, EventArgs e)
        {
            GeneralTool.OpenURL(BUY_URL);
            Close();
        }

        private void _closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The close button ends at x 448 (373 + 75), the same right edge as the label (12 + 436).
        /// </summary>
        private void InitializeComponent()
        {
            _textLabel = new SELabel();
            _upgradeButton = new SEButton();
            _closeButton = new SEButton();

            _textLabel.AutoSize = false;
            _textLabel.Location = new Point(12, 12);
            _textLabel.Size = new Size(436, 128);

            _upgradeButton.Location = new Point(212, 165);
            _upgradeButton.Size = new Size(155, 23);
            _upgradeButton.Clicked += _upgradeButton_Click;

            _closeButton.Location = new Point(373, 165);
            _closeButton.Size = new Size(75, 23);
            _closeButton.Clicked += _closeButton_Click;

            Controls.Add(_textLabel);
            Controls.Add(_upgradeButton);
            Controls.Add(_closeButton);
        }
    }
}
