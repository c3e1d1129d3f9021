/*
 * Modal registration dialog that collects either a license serial or a subscription email plus
 * password. The constructor builds the controls, applies localized text and disables the register
 * button. A text-change handler then enables the button only when the entry matches the chosen
 * type. _currentStep and _type drive UpdateUI, which hides the entry fields at step 1 and the
 * license/subscription buttons at step 2. On register the entries are copied into fields before
 * closing, so callers read them through the getters and IsSerial after the dialog closes with
 * DialogClosedWithOk set.
 */
using System;
using System.Drawing;
using SEForms.Forms;
using GalleNia.Properties;

namespace GalleNia
{
    public class SerialForm : SEForm
    {
        private bool _subscriptionActive;

        /// <summary>
        /// Step 1 is the license-or-subscription choice and step 2 the entry fields; UpdateUI reads
        /// it to decide visibility.
        /// </summary>
        private int _currentStep = 1;
        private int _type = 1; // 1 = license, 2 = subscription

        private string _serial;
        private string _email;
        private string _password;

        private SEPictureBox _pictureLogo;
        private SELabel _labelTitle;
        private SELabel _labelSubtitle;

        private SELabel _labelEnter;

        private SELabel _serialLabel;
        private SETextBox _serialTextBox;
        private SELinkLabel _linkLabel;

        private SEButton _quitButton;
        private SEButton _registerButton;

        private SEButton _subscriptionButton;
        private SEButton _licenseButton;

        private SELabel _passwordLabel;
        private SETextBox _passwordTextBox;

        public SerialForm()
            : base(509, 432, false, false, MainForm.Instance())
        {
            // show serial directly because only banner
            if (!_subscriptionActive)
            {
                // Must be set before InitializeComponent, whose closing UpdateUI call reads the
                // step to lay out the entry fields.
                _currentStep = 2;
            }

            InitializeComponent();
            // Runs after InitializeComponent because it writes to controls created there; it also
            // replaces the logo image set there.
            setText();
            // Starts disabled because the text box is empty; OnTextChanged re-enables it once the
            // entry is valid.
            _registerButton.Enabled = false;
        }

        private void setText()
        {
            Text = Resources.SerialNumberDialog_Title;

            _quitButton.Text = Resources.SerialNumberDialog_QuitButton;
            _registerButton.Text = Resources.SerialNumberDialog_RegisterButton;
            _labelTitle.Text = Resources.SerialNumberDialog_TitleLabel_Banner;
            _labelSubtitle.Text = Resources.SerialNumberDialog_SubTitleLabel_Banner;
            _labelEnter.Text = Resources.SerialNumberDialog_EnterLabel_Banner;
            _linkLabel.Text = Resources.SerialNumberDialog_LinkLabel_Banner;
            _pictureLogo.Image = Properties.Resources.logo_be;

            if (_type == 2)
            {
                _serialLabel.Text = Resources.SubscriptionEmail;
            }
            else
            {
                _serialLabel.Text = Resources.SerialNumberDialog_SerialLabel;
            }

            _licenseButton.Text = Resources.ButtonLicense;
            _subscriptionButton.Text = Resources.ButtonSubscription;
            _passwordLabel.Text = Resources.BannerWizardFtp_Pass;
        }

        public string getSerial()
        {
            return _serial;
        }

        public string getEmail()
        {
            return _email;
        }

        public string getPassword()
        {
            return _password;
        }

        public bool IsSerial
        {
            get
            {
                // Type 1 is license entry, so the text box holds a serial rather than an email.
                return _type == 1;
            }
        }

        private void OnTextChanged(Object sender, EventArgs e)
        {
            if (_type == 1)
            {
                // A license serial must be exactly 27 characters; 26 or 28 keep registration
                // disabled, and the characters themselves are not checked.
                if (_serialTextBox.Text.Length == 27)
                {
                    _registerButton.Enabled = true;
                }
                else
                {
                    _registerButton.Enabled = false;
                }
            }
            else
            {
                if (_serialTextBox.Text.Length > 0)
                {
                    _registerButton.Enabled = false;
                    if (_serialTextBox.Text.Contains("@") && _serialTextBox.Text.Contains("."))
                    {
                        _registerButton.Enabled = true;
                    }
                }
                else
                {
                    _registerButton.Enabled = false;
                }
            }
        }

        private void UpdateUI()
        {
            if (_currentStep == 1)
            {
                _registerButton.Visible = false;
                _linkLabel.Visible = false;
                _labelEnter.Visible = false;
                _serialLabel.Visible = false;
                _serialTextBox.Visible = false;

                _passwordLabel.Visible = false;
                _passwordTextBox.Visible = false;
            }
            else
            {
                _registerButton.Visible = true;
                _linkLabel.Visible = true;
                _labelEnter.Visible = true;
                _serialLabel.Visible = true;
                _serialTextBox.Visible = true;

                // The entry step hides the choice buttons and the password row; the subscription
                // branch below shows the password row again.
                _licenseButton.Visible = false;
                _passwordLabel.Visible = false;
                _passwordTextBox.Visible = false;
                _subscriptionButton.Visible = false;

                if (_type == 2)
                {
                    // Subscription mode swaps the label and description text, hides the link and
                    // shows the password row.
                    _serialLabel.Text = Resources.SubscriptionEmail;
                    _linkLabel.Visible = false;
                    _labelEnter.Text = Resources.SubscriptionDescription;

                    _passwordTextBox.Visible = true;
                    _passwordLabel.Visible = true;
                }
                else
                {
                    _serialLabel.Text = Resources.SerialNumberDialog_SerialLabel;
                }
            }
        }

