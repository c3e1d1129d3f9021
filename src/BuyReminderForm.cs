/*
 * A modal dialog opened through ShowForm that shows two fixed messages and offers two buttons. Buy
 * opens the purchase page through GeneralTool.OpenURL and then closes the dialog, while Close just
 * closes it.
 */
using System;
using System.Drawing;
using SEForms.Forms;

namespace GalleNia
{
    /// <summary>
    /// Shown when an opened banner had more slides than the demo keeps (5): says so and offers
    /// the buy page, the address of MainForm's Buy command.
    /// </summary>
    public class BuyReminderForm : SEForm
    {
        /// <summary>
        /// The utm query parameters mark the visit as coming from the in-application button.
        /// </summary>
        private const string BUY_URL = "http://www.adstudio.example/buy?utm_source=application&utm_medium=button&utm_campaign=be";

        private SELabel _label1;
        private SELabel _label2;
        private SEButton _buyButton;
        private SEButton _closeButton;

        public BuyReminderForm()
            : base(420, 150, false, false, MainForm.Instance())
        {
            InitializeComponent();

            Text = Properties.Resources.MessageTitle_Banner;
            _label1.Text = Properties.Resources.DemoVersionNoMoreThan3Slides_1;
            _label2.Text = Properties.Resources.DemoVersionNoMoreThan3Slides_2;
            _buyButton.Text = Properties.Resources.ToolbarBuyText;
            _closeButton.Text = Properties.Resources.CloseLabel;
        }

        /// <summary>
        /// Creates a new dialog on each call and shows it modally; nothing is returned to the
        /// caller.
        /// </summary>
        public static void ShowForm()
        {
            BuyReminderForm form = new BuyReminderForm();
            form.ShowModal();
        }

        private void _buyButton_Click(object sender, EventArgs e)
        {
            GeneralTool.OpenURL(BUY_URL);
            // The dialog closes right after the page is asked to open.
            Close();
        }

        private void _closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            _label1 = new SELabel();
            _label2 = new SELabel();
            _buyButton = new SEButton();
            _closeButton = new SEButton();

            _label1.AutoSize = false;
            _label1.Location = new Point(12, 12);
            _label1.Size = new Size(396, 40);
            _label2.AutoSize = false;
            _label2.Location = new Point(12, 56);
            _label2.Size = new Size(396, 40);

            _buyButton.Location = new Point(252, 115);
            _buyButton.Size = new Size(75, 23);
            _buyButton.Clicked += _buyButton_Click;

            _closeButton.Location = new Point(333, 115);
            _closeButton.Size = new Size(75, 23);
            _closeButton.Clicked += _closeButton_Click;

            Controls.Add(_label1);
            Controls.Add(_label2);
            Controls.Add(_buyButton);
            Controls.Add(_closeButton);
        }
    }
}
