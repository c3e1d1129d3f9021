using System;
using System.Collections.Generic;
using System.IO;
using SEForms.Forms;
using System.Drawing;
using GalleNia.Tools;

namespace GalleNia.SelraFen.ExportWizard
{
    /// <summary>
    /// Uploads the exported files one after the other, either to the user's FTP server (from the
    /// FTP page's settings) or to the hosting server, whose address is the BEWE_HostingServer
    /// setting. The layout is that of a local export: &lt;name&gt;.html (index.html on the
    /// hosting server), &lt;name&gt;.js, &lt;name&gt;.swf and the rest in &lt;name&gt;_data.
    /// </summary>
    class UploadPage : SEWizardPage
    {
        private SELabel _progressLabel = new SELabel();
        private SEProgressBar _progressBar = new SEProgressBar();
        private SELabel _statusLabel = new SELabel();
        private SETimer _timer = new SETimer();

        private bool _beServer;
        private FTPHelper _ftp;
        private List<string> _files = new List<string>();
        private List<string> _destNames = new List<string>();
        private int _current;

        public UploadPage()
        {
            Title = "Upload";
            SubTitle = "Upload";
            _progressLabel.Text = Properties.Resources.ExportProgress;
            _statusLabel.Text = string.Empty;

            _progressLabel.AutoSize = true;
            _statusLabel.AutoSize = true;

            _progressLabel.Location = new Point(40, 100);
            _progressBar.Location = new Point(40, 130);
            _progressBar.Size = new Size(500, 20);
            _statusLabel.Location = new Point(40, 170);

            _timer.Interval = 100;
            _timer.Tick += new EventHandler(_timer_Tick);

            Add(_progressLabel);
            Add(_progressBar);
            Add(_statusLabel);
        }

        /// <summary>
        /// True for the hosting server, false for the user's FTP server.
        /// </summary>
        public bool BEServer
        {
            set { _beServer = value; }
        }

        /// <summary>
        /// The upload runs each time the page is shown. Next stays disabled until every file is
        /// sent; after an error it stays disabled, so Back leads to the settings to change.
        /// </summary>
        public override void OnShow(bool backward)
        {
            BannerExportWizard wizard = _parent as BannerExportWizard;
            string name = PublicationSettings.Name;

            _progressBar.Value = 0;
            _statusLabel.Text = string.Empty;
            EnableNext(false);

            // Null when the export failed; that error has already been shown.
            if (wizard.FilesToUpload == null)
            {
                return;
            }

            _ftp = new FTPHelper();
            if (_beServer)
            {
                // The hash is built as BannerExportWizard builds it for the banner's URL.
                string emailHash = GalleNia.Utils.Hashing.Hash(PublicationSettings.Email, GalleNia.Utils.Hashing.HashingTypes.MD5);
                emailHash = emailHash.Replace("/", "[SLASH]").Replace("+", "[PLUS]").Replace("=", "[EQUAL]");

                _ftp.Hostname = Registry.GetString("BEWE_HostingServer", "127.0.0.1");
                _ftp.Anonymous = true;
                _ftp.DirectoryFTP = string.Empty;
                _ftp.Directory = "trial/" + emailHash + "/" + name;
            }
            else
            {
                _ftp.Hostname = PublicationSettings.FTPHost;
                _ftp.Anonymous = PublicationSettings.FTPAnon;
                _ftp.Username = PublicationSettings.FTPUser;
                _ftp.Password = PublicationSettings.FTPPass;
                _ftp.DirectoryFTP = PublicationSettings.FTPDefaultHost;
                _ftp.Directory = PublicationSettings.FTPDir;
            }

            // The script reads its data from the folder uploaded beside it, by full URL, so the
            // embed code works from any page.
            string dataFolder = name + "_data";
            string dataPath = wizard.HtmlIndex.Replace("index.html", string.Empty) + dataFolder;

            _files.Clear();
            _destNames.Clear();
            foreach (string path in wizard.FilesToUpload)
            {
                string dest = GeneralTool.GetFilename(path);
                if (path.EndsWith(".js"))
                {
                    // Same placeholders as FinalPage replaces for a local export.
                    string streamContent = File.ReadAllText(path);
                    streamContent = streamContent.Replace("@@@DATAPATH@@@", dataPath);
                    streamContent = streamContent.Replace("@@@BANNERNAME@@@", name);
                    streamContent = streamContent.Replace("@@@PREFIX@@@", wizard.GenerateUniquePrefix());
                    File.WriteAllText(path, streamContent);
                }
                else if (path.EndsWith(".html"))
                {
                    if (!_beServer)
                    {
                        dest = dest.Replace("index.html", name + ".html");
                    }
                }
                else if (!path.EndsWith(".swf"))
                {
                    dest = dataFolder + "/" + dest;
                }
                _files.Add(path);
                _destNames.Add(dest);
            }

            _current = 0;
            StartNext();
        }

        public override void OnHide(bool backward, bool exit)
        {
            _timer.Enabled = false;
        }

        private void StartNext()
        {
            if (_current == _files.Count)
            {
                _timer.Enabled = false;
                _progressBar.Value = 100;
                _statusLabel.TextColor = Color.Green;
                _statusLabel.Text = "Upload complete";
                EnableNext(true);
                return;
            }

            _ftp.StartUpload(_files[_current], _destNames[_current], true);
            _timer.Enabled = true;
        }

        void _timer_Tick(object sender, EventArgs e)
        {
            _progressBar.Value = (_current * 100 + _ftp.GetUploadProgress()) / _files.Count;

            if (_ftp.IsUploadFinished())
            {
                if (_ftp.LastError != string.Empty)
                {
                    _timer.Enabled = false;
                    _statusLabel.TextColor = Color.Red;
                    _statusLabel.Text = Properties.Resources.BannerWizardFtp_TestError + _ftp.LastError;
                    return;
                }
                _current++;
                StartNext();
            }
        }
    }
}
