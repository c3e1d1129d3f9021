using System;
using System.Collections.Generic;
using System.Drawing;
using GalleNia.Properties;

namespace SEForms.Forms
{
    /// <summary>
    /// A dialog that leads through pages in the order they were added, skipping the disabled ones.
    /// The page's title, subtitle and logo are shown above it; Back, Next, Finish and Cancel below.
    /// </summary>
    public class SEWizard : SEForm
    {
        private const int WIDTH = 600;
        private const int HEADER_HEIGHT = 70;
        private const int PAGE_HEIGHT = 360;
        private const int BUTTONS_HEIGHT = 50;

        private readonly List<SEWizardPage> _pages = new List<SEWizardPage>();
        private int _current = -1;
        private bool _nextEnabled = true;

        private SEPanel _header = new SEPanel();
        private SELabel _title = new SELabel();
        private SELabel _subTitle = new SELabel();
        private SEPictureBox _logo = new SEPictureBox();
        private SEButton _backButton = new SEButton();
        private SEButton _nextButton = new SEButton();
        private SEButton _finishButton = new SEButton();
        private SEButton _cancelButton = new SEButton();

        public SEWizard(SEForm parent) : base(WIDTH, HEADER_HEIGHT + PAGE_HEIGHT + BUTTONS_HEIGHT, false, false, parent)
        {
            _header.BackColor = Color.White;
            _header.Location = new Point(0, 0);
            _header.Size = new Size(WIDTH, HEADER_HEIGHT);
            _title.Big = true;
            _title.Location = new Point(10, 10);
            _title.Size = new Size(WIDTH - 90, 25);
            _subTitle.Location = new Point(20, 38);
            _subTitle.Size = new Size(WIDTH - 100, 25);
            _logo.Location = new Point(WIDTH - 70, 5);
            _logo.Size = new Size(60, 60);
            _logo.Stretched = true;

            int y = HEADER_HEIGHT + PAGE_HEIGHT + 13;
            SEButton[] buttons = { _backButton, _nextButton, _finishButton, _cancelButton };
            string[] texts = { Resources.ExportButtonPrevious, Resources.ExportButtonNext,
                               Resources.ExportButtonFinish, Resources.ExportButtonCancel };
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].Text = texts[i];
                buttons[i].Size = new Size(108, 23);
                buttons[i].Location = new Point(WIDTH - 4 * 114 + i * 114, y);
                Controls.Add(buttons[i]);
            }
            _backButton.Clicked += delegate { Back(); };
            _nextButton.Clicked += delegate { Next(); };
            _finishButton.Clicked += delegate
            {
                DialogClosedWithOk = true;
                Close();
            };
            _cancelButton.Clicked += delegate { Close(); };

            _header.Add(_title);
            _header.Add(_subTitle);
            _header.Add(_logo);
            Controls.Add(_header);
        }

        /// <summary>
        /// Pages run in the order they are added.
        /// </summary>
        public void AddPage(SEWizardPage page)
        {
            page.Wizard = this;
            page.Visible = false;
            page.Location = new Point(0, HEADER_HEIGHT);
            page.Size = new Size(WIDTH, PAGE_HEIGHT);
            _pages.Add(page);
            Controls.Add(page);
        }

        /// <summary>
        /// Shows the first enabled page; called once all pages are added.
        /// </summary>
        public void Init()
        {
            ShowPage(FindPage(-1, 1), false);
        }

        internal void Next()
        {
            _pages[_current].OnHide(false, false);
            // Found after OnHide, which may enable or disable the pages that follow.
            int next = FindPage(_current, 1);
            if (next >= 0)
                ShowPage(next, false);
        }

        internal void Back()
        {
            _pages[_current].OnHide(true, false);
            int previous = FindPage(_current, -1);
            if (previous >= 0)
                ShowPage(previous, true);
        }

        /// <summary>
        /// Every way of closing (Finish, Cancel, the close box) hides the current page with exit.
        /// </summary>
        public override bool DisplayExitConfirmation()
        {
            if (_current >= 0)
                _pages[_current].OnHide(false, true);
            return true;
        }

        internal void EnableNext(SEWizardPage page, bool enable)
        {
            if (_current < 0 || _pages[_current] != page)
                return;
            _nextEnabled = enable;
            UpdateButtons();
        }

        internal void UpdateHeader(SEWizardPage page)
        {
            if (_current < 0 || _pages[_current] != page)
                return;
            _title.Text = page.Title;
            _subTitle.Text = page.SubTitle;
            _logo.Image = page.Logo;
        }

        /// <summary>
        /// The index of the next enabled page from index in the direction step, or -1.
        /// </summary>
        private int FindPage(int index, int step)
        {
            for (int i = index + step; i >= 0 && i < _pages.Count; i += step)
                if (_pages[i].Enabled)
                    return i;
            return -1;
        }

        private void ShowPage(int index, bool backward)
        {
            if (_current >= 0)
                _pages[_current].Visible = false;
            _current = index;
            SEWizardPage page = _pages[index];
            page.Visible = true;
            _nextEnabled = true;
            page.OnShow(backward);
            UpdateHeader(page);
            UpdateButtons();
        }

        /// <summary>
        /// Next leads on while an enabled page follows; on the last one Finish takes its place.
        /// </summary>
        private void UpdateButtons()
        {
            bool last = FindPage(_current, 1) < 0;
            _backButton.Enabled = FindPage(_current, -1) >= 0;
            _nextButton.Enabled = !last && _nextEnabled;
            _finishButton.Enabled = last && _nextEnabled;
        }
    }
}
