/*
 * Represents a movie placed on a slide, with display settings for shadow, reflection, looping,
 * outline, filter, opacity and size. The constructor sets defaults and registers the property-grid
 * entries, including the filter and outline choice lists. Most property setters first record an
 * undo state and then notify listeners. RecomputeParameters writes the fields into a parameter
 * string in a fixed order, and NewParameters reads them back in that same order, so the two
 * methods must change together. Cloning either keeps the object ID through the copy constructor or
 * takes a fresh document ID through the setters while undo recording is frozen.
 */
using System;

using System.Collections.Generic;


using OrderedPropertyGrid;

using System.ComponentModel;

using System.Drawing;

using GalleNia.SEControls.SEPropertyGrid;

using GalleNia.tabs.main.SlideDisplayCtrl;


using GalleNia.Properties;

using System.Windows.Forms;



namespace GalleNia.DataHandling.Objects;

/// <summary>
/// Ordered property-grid object for a movie, with Filename as the default selected property.
/// </summary>
[TypeConverter(typeof(PropertySorter))]

[DefaultProperty("Filename")]

internal class SEMovieObject : SEObject

{

    /// <summary>
    /// Stored form of the movie path, either empty or the file name prefixed by the separator,
    /// "tmp" and the separator; the Filename getter adds the temp path in front of it.
    /// </summary>
    private string _filename;

    /// <summary>
    /// Written to the parameters when shadow is on; it also serves as choice ID 10 in both choice
    /// lists, so changing it changes those IDs.
    /// </summary>
    private const int SHADOW_SIZE = 10;

    /// <summary>
    /// ID picked from the outline choice list, 0 to 13, where 0 is the "none" entry.
    /// </summary>
    private int _outlineMode;

    /// <summary>
    /// Assigned only by the copy constructor and NewParameters; when unset it is the default Color,
    /// whose R, G and B are all 0.
    /// </summary>
    private Color _outlineColor;

    /// <summary>
    /// Starts at -1 in new objects, as does _movieHeight; its setter records no undo and notifies
    /// nobody.
    /// </summary>
    private int _movieWidth;

    private int _movieHeight;

    /// <summary>
    /// ID picked from the filter choice list, 0 to 14, where 0 is the "none" entry.
    /// </summary>
    private int _fx;

    /// <summary>
    /// Percent opacity, starting at 100 and falling back to 100 when parsed.
    /// </summary>
    private int _opacity;

    private bool _shadow;

    private bool _loop;

    private bool _reflexion;



    /// <summary>
    /// Copies every field directly, with no undo recording or listener calls, and passes b to the
    /// base constructor; cloneKeepID relies on this.
    /// </summary>
    public SEMovieObject(SEMovieObject b)

        : base(b)

    {

        this._filename = b._filename;

        this._reflexion = b._reflexion;

        this._shadow = b._shadow;

        this._outlineMode = b._outlineMode;

        this._outlineColor = b._outlineColor;

        this._movieHeight = b._movieHeight;

        this._movieWidth = b._movieWidth;

        this._loop = b._loop;

        this._fx = b._fx;

        this._opacity = b._opacity;

    }



    /// <summary>
    /// Sets defaults and registers the grid entries the object exposes; _hasSound is left at -1 so
    /// that ComputeHasSoundFlag works it out later, on demand.
    /// </summary>
    public SEMovieObject(int id)

        : base(id)

