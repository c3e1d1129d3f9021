using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Collections.Generic;
using System.Drawing;
using GalleNia.DataHandling;
using GalleNia.DataHandling.Objects;
using GalleNia.Tools;
using SEForms.Forms;
#if __MonoMac__
using MonoMac.AppKit;
using MonoMac.Foundation;
using SEForms;
#endif

namespace GalleNia.SelraFen
{
    class BannerExporter
    {
        public static int ComputeSize(int pq, int tq)
        {
            return BannerExporter.ComputeSize(pq, tq, 0, false);
        }

        public static int ComputeSize(int pq, int tq, int startSlideIndex)
        {
            return BannerExporter.ComputeSize(pq, tq, startSlideIndex, false);
        }

        public static string GenerateTmpHtmlFile(int startSlideIndex, Color bgColor)
        {
            string tmp_path = GeneralTool.GetTmpPath() + MainForm.Instance().TmpPath+"preview/";
            if (!Directory.Exists(tmp_path))
            {
                Directory.CreateDirectory(tmp_path);
            }


            string clr_string = "#" + bgColor.R.ToString("X2") + bgColor.G.ToString("X2") + bgColor.B.ToString("X2");

            string screen_code_html = CreateHTMLCode("tmp_banner", false, true, false, MainForm.Instance().getCurrentDoc().Width, MainForm.Instance().getCurrentDoc().Height, true);

            screen_code_html = screen_code_html.Replace("%URL%", string.Empty);

            screen_code_html = "<!DOCTYPE html><html><head><meta http-equiv=\"X-UA-Compatible\" content=\"IE=9\" ></head><body bgcolor=\"" + clr_string + "\"><div align=center>" + screen_code_html + "</div></body></html>";

            string filename = tmp_path+"index_preview.html";
            File.WriteAllText(filename,screen_code_html);

            string flash_file = GeneralTool.GetTmpPath() + MainForm.Instance().TmpPath + "tmp_banner.swf";

            List<string> lFiles = ExportNew(flash_file,MainForm.Instance().getCurrentDoc(),10,10,false,true,screen_code_html,0, startSlideIndex,false);
            // Null when the export failed; that error has already been shown.
            if (lFiles == null)
            {
                return string.Empty;
            }

            foreach (string fn in lFiles) {
                string target_fn = tmp_path+GeneralTool.GetFilename(fn);
                if (!fn.EndsWith(".js")) {
                    File.Copy(fn,target_fn,true);
                } else {
                    string data = File.ReadAllText(fn);
                    data = data.Replace("@@@DATAPATH@@@",string.Empty);
                    data = data.Replace("@@@BANNERNAME@@@","tmp_banner");
                    data = data.Replace("@@@PREFIX@@@","test");
                    File.WriteAllText(target_fn,data);
                }
            }

            return filename;

        }

        public static int ComputeSize(int pq, int tq, int startSlideIndex, bool gif)
        {
            string o = GeneralTool.GetTmpPath() + MainForm.Instance().TmpPath + "tmp_banner.swf";
            if (ExportNew(o, MainForm.Instance().getCurrentDoc(), tq, pq, true, false, string.Empty, 0, startSlideIndex, gif) == null)
                return 0;
            FileInfo fi = new FileInfo(o);
            return (int)fi.Length;
        }

        public static int ExportGIF(float fps)
        {
            SEFile doc = new SEFile(MainForm.Instance().getCurrentDoc());
            doc.FPS = fps;
            string o = GeneralTool.GetTmpPath() + MainForm.Instance().TmpPath + "tmp_banner.swf";
            if (ExportNew(o, doc, 10, 10, true, false, string.Empty, 0, 0, true) == null)
                return 0;
            FileInfo fi = new FileInfo(o);
            return (int)fi.Length;
        }

        static Comparison<SEObject> _compareDelegateZOrder = new Comparison<SEObject>(orderSlideIdZOrder);