        /// <summary>
        /// Creates and positions every control, wires the button handlers, then calls UpdateUI so
        /// visibility matches the step set before this call. Register copies the text boxes into
        /// _serial, _email and _password before Close. Quit closes with DialogClosedWithOk false
        /// and exits the application. The license and subscription buttons set _type and move to
        /// step 2.
        /// </summary>
        private void InitializeComponent()
        {
            _pictureLogo = new SEPictureBox();
            _labelTitle = new SELabel();
            _labelSubtitle = new SELabel();
            _labelEnter = new SELabel();
            _serialLabel = new SELabel();
            _serialTextBox = new SETextBox();
            _linkLabel = new SELinkLabel();
            _quitButton = new SEButton();
            _registerButton = new SEButton();
            _subscriptionButton = new SEButton();
            _licenseButton = new SEButton();
            _passwordTextBox = new SETextBox();
            _passwordLabel = new SELabel();

            _pictureLogo.Image = Properties.Resources.logo_se;
            _pictureLogo.Location = new System.Drawing.Point(-2, -2);
            _pictureLogo.Size = new System.Drawing.Size(512, 191);

            _labelTitle.Big = true;
            _labelTitle.Location = new System.Drawing.Point(12, 202);
            _labelTitle.Size = new System.Drawing.Size(257, 24);

            _labelSubtitle.AutoSize = false;
            _labelSubtitle.Location = new System.Drawing.Point(31, 226);
            _labelSubtitle.Size = new System.Drawing.Size(468, 40);

            _labelEnter.AutoSize = false;
            _labelEnter.Location = new System.Drawing.Point(31, 274);
            _labelEnter.Size = new System.Drawing.Size(468, 40);

            _serialLabel.Location = new System.Drawing.Point(31, 319);
            _serialLabel.Size = new System.Drawing.Size(76, 13);

            _serialTextBox.Location = new System.Drawing.Point(136, 316);
            _serialTextBox.Size = new System.Drawing.Size(337, 20);
            _serialTextBox.Changed += new EventHandler(OnTextChanged);

            _passwordLabel.AutoSize = true;
            _passwordLabel.Location = new System.Drawing.Point(31, 350);
            _passwordTextBox.Size = new System.Drawing.Size(337, 20);
            _passwordTextBox.Location = new System.Drawing.Point(136, 350);

            _linkLabel.Location = new System.Drawing.Point(10, 350);
            _linkLabel.Size = new System.Drawing.Size(382, 13);
            _linkLabel.Url = "http://www.shop-vendor.example/buy";

            _quitButton.AutoSize = false;
            _quitButton.Location = new System.Drawing.Point(320, 397);
            _quitButton.Size = new System.Drawing.Size(150, 23);
            _quitButton.Clicked += delegate(object a , EventArgs b)
            {
                DialogClosedWithOk = false;
                Close();
                SEApplication.Exit();
                return;
            };



            _registerButton.AutoSize = false;
            _registerButton.Location = new System.Drawing.Point(160, 397);
            _registerButton.Size = new System.Drawing.Size(150, 23);
            _registerButton.Clicked += delegate(object a , EventArgs b)
            {
                DialogClosedWithOk = true;
                _serial = _serialTextBox.Text;
                _email = _serialTextBox.Text;
                _password = _passwordTextBox.Text;
                Close();
                return;
            };



            _licenseButton.Size = new System.Drawing.Size(400, 50);
            _subscriptionButton.Size = new System.Drawing.Size(400, 50);

            _licenseButton.Location = new System.Drawing.Point(70, 250);
            _subscriptionButton.Location = new System.Drawing.Point(70, 320);

            _licenseButton.Clicked += delegate(object a , EventArgs b)
            {
                _type = 1;
                _currentStep = 2;
                UpdateUI();
                return;
            };

            _subscriptionButton.Clicked += delegate(object a , EventArgs b)
            {
                _type = 2;
                _currentStep = 2;
                UpdateUI();
                return;
            };

            Controls.Add(_licenseButton);
            Controls.Add(_subscriptionButton);
            Controls.Add(_serialTextBox);

            Controls.Add(_passwordLabel);
            Controls.Add(_passwordTextBox);

            Controls.Add(_linkLabel);
            Controls.Add(_registerButton);
            Controls.Add(_quitButton);
            Controls.Add(_serialLabel);
            Controls.Add(_labelEnter);
            Controls.Add(_labelSubtitle);
            Controls.Add(_labelTitle);
            Controls.Add(_pictureLogo);

            UpdateUI();
        }
    }
}