    {

        TypeID = 1;

        _filename = string.Empty;

        _shadow = false;

        _reflexion = false;

        _outlineMode = 0;

        _fx = 0;

        _movieHeight = _movieWidth = -1;

        _opacity = 100;

        // Position, scale and angle entries are registered only when the serial check passes.
        if (Utils.SESerial.isPro())

        {

            registerItem("X", string.Empty, Resources.GeneralSection, Resources.XProperty);

            registerItem("Y", string.Empty, Resources.GeneralSection, Resources.YProperty);

            registerItem("Scale", string.Empty, Resources.GeneralSection, Resources.ScaleProperty);

            registerItem("Angle", string.Empty, Resources.GeneralSection, Resources.AngleProperty);

        }

        registerItem("Opacity", string.Empty, Resources.GeneralSection, Resources.Opacity, 21);

        registerItem("StartEffect", "Choose an apparition effect in the list for this object. Start effects are played during the first 2 seconds of the object.", Resources.EffectsSection, Resources.StartEffect, 20, EffectList.GetStart(this));

        registerItem("EndEffect", "Choose a end effect in the list for this object. End effect are played during the last 2 seconds of the object.", Resources.EffectsSection, Resources.EndEffect, 20, EffectList.GetEnd(this));

        registerItem("AnimEffect", "Choose an animation effect in the list for this object. Animation effects are played during the entire life of the object", Resources.EffectsSection, Resources.Animation, 20, EffectList.GetAnim(this));

        registerItem("Loop", "Loop Movies", Resources.EffectsSection, Resources.LoopMovie);

        // Builds the filter choices with IDs 0 to 14; ID 0 is the bracketed "none" text.
        List<SEPropertyItem.ChoiceItem> l = new List<SEPropertyItem.ChoiceItem>();



        SEPropertyItem.ChoiceItem ci = new SEPropertyItem.ChoiceItem();

        ci.ID = 0;

        ci.name = "-" + Resources.None + "-";

        l.Add(ci);



        ci = new SEPropertyItem.ChoiceItem();

        ci.ID = 1;

        ci.name = Resources.MovieFilterItem1;

        l.Add(ci);

        ci = new SEPropertyItem.ChoiceItem();

        ci.ID = 2;

        ci.name = Resources.MovieFilterItem2;

        l.Add(ci);

        ci = new SEPropertyItem.ChoiceItem();

        ci.ID = 3;

        ci.name = Resources.MovieFilterItem3;

        l.Add(ci);

        ci = new SEPropertyItem.ChoiceItem();

        ci.ID = 4;

        ci.name = Resources.MovieFilterItem4;

        l.Add(ci);

        ci = new SEPropertyItem.ChoiceItem();

        ci.ID = 5;

        ci.name = Resources.MovieFilterItem5;

        l.Add(ci);

        ci = new SEPropertyItem.ChoiceItem();

        ci.ID = 6;

        ci.name = Resources.MovieFilterItem6;

        l.Add(ci);

        ci = new SEPropertyItem.ChoiceItem();

        ci.ID = 7;

        ci.name = Resources.MovieFilterItem7;

        l.Add(ci);

        ci = new SEPropertyItem.ChoiceItem();

        ci.ID = 8;

        ci.name = Resources.MovieFilterItem8;

        l.Add(ci);

        ci = new SEPropertyItem.ChoiceItem();

        ci.ID = 9;

        ci.name = Resources.MovieFilterItem9;

        l.Add(ci);

        ci = new SEPropertyItem.ChoiceItem();

        // ID 10 is labelled with item 11 and ID 11 with item 10, so the stored ID, not the
        // resource number, is what Filter holds.
        ci.ID = SHADOW_SIZE;

        ci.name = Resources.MovieFilterItem11;

        l.Add(ci);

        ci = new SEPropertyItem.ChoiceItem();

        ci.ID = 11;

        ci.name = Resources.MovieFilterItem10;

        l.Add(ci);

        ci = new SEPropertyItem.ChoiceItem();

        ci.ID = 12;

        ci.name = Resources.MovieFilterItem12;

        l.Add(ci);

        ci = new SEPropertyItem.ChoiceItem();

        ci.ID = 13;

        ci.name = Resources.MovieFilterItem13;

        l.Add(ci);

        ci = new SEPropertyItem.ChoiceItem();

        ci.ID = 14;

        ci.name = Resources.MovieFilterItem14;

        l.Add(ci);



        // Colons are removed from the resource text so it can serve as a grid label.
        registerItem("Filter", "Filter", Resources.EffectsSection, Resources.MovieFilter.Replace(":", string.Empty),

            5, l);



        //Outline

        {

            // Outline choices with IDs 0 to 13, built the same way as the filter list.
            List<SEPropertyItem.ChoiceItem> l2 = new List<SEPropertyItem.ChoiceItem>();



            ci = new SEPropertyItem.ChoiceItem();

            ci.ID = 0;

            ci.name = "-" + Resources.None + "-";

            l2.Add(ci);



            ci = new SEPropertyItem.ChoiceItem();

            ci.ID = 1;

            ci.name = Resources.BorderEffect1;

            l2.Add(ci);

            ci = new SEPropertyItem.ChoiceItem();

            ci.ID = 2;

            ci.name = Resources.BorderEffect2;

            l2.Add(ci);

            ci = new SEPropertyItem.ChoiceItem();

            ci.ID = 3;

            ci.name = Resources.BorderEffect3;

            l2.Add(ci);

            ci = new SEPropertyItem.ChoiceItem();

            ci.ID = 4;

            ci.name = Resources.BorderEffect4;

            l2.Add(ci);

            ci = new SEPropertyItem.ChoiceItem();

            ci.ID = 5;

            ci.name = Resources.BorderEffect5;

            l2.Add(ci);

            ci = new SEPropertyItem.ChoiceItem();

            ci.ID = 6;

            ci.name = Resources.BorderEffect6;

            l2.Add(ci);

            ci = new SEPropertyItem.ChoiceItem();

            ci.ID = 7;

            ci.name = Resources.BorderEffect7;

            l2.Add(ci);

            ci = new SEPropertyItem.ChoiceItem();

            ci.ID = 8;

            ci.name = Resources.BorderEffect8;

            l2.Add(ci);

            ci = new SEPropertyItem.ChoiceItem();

            ci.ID = 9;

            ci.name = Resources.BorderEffect9;

            l2.Add(ci);

            ci = new SEPropertyItem.ChoiceItem();

            ci.ID = SHADOW_SIZE;

            ci.name = Resources.BorderEffect10;

            l2.Add(ci);

            ci = new SEPropertyItem.ChoiceItem();

            ci.ID = 11;

            ci.name = Resources.BorderEffect11;

            l2.Add(ci);

            ci = new SEPropertyItem.ChoiceItem();

            ci.ID = 12;

            ci.name = Resources.BorderEffect12;

            l2.Add(ci);

            ci = new SEPropertyItem.ChoiceItem();

            ci.ID = 13;

            ci.name = Resources.BorderEffect13;

            l2.Add(ci);



            registerItem("Outline", "Choose an outline effect in the list for this object.", Resources.EffectsSection,

                Resources.BorderOutline,

                5, l2);

        }

        registerItem("Shadow", "Enable or disable shadow for this object", Resources.EffectsSection,

            Resources.Shadow);

        registerItem("Reflexion", "Enable or disable reflection for this object", Resources.EffectsSection,

            Resources.Reflection);



        registerItem("StartOffset", "Display delay of the object (in seconds)", Resources.TimeSettingsSection,

        Resources.Delay,

            8);



        registerItem("Duration", "Display duration of the object (in seconds).", Resources.TimeSettingsSection,

            Resources.Duration,

            9);

        // -1 marks the sound flag as not yet computed.
        _hasSound = -1;

    }