        static int orderSlideIdZOrder(SEObject x, SEObject y)
        {
            if (x.SlideID > y.SlideID) return 1;
            if (x.SlideID < y.SlideID) return -1;

            if (x.ZOrder > y.ZOrder) return 1;
            if (x.ZOrder < y.ZOrder) return -1;
            return 0;
        }
        public static List<string> ExportNew(string filename, SEFile doc, int tq, int pq, bool flash, bool html, string code, int destination, int startSlideIndex, bool gif)
        {
            try
            {
                Log.WriteInFile("Export Banner [NEW] : " + filename);
                string empty_media_path = GeneralTool.GetTmpPath();

                SEFile f = new SEFile(doc);
                if (startSlideIndex > 0)
                {
                    f.Slides.RemoveRange(0, startSlideIndex);
                }

                Log.WriteInFile("sort slides");
                f.Objects.Sort(_compareDelegateZOrder);

                Log.WriteInFile("remove listener");
                for (int i = 0; i < f.Objects.Count; i++)
                {
                    f.Objects[i].SetListener(null);
                }

                if (!gif && !f.Loop)
                {
                    int n = f.Slides.Count;
                    if (n > 0)
                    {
                        f.Slides[n - 1].Duration = 86400000; // 24 * 3600 * 1000
                    }
                }

                f.Filename = filename;
                

                // Check if imagelists are empty
                Log.WriteInFile("Start checking for empty images ");
                Log.Write("Start checking for empty images ");
                List<GalleNia.DataHandling.SEObject> removeObjects = new List<GalleNia.DataHandling.SEObject>();
                foreach (SEObject o in f.Objects)
                {
                     List<string> mediaList = o.GetPlayerMediaList();
                     bool test = true;
                     foreach (string media in mediaList)
                     {
                        if (media != string.Empty && media != empty_media_path) {
                            test = false;
                        }
                     }

                     if (test)
                     {
                         removeObjects.Add(o);
                     }
                    SEApplication.DoEvents();
                }

                foreach (SEObject o in removeObjects)
                {
                    f.Objects.Remove(o);
                }


                // Compute Checksums
                Log.WriteInFile("Start Computing Checksums ");
                Log.Write("Start Computing Checksums ");
                _media.Clear();

                // Objects
                foreach (SEBase media in f.Objects)
                {
                    List<string> path_list = media.GetPlayerMediaPathList();
                    List<string> name_list = media.GetPlayerMediaList();
                    int i = 0;
                    foreach (string name in name_list)
                    {
                        if (name != string.Empty && name != empty_media_path)
                        {
                            if (!_media.ContainsKey(name)) {
                                TChecksum t = new TChecksum();
                                t._newName = string.Empty;
                                t._checksum = GetMD5HashFromFile(path_list[i]);

                                _media.Add(name,t);

                                Log.Write("Object Checksum added " + name + " ck:" + t._checksum);
                            }
                        }
                        i++;
                    }
                    SEApplication.DoEvents();
                }

                // Backgrounds
                foreach (SEBase media in f.Backgrounds)
                {
                    List<string> path_list = media.GetPlayerMediaPathList();
                    List<string> name_list = media.GetPlayerMediaList();
                    int i = 0;
                    foreach (string name in name_list)
                    {
                        if (name != string.Empty && name != empty_media_path)
                        {
                            if (!_media.ContainsKey(name)) {
                                TChecksum t = new TChecksum();
                                t._newName = string.Empty;
                                t._checksum = GetMD5HashFromFile(path_list[i]);

                                _media.Add(name,t);

                                Log.Write("BG Checksum added " + name + " ck:" + t._checksum);
                            }
                        }
                        i++;
                    }
                    SEApplication.DoEvents();
                }

                // Borders
                foreach (SEBase media in f.Borders)
                {
                    List<string> path_list = media.GetPlayerMediaPathList();
                    List<string> name_list = media.GetPlayerMediaList();
                    int i = 0;
                    foreach (string name in name_list)
                    {
                        if (name != string.Empty && name != empty_media_path)
                        {
                            if (!_media.ContainsKey(name)) {
                                TChecksum t = new TChecksum();
                                t._newName = string.Empty;
                                t._checksum = GetMD5HashFromFile(path_list[i]);

                                _media.Add(name, t);

                                Log.Write("BORDER Checksum added " + name + " ck:" + t._checksum);
                            }
                        }
                        i++;
                    }
                    SEApplication.DoEvents();
                }


                // Check for Identical Checksums
                foreach (KeyValuePair<string, TChecksum> entry in _media)
                {
                    foreach (KeyValuePair<string, TChecksum> entry2 in _media)
                    {
                        if (entry.Key != entry2.Key)
                        {
                            if (entry.Value._checksum == entry2.Value._checksum)
                            {
                                if (entry.Value._newName == string.Empty)
                                {
                                    entry2.Value._newName = entry.Key;

                                    Log.Write("More than one instance: " + entry.Key);
                                }
                            }
                        }
                    }
                    SEApplication.DoEvents();
                }


                // Update Player Data
                foreach (SEBase media in f.Objects)
                {
                    List<string> name_list = new List<string>(media.GetPlayerMediaList());
                    foreach (string name in name_list)
                    {
                        if (name != string.Empty && name != empty_media_path)
                        {
                            Log.Write("Update Cloned Documents: " + name);

                            if (_media[name]._newName != string.Empty)
                            {
                                Log.Write("Update Cloned Documents (2): " + _media[name]._newName);
                                media.Parameters = media.Parameters.Replace(name,_media[name]._newName);
                                if (media is SETextImageObject)
                                {
                                    SETextImageObject te =media as SETextImageObject;
                                    te.TmpImageName = te.TmpImageName.Replace(name,_media[name]._newName);
                                }
                            }
                        }
                    }
                    SEApplication.DoEvents();
                }

                foreach (SEBase media in f.Backgrounds)
                {
                    List<string> name_list = new List<string>(media.GetPlayerMediaList());
                    foreach (string name in name_list)
                    {
                        if (name != string.Empty && name != empty_media_path)
                        {
                            Log.Write("Update Cloned BG: " + name);

                            if (_media[name]._newName != string.Empty)
                            {
                                Log.Write("Update Cloned BG (2): " + _media[name]._newName);
                                media.Parameters = media.Parameters.Replace(name,_media[name]._newName);
                            }
                        }
                    }
                    SEApplication.DoEvents();
                }
                

                // Optimize Background Images
                Log.WriteInFile("Optimize images");
                OptimizeBackgroundImages(f);
                SEApplication.DoEvents();

                // Optimze Images
                OptimizeImages(f);
                SEApplication.DoEvents();

                // Optimze Images (2)
                OptimizeImages2(f,tq,pq);
                SEApplication.DoEvents();

                // Create Background Gradients
                CreateBackgroundGradients(f);
                SEApplication.DoEvents();

                // Optimize Backgrounds
                OptimizeBackgrounds(f);
                SEApplication.DoEvents();

                // Create particle images
                CreateParticleImages(f);
                SEApplication.DoEvents();

                // Optimize Borders
                OptimizeBorders(f);
                SEApplication.DoEvents();


                
                // Save Data Player (Temp)
                List<string> lFiles = new List<string>();
                
                if (flash)
                {
                    Log.WriteInFile("Create Flash");
                    string temp_file = GeneralTool.GetTmpPath() + MainForm.Instance().TmpPath + "tmp_archive.bef";
                    Directory.CreateDirectory(GeneralTool.GetTmpPath() + MainForm.Instance().TmpPath);
                    f.SaveTmpPlayer(temp_file,false);
                    SEApplication.DoEvents();
                    byte[] ba = File.ReadAllBytes(temp_file);

                    Log.WriteInFile("Update Flash:" + GeneralTool.GetAppDir() + "//SelraFenFlashPlayer.swf");
                    Log.WriteInFile("Update Flash2:" + f.Filename);
                    if (gif)
                    {
                        SwfHelper.UpdateFlash(GeneralTool.GetAppDir() + "//SelraFenFlashPlayerGIF.swf", filename, doc.Width, doc.Height, ba,doc.FPS,doc.BackgroundColor.R,doc.BackgroundColor.G,doc.BackgroundColor.B);
                    }
                    else if ((f.ClickTarget == 5) || (f.ClickTarget == 6))
                    {
                        SwfHelper.UpdateFlash(GeneralTool.GetAppDir() + "//SelraFenFlashPlayerAW.swf", filename, doc.Width, doc.Height, ba,doc.FPS,doc.BackgroundColor.R,doc.BackgroundColor.G,doc.BackgroundColor.B);
                    }
                    else
                    {
                        SwfHelper.UpdateFlash(GeneralTool.GetAppDir() + "//SelraFenFlashPlayer.swf", filename, doc.Width, doc.Height, ba,doc.FPS,doc.BackgroundColor.R,doc.BackgroundColor.G,doc.BackgroundColor.B);
                    }
                    lFiles.Add(filename);
                }

                if (html)
                {
                    Log.WriteInFile("Create HTML");
                    string html_filename = filename;
                    html_filename = html_filename.Replace(".swf",".js");

                    lFiles = ExportHTML5(f,html_filename,lFiles);
                }
                SEApplication.DoEvents();


                // Create Index.HTML
                string screen_code_html = File.ReadAllText(GeneralTool.GetAppDir()+"//template.html");
                bool fb_click = f.ClickTarget == 5;

                SEApplication.DoEvents();

                string screen_code = code;
                Random rn = new Random();

                string rnd_string = "?cachebuster=" + rn.Next();
                screen_code = screen_code.Replace(".swf",".swf"+rnd_string);
                screen_code = screen_code.Replace(".js\">",".js"+rnd_string+"\">");

                SEApplication.DoEvents();

                screen_code_html = screen_code_html.Replace("%BANNER%",screen_code);

                code = code.Replace("<","&lt;");
                code = code.Replace(">","&gt;");

                screen_code_html = screen_code_html.Replace("%CODE%",code);

                string text = string.Empty;
                if (fb_click) {
                    text = Properties.Resources.BannerWizardHtmlTemplate_desc1+" <b><u><font color=green>http://www.TARGET_URL.com</font></u></b> "+Properties.Resources.BannerWizardHtmlTemplate_desc2;
                }
                else
                {
                    text = Properties.Resources.BannerWizardHtmlTemplate_desc3;
                }		

                if (destination == 0) {
                    text = text+"<br/><br/><b>"+Properties.Resources.BannerWizardHtmlTemplate_desc_warning+"</b>";
                }

                screen_code_html = screen_code_html.Replace("%DESC%",text);

                string outputindexhtml = GeneralTool.GetTmpPath() + MainForm.Instance().TmpPath + "index.html";
                File.WriteAllText(outputindexhtml,screen_code_html);

                lFiles.Add(outputindexhtml);

                return lFiles;
            }
            catch (UnauthorizedAccessException ex)
            {
                MainForm.Instance().DisplayError(GalleNia.Properties.Resources.SaveAccessDenied);
                Log.Write("BannerExporter::ExportNew - Exception Unauthorized Access Exception");
                Log.Write(ex.Message);
                Log.Write(ex.StackTrace.ToString());

                Log.WriteInFile("BannerExporter::ExportNew - Exception Unauthorized Access Exception");
                Log.WriteInFile(ex.Message);
                Log.WriteInFile(ex.StackTrace.ToString());

                return null;
            }
            catch (Exception ex)
            {
                MainForm.Instance().DisplayError(ex.Message);
                Log.Write("BannerExporter::ExportNew - Exception");
                Log.Write(ex.Message);
                Log.Write(ex.StackTrace.ToString());

                Log.WriteInFile("BannerExporter::Export");
                Log.WriteInFile(ex.Message);
                Log.WriteInFile(ex.StackTrace.ToString());

                return null;
            }
        }

