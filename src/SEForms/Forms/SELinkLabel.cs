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
    }
}
