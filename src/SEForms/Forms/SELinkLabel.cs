using System;
using System.Windows.Forms;

namespace SEForms.Forms
{
    /// <summary>
    /// A label whose text is a link: a click opens Url with the system's opener.
    /// </summary>
    public class SELinkLabel : SELabel
    {
        private string _url;

        public SELinkLabel() : base(new LinkLabel())
        {
            ((LinkLabel)_innerControl).LinkClicked += delegate
            {
                if (_url != null)
                    SEApplication.Open(_url);
            };
        }

        public string Url
        {
            set { _url = value; }
        }

        /// <summary>
        /// Mono's LinkLabel draws no text that is aligned to the right: a right-aligned link is
        /// sized to its text, which is set first, and placed at the right end of its place.
        /// </summary>
        public override Align Alignment
        {
            set
            {
                Label link = (Label)_innerControl;
                if (value == Align.RIGHT)
                {
                    int right = link.Right;
                    link.Width = link.PreferredWidth;
                    link.Left = right - link.Width;
                }
                else
                {
                    base.Alignment = value;
                }
            }
        }
    }
}