    /// <summary>
    /// Returns a copy that keeps this object's ID, unlike clone, which asks the document for a new
    /// one.
    /// </summary>
    public override SEObject cloneKeepID()

    {

        return new SEMovieObject(this);

    }





    #region Global properties



    [DisplayName("Movie")]

    [Category("General")]

    [PropertyOrder(100)]

    [ReadOnly(false)]

    [Browsable(true)]

    [Description("Choose the movie filename you want to play")]

    [TypeConverter(typeof(PathnameConverter))]

    [Editor(typeof(MovieFileNameEditor), typeof(System.Drawing.Design.UITypeEditor))]

    public string Filename

    {

        // An empty name stays empty; any other stored name is returned as the temp path, the
        // separator and the stored name.
        get

        {

            if (_filename != string.Empty)

                return GeneralTool.GetTmpPath() + GeneralTool.Slash + _filename;

            return _filename;

        }

        // Takes the last path segment and stores it as separator, "tmp", separator, segment, so
        // "C:/videos/clip.avi" becomes the separator, "tmp", the separator and "clip.avi". The
        // backslash position is used only when the value has no '/'. A value with no separator at
        // all is stored unchanged, and a null value throws on LastIndexOf.
        set

        {

            // The undo state is taken before the field changes, so undoing restores the previous
            // file.
            SEFile.SaveUndoState();

            string tmp = value;

            int poss = tmp.LastIndexOf('/');

            int possa = tmp.LastIndexOf('\\');

            if (poss == -1)

                poss = possa;



            // changing from tmp directory file to new file

            if (poss != -1)

            {

                tmp = tmp.Substring(poss + 1);

                tmp = GeneralTool.Slash + "tmp" + GeneralTool.Slash + tmp;

            }

            _filename = tmp;

            // Notifies listeners after the field is updated so they see the new value.
            CallListeners();

        }

    }



    [DisplayName("Shadow")]

    [Category("Effects")]

