/*
 * Shows the finished HTML snippet for the chosen destination. Its buttons copy the snippet, open
 * the local export folder and preview the banner in a browser. For a local export, OnShow also
 * copies the wizard's FilesToUpload into OutDir/Name, fills placeholders in JavaScript files and
 * renames index.html to Name.html. It reads HtmlCodePath, HtmlIndex and FilesToUpload from the
 * parent BannerExportWizard, so RegenerateBannerAndHtml must have run before this page is shown.
 */
using System;
using System.Collections.Generic;
using SEForms.Forms;
using SEForms.Clipboard;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using GalleNia.Tools;
using GalleNia.SEControls;

namespace GalleNia.SelraFen.ExportWizard
{
    class FinalPage : SEWizardPage
    {
        private SELabel _codeLabel = new SELabel();
        private SETextArea _codeArea = new SETextArea();
        private SEButton _openButton = new SEButton();
        private SEButton _copyButton = new SEButton();
        private SEButton _previewButton = new SEButton();

        public FinalPage()
        {
            Title = Properties.Resources.BannerWizardFinal_Title;

            _codeLabel.Text = Properties.Resources.BannerWizardFinal_codeLabel;
            _openButton.Text = Properties.Resources.BannerWizardFinal_openButton;
            _copyButton.Text = Properties.Resources.BannerWizardFinal_copyButton;
            _previewButton.Text = Properties.Resources.BannerWizardFinal_previewButton;

            _codeLabel.AutoSize = true;

            _codeLabel.Location = new Point(40, 80);
            _codeArea.Location = new Point(40, 110);
            _codeArea.Size = new Size(520, 200);

            _codeArea.ReadOnly = true;
            _codeArea.Scrollable = true;            


            _previewButton.Size = new Size(180, 25);
            _openButton.Size = new Size(180, 25);
            _copyButton.Size = new Size(180, 25);

            // Three 180-pixel buttons share one row at x 10, 200 and 390.
            _previewButton.Location = new Point(390, 320);
            _copyButton.Location = new Point(200, 320);
            _openButton.Location = new Point(10, 320);

            Add(_codeLabel);
            Add(_codeArea);            
            Add(_previewButton);
            Add(_openButton);
            Add(_copyButton);


            _previewButton.Clicked += new EventHandler(_previewButton_Clicked);
            _openButton.Clicked += new EventHandler(_openButton_Clicked);
            _copyButton.Clicked += new EventHandler(_copyButton_Clicked);
        }

        void _copyButton_Clicked(object sender, EventArgs e)
        {
            // Copies the text shown in the area, which has doubled line breaks collapsed, rather
            // than HtmlCodePath as stored.
            SEClipboard.AddText(_codeArea.Text);
        }

       void _openButton_Clicked(object sender, EventArgs e)
       {
            // Opens the same OutDir/Name folder that OnShow exports into; the button is visible
            // only for a local export.
            string exportDir = PublicationSettings.OutDir; 
            string name = PublicationSettings.Name;
            SEApplication.OpenExplorer(exportDir + GeneralTool.Slash + name);
       }

       void _previewButton_Clicked(object sender, EventArgs e)
       {
            // decide what is the URL of index.html
            string url = (this._parent as BannerExportWizard).HtmlIndex;
            string bannerName = PublicationSettings.Name;

            int destMethod = PublicationSettings.Destination;
            // Previews for local and FTP destinations use Name.html, matching the rename in
            // OnShow. With name "spring", ".../spring/index.html" becomes
            // ".../spring/spring.html"; the hosting server keeps index.html. Every "index.html" in
            // the address is replaced.
            if (destMethod == 0 || destMethod == 2)
            {
                url = url.Replace("index.html", bannerName + ".html");
            }

            GeneralTool.OpenURL(url);
        }

       public override void OnShow(bool backward)
       {
           int destination = PublicationSettings.Destination;
           if (destination == 0)
           {
               _openButton.Visible = true;
               SubTitle = Properties.Resources.BannerWizardFinal_Subtitle0;


               // make local banner file
               string exportDir = PublicationSettings.OutDir;
               string name = PublicationSettings.Name;
               // Files other than .html, .js and .swf go into a subfolder named Name_data, such as
               // "spring_data".
               string dataFolder = name + "_data";
               string exportPath = exportDir + GeneralTool.Slash + name;               

               try
               {       
                   Directory.CreateDirectory(exportPath);
                   List<string> fileList = (this._parent as BannerExportWizard).FilesToUpload;

                   foreach (string path in fileList)
                   {
                       // prepare javascript - replace prefix, datapath and banner name
                       if (path.EndsWith(".js"))
                       {
                           // JavaScript files are rewritten in place in the temporary folder
                           // before copying. Each file gets its own GenerateUniquePrefix call, so
                           // the prefixes can differ between files. A later OnShow finds no
                           // placeholders left in a file already rewritten.
                           string streamContent = File.ReadAllText(path);
                           streamContent = streamContent.Replace("@@@DATAPATH@@@", dataFolder);
                           streamContent = streamContent.Replace("@@@BANNERNAME@@@", name);
                           streamContent = streamContent.Replace("@@@PREFIX@@@", (this._parent as BannerExportWizard).GenerateUniquePrefix());
                           File.WriteAllText(path, streamContent);
                       }

                       // make path for every file
                       string newPath = string.Empty;
                         
                       // With name "spring": "index.html" is copied to OutDir/spring/spring.html,
                       // "x.js" to OutDir/spring/x.js, and "a.png" to
                       // OutDir/spring/spring_data/a.png.
                       if (path.EndsWith(".html") || path.EndsWith(".js") || path.EndsWith(".swf"))
                       {
                           newPath = exportPath + GeneralTool.Slash + GeneralTool.GetFilename(path);
                           if (path.EndsWith(".html")) 
                               newPath = newPath.Replace("index.html", name + ".html");
                       }
                       else
                       {
                           // Directory.CreateDirectory does nothing when the folder already
                           // exists, so calling it once per file is harmless.
                           Directory.CreateDirectory(exportPath + GeneralTool.Slash + dataFolder);
                           newPath = exportPath + GeneralTool.Slash + dataFolder + GeneralTool.Slash + GeneralTool.GetFilename(path);
                       }

                       // make local copy
                       GeneralTool.CopyFileOverwrite(path, newPath);
                   }              
               }
               catch (UnauthorizedAccessException)
               {
                   // The first failing file ends the loop, and files already copied stay in place.
                   MainForm.Instance().DisplayError(Properties.Resources.SaveAccessDenied);
               }
               catch (Exception e)
               {
                   MainForm.Instance().DisplayError(Properties.Resources.BannerWizardFinal_error + ' ' + e.Message);
               }
           }
           if (destination == 1) 
           {
               _openButton.Visible = false;
               SubTitle = Properties.Resources.BannerWizardFinal_Subtitle1;
           }
           if (destination == 2) 
           {
               _openButton.Visible = false;
               SubTitle = Properties.Resources.BannerWizardFinal_Subtitle2;
           }

           // A single-pass replace: "\r\n\r\n" becomes "\r\n", and three line breaks in a row
           // become two.
           _codeArea.Text = (this._parent as BannerExportWizard).HtmlCodePath.Replace("\r\n\r\n", "\r\n");
       }
    }
}