        static Dictionary<string,TChecksum> _media = new Dictionary<string, TChecksum>();

        // Optimize Background Image
        private static void OptimizeBackgrounds(SEFile f)
        {
            
            string empty_media_path = GeneralTool.GetTmpPath();

            Dictionary<string,TChecksum> media = new Dictionary<string,TChecksum>();

            foreach (SEBackground o in f.Backgrounds)
            {
                List<string> path_list = o.GetPlayerMediaPathList();
                List<string> name_list = o.GetPlayerMediaList();
                int i = 0;
                foreach (string name in name_list)
                {
                    if (name != string.Empty && name != empty_media_path)
                    {
                        if (!media.ContainsKey(name)) {
                            TChecksum t = new TChecksum();
                            t._newName = string.Empty;
                            t._checksum = GetMD5HashFromFile(path_list[i]);

                            media.Add(name,t);
                            SEApplication.DoEvents();
                        }
                    }
                    i++;
                }
            }

            // Check for Identical Checksums
            foreach (KeyValuePair<string, TChecksum> entry in media)
            {
                foreach (KeyValuePair<string, TChecksum> entry2 in media)
                {
                    if (entry.Key != entry2.Key)
                    {
                        if (entry.Value._checksum == entry2.Value._checksum)
                        {
                            if (entry.Value._newName == string.Empty)
                            {
                                entry2.Value._newName = entry.Key;
                            }
                        }
                    }
                }
                SEApplication.DoEvents();
            }

            // Update Player Data
            foreach (SEBase o in f.Backgrounds)
            {
                List<string> name_list = new List<string>(o.GetPlayerMediaList());
                foreach (string name in name_list)
                {
                    if (name != string.Empty && name != empty_media_path)
                    {
                        if (media[name]._newName != string.Empty)
                        {
                            o.Parameters = o.Parameters.Replace(name, media[name]._newName);
                        }
                    }
                }
                SEApplication.DoEvents();
            }
        
        }


        private static void OptimizeBorders(SEFile f)
        {
            string empty_media_path = GeneralTool.GetTmpPath();

            Dictionary<string,TChecksum> media = new Dictionary<string,TChecksum>();

            foreach (SEBorder o in f.Borders)
            {
                o.ClearOptimizedMediaList();

                List<string> path_list = o.GetPlayerOptimizedMediaPathList();
                List<string> name_list = o.GetPlayerOptimizedMediaList();
                int i = 0;
                foreach (string name in name_list)
                {
                    if (name != string.Empty && name != empty_media_path)
                    {
                        if (!media.ContainsKey(name)) {
                            TChecksum t = new TChecksum();
                            t._newName = string.Empty;
                            t._checksum = GetMD5HashFromFile(path_list[i]);

                            media.Add(name,t);

                            SEApplication.DoEvents();
                        }

                    }
                    i++;
                }
            }

            // Check for Identical Checksums
            foreach (KeyValuePair<string, TChecksum> entry in media)
            {
                foreach (KeyValuePair<string, TChecksum> entry2 in media)
                {
                    if (entry.Key != entry2.Key)
                    {
                        if (entry.Value._checksum == entry2.Value._checksum)
                        {
                            if (entry.Value._newName == string.Empty)
                            {
                                entry2.Value._newName = entry.Key;
                            }
                        }
                    }
                }
                SEApplication.DoEvents();
            }

            // Update Player Data
            foreach (SEBorder o in f.Borders)
            {

                List<string> name_list = new List<string>(o.GetPlayerOptimizedMediaList());
                foreach (string name in name_list)
                {
                    if (name != string.Empty && name != empty_media_path)
                    {
                        if (media[name]._newName != string.Empty)
                        {
                            o.SetOptimizedReplacementName(name, media[name]._newName);
                        }
                    }
                }
                SEApplication.DoEvents();
            }
        }

        public static string CreateHTMLCode(string name, bool flash, bool html, bool clickTag, int w, int h, bool transparent)
        {
            string path = "%URL%";
            string str = string.Empty;

            if (html)
            {
                str += "<canvas id=\"" + name + "\" onclick=\"this.focus();\" oncontextmenu=\"return false;\" width=" + w + " height=" + h + " style=\"outline: none\">\r\n";
            }
		
		
            if (flash) {
                str += "<object type=\"application/x-shockwave-flash\" width=\"" + w + "\" height=\"" + h + "\" data=\"" + path + name + ".swf\">\r\n";
                str += "<param name=\"movie\" value=\"" + path + name + ".swf\" />\r\n";
                str += "<param name=\"quality\" value=\"high\" />\r\n";
                str += "<param name=\"wmode\" value=\"transparent\" />\r\n";
                str += "<param name=\"allowscriptaccess\" VALUE=\"always\" />\r\n";
                if (clickTag)
                {
                    str += "<param name=FlashVars VALUE=\"clickTAG=http://www.TARGET_URL.com\">\r\n";
                }

                str += "\t<a href=\"http://www.adobe.com/go/getflash\">\r\n";
                str += "\t\t<img src=\"http://www.adobe.com/images/shared/download_buttons/get_flash_player.gif\" alt=\"Get Adobe Flash player\"/>\r\n";
                str += "\t</a>\r\n";
                str += "</object>\r\n";
            }

		
            if (html) {
                str += "</canvas>\r\n";
                str += "<script type=\"text/javascript\" \r\n";
                str += "\tsrc=\"" + path + name + ".js\">\r\n";
                str += "\r\n\r\n";
                str += "</script>\r\n";
                if (clickTag)
                {
                    str += "<script type=\"text/javascript\">\r\n";
                    str += "\tfunction clickTag() {window.open('http://www.TARGET_URL.com');};\r\n";
                    str += "</script>\r\n";
                }
            }

            return str;
        }

