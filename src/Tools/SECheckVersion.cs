using System;
using System.Drawing;
using System.IO;
using System.Net;
using SEForms.Forms;
using GalleNia.Tools;

namespace GalleNia
{
    /// <summary>
    /// Asks the address in the "VersionCheckURL" setting for the latest version, a text such as
    /// "1.4.4". Without an answer within 3 seconds the running version counts as the latest.
    /// </summary>
    public static class SECheckVersion
    {
        private const string DEFAULT_URL = "http://127.0.0.1/selrafen/version.txt";

        private static string _latest;

        /// <summary>
        /// False only when the server names a version above MainForm.VERSION.
        /// </summary>
        public static bool IsLatestVersion()
        {
            _latest = null;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Registry.GetString("VersionCheckURL", DEFAULT_URL));
                request.Timeout = 3000;
                request.ReadWriteTimeout = 3000;
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    _latest = reader.ReadToEnd().Trim();
                }
                return new Version(_latest) <= new Version(MainForm.VERSION);
            }
            catch (Exception ex)
            {
                Log.WriteInFile("Version check: " + ex.Message);
                _latest = null;
                return true;
            }
        }

        /// <summary>
        /// True when the user asked not to hear again about the version last found.
        /// </summary>
        public static bool IsDoNotDisplayAnymoreChecked()
        {
            return _latest != null && Registry.GetString("VersionCheckDoNotDisplay", string.Empty) == _latest;
        }

        /// <summary>
        /// Tells the user about the version last found, with a box to stop hearing about it.
        /// </summary>
        public static void DisplayMessage()
        {
            SEForm dlg = new SEForm(400, 120, false, false, MainForm.Instance());
            dlg.Text = "SelraFen";

            SELabel label = new SELabel();
            label.Text = "SelraFen " + _latest + " is available (this is " + MainForm.VERSION + ").";
            label.Location = new Point(12, 12);
            label.Size = new Size(376, 20);
            dlg.Controls.Add(label);

            SECheckBox check = new SECheckBox();
            check.Text = "Do not display this message anymore";
            check.Location = new Point(12, 44);
            check.Size = new Size(376, 20);
            dlg.Controls.Add(check);

            SEButton ok = new SEButton();
            ok.Text = Properties.Resources.okLabel;
            ok.Location = new Point(288, 80);
            ok.Size = new Size(100, 28);
            ok.Clicked += delegate { dlg.Close(); };
            dlg.Controls.Add(ok);

            dlg.ShowModal();
            if (check.Checked)
                Registry.SetString("VersionCheckDoNotDisplay", _latest);
        }
    }
}
