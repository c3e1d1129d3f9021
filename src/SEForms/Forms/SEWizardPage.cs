using System.Drawing;

namespace SEForms.Forms
{
    /// <summary>
    /// One page of an SEWizard: a panel with a title, a subtitle and a logo shown above it. A page
    /// whose Enabled is false is skipped.
    /// </summary>
    public class SEWizardPage : SEPanel
    {
        /// <summary>
        /// The wizard the page was added to.
        /// </summary>
        protected SEWizard _parent;

        private string _title = string.Empty;
        private string _subTitle = string.Empty;
        private Image _logo;

        internal SEWizard Wizard
        {
            set { _parent = value; }
        }

        public string Title
        {
            get { return _title; }
            set { _title = value; UpdateHeader(); }
        }

        public string SubTitle
        {
            get { return _subTitle; }
            set { _subTitle = value; UpdateHeader(); }
        }

        public Image Logo
        {
            get { return _logo; }
            set { _logo = value; UpdateHeader(); }
        }

        /// <summary>
        /// Called when the page comes up; backward is true when coming back from a later page.
        /// </summary>
        public virtual void OnShow(bool backward)
        {
        }

        /// <summary>
        /// Called when the page goes away: backward for Back, exit when the wizard closes
        /// (Finish or Cancel).
        /// </summary>
        public virtual void OnHide(bool backward, bool exit)
        {
        }

        /// <summary>
        /// Allows or forbids going on (Next, or Finish on the last page) while this page is shown.
        /// </summary>
        public void EnableNext(bool enable)
        {
            if (_parent != null)
                _parent.EnableNext(this, enable);
        }

        private void UpdateHeader()
        {
            if (_parent != null)
                _parent.UpdateHeader(this);
        }
    }
}