		public static string OLD_CreateHTMLCode(string name, bool flash, bool html, bool clickTag, int w, int h, bool transparent)
        {
            string path = "%URL%";
            string str = string.Empty;

            if (html)
            {
                str += "<canvas id=\"" + name + "\" onclick=\"this.focus();\" oncontextmenu=\"return false;\" width=" + w + " height=" + h + " style=\"outline: none\">\r\n";
            }
		
		
            if (flash) {
                str += "<object width=\"" + w + "\" height=\"" + h + "\" data=\"" + path + name + ".swf\">\r\n";
                str += "<param name=\"quality\" value=\"high\" />\r\n";
                if (transparent) { str += "<param name=\"wmode\" value=\"transparent\" />\r\n"; }
                str += "<param name=allowscriptaccess VALUE=\"always\">\r\n";
                if (clickTag)
                {
                    str += "<param name=FlashVars VALUE=\"clickTAG=http://www.TARGET_URL.com\">\r\n";
                }
                str += "<!--[if !IE]>-->\r\n";
                str += "<object data=\"" + path + name + ".swf\" \r\n\ttype=\"application/x-shockwave-flash\" width=\"" + w + "\" height=\"" + h + "\">\r\n\r\n";
                if (clickTag)
                {
                    str += "\t<param name=FlashVars VALUE=\"clickTAG=http://www.TARGET_URL.com\">\r\n";
                }
                str += "\t<param name=allowscriptaccess VALUE=\"always\">\r\n";
                str += "\t<param name=\"quality\" value=\"high\" />\r\n";
                if (transparent) { str += "\t<param name=\"wmode\" value=\"transparent\" />\r\n"; }
                str += "<!--<![endif]-->\r\n";
                str += "\t<a href=\"http://www.adobe.com/go/getflash\">\r\n";
                str += "\t\t<img src=\"http://www.adobe.com/images/shared/download_buttons/get_flash_player.gif\" alt=\"Get Adobe Flash player\"/>\r\n";
                str += "\t</a>\r\n";
                str += "<!--[if !IE]>-->\r\n";
                str += "</object>\r\n";
                str += "<!--<![endif]-->\r\n";
                str += "</object>\r\n";
            }

		
            if (html) {
                str += "</canvas>\r\n";
                str += "<script type=\"text/javascript\" \r\n";
                str += "\tsrc=\"" + path + name + ".js\">\r\n";
                str += "\r\n\r\n";
                str += "</script>\r\n";
                if (clickTag)
                {
                    str += "<script type=\"text/javascript\">\r\n";
                    str += "\tfunction clickTag() {window.open('http://www.TARGET_URL.com');};\r\n";
                    str += "</script>\r\n";
                }
            }

            return str;
        }

        private static List<string> ExportHTML5(SEFile f, string filename, List<string> lFiles)
        {
            lFiles.Add(filename);
            string extra_meta = string.Empty;

            foreach (SEBackground o in f.Backgrounds)
            {
                List<string> lmed = o.GetPlayerOptimizedMediaList();
                foreach (string m in lmed)
                {
                    if (m != string.Empty)
                    {
                        extra_meta = extra_meta + createMeta(m);
                        lFiles.Add(GeneralTool.AddFullPath(m));
                    }
                }
            }
            foreach (SEBorder o in f.Borders)
            {
                List<string> lmed = o.GetPlayerOptimizedMediaList();
                foreach (string m in lmed)
                {
                    if (m != string.Empty)
                    {
                        extra_meta = extra_meta + createMeta(m);
                        lFiles.Add(GeneralTool.AddFullPath(m));
                    }
                }
            }
            foreach (SEObject o in f.Objects)
            {
                List<string> lmed = o.GetPlayerOptimizedMediaList();
                foreach (string m in lmed)
                {
                    if (m != string.Empty)
                    {
                        extra_meta = extra_meta + createMeta(m);
                        lFiles.Add(GeneralTool.AddFullPath(m));
                    }
                }
            }

            // Watermark Stamp
            extra_meta = extra_meta + createMeta("\\data\\stamp.png");
            lFiles.Add(GeneralTool.GetAppDir() + GeneralTool.Slash + "data" + GeneralTool.Slash + "stamp.png");

            string filedata = f.DumpToString();
            filedata = filedata.Replace(GeneralTool.Slash + "tmp" + GeneralTool.Slash,string.Empty);
            string templatefn = GeneralTool.GetAppDir() + "//SelraFenHtmlPlayer.js";
            string data = File.ReadAllText(templatefn);
            data = data.Replace("@@@SE_PLAYERDATA@@@",filedata);
            data = data.Replace("@@@SE_METADATA@@@",extra_meta);
            data = data.Replace("GameCanvas",GeneralTool.GetFilename(filename).Replace(".js",string.Empty));

            File.WriteAllText(filename,data);

            return lFiles;
        }

        private static string createMeta(string fn)
        {
            if (fn == string.Empty || fn.Length < 3)
            {
                return string.Empty;
            }
            string m = string.Empty;

            m = m + "["+GeneralTool.GetFilename(fn)+"];";
            m = m + "type=image/";
            m = m + fn.Substring(fn.Length - 3);
            m = m + ";";

            fn = fn.Replace("\\",GeneralTool.Slash);
            System.Drawing.Image im = GeneralTool.LoadImageFromFile(GeneralTool.AddFullPath(fn));
            m = m + "width=" + im.Width + ";";
            m = m + "height=" + im.Height + ";\\n";


            return m;
        }

        static string GetMD5HashFromFile(string fileName)
        {
            fileName = GeneralTool.CleanPath(fileName);

            FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            byte[] retVal = md5.ComputeHash(file);
            file.Close();

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < retVal.Length; i++)
            {
                sb.Append(retVal[i].ToString("x2"));
            }
            return sb.ToString();
        }


