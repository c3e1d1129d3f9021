using System;
using System.Collections.Generic;
using System.Drawing;

namespace GalleNia.DataHandling
{
    /// <summary>
    /// Class which encapsulates everything which is needed for handling a border effect
    /// </summary>
    public class SEBorder : SEBase
    {
        /// <summary>
        /// internal storage for the border effect type
        /// </summary>
        private Int32 _typeID;
        /// <summary>
        /// internal storage for the border effect slide ID
        /// </summary>
        private Int32 _slideID;
        /// <summary>
        /// internal storage for the border rendering mode
        /// <list type="">
        /// <item><description>0 - slide is background</description></item>
        /// <item><description>1 - slide is foreground</description></item>
        /// </list>
        /// </summary>
        private Int32 _mode;
        /// <summary>
        /// internal storage for the alpha channel usage flag
        /// </summary>
        private bool _useAlpha;
        /// <summary>
        /// internal storage for the border usage flag
        /// </summary>
        private bool _useBorder;
        /// <summary>
        /// internal storage for the corner filenames
        /// </summary>
        private String[] _corners = new string[4];
        /// <summary>
        /// internal storage for the border filenames
        /// </summary>
        private string[] _borders = new string[4];
        /// <summary>
        /// internal storage for the corner alpha filenames
        /// </summary>
        private string[] _corners_alpha = new string[4];
        /// <summary>
        /// internal storage for the border alpha filenames
        /// </summary>
        private string[] _borders_alpha = new string[4];
        /// <summary>
        /// internal storage for the border color
        /// </summary>
        private Color _color = Color.Black;
        /// <summary>
        /// internal storage for the border scale
        /// </summary>
        private Int32 _scale = 100;
        /// <summary>
        /// List to store optimized mediafiles.
        /// If a replacement name is set then this is used in the player for generating filenames.
        /// If the filename is missing in the dictionary, the player will look for the original filename.
        /// </summary>
        private Dictionary<string, string> _optimizedMediaList = new Dictionary<string, string>();

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="b">border effect to copy</param>
        public SEBorder(SEBorder b)
            : base(b)
        {
            // The arrays are copied element by element, so the copy gets its own arrays and
            // changing a filename on one object never affects the other. The optimized replacement
            // list is not copied, so a copy starts with no replacement names.
            _typeID = b._typeID;
            _slideID = b._slideID;
            _mode = b._mode;
            _color = b._color;
            _corners[0] = b._corners[0];
            _corners[1] = b._corners[1];
            _corners[2] = b._corners[2];
            _corners[3] = b._corners[3];
            _borders[0] = b._borders[0];
            _borders[1] = b._borders[1];
            _borders[2] = b._borders[2];
            _borders[3] = b._borders[3];
            _corners_alpha[0] = b._corners_alpha[0];
            _corners_alpha[1] = b._corners_alpha[1];
            _corners_alpha[2] = b._corners_alpha[2];
            _corners_alpha[3] = b._corners_alpha[3];
            _borders_alpha[0] = b._borders_alpha[0];
            _borders_alpha[1] = b._borders_alpha[1];
            _borders_alpha[2] = b._borders_alpha[2];
            _borders_alpha[3] = b._borders_alpha[3];
            _scale = b._scale;
            _useAlpha = b._useAlpha;
            _useBorder = b._useBorder;
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="id">border effect ID</param>
        public SEBorder(Int32 id)
            : base(id, 0)
        {
            // A new border has the border and alpha images switched off, so it yields no player
            // files until UseBorder or UseAlpha is set.
            _typeID = 0;
            _slideID = 0;
            _mode = 0;
            _color = Color.Black;
            // Every filename starts as String.Empty rather than null, so a new border has no null
            // entries.
            _corners[0] = String.Empty;
            _corners[1] = String.Empty;
            _corners[2] = String.Empty;
            _corners[3] = String.Empty;
            _borders[0] = String.Empty;
            _borders[1] = String.Empty;
            _borders[2] = String.Empty;
            _borders[3] = String.Empty;
            _corners_alpha[0] = String.Empty;
            _corners_alpha[1] = String.Empty;
            _corners_alpha[2] = String.Empty;
            _corners_alpha[3] = String.Empty;
            _borders_alpha[0] = String.Empty;
            _borders_alpha[1] = String.Empty;
            _borders_alpha[2] = String.Empty;
            _borders_alpha[3] = String.Empty;
            // 100 means 100%, so a new border is drawn at its original size.
            _scale = 100;
            _useAlpha = false;
            _useBorder = false;
        }
        /// <summary>
        /// Gets/Sets the border color
        /// </summary>
        public Color Color
        {
            get { return _color; }
            set { _color = value; }
        }
        /// <summary>
        /// Gets/Sets the scale of the border, 100=100% , 50=50% , 200=200% ...
        /// </summary>
        public int Scale
        {
            get { return _scale; }
            // The value is stored as given, with no range check, so 0 or a negative value is kept
            // as it is.
            set { _scale = value; }
        }
        /// <summary>
        /// Gets/Sets the corner filename
        /// </summary>
        public String Corner0
        {
            get { return _corners[0]; }
            set { _corners[0] = value; }
        }
        /// <summary>
        /// Gets/Sets the corner filename
        /// </summary>
        public String Corner1
        {
            get { return _corners[1]; }
            set { _corners[1] = value; }
        }
        /// <summary>
        /// Gets/Sets the corner filename
        /// </summary>
        public String Corner2
        {
            get { return _corners[2]; }
            set { _corners[2] = value; }
        }
        /// <summary>
        /// Gets/Sets the corner filename
        /// </summary>
        public String Corner3
        {
            get { return _corners[3]; }
            set { _corners[3] = value; }
        }
        /// <summary>
        /// Gets/Sets the border filename
        /// </summary>
        public String Border0
        {
            get { return _borders[0]; }
            set { _borders[0] = value; }
        }
        /// <summary>
        /// Gets/Sets the border filename
        /// </summary>
        public String Border1
        {
            get { return _borders[1]; }
            set { _borders[1] = value; }
        }
        /// <summary>
        /// Gets/Sets the border filename
        /// </summary>
        public String Border2
        {
            get { return _borders[2]; }
            set { _borders[2] = value; }
        }
        /// <summary>
        /// Gets/Sets the border filename
        /// </summary>
        public String Border3
        {
            get { return _borders[3]; }
            set { _borders[3] = value; }
        }
        /// <summary>
        /// Gets/Sets the alpha corner filename
        /// </summary>
        public String CornerAlpha0
        {
            get { return _corners_alpha[0]; }
            set { _corners_alpha[0] = value; }
        }
        /// <summary>
        /// Gets/Sets the alpha corner filename
        /// </summary>
        public String CornerAlpha1
        {
            get { return _corners_alpha[1]; }
            set { _corners_alpha[1] = value; }
        }
        /// <summary>
        /// Gets/Sets the alpha corner filename
        /// </summary>
        public String CornerAlpha2
        {
            get { return _corners_alpha[2]; }
            set { _corners_alpha[2] = value; }
        }
        /// <summary>
        /// Gets/Sets the alpha corner filename
        /// </summary>
        public String CornerAlpha3
        {
            get { return _corners_alpha[3]; }
            set { _corners_alpha[3] = value; }
        }
        /// <summary>
        /// Gets/Sets the alpha border filename
        /// </summary>
        public String BorderAlpha0
        {
            get { return _borders_alpha[0]; }
            set { _borders_alpha[0] = value; }
        }
        /// <summary>
        /// Gets/Sets the alpha border filename
        /// </summary>
        public String BorderAlpha1
        {
            get { return _borders_alpha[1]; }
            set { _borders_alpha[1] = value; }
        }
        /// <summary>
        /// Gets/Sets the alpha border filename
        /// </summary>
        public String BorderAlpha2
        {
            get { return _borders_alpha[2]; }
            set { _borders_alpha[2] = value; }
        }
        /// <summary>
        /// Gets/Sets the alpha border filename
        /// </summary>
        public String BorderAlpha3
        {
            get { return _borders_alpha[3]; }
            set { _borders_alpha[3] = value; }
        }
        /// <summary>
        /// Gets/Sets the alpha channel usage flag
        /// </summary>
        public bool UseAlpha
        {
            get { return _useAlpha; }
            // Setting this to false makes AlphaFilename empty and leaves the alpha image out of
            // GetPlayerOptimizedMediaList.
            set { _useAlpha = value; }
        }
        /// <summary>
        /// Gets/Sets the border usage flag
        /// </summary>
        public bool UseBorder
        {
            get { return _useBorder; }
            // Setting this to false makes BorderFilename empty and leaves the border out of
            // GetPlayerOptimizedMediaList.
            set { _useBorder = value; }
        }
        /// <summary>
        /// Gets/Sets the border rendering mode.
        /// <list type="">
        /// <item><description>0 - slide is background</description></item>
        /// <item><description>1 - slide is foreground</description></item>
        /// </list>
        /// </summary>
        public Int32 Mode
        {
            get { return _mode; }
            // The value is stored without validation. Only 0 (slide is background) and 1 (slide is
            // foreground) are documented.
            set { _mode = value; }
        }
        /// <summary>
        /// Backing property for the border effect type
        /// </summary>
        public Int32 TypeID
        {
            get { return _typeID; }
            set { _typeID = value; }
        }
        /// <summary>
        /// Backing property for the border effect slide ID
        /// </summary>
        public Int32 SlideID
        {
            get { return _slideID; }
            set { _slideID = value; }
        }
        /// <summary>
        /// Backing property for the border image filename
        /// </summary>
        public String BorderFilename
        {
            get
            {
                if (_useBorder)
                {
                    // The name depends only on the effect ID, so two borders with different IDs
                    // never produce the same temporary file name.
                    String bor = "bor_" + ID.ToString() + ".png";
                    // check if filename was changed
                    if (_optimizedMediaList.ContainsKey(bor))
                    {
                        bor = _optimizedMediaList[bor];
                    }

                    return bor;
                }
                else
                {
                    // With the border switched off, no name is produced and no border file is
                    // expected.
                    return String.Empty;
                }
            }
        }
        /// <summary>
        /// Backing property for the border alpha image filename
        /// </summary>
        public String AlphaFilename
        {
            get
            {
                if (_useAlpha)
                {
                    String bora = "bora_" + ID.ToString() + ".png";
                    // check if filename was changed
                    if (_optimizedMediaList.ContainsKey(bora))
                    {
                        bora = _optimizedMediaList[bora];
                    }
                    return bora;
                }
                else
                {
                    // With alpha switched off, no name is produced and no alpha file is expected.
                    return String.Empty;

                }
            }
        }
        /// <summary>
        /// Overridden base method for returning the list of necessary media files for this effect.
        /// Please note that this is a static list. If the user is doing a preview this effect check
        /// against this list will not work on a per slide basis.
        /// </summary>
        /// <returns></returns>
        public override List<String> GetMediaList()
        {
            List<String> ret = new List<String>();
            // Only null entries are skipped. An entry set to String.Empty, as the default
            // constructor does, is still added to the list. Edges are listed first, then corners,
            // each in index order 0 to 3.
            if (_borders[0] != null) { ret.Add(_borders[0]); }
            if (_borders[1] != null) { ret.Add(_borders[1]); }
            if (_borders[2] != null) { ret.Add(_borders[2]); }
            if (_borders[3] != null) { ret.Add(_borders[3]); }
            if (_corners[0] != null) { ret.Add(_corners[0]); }
            if (_corners[1] != null) { ret.Add(_corners[1]); }
            if (_corners[2] != null) { ret.Add(_corners[2]); }
            if (_corners[3] != null) { ret.Add(_corners[3]); }
            return ret;
        }

        /// <summary>
        /// Clears the list with the optimized mediafiles
        /// </summary>
        public void ClearOptimizedMediaList()
        {
            // After clearing, BorderFilename and AlphaFilename fall back to the generated
            // "bor_"/"bora_" names.
            _optimizedMediaList.Clear();
        }
        /// <summary>
        /// Sets the replacement mediafile for an original mediafile
        /// </summary>
        /// <param name="oldname">
        /// The original filename as it should be listed in the 
        /// GetPlayerOptimizedMediaList return.
        /// </param>
        /// <param name="newname">
        /// The replacement filename
        /// </param>
        public void SetOptimizedReplacementName(String oldname, String newname)
        {
            // The indexer overwrites an existing replacement for the same original name instead of
            // throwing on a duplicate key. A null oldname throws ArgumentNullException.
            _optimizedMediaList[oldname] = newname;
        }
        /// <summary>
        /// Returns a list with personal mediafiles which are used by this effect.
        /// </summary>
        /// <remarks>
        /// If mediafiles are listed in the GetMediaList they don't need to be included in this list.
        /// This List will only be used within the generator for generating the player.
        /// The mediafile names get also looked up in the optimized mediafiles list to be replaced by
        /// an optimized version if needed.
        /// The names have to be stored WITHOUT path information.
        /// </remarks>
        /// <returns>list with mediafilenames</returns>
        public override List<String> GetPlayerOptimizedMediaList()
        {
            List<String> ret_val = new List<string>();
            if (_useAlpha)
            {
                // This is never empty here, because AlphaFilename only returns a name while
                // _useAlpha is set. For ID 7 it is "bora_7.png" unless a replacement was
                // registered.
                String alpha = AlphaFilename;
                if (alpha != null && alpha != String.Empty)
                {
                    if (_optimizedMediaList.ContainsKey(alpha))
                    {
                        alpha = _optimizedMediaList[alpha];
                    }
                }
                // The alpha entry, when present, always comes before the border entry in the
                // returned list.
                ret_val.Add(alpha);
                // compute and save alpha here...
                Image img = tabs.border.BEBorderItem.GetAlpha(this);
                img.Save(GeneralTool.GetTmpPath() + alpha);
                // The image is disposed right after saving, so each player generation holds no
                // image between the alpha and border steps.
                img.Dispose();
            }
            if (_useBorder)
            {
                // This is "bor_" plus the effect ID, for example "bor_7.png" for ID 7, or the
                // replacement registered under that generated name.
                String border = BorderFilename;
                if (border != null && border != String.Empty)
                {
                    if (_optimizedMediaList.ContainsKey(border))
                    {
                        border = _optimizedMediaList[border];
                    }
                }
                ret_val.Add(border);
                // compute and save border here...
                Image img = tabs.border.BEBorderItem.GetBorder(this);
                img.Save(GeneralTool.GetTmpPath() + border);
                img.Dispose();
                
            }
            return ret_val;
        }

    }
}