    [PropertyOrder(100)]

    [ReadOnly(false)]

    [Browsable(true)]

    [Description("Enable or disable shadow for this object")]

    public bool Shadow

    {

        get

        {

            return _shadow;

        }

        set

        {

            SEFile.SaveUndoState();

            _shadow = value;

            CallListeners();

        }

    }



    [DisplayName("Loop Movie")]

    [Category("Effects")]

    [PropertyOrder(100)]

    [ReadOnly(false)]

    [Browsable(true)]

    [Description("Loop Movie")]

    public bool Loop

    {

        get

        {

            return _loop;

        }

        // Records undo like the other setters but, unlike them, notifies no listeners.
        set

        {

            SEFile.SaveUndoState();

            _loop = value;

        }

    }



    [DisplayName("Reflection")]

    [Category("Effects")]

    [PropertyOrder(101)]

    [ReadOnly(false)]

    [Browsable(true)]

    [Description("Enable or disable reflection for this object")]

    public bool Reflexion

    {

        get

        {

            return _reflexion;

        }

        set

        {

            SEFile.SaveUndoState();

            _reflexion = value;

            CallListeners();

        }

    }



    /// <summary>
    /// Holds the outline choice ID; it is registered in the grid by the name "Outline".
    /// </summary>
    public int Outline

    {

        get

        {

            return _outlineMode;

        }

        set

        {

            SEFile.SaveUndoState();

            _outlineMode = value;

            CallListeners();

        }

    }



    public int MovieWidth

    {

        get

        {

            return _movieWidth;

        }

        set

        {

            _movieWidth = value;

        }

    }



    public int MovieHeight

    {

        get

        {

            return _movieHeight;

        }

        set

        {

            _movieHeight = value;

        }

    }



    public int Opacity

    {

        get

        {

            return _opacity;

        }

        set

        {

            SEFile.SaveUndoState();

            _opacity = value;

            CallListeners();

        }

    }



    /// <summary>
    /// Holds the filter choice ID registered as "Filter"; it is stored as the _fx parameter.
    /// </summary>
    public int Filter

    {

        get

        {

            return _fx;

        }

        set

        {

            SEFile.SaveUndoState();

            _fx = value;

            CallListeners();

        }

    }

    #endregion



    public override Image GetIcon()

    {

        return Resources.videoicon;

    }





    /// <summary>
    /// Serialises in this order: filename, shadow (SHADOW_SIZE or 0), reflection (1 or 0), loop (1
    /// or 0), outline, outline R, G, B, width, height, filter, opacity. NewParameters must read the
    /// fields in exactly this order.
    /// </summary>
    protected override void RecomputeParameters()

    {

        ParameterParser p = new ParameterParser(string.Empty);

        p.SetString(_filename);

        if (_shadow)

            p.SetInt(SHADOW_SIZE);

        else

            p.SetInt(0);

        if (_reflexion)

            p.SetInt(1);

        else

            p.SetInt(0);

        if (_loop)

            p.SetInt(1);

        else

            p.SetInt(0);

        p.SetInt(_outlineMode);

        p.SetInt(_outlineColor.R);

        p.SetInt(_outlineColor.G);

        p.SetInt(_outlineColor.B);

        p.SetInt(_movieWidth);

        p.SetInt(_movieHeight);

        p.SetInt(_fx);

        p.SetInt(_opacity);

        _parameters = p.Buffer;

    }



    /// <summary>
    /// Parses the filename and the first four ints, then writes back only five fields. Outline is
    /// always written as 0, and colour, size, filter and opacity are dropped, so for example "clip,
    /// 10, 1, 0, 3, ..." becomes "clip, 10, 1, 0, 0".
    /// </summary>
    public static string TransformParameters(string p)

    {

        ParameterParser pp = new ParameterParser(p);

        string filename = pp.GetPath();

        int shadow = pp.GetInt();

        int reflection = pp.GetInt();

        int loop = pp.GetInt();

        int outline = pp.GetInt();



        ParameterParser pp2 = new ParameterParser();

        pp2.SetString(filename);

        pp2.SetInt(shadow);

        pp2.SetInt(reflection);

        pp2.SetInt(loop);

        pp2.SetInt(0); // in place of outline

        return pp2.Buffer;

    }