        private static void CreateParticleImages(SEFile f)
        {
#if __MonoMac__
            System.Console.WriteLine(GeneralTool.GetAppDir() + GeneralTool.Slash + "data" + GeneralTool.Slash + "particles.png");
            System.Drawing.Image p = GeneralTool.LoadImageFromFile(GeneralTool.GetAppDir() + GeneralTool.Slash + "Data" + GeneralTool.Slash + "particles.png");

            List<string> particleImages = new List<string>();

            if (f.Backgrounds.Count == 0) return;
            SEBackground b = f.Backgrounds[0];

            foreach (SETransition t in f.Transitions)
            {
                if (t.TypeID == 220) { // Fireworks
                    ParameterParser pp = new ParameterParser(t.Parameters);
                    int r = pp.GetInt();
                    int g = pp.GetInt();
                    int bl = pp.GetInt();

                    Color c = Color.FromArgb(r,g,bl);

                    particleImages = CreateParticleImage(c,p,particleImages,b);
                }
            }

            foreach (SEBackground b2 in f.Backgrounds)
            {
                ParameterParser pp= new ParameterParser(b2.Parameters);
                int bcr = pp.GetInt();
                int bcg = pp.GetInt();
                int bcb = pp.GetInt();
                bool customColor = pp.GetBool();
                string path = pp.GetPath();

                bool Gradient = pp.GetBool();
                int gcr2 = pp.GetInt();
                int gcg2 = pp.GetInt();
                int gcb2 = pp.GetInt();
                int gtype = pp.GetInt();
                int bitmapmode = pp.GetInt();

                int particleAlpha = pp.GetInt();
                int particleAlphaR = pp.GetInt();
                int particleAlphaG = pp.GetInt();
                int particleAlphaB = pp.GetInt();

                Color pc = Color.FromArgb(particleAlphaR,particleAlphaG,particleAlphaB);

                if (particleAlpha > 0)
                {
                    particleImages = CreateParticleImage(pc,p,particleImages,b2);
                }
            }

            foreach (SEObject o in f.Objects)
            {
                Color ColorStart = Color.White;
                if ((o.StartEffectID>=510)&&(o.StartEffectID<530))
                {
                    if (o.StartEffect._customColor)
                    {
                        ColorStart = o.StartEffect._color;
                    }
                    else
                    {
                        if (o is SETextImageObject)
                        {
                            ColorStart = (o as  SETextImageObject).Color;
                        }
                        else
                        {
                            ColorStart = o.StartEffect._color;
                        }
                    }
                    particleImages = CreateParticleImage(ColorStart,p,particleImages,b);
                }

                Color ColorEnd = Color.White;
                if ((o.EndEffectID>=510)&&(o.EndEffectID<530))
                {
                    if (o.EndEffect._customColor)
                    {
                        ColorEnd = o.EndEffect._color;
                    }
                    else
                    {
                        if (o is SETextImageObject)
                        {
                            ColorEnd = (o as  SETextImageObject).Color;
                        }
                        else
                        {
                            ColorEnd = o.EndEffect._color;
                        }
                    }
                    particleImages = CreateParticleImage(ColorEnd,p,particleImages,b);
                }

                Color ColorAnim = Color.White;
                if ((o.AnimEffectID>=30) && (o.AnimEffectID<40))
                {
                    if (o.AnimEffect._customColor)
                    {
                        ColorAnim = o.AnimEffect._color;
                    }
                    else
                    {
                        if (o is SETextImageObject)
                        {
                            ColorAnim = (o as  SETextImageObject).Color;
                        }
                        else
                        {
                            ColorAnim = o.AnimEffect._color;
                        }
                    }

                    particleImages = CreateParticleImage(ColorAnim,p,particleImages,b);
                }
            }
#endif
        }

        private static List<string> CreateParticleImage(Color c, Image p,List<string> particleImages,SEBackground b)
        {
#if __MonoMac__
            string tfn = "p_";
            tfn = tfn + c.R.ToString();
            tfn = tfn + c.G.ToString();
            tfn = tfn + c.B.ToString();
            tfn = tfn + ".png";

            bool exists = false;
            foreach (string s in particleImages)
            {
                if (s == tfn)
                {
                    exists = true;
                }
            }

            if (exists)
            {
                return particleImages;
            }

            NSImage image1 = new NSImage(GeneralTool.GetAppDir() + GeneralTool.Slash + "data" + GeneralTool.Slash + "particles.png");
            NSImage image2 = new NSImage(GeneralTool.GetAppDir() + GeneralTool.Slash + "data" + GeneralTool.Slash + "particles.png");

            // tint the image
            NSColor fillColor = SEForms.MacTools.ConvertNSColor(c);
            image1.LockFocus();
            fillColor.Set();

            float im1x= 0;

            float im1y = 0;

            RectangleF imageRect = new RectangleF(im1x, im1y, image1.Size.Width, image1.Size.Height);
            NSBezierPath.FillRect(imageRect);
            image2.Draw(imageRect,imageRect,NSCompositingOperation.DestinationAtop,1.0f);

            image1.UnlockFocus();

            NSDictionary prop = new NSDictionary();

            NSData d = image1.AsTiff();
            NSImageRep rep = NSImageRep.ImageRepFromData(d);
            NSBitmapImageRep bRep = rep as NSBitmapImageRep;
            NSData d2 =bRep.RepresentationUsingTypeProperties(NSBitmapImageFileType.Png,prop);

            NSError error = null;
            d2.Save(GeneralTool.AddFullPath(tfn),NSDataWritingOptions.Atomic,out error);

            b.AddToMediaList(tfn);
            particleImages.Add(tfn);
            
#endif
            return particleImages;
        }

        private static void CreateBackgroundGradients(SEFile f)
        {
            List<string> gradientImages = new List<string>();

            foreach (SEBackground b in f.Backgrounds)
            {
                ParameterParser pp= new ParameterParser(b.Parameters);
                int bcr = pp.GetInt();
                int bcg = pp.GetInt();
                int bcb = pp.GetInt();
                bool customColor = pp.GetBool();
                string path = pp.GetPath();

                bool Gradient = pp.GetBool();
                int gcr2 = pp.GetInt();
                int gcg2 = pp.GetInt();
                int gcb2 = pp.GetInt();
                int gtype = pp.GetInt();
                if (Gradient)
                {
                    string tfn = "g_";
                    tfn = tfn + bcr.ToString();
                    tfn = tfn + bcg.ToString();
                    tfn = tfn + bcb.ToString();
                    tfn = tfn + gcr2.ToString();
                    tfn = tfn + gcg2.ToString();
                    tfn = tfn + gcb2.ToString();
                    tfn = tfn + gtype.ToString();
                    tfn = tfn + ".jpg";

                    bool exists=false;
                    foreach (string s in gradientImages)
                    {
                        if (s==tfn)
                        {
                            exists=true;
                        }
                    }

                    if (!exists)
                    {
                        CreateGradientImage(Color.FromArgb(bcr,bcg,bcb),Color.FromArgb(gcr2,gcg2,gcb2),gtype,tfn) ;
                        b.AddToMediaList(tfn);
                        gradientImages.Add(tfn);
                    }
                }
            }
        }

