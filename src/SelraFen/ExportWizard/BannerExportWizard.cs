/*
 * Runs a seven-page wizard that exports the current document as a banner and builds the HTML
 * snippet for embedding it. The pages read and write PublicationSettings. DestinationPage.OnHide
 * calls UpdatePages to switch the FTP and upload pages on or off for the chosen destination.
 * FtpPage.OnHide calls RegenerateBannerAndHtml when moving forward; that method fills HtmlCode,
 * HtmlCodePath, HtmlIndex and FilesToUpload. FinalPage then reads those values to copy files,
 * preview the banner and show the code, and it calls GenerateUniquePrefix for each JavaScript file
 * it rewrites.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using GalleNia;
using SEForms.Forms;
using GalleNia.Tools;
using GalleNia.SEControls;

namespace GalleNia.SelraFen.ExportWizard
{
    class BannerExportWizard : SEWizard
    {
        private DestinationPage _destination = new DestinationPage();
        private FormatPage _format = new FormatPage();
        private FtpPage _ftp = new FtpPage();
        private NamePage _name = new NamePage();
        private SizePage _size = new SizePage();
        private UploadPage _upload = new UploadPage();
        private FinalPage _final = new FinalPage();

        /// <summary>
        /// HtmlCode keeps the %URL% placeholder, and HtmlCodePath is the same text with the
        /// placeholder filled for the destination. HtmlIndex is the path or address of the index
        /// page. All three stay empty until RegenerateBannerAndHtml runs.
        /// </summary>
        private string _htmlCode = string.Empty;
        private string _htmlCodePath = string.Empty;
        private string _htmlIndex = string.Empty;

        /// <summary>
        /// Null until RegenerateBannerAndHtml stores the list returned by BannerExporter.ExportNew;
        /// FinalPage iterates it for a local export.
        /// </summary>
        private List<string> _filesToUpload;

        public BannerExportWizard(SEForms.Forms.SEForm parent) : base (parent)
        {
            _format.Logo = Properties.Resources.banner_export_wizard_format;
            _size.Logo = Properties.Resources.banner_export_wizard_size;
            _destination.Logo = Properties.Resources.banner_export_wizard_destination;
            _name.Logo = Properties.Resources.banner_export_wizard_name;
            _ftp.Logo = Properties.Resources.banner_export_wizard_ftp;
            _upload.Logo = Properties.Resources.banner_export_wizard_upload;
            _final.Logo = Properties.Resources.banner_export_wizard_final;

            // Pages appear in the order they are added: format, size, destination, name, FTP,
            // upload, final.
            AddPage(_format);
            AddPage(_size);
            AddPage(_destination);
            AddPage(_name);
            AddPage(_ftp);
            AddPage(_upload);
            AddPage(_final);

            Text = Properties.Resources.BannerWizard_title;
            Init();
        }

        /// <summary>
        /// Fixed base address for destination 1; RegenerateBannerAndHtml appends "trial/", the
        /// escaped e-mail hash and the banner name to it.
        /// </summary>
        public string SelraFenServerURL { get { return "http://www.hosting.example/customer_banners/"; } }

        public string HtmlIndex { get { return _htmlIndex; } set { _htmlIndex = value; } }

        public string HtmlCode { get { return _htmlCode; } set { _htmlCode = value; } }

        public string HtmlCodePath { get { return _htmlCodePath; } set { _htmlCodePath = value; } }

        public List<string> FilesToUpload { get { return _filesToUpload; } set { _filesToUpload = value; } }

        /// <summary>
        /// Destination is 0 for a local folder, 1 for the hosting server and 2 for the user's
        /// FTP server. Any other value leaves the pages as they were. DestinationPage.OnHide calls
        /// this.
        /// </summary>
        public void UpdatePages()
        {
            // destination page method
            int pubMethod = PublicationSettings.Destination;
            // Local export has no FTP or upload step, and the name page shows its directory
            // choice. BEServer keeps its previous value because the upload page is off.
            if (pubMethod == 0)
            {
                _ftp.Enabled = false;
                _upload.Enabled = false;
                _name.DisplayDir = true;                
            }
            // Hosting server: the upload runs, but no FTP settings are needed.
            if (pubMethod == 1)
            {
                _ftp.Enabled = false;
                _upload.Enabled = true;
                _upload.BEServer = true;
                _name.DisplayDir = false;
            }
            // User's own FTP server: both the FTP page and the upload page are enabled, and
            // BEServer is cleared.
            if (pubMethod == 2)
            {
                _ftp.Enabled = true;
                _upload.Enabled = true;
                _upload.BEServer = false;
                _name.DisplayDir = false;
            }            
        }

        /// <summary>
        /// Returns "p" followed by a number from 0 to 999, for example "p427". Each call builds a
        /// new Random, so values can repeat between calls.
        /// </summary>
        public string GenerateUniquePrefix()
        {
            string res = "p";
            Random rnd = new Random();
            res += rnd.Next(1000).ToString();

            return res;
        }

        /// <summary>
        /// Rebuilds the export from the current document and PublicationSettings. It writes the
        /// banner files into the temporary folder, builds the HTML snippet, fills in its %URL% for
        /// the destination and records the files produced. Only destinations 0, 1 and 2 set
        /// HtmlCodePath and HtmlIndex; any other value leaves their previous contents.
        /// </summary>
        public void RegenerateBannerAndHtml()
        {
            WaitCursor = true;

            // data
            bool flash  = PublicationSettings.Flash;
            bool html5  = PublicationSettings.Html5;
            int qualityPict = PublicationSettings.QualityPicture;
            int qualityText = PublicationSettings.QualityText;
            string name = PublicationSettings.Name;
            bool appendEffects = (MainForm.Instance().getCurrentDoc().ClickTarget == 5); // click target
                        
            // create the base path to the export file
            string path = GeneralTool.GetTmpPath() + MainForm.Instance().TmpPath + name + ".swf";
            // The base name given to CreateHTMLCode is GetFilename's result for path with every
            // ".swf" removed. The last argument to CreateHTMLCode is true when the background
            // colour's alpha is 0, that is, fully transparent.
            string filename = GeneralTool.GetFilename(path).Replace(".swf", string.Empty);

            // make html code file   
            HtmlCode = BannerExporter.CreateHTMLCode(filename, flash, html5, appendEffects,
                MainForm.Instance().getCurrentDoc().Width, MainForm.Instance().getCurrentDoc().Height, 
                MainForm.Instance().getCurrentDoc().BackgroundColor.A == 0);

            // determine destination & prepare html path
            int destination = PublicationSettings.Destination;
            
            // local directory
            if (destination == 0)
            {
                string outdir = PublicationSettings.OutDir;
                // A local export leaves %URL% empty, so the snippet refers to files relative to
                // the page. The index is OutDir/Name/index.html.
                HtmlCodePath = HtmlCode.Replace("%URL%", string.Empty);
                HtmlIndex = outdir + GeneralTool.Slash + name + GeneralTool.Slash + "index.html";
            }

            if (destination == 1)
            {
                string url = this.SelraFenServerURL;
                string email = PublicationSettings.Email;
                // The MD5 hash of the e-mail names the customer folder. Its "/", "+" and "="
                // characters become [SLASH], [PLUS] and [EQUAL], and the brackets are
                // percent-encoded below. For example, "a/b=" ends up as
                // "a%5BSLASH%5Db%5BEQUAL%5D".
                string emailHash = GalleNia.Utils.Hashing.Hash(email, GalleNia.Utils.Hashing.HashingTypes.MD5);
                emailHash = emailHash.Replace("/", "[SLASH]");
                emailHash = emailHash.Replace("+", "[PLUS]");
                emailHash = emailHash.Replace("=", "[EQUAL]");
                url += "trial/" + emailHash + "/";
                url += name + "/";
                url = url.Replace("//", "/");
                url = url.Replace("http:/", "http://");
                url = url.Replace("[", "%5B");
                url = url.Replace("]", "%5D");

                HtmlCodePath = HtmlCode.Replace("%URL%", url);
                HtmlIndex = url + "index.html";
            }
            if (destination == 2)
            {
                string host = PublicationSettings.FTPHost;
                string dir = PublicationSettings.FTPDir;
                string url = host + "/" + dir + "/";
                url = url.Replace("//", "/");
                url = url.Replace("ftp:/", "http://");
                url = url.Replace("ftp.", string.Empty);
                if (url.IndexOf("http://") == -1) url = "http://" + url;

                url = url.Replace("[", "%5B");
                url = url.Replace("]", "%5D");

                HtmlCodePath = HtmlCode.Replace("%URL%", url);
                HtmlIndex = url + "index.html";
            }
            

            // make files
            List<string> output = BannerExporter.ExportNew(path, MainForm.Instance().getCurrentDoc(), qualityText,
                qualityPict, flash, html5, HtmlCodePath, destination, 0, false);

            // complete
            WaitCursor = false;       
            // Set only after ExportNew returns; FinalPage.OnShow copies these files for a local
            // export.
            FilesToUpload = output;
        }
    }
}