    /// <summary>
    /// Reverses RecomputeParameters field by field. Any positive shadow value counts as on, so a
    /// stored 10 gives true. Reflection and loop are true only for exactly 1. Opacity is read with
    /// 100 as its fallback, the same as the constructor default.
    /// </summary>
    protected override void NewParameters()

    {

        ParameterParser p = new ParameterParser(_parameters);

        _filename = p.GetPath();

        int i = p.GetInt();

        if (i > 0)

            _shadow = true;

        else

            _shadow = false;

        _reflexion = p.GetInt() == 1;

        _loop = p.GetInt() == 1;

        _outlineMode = p.GetInt();

        int r = p.GetInt();

        int g = p.GetInt();

        int b = p.GetInt();

        _outlineColor = Color.FromArgb(r, g, b);

        _movieWidth = p.GetInt();

        _movieHeight = p.GetInt();

        _fx = p.GetInt();

        _opacity = p.GetInt(100);

        // Base parsing runs after this object's own fields are restored.
        base.NewParameters();

    }



    /// <summary>
    /// Lists the stored movie name, plus a thumbnail name for .wmv, .avi and .mov files, whose
    /// extensions are matched without regard to case; an empty filename still yields a list holding
    /// one empty string.
    /// </summary>
    public override List<string> GetMediaList()

    {

        List<string> medialist = new List<string>();

        medialist.Add(this._filename);

        // do we have WMV, AVI or MOV ?

        // => add movie thumbnail to be extracted with archive

        if (this._filename.ToLower().EndsWith(".wmv") ||

            this._filename.ToLower().EndsWith(".avi") ||

            this._filename.ToLower().EndsWith(".mov"))

        {

            // Drops the four-character extension and appends "_5.png", so "clip.avi" becomes
            // "clip_5.png".
            medialist.Add(_filename.Substring(0, _filename.Length - 4) + "_5.png");

        }

        return medialist;

    }





    /// <summary>
    /// Freezes undo so that the setters called in internalClone record no undo steps, and unfreezes
    /// it once copying ends. The clone gets the current document's next free object ID.
    /// </summary>
    public override SEObject clone()

    {

        SEFile.FreezeUndoState();

        SEMovieObject b = new SEMovieObject(MainForm.Instance().getCurrentDoc().GetNextFreeObjectID());

        internalClone(b);

        SEFile.UnfreezeUndoState();

        return b;

    }



    /// <summary>
    /// Copies the settings through the public setters, so listeners fire on the new object. The
    /// stored filename already contains a separator, so the Filename setter rebuilds the same
    /// separator, "tmp", separator, name form.
    /// </summary>
    protected void internalClone(SEMovieObject o)

    {

        o.Filename = _filename;

        o.Shadow = _shadow;

        o.Reflexion = _reflexion;

        o.Loop = _loop;

        o.Outline = _outlineMode;

        o.MovieHeight = _movieHeight;

        o.MovieWidth = _movieWidth;

        o.Filter = _fx;

        o.Opacity = _opacity;

        base.internalClone(o);

    }



    /// <summary>
    /// Computes the sound flag only while it is still -1 and then caches it as 0 or 1; an empty
    /// filename is taken as silent without analysing any file.
    /// </summary>
    protected override void ComputeHasSoundFlag()

    {

        if (_hasSound == -1)

        {

            if (_filename == string.Empty)

            {

                _hasSound = 0;

                return;

            }

            string s = GeneralTool.GetTmpPath();



            // Runs an analysis on the file at the temp path joined to the stored name, and reads
            // HasAudio from the result.
            Exportation.MovieToPictures m = new Exportation.MovieToPictures();

            m.InFilename = s + _filename;

            m.Analyze();

            if (m.HasAudio)

                _hasSound = 1;

            else

                _hasSound = 0;

        }

    }



    /// <summary>
    /// Adds the filename, outline, shadow, reflection and loop lines to the base dump text; the
    /// other fields are not written.
    /// </summary>
    public override string Dump() 

    {

        string output = base.Dump();

        output += "SEMovieObject dump\n";

        output += "Filename: " + _filename + "\n";

        output += "Outline: " + _outlineMode + "\n";

        if (_shadow)

            output += "Shadow: TRUE\n";

        else

            output += "Shadow: FALSE\n";



        if (_reflexion)

            output += "Reflexion: TRUE\n";

        else

            output += "Reflexion: FALSE\n";



        if (_loop)

            output += "Loop: TRUE\n";

        else

            output += "Loop: FALSE\n";



        return output;

    }

}