        private unsafe static void CreateGradientImage(Color c1, Color c2, int mode, string filename)
        {
            Bitmap gradient;
            if ((mode == 0) || (mode == 2))
                gradient = new Bitmap(1, 256, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            else
                gradient = new Bitmap(256, 1, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            System.Drawing.Imaging.BitmapData Bits =
                gradient.LockBits(new Rectangle(0, 0, gradient.Width, gradient.Height),
                System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            uint cr1 = c1.R;
            uint cg1 = c1.G;
            uint cb1 = c1.B;
            uint cr2 = c2.R;
            uint cg2 = c2.G;
            uint cb2 = c2.B;

            uint* Bitmap = (uint*)Bits.Scan0;

            if (mode == 0)
            {
                int i = 0;
                for (int y = 0; y < gradient.Height; y++)
                {
                    float p = (float)y / (float)gradient.Height;
                    byte r = (byte)((float)cr1 * (1.0f - p) + (float)cr2 * p);
                    byte g = (byte)((float)cg1 * (1.0f - p) + (float)cg2 * p);
                    byte b = (byte)((float)cb1 * (1.0f - p) + (float)cb2 * p);
                    uint color = (((uint)r) << 16) + (((uint)g) << 8) + (uint)b;
                    *((int*)((byte*)Bitmap + ((i + y * gradient.Width) << 2))) = unchecked((int)0xFF000000) + (int)color;
                }
            }
            else if (mode == 1)
            {
                int j = 0;
                for (int x = 0; x < gradient.Width; x++)
                {
                    float p = (float)x / (float)gradient.Width;
                    byte r = (byte)((float)cr1 * (1.0f - p) + (float)cr2 * p);
                    byte g = (byte)((float)cg1 * (1.0f - p) + (float)cg2 * p);
                    byte b = (byte)((float)cb1 * (1.0f - p) + (float)cb2 * p);
                    uint color = (((uint)r) << 16) + (((uint)g) << 8) + (uint)b;
                    *((int*)((byte*)Bitmap + ((x + j * gradient.Width) << 2))) = unchecked((int)0xFF000000) + (int)color;
                }
            }
            else if (mode == 2)
            {
                int i = 0;
                for (int y = 0; y < gradient.Height; y++)
                {
                    float p = (float)y * 2.0f / (float)gradient.Height;
                    if (p > 1)
                        p = 2 - p;

                    byte r = (byte)((float)cr1 * (1.0f - p) + (float)cr2 * p);
                    byte g = (byte)((float)cg1 * (1.0f - p) + (float)cg2 * p);
                    byte b = (byte)((float)cb1 * (1.0f - p) + (float)cb2 * p);
                    uint color = (((uint)r) << 16) + (((uint)g) << 8) + (uint)b;
                    *((int*)((byte*)Bitmap + ((i + y * gradient.Width) << 2))) = unchecked((int)0xFF000000) + (int)color;
                }
            }
            else if (mode == 3)
            {
                int j = 0;
                for (int x = 0; x < gradient.Width; x++)
                {
                    float p = (float)x * 2.0f / (float)gradient.Width;
                    if (p > 1)
                        p = 2 - p;
                    byte r = (byte)((float)cr1 * (1.0f - p) + (float)cr2 * p);
                    byte g = (byte)((float)cg1 * (1.0f - p) + (float)cg2 * p);
                    byte b = (byte)((float)cb1 * (1.0f - p) + (float)cb2 * p);
                    uint color = (((uint)r) << 16) + (((uint)g) << 8) + (uint)b;
                    *((int*)((byte*)Bitmap + ((x + j * gradient.Width) << 2))) = unchecked((int)0xFF000000) + (int)color;
                }
            }

            gradient.UnlockBits(Bits);

            GeneralTool.SaveJpg(gradient,GeneralTool.AddFullPath(filename),80);
        }

        // Optimize Background Images
        private static void OptimizeBackgroundImages(SEFile f)
        {
            string empty_media_path = GeneralTool.GetTmpPath();
            foreach (SEBackground o in f.Backgrounds)
            {
                ParameterParser pp= new ParameterParser(o.Parameters);
                int bcr = pp.GetInt();
                int bcg = pp.GetInt();
                int bcb = pp.GetInt();
                bool customColor = pp.GetBool();
                string path = pp.GetPath();

                bool Gradient = pp.GetBool();
                int gcr2 = pp.GetInt();
                int gcg2 = pp.GetInt();
                int gcb2 = pp.GetInt();
                int gtype = pp.GetInt();

                int bitmapmode = pp.GetInt();

                if (customColor)
                {
                    if ((path!=null)&&(path!=string.Empty)&&(path!=empty_media_path))
                    {
                        string path2 = CreateBackgroundImageForPlayer(path,bitmapmode,f.Width,f.Height);
                        path2 = GeneralTool.GetTmpFilename(path2);
                        o.Parameters = o.Parameters.Replace(path,path2);
                    }
                }
            }
        }

        private static string CreateBackgroundImageForPlayer(string filename, int mode, int w, int h)
        {
            string filename_new = string.Empty;
            System.Drawing.Image im = GeneralTool.LoadImageFromFile(GeneralTool.AddFullPath(filename));
            switch (mode) {
            case 0: // Scale
                if ((im.Width<=w)&&(im.Height<=h))
                {
                    filename_new = filename;
                }
                else
                {
                    string temp_filename = GeneralTool.GetFilename(filename);
                    if (temp_filename.ToLower().EndsWith(".gif")) {
                        temp_filename = temp_filename.Substring(0, temp_filename.Length-4)+".png";
                    }

                    GeneralTool.TImageInfo info = GeneralTool.ResizeImageEx(GeneralTool.AddFullPath(filename),temp_filename,w,h);

                    filename_new = info.filename;
                }
                break;
            case 1:  // Crop center
                if ((im.Width>w)||(im.Height>h))
                {
                    int x = (im.Width - w) / 2;
                    int w2 = w;

                    if (x < 0) { x=0;w2=im.Width; }

                    int y = (im.Height - h) / 2;
                    int h2 = h;

                    if (y < 0) { y=0;h2=im.Height; }

                    string temp_filename = GeneralTool.GetFilename(filename);
                    GeneralTool.TImageInfo info = GeneralTool.CropImage(GeneralTool.AddFullPath(filename),temp_filename,x,y,w2,h2);

                    filename_new = info.filename;
                }
                else
                {
                    filename_new = filename;
                }
                break;
            case 2: // Crop Top left
                if ((im.Width>w)||(im.Height>h))
                {
                    int x = 0;
                    int w2 = w;
                    if (im.Width<w) { w2 = im.Width;}


                    int y = 0;
                    int h2 = h;
                    if (im.Height<h) { h2 = im.Height;}

                    string temp_filename = GeneralTool.GetFilename(filename);
                    GeneralTool.TImageInfo info = GeneralTool.CropImage(GeneralTool.AddFullPath(filename),temp_filename,x,y,w2,h2);

                    filename_new = info.filename;
                }
                else
                {
                    filename_new = filename;
                }
                break;
            case 3: // Crop Top center
                if ((im.Width>w)||(im.Height>h))
                {
                    int x = (im.Width - w) / 2;
                    int w2 = w;

                    if (x < 0) { x = 0; w2 = im.Width; }

                    int y = 0;
                    int h2 = h;

                    if (im.Height<h) { h2=im.Height; }

                    string temp_filename = GeneralTool.GetFilename(filename);
                    GeneralTool.TImageInfo info = GeneralTool.CropImage(GeneralTool.AddFullPath(filename),temp_filename,x,y,w2,h2);

                    filename_new = info.filename;
                }
                else
                {
                    filename_new = filename;
                }
                break;
            case 4:  //Crop Top right
                if ((im.Width>w)||(im.Height>h))
                {
                    int x = (im.Width-w);
                    int w2 = w;
                    if (x<0) { x = 0; w2=im.Width; }

                    int y = 0;
                    int h2 = h;
                    if (im.Height<h) { h2=im.Height; }

                    string temp_filename = GeneralTool.GetFilename(filename);
                    GeneralTool.TImageInfo info = GeneralTool.CropImage(GeneralTool.AddFullPath(filename),temp_filename,x,y,w2,h2);

                    filename_new = info.filename;
                }
                else
                {
                    filename_new = filename;
                }
                break;
            case 5: // Crop Middle Right
                if ((im.Width>w)||(im.Height>h))
                {
                    int x = (im.Width-w);
                    int w2 = w;
                    if (x<0) { x = 0; w2=im.Width; }

                    int y = (im.Height - h) / 2;
                    int h2 = h;
                    if (y < 0) { y=0;h2=im.Height; }

                    string temp_filename = GeneralTool.GetFilename(filename);
                    GeneralTool.TImageInfo info = GeneralTool.CropImage(GeneralTool.AddFullPath(filename),temp_filename,x,y,w2,h2);

                    filename_new = info.filename;
                }
                else
                {
                    filename_new = filename;
                }
                break;
            case 6: // Crop Bottom Right
                if ((im.Width>w)||(im.Height>h))
                {
                    int x = (im.Width-w);
                    int w2 = w;
                    if (x<0) { x = 0; w2=im.Width; }

                    int y = (im.Height-h);
                    int h2 = h;
                    if (y<0){ y=0; h2=im.Height; }

                    string temp_filename = GeneralTool.GetFilename(filename);
                    GeneralTool.TImageInfo info = GeneralTool.CropImage(GeneralTool.AddFullPath(filename),temp_filename,x,y,w2,h2);

                    filename_new = info.filename;
                }
                else
                {
                    filename_new = filename;
                }
                break;
            case 7: // Crop Bottom center
                if ((im.Width>w)||(im.Height>h))
                {
                    int x = (im.Width - w) / 2;
                    int w2 = w;
                    if (x<0) { x = 0; w2=im.Width; }

                    int y = (im.Height-h);
                    int h2 = h;
                    if (y < 0){ y=0; h2=im.Height; }

                    string temp_filename = GeneralTool.GetFilename(filename);
                    GeneralTool.TImageInfo info = GeneralTool.CropImage(GeneralTool.AddFullPath(filename),temp_filename,x,y,w2,h2);

                    filename_new = info.filename;
                }
                else
                {
                    filename_new = filename;
                }
                break;
            case 8: // Crop Bottom left
                if ((im.Width>w)||(im.Height>h))
                {
                    int x = 0;
                    int w2 = w;
                    if (im.Width<w) { w2=im.Width; }

                    int y = (im.Height-h);
                    int h2 = h;
                    if (y < 0){ y=0; h2=im.Height; }

                    string temp_filename = GeneralTool.GetFilename(filename);
                    GeneralTool.TImageInfo info = GeneralTool.CropImage(GeneralTool.AddFullPath(filename),temp_filename,x,y,w2,h2);

                    filename_new = info.filename;
                }
                else
                {
                    filename_new = filename;
                }
                break;
            case 9: // Crop Middle left
                if ((im.Width>w)||(im.Height>h))
                {
                    int x = 0;
                    int w2 = w;
                    if (im.Width<w) { w2=im.Width; }

                    int y = (im.Height - h) / 2;
                    int h2 = h;
                    if (y < 0){ y=0; h2=im.Height; }

                    string temp_filename = GeneralTool.GetFilename(filename);
                    GeneralTool.TImageInfo info = GeneralTool.CropImage(GeneralTool.AddFullPath(filename),temp_filename,x,y,w2,h2);

                    filename_new = info.filename;
                }
                else
                {
                    filename_new = filename;
                }
                break;
            }

            im.Dispose();

            return filename_new;
        }

        // Optimize Images
        private static void OptimizeImages(SEFile f)
        {
            string empty_media_path = GeneralTool.GetTmpPath();

            List<string> filenames = new List<string>();

            for (int i=0;i < f.Objects.Count;i++)
            {
                SEObject o = f.Objects[i];
                if ((o is SEImageObject) || (o is SETextImageObject))
                {
                    List<string> path_list = o.GetMediaPathList();

                    foreach (string fn in path_list)
                    {
                        filenames.Add(fn);

                        if (!fn.ToLower().EndsWith("_t.png"))
                        {
                            float scale = o.Scale;

                            List<SEObject> imagesWithEffects = new List<SEObject>();

                            imagesWithEffects.Add(o);

                            for (int j=0;j<f.Objects.Count;j++)
                            {
                                SEObject o2 = f.Objects[j];
                                if (o2 is SEImageObject)
                                {
                                    List<string> path_list2 = o2.GetMediaPathList();

                                    foreach (string fn2 in path_list2)
                                    {
                                        if ((fn2 == fn) && (o.ID != o2.ID))
                                        {
                                            if (o2.Scale > scale)
                                            {
                                                scale = o2.Scale;
                                            }
                                            imagesWithEffects.Add(o2);
                                        }
                                    }
                                }
                            }

                            if (scale > 1) scale = 1;

                            if (o is SEImageObject)
                            {
                                SEImageObject imo = (SEImageObject)o;

                                if ((scale < 1)||(_imageQuality<1))
                                {
                                    int w = (int)(imo.TotalWidth * scale * _imageQuality);
                                    int h = (int)(imo.TotalHeight * scale * _imageQuality);

                                    if (w == 0) w = 1;
                                    if (h == 0) h = 1;

                                    string fn2 = GeneralTool.GetTmpPath() + MainForm.Instance().TmpPath + "p" + i + ".png";
                                    GeneralTool.Interpolate(fn,w,h,fn2);

                                    int w3 = w;
                                    int h3 = h;
                                    foreach (SEObject oi in imagesWithEffects)
                                    {
                                        oi.Scale = (oi.Scale / scale)/_imageQuality;

                                        List<string> fnm = oi.GetMediaList();
                                        string fn3 = GeneralTool.GetTmpFilename(fn2);

                                        foreach (string s in fnm)
                                        {
                                            if ((s!=string.Empty) && (s!=empty_media_path))
                                            {
                                                if ((fn3!=string.Empty))
                                                {
                                                    oi.Parameters=oi.Parameters.Replace(s,fn3);
                                                }
                                            }
                                        }

                                        if (oi is SEImageObject)
                                        {
                                            SEImageObject t = (SEImageObject)oi;
                                            t.TotalHeight = h3;
                                            t.TotalWidth = w3;
                                            t.RealHeight = h3;
                                            t.RealWidth = w3;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                SETextImageObject imo = (SETextImageObject)o;

                                if ((scale < 1)||(_textQuality<1))
                                {
                                    int w = (int)(imo.ImageInfo._image.Width * scale * _textQuality);
                                    int h = (int)(imo.ImageInfo._image.Height * scale * _textQuality);

                                    if (w == 0) w = 1;
                                    if (h == 0) h = 1;

                                    string fn2 = GeneralTool.GetTmpPath() + MainForm.Instance().TmpPath + "x" + i + ".png";
                                    GeneralTool.Interpolate(fn,w,h,fn2);

                                    foreach (SEObject oi in imagesWithEffects)
                                    {
                                        oi.Scale = (oi.Scale/scale)/_imageQuality;

                                        List<string> fnm = oi.GetMediaList();
                                        string fn3 = GeneralTool.GetTmpFilename(fn2);

                                        foreach (string s in fnm)
                                        {
                                            if ((s!=string.Empty) && (s!=empty_media_path))
                                            {
                                                if ((fn3!=string.Empty))
                                                {
                                                    oi.Parameters=oi.Parameters.Replace(s,fn3);
                                                }
                                            }
                                        }
                                    }
                                }

                            }
                        }
                    }
                }
            }

        }

        private static string AddExtension(string fn,string ext)
        {
            if (fn.EndsWith(ext))
            {
                return fn;
            }

            string fn2 = fn.Substring(0,fn.Length -4)+ext;

            return fn2;
        }

        private static float _textQuality = 1.0f;
        private static float _imageQuality = 1.0f;
        private static  void OptimizeImages2(SEFile f, int tq, int pq)
        {
            // Backgrounds
            for (int i=0;i < f.Backgrounds.Count;i++)
            {
                SEBackground o = f.Backgrounds[i];
                List<string> path_list = o.GetMediaPathList();
                List<string> name_list = o.GetMediaList();

                int kk = 0;
                foreach (string fn in path_list)
                {
                    if (name_list[kk]!=string.Empty)
                    {
                        try {
                            string fn2 = GeneralTool.GetTmpFilename(fn);

                            string n = OptimizeImage(fn,pq);
                            string n2 = GeneralTool.GetTmpFilename(n);

                            o.Parameters = o.Parameters.Replace(fn2,n2);
                        }
                        catch (Exception ex)
                        {
                            Log.WriteInFile("Optimize Image 2 b ERROR");
                            Log.WriteInFile("fn:"+fn);
                            Log.WriteInFile(ex.Message);
                            Log.WriteInFile("STACKTRACE:");
                            Log.WriteInFile(ex.StackTrace);
                        }
                            
                    }
                    kk++;
                }

            }

            // Objects
            for (int i=0;i < f.Objects.Count;i++)
            {
                SEObject o = f.Objects[i];
                if (o is SEImageObject)
                {
                    List<string> path_list = o.GetMediaPathList();

                    foreach (string fn in path_list)
                    {
                        string fn2 = GeneralTool.GetTmpFilename(fn);

                        if ((fn2!="\\tmp\\")&&(fn2!="\\\\tmp\\\\")&&(fn2!="/tmp/"))
                        {
                            try {
                                string n = OptimizeImage(fn,pq);
                                string n2 = GeneralTool.GetTmpFilename(n);

                                o.Parameters = o.Parameters.Replace(fn2,n2);
                            }
                            catch (Exception ex)
                            {
                                Log.WriteInFile("Optimize Image 2 c ERROR");
                                Log.WriteInFile("fn:"+fn);
                                Log.WriteInFile(ex.Message);
                                Log.WriteInFile("STACKTRACE:");
                                Log.WriteInFile(ex.StackTrace);
                            }
                        }
                    }
                }

                if (o is SETextImageObject)
                {
                    SETextImageObject o2 = (o as SETextImageObject);
                    string fn = o2.TmpImageName;
                    string fns = o2.TmpImageNameShadow;

                    try {
                        string n = OptimizeImage(GeneralTool.AddFullPath(GeneralTool.GetFilename(fn)),tq);
                        string n2 = GeneralTool.GetFilename(n);

                        o2.TmpImageName = n2;

                        if (fns != null)
                        {
                            n = OptimizeImage(GeneralTool.AddFullPath(GeneralTool.GetFilename(fns)),tq);
                            n2 = GeneralTool.GetFilename(n);

                            o2.TmpImageNameShadow = n2;
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.WriteInFile("Optimize Image 2 d ERROR");
                        Log.WriteInFile("fn:"+fn);
                        Log.WriteInFile(ex.Message);
                        Log.WriteInFile("STACKTRACE:");
                        Log.WriteInFile(ex.StackTrace);
                    }
                }
            }
        }

        

        private static string OptimizeImage(string fn,int q)
        {
            Bitmap iOrg = (Bitmap)GeneralTool.LoadImageFromFile(fn);

            string ext = fn.ToLower().Substring(fn.Length - 4);

            string filename=string.Empty;

            if ((ext == ".bmp")||(ext==".jpg")||(ext=="jpeg"))
            {
                filename = AddExtension(fn,"_m.jpg");
                int cv = 100;
                if (q == 10) {
                    cv = 80;
                }
                else if (q == 9)
                {
                    cv = 60;
                }
                else if (q == 8)
                {
                    cv = 30;
                }
                else if (q == 7)
                {
                    cv = 20;
                }else if (q == 6)
                {
                    cv = 15;
                }
                else if (q == 5)
                {
                    cv = 12;
                }
                else if (q == 4)
                {
                    cv = 10;
                }
                else if (q == 3)
                {
                    cv = 7;
                }
                else if (q == 2)
                {
                    cv = 5;
                }
                else if (q == 1)
                {
                    cv = 2;
                }
                else if (q == 0)
                {
                    cv = 1;
                }
                GeneralTool.SaveJpg(iOrg,filename,cv);
            }
            else
            {
                    if (GifHelper.IsTransparent(iOrg))
                    {
                        if (q > 7)
                        {
                            filename = fn;
                        }
                        else
                        {
                            int col = 256;
                            if (q == 7)
                            {
                                col = 255;
                            }
                            else if (q == 6)
                            {
                                col = 192;
                            }
                            else if (q == 5)
                            {
                                col = 128;
                            }
                            else if (q == 4)
                            {
                                col = 92;
                            }
                            else if (q == 3)
                            {
                                col = 64;
                            }
                            else if (q == 2)
                            {
                                col = 24;
                            }
                            else if (q == 1)
                            {
                                col = 16;
                            }


                            filename = AddExtension(fn,"_m.gif");
                            GifHelper.SaveGif(iOrg,filename,col);
                        }
                    }
                    else
                    {
                        filename = AddExtension(fn,"_m.jpg");
                        GeneralTool.SaveJpg(iOrg,filename,q*10);
                    }
            }

            iOrg.Dispose();
    
            return filename;
        }

        class TChecksum
        {
            public string _newName;
            public string _checksum;
        }

    }
}
