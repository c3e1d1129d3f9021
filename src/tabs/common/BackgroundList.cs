/*
 * Shows a two-pane background picker: a category list on the left and, on the right, an icon grid
 * of the selected category's backgrounds. Setting Directory rebuilds everything by scanning each
 * subfolder of that directory, then each subfolder of the user template directory, parsing every
 * .bg file into a BGThumbnail and grouping the results in _thumbs under the category's display
 * name. UpdateCategory and DeleteBackgroundItem change that data one folder or one item at a time.
 * Selecting a category refills the icon grid from _thumbs, and selecting an icon notifies the
 * listener and rebuilds the context menu, whose clicks are routed back to the listener. The
 * _onSetMethod flag is raised around selection changes made in code, so the listener only hears
 * about user choices.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using GalleNia.Backgrounds;
using SEForms.Forms;
using SEForms.Utils;
using GalleNia.Utils;
using GalleNia.Tools;
using GalleNia.DataHandling;
using GalleNia.Properties;

namespace GalleNia.tabs.common
{
    /// <summary>
    /// Panel that owns both views and the parsed background data; _thumbs stays null until
    /// Directory is first set, which the selection, delete and update methods depend on.
    /// </summary>
    public class BackgroundList : SEPanel
    {
        /// <summary>
        /// Maps each category's display name, the same string as the BGItem.name shown in
        /// _categoryView, to its backgrounds; each list is sorted by weight, then name, when first
        /// built.
        /// </summary>
        private Dictionary<string, List<BGThumbnail>> _thumbs;
        /// <summary>
        /// Shared by all instances and by the static CreateIcon; the first constructor call loads
        /// it and later instances reuse it.
        /// </summary>
        private static Font _font = null;
        private BackgroundListListener _listener = null;
        /// <summary>
        /// Raised while code changes a selection itself, so fireListener stays silent for those
        /// changes.
        /// </summary>
        private bool _onSetMethod;
        private SEListView _iconView;
        private BGListBox _categoryView;
        private string _dir;
        private ImageList _imageList;

        /// <summary>
        /// Wires the view events and gives the icon view a starting menu with only Customize (id
        /// 1); _iconView_BeforeContextMenu replaces that menu whenever the icon selection changes.
        /// </summary>
        public BackgroundList(BackgroundListListener listener)
       	{
 			_iconView = new SEListView();
			_listener = listener;
			_categoryView = new BGListBox();
			_categoryView.SelectedIndexChanged += new EventHandler(_categoryView_SelectedIndexChanged);
			_iconView.SelectionChanged += new EventHandler(_iconView_SelectedIndexChanged);
			_iconView.BeforeContextMenu += new EventHandler(_iconView_BeforeContextMenu);
			_imageList = new ImageList();
			_imageList.ImageSize = new Size(85,85);
			_imageList.ColorDepth = ColorDepth.Depth32Bit;
			if (_font == null)
				_font = GeneralTool.LoadFont(7, true, false);
			
			SEContextMenu m = new SEContextMenu();
			m.AddItem(1, Properties.Resources.ContextMenuCustomize); // "Customize"
			m.Clicked += new EventHandler(contextMenu_Click);
			_iconView.ContextMenu = m;
        }

        /// <summary>
        /// Orders by weight ascending, then by name with string.CompareTo; weights 2 "Alpha" and 1
        /// "Zulu" put Zulu first, and two weight-1 items sort alphabetically.
        /// </summary>
        private static int CompareBGThumbnail(BGThumbnail t1, BGThumbnail t2)
        {
            string s1 = t1.name;
            string s2 = t2.name;
            int w1 = t1.weight;
            int w2 = t2.weight;
            int cmp = w1.CompareTo(w2);
            if (cmp == 0)
                return s1.CompareTo(s2);
            return cmp;
        }

        /// <summary>
        /// One parsed .bg file: ID and weight come from the file's first two lines, paramString is
        /// the ParameterParser buffer built from the remaining lines, and bgFilename is the full
        /// path of the .bg file, which DeleteBackgroundItem matches against.
        /// </summary>
        public class BGThumbnail
        {
            public int    ID;
            public Image  icon;
            public string name;
            public string iconFilename;
            public string paramString;
            public int    weight;
            public bool   userTemplate;
            public string bgFilename = string.Empty;

            public BGThumbnail()
            {
            }

            /// <summary>
            /// Fails at once only when the IDs differ and isPartiallyEqual is also false. The
            /// paramStrings are then compared by containment in either direction, first with a
            /// trailing "&lt;][&gt;&lt;][&gt;" (8 characters) removed from each, then as stored.
            /// Both paramString values must be set, and an empty one is contained in any string, so
            /// it matches.
            /// </summary>
            public bool isEqual(BGThumbnail b)
            {
                if ((ID != b.ID) && (!isPartiallyEqual(b)))
                    return false;
                string s1 = paramString;
                string s2 = b.paramString;
                if (s1.EndsWith("<][><][>"))
                    s1 = s1.Substring(0, s1.Length - 8);
                if (s2.EndsWith("<][><][>"))
                    s2 = s2.Substring(0, s2.Length - 8);
                // Containment either way means a parameter list that appears as a fragment of the
                // other also counts as equal.
                if ((s2.IndexOf(s1) != -1) || (s1.IndexOf(s2) != -1))
                    return true;
                if ((paramString.IndexOf(b.paramString) != -1) ||
                    (b.paramString.IndexOf(paramString) != -1))
                    return true;
                return false;
            }

            /// <summary>
            /// Reduces b.ID to its last decimal digit (23 becomes 3, 27 becomes 7) and matches only
            /// when that digit is below 5 and equals this item's full ID. An item with ID 3 matches
            /// b.ID 23, but nothing matches b.ID 27. The test is not symmetric because only b.ID is
            /// reduced.
            /// </summary>
            public bool isPartiallyEqual(BGThumbnail b)
            {
                int ID2 = b.ID;
                ID2 -= (ID2/10)*10;
                if (ID2 >= 5)
                    return false;
                if (ID != ID2)
                    return false;
                return true;
            }

        }

        /// <summary>
        /// Looks up the icon view's index in the list of the selected category; the bounds check
        /// returns null when the view holds an index beyond that list. A category must be selected
        /// whenever the icon view has a selection, since SelectedItem is cast and dereferenced.
        /// </summary>
        public BGThumbnail Selection
        {
            get
            {
                int index = _iconView.Selected;
                if (index == -1)
                    return null;
                if (_thumbs[((BGItem)_categoryView.SelectedItem).name].Count <= index)
                    return null;
                return _thumbs[((BGItem)_categoryView.SelectedItem).name][index];
            }
        }

        /// <summary>
        /// Searches every category with isEqual first and, only if that finds nothing, with the
        /// looser isPartiallyEqual. The listener is silenced for the whole call. Returns whether
        /// anything matched; found and foundpartial are always set together.
        /// </summary>
        public bool setSelection(BGThumbnail value)
        {
            _onSetMethod = true;
            int index = -1;
            int catindex = -1;
            int curcat = 0;

            bool found = false;
            bool foundpartial = false;
            // The inner break stops at the first match in a category, but the outer loop carries
            // on, so a match in a later category overwrites an earlier one and the last matching
            // category wins.
            foreach (KeyValuePair<string, List<BGThumbnail>> entry in _thumbs)
            {
                List<BGThumbnail> l = entry.Value;
                int i = 0;
                foreach (BGThumbnail item in l)
                {
                    if (item.isEqual(value))
                    {
                        index = i;
                        // Counts categories in dictionary enumeration order; the count is then
                        // used directly as the list-box index.
                        catindex = curcat;
                        found = true;
                        foundpartial = true;
                        break;
                    }
                    i++;
                }
                curcat++;
            }

            // Reset so the partial pass numbers categories from zero again.
            curcat = 0;
            if (!found)
            {
                foreach (KeyValuePair<string, List<BGThumbnail>> entry in _thumbs)
                {
                    List<BGThumbnail> l = entry.Value;
                    int i = 0;
                    foreach (BGThumbnail item in l)
                    {
                        if (item.isPartiallyEqual(value))
                        {
                            index = i;
                            catindex = curcat;
                            found = true;
                            foundpartial = true;
                            break;
                        }
                        i++;
                    }
                    curcat++;
                }
            }

            // When nothing matched, both indices are still -1, which clears the category
            // selection, and updateIconView then empties the icon view and returns early. If the
            // category index changes, the selection handler also refreshes and selects icon 0; the
            // explicit refresh and selection that follow then set the icon that was found.
            _categoryView.SelectedIndex = catindex;
            updateIconView();
            _iconView.Selected = index;
            _onSetMethod = false;
            return foundpartial;
        }

        public string Directory
        {
            get { return _dir; }
            // Setting the path reloads all categories from disk through updateContent.
            set { _dir = value; updateContent(); }
        }

        /// <summary>
        /// Query the categories in the list.
        /// </summary>
        public List<string> Categories
        {
            get
            {
                // Names come in list-box order, which is the order in which categories were first
                // added.
                List<string> listCategory = new List<string>();
                foreach(BGItem item in _categoryView.Items)
                    listCategory.Add(item.name);
                return listCategory;
            }
        }  

        /// <summary>
        /// Item ids are 1 Customize, 2 Save As Template and 3 Delete, matching the menus built in
        /// the constructor and in _iconView_BeforeContextMenu. The id is read from the static
        /// SEContextMenu.LastSelectedId rather than from sender, and Delete passes the selected
        /// item's .bg path.
        /// </summary>
        private void contextMenu_Click(object sender, EventArgs e)
        {
            if (_listener != null)
            {
                if (SEContextMenu.LastSelectedId == 1)
                    _listener.OnCustomize();
                else if (SEContextMenu.LastSelectedId == 2)
                    _listener.OnSaveTemplate();
                else if (SEContextMenu.LastSelectedId == 3)
                    _listener.OnDeleteTemplate(Selection.bgFilename);
            }
        }

        /// <summary>
        /// Rebuilds the icon view from _thumbs for the selected category; with no category
        /// selected, both views are left empty. Each entry gets a clone of the item's icon, and
        /// items without an icon are still listed with a null image.
        /// </summary>
        private void updateIconView()
        {
            _iconView.Clear();
            _imageList.Images.Clear();
            
            BGItem bi = _categoryView.SelectedItem as BGItem;
            if(bi == null)
                return;

            List<BGThumbnail> l = _thumbs[bi.name];
            int i = 0;
            foreach (BGThumbnail item in l)
            {
                if (item.icon != null)
                    _imageList.Images.Add(item.icon);
                // The list index i matches the position in _thumbs, which Selection relies on.
                _iconView.Add(i, item.name, item.icon == null ? null : item.icon.Clone() as Image);
                i++;
            }
        }

        /// <summary>
        /// Performs a full reload. It discards _thumbs and the category list, then loads every
        /// subfolder of _dir as built-in backgrounds and every subfolder of the user template
        /// directory as user templates. A user folder whose category name already exists merges
        /// into that category.
        /// </summary>
        private void updateContent()
        {
            Log.WriteInFile("BackgroundList::UpdateContent() (1)");
            if (_thumbs != null)
                _thumbs = null;
            _thumbs = new Dictionary<string, List<BGThumbnail>>();
            
            _thumbs.Clear();
            _categoryView.Items.Clear();
            
            // Any exception here, such as a missing or unreadable _dir, ends the reload where it
            // stands, keeping the categories loaded so far and skipping the icon refresh.
            try
            {
                DirectoryInfo dir = new DirectoryInfo(_dir);
                DirectoryInfo[] dirs = dir.GetDirectories();
                Log.WriteInFile("BackgroundList::UpdateContent() (2) " + _dir);
                foreach (DirectoryInfo d in dirs)
                    updateContentDir(d, false);

                Log.WriteInFile("BackgroundList::UpdateContent() (3)");
                if (System.IO.Directory.Exists(GeneralTool.GetUserBGTemplateDir()))
                {
                    dir = new DirectoryInfo(GeneralTool.GetUserBGTemplateDir());
                    
                    foreach (DirectoryInfo d in dir.GetDirectories())
                        updateContentDir(d, true);
                }

                Log.WriteInFile("BackgroundList::UpdateContent() (4)");
                // Selects the first category with the listener silenced; if the index changes, the
                // selection handler still runs and refreshes the icons, and updateIconView is also
                // called explicitly below.
                _onSetMethod = true;
                _categoryView.SelectedIndex = 0;
                _onSetMethod = false;
                Log.WriteInFile("BackgroundList::UpdateContent() (5)");
                updateIconView();
                Log.WriteInFile("BackgroundList::UpdateContent() (6)");
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Removes the first background whose .bg path equals bgName. If that empties its category,
        /// the category is dropped from both _thumbs and the list box. Afterwards the first
        /// category is selected and the icons are refreshed, whether or not anything was found.
        /// </summary>
        public void DeleteBackgroundItem(string bgName)
        {
            bool found = false;
            foreach (KeyValuePair<string, List<BGThumbnail>> entry in _thumbs)
            {
                List<BGThumbnail> l = entry.Value;
                foreach (BGThumbnail item in l)
                {
                    if (item.bgFilename == bgName)
                    {
                        // Both loops end right after this removal, because continuing to enumerate
                        // a List or Dictionary after changing it throws InvalidOperationException.
                        l.Remove(item);
                        if (l.Count == 0)
                        {
                            _thumbs.Remove(entry.Key);
                            foreach(BGItem it in _categoryView.Items)
                            {
                                if (it.name == entry.Key)
                                {
                                    _onSetMethod = true;
                                    _categoryView.Items.Remove(it);
                                    _onSetMethod = false;
                                    break;
                                }
                            }
                        }
                        found = true;
                        break;
                    }
                }
                if (found)
                    break;
            }
            _onSetMethod = true;
            _categoryView.SelectedIndex = 0;
            _onSetMethod = false;
            updateIconView();
        }

        /// <summary>
        /// Loads one folder as a user template category, merging it into an existing category of
        /// the same display name, then shows the first category without notifying the listener.
        /// </summary>
        public void UpdateCategory(string path)
        {
            updateContentDir(new DirectoryInfo(path), true);
            _onSetMethod = true;
            _categoryView.SelectedIndex = 0;
            _onSetMethod = false;
            updateIconView();
        }

        /// <summary>
        /// Parses one category folder: it works out the display name and icon, reads every .bg file
        /// into a BGThumbnail and sorts them. It then adds them to _thumbs and the list box, or
        /// merges them into an existing category of the same name. userTemplate is copied onto each
        /// item and changes how video paths are stored.
        /// </summary>
        private void updateContentDir(DirectoryInfo fi, bool userTemplate)
        {
            string lang = GeneralTool.GetLanguage();
            BGItem bi = new BGItem();
            // Drops the folder name's first character, so a folder named "1Sky" gives the name
            // "Sky".
            bi.name = fi.Name.Substring(1);
                  
            // Builds the resource key by replacing spaces, parentheses and apostrophes with
            // underscores, so "Sky (Night)" looks up "BG_CATEGORIES_Sky__Night_". A found resource
            // replaces the name.
            string catResStr = Properties.Resources.ResourceManager.GetString("BG_CATEGORIES_" + 
                bi.name.Replace(' ', '_').Replace('(', '_').Replace(')', '_').Replace('\'', '_'));
            if (catResStr != null)
                bi.name = catResStr;
            
            try
            {
                // Looks up info.txt and icon.png under _dir joined with the folder name, not under
                // fi itself, so a user template folder takes them from the same-named folder under
                // _dir if one exists. A line "T_<lang>#title" for the current language overrides
                // the name, and if several lines match, the last one wins.
                if (File.Exists(_dir + "//" + fi.Name + "//info.txt"))
                {
                    string[] lines = File.ReadAllLines(_dir + "//" + fi.Name + "//info.txt");
                    foreach (string l in lines)
                    {
                        if (l.StartsWith("T_" + lang + "#"))
                        {
                            // Skips "T_", the language code and "#", which is exactly the prefix
                            // when the code has two characters: "T_en#Sky at dusk" gives "Sky at
                            // dusk".
                            string t = l.Substring(5);
                            bi.name = t;
                        }
                    }
                }
            }
            catch (Exception e)
            {
            }

            string iconfn = _dir + "//" + fi.Name + "//icon.png";
            Image im;
            // Falls back to the built-in folder image if the category icon fails to load for any
            // reason.
            try
            {
                im = GeneralTool.LoadImageFromFile(iconfn);
            }
            catch (Exception e)
            {
                im = Properties.Resources.folder;
                
            }
            bi.icon = im;


            List<BGThumbnail> bgList = new List<BGThumbnail>();
                        
            // Turns each .bg file into one BGThumbnail. A file is added only if ok is still true
            // at the end and no exception escapes, so a missing preview or referenced file, or a
            // bad ID or weight line, leaves it out.
            FileInfo[] fis = fi.GetFiles("*.bg");
            foreach (FileInfo f in fis)
            {
                BGThumbnail b = new BGThumbnail();
                b.userTemplate = userTemplate;
                b.bgFilename = f.FullName;
                bool tnameOk = false;
                // Uses a fresh parser for each file; each parameter line appends through a Set*
                // call, and the accumulated Buffer becomes paramString.
                ParameterParser pp = new ParameterParser(string.Empty);

                // Removes ".bg" (3 characters), so "Sunset.bg" gives "Sunset"; this stem is also
                // the base of the preview file name below.
                b.name = f.Name.Substring(0, f.Name.Length - 3);
                bool ok = true;
                try
                {
                    using (StreamReader r = f.OpenText())
                    {
                        string line; int state = 0;
                        
                        int width=0, thw=0, height=0, thh=0;

                        // Takes the preview from "<stem>.png" next to the .bg file, or else
                        // "<stem>.jpg"; without either, the item is dropped.
                        b.iconFilename = f.DirectoryName + "/" + b.name + ".png";
                        if (!File.Exists(b.iconFilename))
                        {
                            b.iconFilename = b.iconFilename.Substring(0, b.iconFilename.Length - 3) + "jpg";
                            if (!File.Exists(b.iconFilename))
                                ok = false;  
                        }

                        // Cuts each line at its last ';' and trims it, so text after the last
                        // semicolon is ignored: "12 ; id" becomes "12". The first line must parse
                        // as the ID and the second as the weight; every later line is a parameter.
                        while ((line = r.ReadLine()) != null)
                        {
                            int semiPos = line.LastIndexOf(';');
                            if(semiPos != -1)
                                line = line.Substring(0, semiPos);
                            line = line.Trim();
                            if (state == 0)
                            {
                                b.ID = int.Parse(line);
                                state++;
                            }                           
                            else if (state == 1)
                            {
                                b.weight = int.Parse(line);
                                state++;
                            }
                            else if (state == 2)
                            {
                                // Treats a parameter line as a command when '#' is its second
                                // character ("I#42") or its fifth ("T_en#Name"); line[0] is the
                                // type letter and s is everything after the first two characters.
                                bool commandLine = false;
                                if((line.Length >= 2 && line[1] == '#') || (line.Length > 4 && line[4] == '#'))
                                    commandLine = true;
                                if (commandLine)
                                {
                                    string s = line.Substring(2);
                                    if (line[0] == 'I')
                                    {
                                        // The placeholders take the current width, height, thh and
                                        // thw values, which are 0 until a P line with a file name
                                        // sets them to 1024, 768, 1024 and 1024. "I#<W>" before
                                        // any such P line therefore stores 0. Any other value must
                                        // parse as an integer.
                                        if (s == "<W>")
                                            pp.SetInt(width);
                                        else if (s == "<H>")
                                            pp.SetInt(height);
                                        else if (s == "<WT>")
                                            pp.SetInt(thh);
                                        else if (s == "<HT>")
                                            pp.SetInt(thw);
                                        else 
                                            pp.SetInt(int.Parse(s));
                                    }
                                    else if (line[0] == 'B')
                                    {
                                        pp.SetBool(bool.Parse(s));
                                    }
                                    else if (line[0] == 'S')
                                    {
                                        pp.SetString(s);
                                    }   
                                    else if (line[0] == 'P')
                                    {
                                        if (s != string.Empty)
                                        {
                                            if (!File.Exists(f.DirectoryName + "/" + s))
                                                ok = false;
                                            else
                                            {
                                                Log.Write("BackgroundList.updateContent: CopyToTmp(" 
                                                    + f.DirectoryName + " / " + s + "," 
                                                    + GeneralTool.GetFilename(s) + ")");
                                                GeneralTool.CopyToTmp(f.DirectoryName + "/" + s, 
                                                    GeneralTool.GetFilename(s));
                                                Log.Write("BackgroundList.updateContent: CopyToTmp no exception");
                                            }
                                            pp.SetString(GeneralTool.GetTmpFilename(s));
                                            thh = 1024;
                                            thw = 1024;
                                            height = 768;
                                            width = 1024;
                                        }
                                        else
                                            pp.SetString(string.Empty);
                                    }
                                    else if (line[0] == 'O')
                                    {
                                        // Handles the file like P does, but a missing file stores
                                        // nothing and the size values are left alone.
                                        if (s != string.Empty)
                                        {
                                            if (!File.Exists(f.DirectoryName + "/" + s))
                                                ok = false;
                                            else
                                            {
                                                GeneralTool.CopyToTmp(f.DirectoryName + "/" + s, 
                                                    GeneralTool.GetFilename(s));
                                                pp.SetString(GeneralTool.GetTmpFilename(s));
                                            }
                                        }
                                        else
                                            pp.SetString(string.Empty);
                                    }
                                    else if (line[0] == 'M')
                                    {
                                        // Requires the movie next to the .bg file plus a still
                                        // named after it with "_5.png" or "_5.jpg" in place of the
                                        // extension; "clip.wmv" needs "clip_5.png" or
                                        // "clip_5.jpg". The stored value is the path passed
                                        // through GeneralTool.GetPathFromApp.
                                        if (s != string.Empty)
                                        {
                                            if (!File.Exists(f.DirectoryName + "/" + s))
                                                ok = false;
                                            else
                                            {
                                                string vid = f.DirectoryName + "/" + s;
                                                int dot = vid.LastIndexOf('.');
                                                if (dot < 0)
                                                    ok = false;
                                                else
                                                {
                                                    string fpng = vid.Substring(0, dot) + "_5.png";
                                                    string fjpg = vid.Substring(0, dot) + "_5.jpg";
                                                    if (!File.Exists(fpng) && !File.Exists(fjpg))
                                                        ok = false;
                                                    else
                                                        pp.SetString(GeneralTool.GetPathFromApp(f.DirectoryName + "\\" + s));
                                                }
                                            }
                                        }
                                        else
                                            pp.SetString(string.Empty);
                                    }
                                    else if (line[0] == 'F')
                                    {
                                        // Uses "." as the decimal separator, so "F#0.75" parses as
                                        // 0.75 whatever the current culture.
                                        System.Globalization.NumberFormatInfo nfi = new System.Globalization.NumberFormatInfo();
                                        nfi.NumberDecimalSeparator = ".";
                                        pp.SetFloat(float.Parse(s, nfi));
                                    }   
                                    else if (line[0] == 'T')
                                    {
                                        // Only a T line for the current language renames the item
                                        // and sets tnameOk, which skips the resource name lookup
                                        // below; "T_de#Himmel" applies only when the language is
                                        // "de".
                                        string language = line.Substring(2, 2);
                                        string name = line.Substring(5);
                                        if (language == lang)
                                        {
                                            b.name = name;
                                            tnameOk = true;
                                        }
                                    }
                                }
                                else
                                {
                                    // Types plain lines by extension, case-insensitively. An image
                                    // that exists next to the .bg file is copied to temp and its
                                    // temp name is stored; one that does not exist is stored as
                                    // written.
                                    if (line.ToLower().EndsWith(".png") ||
                                        line.ToLower().EndsWith(".jpg") ||
                                        line.ToLower().EndsWith(".jpeg") ||
                                        line.ToLower().EndsWith(".gif"))
                                    {
                                        if (!File.Exists(f.DirectoryName + "/" + line))
                                            pp.SetString(line);
                                        else
                                        {
                                            GeneralTool.CopyToTmp(f.DirectoryName + "/" + line,
                                                GeneralTool.GetFilename(line));
                                            pp.SetString(GeneralTool.GetTmpFilename(line));
                                        }
                                    }
                                    else if (line.ToLower().EndsWith(".wmv") ||
                                             line.ToLower().EndsWith(".avi") ||
                                             line.ToLower().EndsWith(".mov") ||
                                             line.ToLower().EndsWith(".mpeg") ||
                                             line.ToLower().EndsWith(".flv"))
                                    {
                                        // Stores a video that is not found as written. A found
                                        // video needs the same "_5" still as M lines; its path is
                                        // kept absolute for user templates but passed through
                                        // GeneralTool.GetPathFromApp for built-in ones.
                                        if (!File.Exists(f.DirectoryName + "/" + line))
                                            pp.SetString(line);
                                        else
                                        {
                                            string vid = f.DirectoryName + "/" + line;
                                            int dot = vid.LastIndexOf('.');
                                            if (dot < 0)
                                                ok = false;
                                            else
                                            {
                                                string fpng = vid.Substring(0, dot) + "_5.png";
                                                string fjpg = vid.Substring(0, dot) + "_5.jpg";
                                                if (!File.Exists(fpng) && !File.Exists(fjpg))
                                                    ok = false;
                                                else if (userTemplate == true)
                                                    pp.SetString(f.DirectoryName + "\\" + line);
                                                else
                                                    pp.SetString(GeneralTool.GetPathFromApp(f.DirectoryName + "\\" + line)); 
                                            }
                                        }
                                    }
                                    else
                                        pp.SetString(line);
                                }
                                
                                // Reassigned after each parameter line, so it ends up as the
                                // buffer after the last one; a file with only ID and weight lines
                                // leaves paramString null.
                                b.paramString = pp.Buffer;
                            }
                        }
                        r.Close();
                    }
                    try
                    {
                        // Draws the preview into the bordered frame through CreateIcon; if that
                        // fails, the item keeps a null icon but is still added when ok.
                        b.icon = CreateIcon(GeneralTool.LoadImageFromFile(b.iconFilename),  b.ID);
                    }
                    catch (Exception e)
                    {                       
                        b.icon = null;
                    }
                    
                    if (!tnameOk)
                    {            
                        // Without a matching T line, a resource named "BG_NAMES_" plus the name
                        // with spaces, parentheses and apostrophes as underscores may replace the
                        // name, as for categories.
                        string nameResStr = Properties.Resources.ResourceManager.GetString("BG_NAMES_" + 
                            b.name.Replace(' ', '_').Replace('(', '_').Replace(')', '_').Replace('\'', '_'));
                        if (nameResStr != null)
                            b.name = nameResStr;
                    }

                    if (ok)
                        bgList.Add(b);

                }
                catch (Exception e)
                {
                    ok = false;
                }
            }

            // Sorts before any merge, so items appended to an existing category below go at its
            // end and are not re-sorted with it.
            bgList.Sort(CompareBGThumbnail);
                        
            // Categories are keyed by display name, so folders that resolve to the same name, such
            // as a built-in folder and a user folder, share one entry. An incoming item is added
            // only if no item there already has the same display name. A new category is shown
            // only if it has at least one background.
            if (_thumbs.ContainsKey(bi.name))
            {
                foreach (BGThumbnail bi1 in bgList)
                {
                    List<BGThumbnail> mybgList = _thumbs[bi.name];
                    bool found = false;
                    foreach (BGThumbnail bi2 in mybgList)
                        if (bi2.name == bi1.name)
                        {
                            found = true;
                            break;
                        }
                    if (!found)
                        mybgList.Add(bi1);
                }
            }
            else if(bgList.Count > 0)
            {
                _categoryView.Items.Add(bi);
                _thumbs.Add(bi.name, bgList);
            }
        }

        private void _categoryView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Refills the icons when the user picks a category, selects the first one, and
            // notifies the listener unless a change made in code is under way.
            updateIconView();
            _iconView.Selected = 0;
            fireListener();
        }

        /// <summary>
        /// Rebuilds the icon menu from the last decimal digit of the selected ID. A digit of 5 to 9
        /// (ID 17) gives Customize, plus Delete for user templates. A digit of 0 to 4 (ID 12) gives
        /// only Save As Template when SESerial.isPro() is true, and otherwise Customize added with
        /// a false third argument. With no selection, the previous menu stays.
        /// </summary>
        private void _iconView_BeforeContextMenu(object sender, EventArgs e)
        {
            if (Selection == null)
                return;
            int ID = Selection.ID;
            ID -= (ID / 10) * 10;
            if (ID >= 5)
            {
                SEContextMenu m = new SEContextMenu();
                m.AddItem(1, Properties.Resources.ContextMenuCustomize); // "Customize"
                if(Selection.userTemplate == true)
                    m.AddItem(3, Properties.Resources.DeleteTemplate); // "Delete"
                m.Clicked += new EventHandler(contextMenu_Click);
                _iconView.ContextMenu = m;
            }
            else
            {
                if (Utils.SESerial.isPro())
                {
                    SEContextMenu m = new SEContextMenu();
                    m.AddItem(2, Properties.Resources.SaveAsTemplate); // "Save As Template"
                    m.Clicked += new EventHandler(contextMenu_Click);
                    _iconView.ContextMenu = m;
                }
                else
                {
                    SEContextMenu m = new SEContextMenu();
                    m.AddItem(1, Properties.Resources.ContextMenuCustomize, false); // "Customize"
                    m.Clicked += new EventHandler(contextMenu_Click);
                    _iconView.ContextMenu = m;
                }
            }

        }

        private void _iconView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Notifies first, then rebuilds the context menu so it matches the new selection
            // before the next right-click.
            fireListener();
            _iconView_BeforeContextMenu(sender, e);
        }

        private void fireListener()
        {
            // The only place the listener's OnSelection is called; _onSetMethod suppresses it
            // during selection changes made in code.
            if (_listener != null && _onSetMethod == false)
                _listener.OnSelection();
        }

        /// <summary>
        /// Draws im scaled to 78x58 at (1,1) inside the Icon_border resource image and returns that
        /// image. When BaseBackground.IsAvailable(bg_id) is false, the area is covered with white
        /// at alpha 0x80 (about half opacity), and the not-available text is drawn 9 pixels lower
        /// in the shared _font, so a BackgroundList must already have been constructed.
        /// </summary>
        protected static Image CreateIcon(Image im, int bg_id)
        {
            bool isAvailable = BaseBackground.IsAvailable(bg_id);
            Image borderIcon = Properties.Resources.Icon_border;
            Graphics gr = Graphics.FromImage(borderIcon);
            gr.DrawImage(im, 1, 1, 78, 58);
            if (!isAvailable)
            {
                Brush semiTransparentWhite = new SolidBrush(Color.FromArgb(0x80,0xff,0xff,0xff));
                gr.FillRectangle(semiTransparentWhite, 1, 1, 78, 58);
                Rectangle rect = new Rectangle(1, 1 + 9, 78, 58);
                gr.DrawString(Properties.Resources.NotAvailable + " " + Properties.Resources.InTrialVersion,
                    _font, Brushes.Black, rect, StringFormat.GenericDefault);
            }
            gr.Dispose();            
            return borderIcon;
        }

        private void BackgroundList_Resize(object sender, EventArgs e)
        {
            // Lays out a fixed 200-pixel category column on the left with the icon view filling
            // the remaining width; both take the panel's full height.
            _categoryView.Size = new Size(200, Size.Height);
            _categoryView.Location = new Point(0, 0);
            _iconView.Size = new Size(Size.Width - 200, Size.Height);
            _iconView.Location = new Point(200, 0);
        }
    }
}
