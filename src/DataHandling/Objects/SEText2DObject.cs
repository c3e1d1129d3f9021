/*
 * Holds a 2D text scene object, the small style types it nests, and the static defaults that new
 * text objects start from. Property setters save an undo state, change a field, often update the
 * matching static default, and then call the listeners. RecomputeParameters writes the fields into
 * a sequential parameter string, and NewParameters reads them back in the same order.
 * TransformParameters rebuilds that layout for playback with most style slots fixed.
 * GenerateTmpFiles renders the text through SEFontBitmap and writes a PNG and a .dat file named
 * after the object ID.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using GalleNia.SEControls;
using GalleNia.Tools;

namespace GalleNia.DataHandling.Objects
{
	// ================================================= //
	// ==> TEXT 2D OBJECT
	// ================================================= //
	
   /// <summary>
   /// Define an object which looks like a 2D text used in a scene.  
   /// </summary>
   internal class SEText2DObject : SEObject  
   {
      /// <summary>
      /// Describe Text and background gradient style in the Daldetec format.
      /// </summary>
      public class TGradient
      {
	      /// <summary>
	      /// Base colour of the gradient. When _enabled is false, drawing code uses the owning
	      /// style's plain colour at both ends, so this colour has no effect.
	      /// </summary>
	      public System.Drawing.Color _color;
	      public bool _enabled;
	      /// <summary>
	      /// Gradient length factor. Drawing divides by it, so a smaller value stretches the
	      /// gradient: 0.5 doubles its span. Serialisation keeps only three decimals.
	      /// </summary>
	      public float _scale;
	      /// <summary>
	      /// When true, the preview brush uses TileFlipXY, so repeated gradient bands mirror
	      /// instead of restarting.
	      /// </summary>
	      public bool _flip;

	      public TGradient(){ _color = Color.Black; _enabled = false; _scale = 1; _flip = false;}
	      /// <summary>
	      /// Copy constructor. Every field is a value type, so the copy shares no state with g.
	      /// </summary>
	      public TGradient(TGradient g){ _color = g._color; _enabled = g._enabled; _scale = g._scale; _flip = g._flip;}
      }

      /// <summary>
      /// Describe bold and italic style.
      /// </summary>
      public class TBoldItalic
      {
	      public bool _bold;
	      public bool _italic;

	      public TBoldItalic(){ _bold = false; _italic = false; }
	      /// <summary>
	      /// Copy constructor used wherever a TBoldItalic is stored, so the object and the static
	      /// default never share one instance.
	      /// </summary>
	      public TBoldItalic(TBoldItalic g){ _bold = g._bold; _italic = g._italic; }
      }

      /// <summary>
      /// Describe Text and background completely in the GalleNia format.
      /// </summary>
      public class TTextStyle
      {       
	      /// <summary>
	      /// Only R, G and B are serialised, both here and in RecomputeParameters. Any alpha is
	      /// lost on a round trip and comes back opaque.
	      /// </summary>
	      public System.Drawing.Color _color;
			public int _outlineWidth;
			public System.Drawing.Color _outlineColor;

			/// <summary>
			/// Both gradients are created inline, so the default and string constructors always
			/// have non-null gradient objects to fill in.
			/// </summary>
			public TGradient _gradient = new TGradient();
			public TGradient _outlineGradient = new TGradient();

	      public TTextStyle(){ _color = Color.Gray; _outlineWidth = 0; _outlineColor = Color.Black;}
			/// <summary>
			/// Creates new TGradient instances rather than reusing g's, so changing a copied
			/// style's gradient never reaches the source style.
			/// </summary>
			public TTextStyle(TTextStyle g){ _color = g._color; _gradient = new TGradient(g._gradient); _outlineWidth = g._outlineWidth; _outlineColor = g._outlineColor; _outlineGradient = new TGradient(g._outlineGradient);}
         /// <summary>
         /// Parses the newline-separated layout produced by ToString. Field indices 0–18 are read,
         /// and the empty element after ToString's trailing newline is ignored. A shorter string
         /// throws IndexOutOfRangeException, a non-numeric field throws FormatException, and a
         /// channel outside 0–255 makes Color.FromArgb throw.
         /// </summary>
         public TTextStyle(string s)
	      {
		      //split string in elements
		      string[] param = s.Split('\n');
		   
		      //fill attributes
		      _color = Color.FromArgb( int.Parse(param[0]), int.Parse(param[1]), int.Parse(param[2]));
		      _gradient._color = Color.FromArgb( int.Parse(param[3]), int.Parse(param[4]), int.Parse(param[5]));
		      // Booleans are matched against "True" exactly, which is what bool.ToString writes.
		      // Any other text, including "true", reads as false.
		      _gradient._enabled = param[6] == "True";
		      _gradient._flip = param[7] == "True";
		      // Scale is stored as an integer in thousandths: "533" becomes 0.533f.
		      _gradient._scale = int.Parse(param[8])/1000.0f;

		      _outlineWidth = int.Parse(param[9]);
		      _outlineColor = Color.FromArgb( int.Parse(param[10]), int.Parse(param[11]), int.Parse(param[12]));
		
		      _outlineGradient._color = Color.FromArgb( int.Parse(param[13]), int.Parse(param[14]), int.Parse(param[15]));
		      _outlineGradient._enabled = param[16] == "True";
		      _outlineGradient._flip = param[17] == "True";
		      _outlineGradient._scale = int.Parse(param[18])/1000.0f;
	      }

	      /// <summary>
	      /// Renders a 121×21 swatch: the outline brush fills the whole 120×20 box, then the main
	      /// brush fills the box inset by _outlineWidth on every side. The caller owns the returned
	      /// Bitmap and must dispose it.
	      /// </summary>
	      public Bitmap GetPreview()
	      {
		      //size of the result button
		      int _height = 20;
		      int _width = 120;

		      //create an empty bitmap
		      Bitmap _result = new Bitmap(_width+1, _height+1);
		      // Only this Graphics is disposed below. The bitmap is returned live.
		      Graphics _graphics = Graphics.FromImage(_result);
		      //draw the background
		      Color _sc = _color;
		      // The end colour equals the start colour unless the gradient is enabled, so a
		      // disabled gradient draws a flat fill with the same brush code.
		      Color _ec = _color;
		      if (_gradient._enabled)
			      _ec = _gradient._color;

		      Color _outline_sc = _outlineColor;
		      Color _outline_ec = _outlineColor;

		      if (_outlineGradient._enabled)
			      _outline_ec = _outlineGradient._color;

		      // The gradient runs from the top of the inner box over (innerHeight / scale) + 1
		      // pixels. With outline 2 and scale 0.5: (20 − 4) / 0.5 = 32, + 1 = 33 pixels, so
		      // only part of the gradient fits in the 16-pixel box. With scale 2 it spans 9 pixels
		      // and repeats.
		      System.Drawing.Drawing2D.LinearGradientBrush _brush = new System.Drawing.Drawing2D.LinearGradientBrush(new Point(0,_outlineWidth), new Point(0,(int)((_height-2*_outlineWidth)/_gradient._scale) + 1), _sc, _ec);
		      // The outline gradient spans height / scale from the top edge, for example 20 / 0.5
		      // = 40 pixels.
		      System.Drawing.Drawing2D.LinearGradientBrush _brush2 = new System.Drawing.Drawing2D.LinearGradientBrush(new Point(0,0), new Point(0,(int)(_height/_outlineGradient._scale)), _outline_sc, _outline_ec);

		      if (_gradient._flip)
			      _brush.WrapMode = System.Drawing.Drawing2D.WrapMode.TileFlipXY;
		      else
			      _brush.WrapMode = System.Drawing.Drawing2D.WrapMode.Tile;

		      if (_outlineGradient._flip)
			      _brush2.WrapMode = System.Drawing.Drawing2D.WrapMode.TileFlipXY;
		      else
			      _brush2.WrapMode = System.Drawing.Drawing2D.WrapMode.Tile;

		      // Order matters: the outline is painted first and the main fill covers its centre.
		      // Only an _outlineWidth-wide border of outline colour stays visible.
		      _graphics.FillRectangle(_brush2, 0, 0, _width, _height);
		      _graphics.FillRectangle(_brush, _outlineWidth, _outlineWidth, _width - 2*_outlineWidth, _height - 2*_outlineWidth);

		      //release resources
		      _graphics.Dispose();

		      return _result;
	      }

         /// <summary>
         /// Describe this object by a string.
         /// </summary>
         public override string ToString()
	      {
		      // Writes 19 newline-terminated fields in the exact order the string constructor
		      // reads them. Reordering either side breaks saved styles.
		      string _s = string.Empty;
		      _s += _color.R.ToString() + "\n";
		      _s += _color.G.ToString() + "\n";
		      _s += _color.B.ToString() + "\n";
		      _s += _gradient._color.R.ToString() + "\n";
		      _s += _gradient._color.G.ToString() + "\n";
		      _s += _gradient._color.B.ToString() + "\n";
		      _s += _gradient._enabled.ToString() + "\n";
		      _s += _gradient._flip.ToString() + "\n";
		      // Truncates rather than rounds: 0.5333 becomes "533".
		      _s += ((int)(_gradient._scale*1000)).ToString() + "\n";

		      _s += _outlineWidth.ToString() + "\n";
		      _s += _outlineColor.R.ToString() + "\n";
		      _s += _outlineColor.G.ToString() + "\n";
		      _s += _outlineColor.B.ToString() + "\n";

			  _s += _outlineGradient._color.R.ToString() + "\n";
		      _s += _outlineGradient._color.G.ToString() + "\n";
		      _s += _outlineGradient._color.B.ToString() + "\n";
		      _s += _outlineGradient._enabled.ToString() + "\n";
		      _s += _outlineGradient._flip.ToString() + "\n";
		      _s += ((int)(_outlineGradient._scale*1000)).ToString() + "\n";
		      return _s;
	      }
      }

      #region Private Members

      // object data
		private string _font;
		/// <summary>
		/// Text shown by the object. For subtype 1 it is registered under the "Countdown" property
		/// item instead of as free text.
		/// </summary>
		private string _text;
		private TTextStyle _style;

	     
		// default values (they are used when insterting a new text)
		private static string _defaultFont = "Arial Narrow";
		/// <summary>
		/// The static defaults are shared by every instance. Several setters overwrite them, so
		/// each new object starts with the last values chosen on any text object.
		/// </summary>
		private static TTextStyle _defaultStyle = new TTextStyle();
		private static int _defaultJustify = 0;
		private static int _defaultFontSize = 60;
		private static TBoldItalic _defaultBoldItalic = new TBoldItalic();
		/// <summary>
		/// This is an instance field placed among the statics. Its setter does not update
		/// _defaultLeadingZero, so the countdown default stays true.
		/// </summary>
		private bool _leadingZero = true;
		private static bool _defaultLeadingZero = true;
		/// <summary>
		/// The Opacity setter never writes this, so new objects always start at 100.
		/// </summary>
		private static int _defaultOpacity = 100;
		// defaultReflexion change when value changed
		private static bool _defaultReflexion = false;
		// defaultShadow change when value changed
		private static bool _defaultShadow = false;

		// default available fonts
		private static List<string> _availableFonts = new List<string>();

		private int _justify;
		private int _fontSize;
		private TBoldItalic _boldItalic;
		private int _opacity;
		private bool _shadow;
		private bool _reflexion;

		// Shadow size (properties)
		private const int SHADOW_SIZE = 5;
		/// <summary>
		/// updateScale assigns this to every text object regardless of font size or text.
		/// </summary>
		public const float DEFAULT_SCALE = 0.53333336f;
		/// <summary>
		/// Set by NewParameters when a loaded font is not in _availableFonts. Nothing here clears
		/// it, so it stays true until FontNotFoundWhenLoading is set to false.
		/// </summary>
		private static bool _fontNotFound = false;
		#endregion

		/// <summary>
		/// Copy constructor used by cloneKeepID. The style and bold/italic objects are duplicated
		/// so the copy can be edited without changing b.
		/// </summary>
		public SEText2DObject(SEText2DObject b):base(b)
		{
			_font = b._font;
			_text = b._text;
			_style = new TTextStyle(b._style);
			_justify = b._justify;
			_fontSize = b._fontSize;
			_boldItalic = new TBoldItalic(b._boldItalic);

			_leadingZero = b._leadingZero;
			_opacity = b._opacity;
			_reflexion = b._reflexion;
			_shadow = b._shadow;
		}

	    #region Constructor / Destructor
	    /// <summary>
	    /// Construct a text object with a specitifc identifier.
	    /// </summary>
	    /// <param name="id">Unique Object ID</param>
        public SEText2DObject(int id):this(id, 0)
		{
		}
	
	    /// <summary>
	    /// Construct a text object with a specitifc identifier and the object subtype.
	    /// </summary>
	    /// <param name="id">Unique Object ID</param>
	    /// <param name="subTypeID">Subtype : 0 = Text 2D, 1 = Countdown</param>
        public SEText2DObject(int id, int subTypeID):base(id)
		{
			// initialize available fonts
			InitFonts();

			// set the object type
			TypeID = 0;
			// Subtype 1 selects countdown behaviour below: a different Text item, a LeadingZero
			// item, no Justify item and a reduced animation list.
			SubtypeID = subTypeID;

			// set default parameters
			_font = _defaultFont;
			// Fields are assigned directly rather than through the properties, so construction
			// saves no undo state and calls no listeners.
			_text = Properties.Resources.ChangeMeText;
			// Copies are taken so that later edits to this object's style do not change
			// _defaultStyle in place.
			_style = new TTextStyle(_defaultStyle);
			_justify = _defaultJustify;
			_fontSize = _defaultFontSize;
			_boldItalic = new TBoldItalic(_defaultBoldItalic);
			_leadingZero = _defaultLeadingZero;
			_opacity = _defaultOpacity;
			_shadow = _defaultShadow;
			_reflexion = _defaultReflexion;

			// setup properties
			
			// general properties
			if (SubtypeID == 1) // it is countdown
			{
                registerItem("Text", "Countdown", Properties.Resources.GeneralSection, Properties.Resources.ParticleRotationMode0, 24);
				registerItem("LeadingZero", "LeadingZero", Properties.Resources.GeneralSection, Properties.Resources.Countdown_LeadingZero, 4);
			}
			else 
                registerItem("Text", "Type the text you want to be displayed", Properties.Resources.GeneralSection, Properties.Resources.Text, 12);

			// fonts choices
			List<GalleNia.SEControls.SEPropertyGrid.SEPropertyItem.ChoiceItem> _choice = new List<GalleNia.SEControls.SEPropertyGrid.SEPropertyItem.ChoiceItem>();
			// One choice per cached font, in the sorted order InitFonts produced. This relies on
			// InitFonts having run at the top of the constructor.
			for (int i=0; i<_availableFonts.Count; i++)
			{
				GalleNia.SEControls.SEPropertyGrid.SEPropertyItem.ChoiceItem _item = new GalleNia.SEControls.SEPropertyGrid.SEPropertyItem.ChoiceItem();
				_item.name = _availableFonts[i];
				_choice.Add(_item);
			}

            registerItem("Font", "Choose the font used for this text", Properties.Resources.GeneralSection, Properties.Resources.Font, 26, _choice);
			registerItem("FontSize", string.Empty, Properties.Resources.GeneralSection, Properties.Resources.SizeProperty, 2, null, 1, 1000);
			registerItem("BoldItalic", string.Empty, Properties.Resources.GeneralSection, string.Empty, 25);
			if (SubtypeID == 0)
				registerItem("Justify", "Set the justification of your text", Properties.Resources.GeneralSection, Properties.Resources.Align, 13);

			//appearance
            registerItem("Style", string.Empty, Properties.Resources.BackgroundTypeLabel.Replace(":", string.Empty), string.Empty, 27);
			
			// position
			if (Utils.SESerial.isPro() == true)
			{
				// Position, angle and opacity items are registered only when SESerial.isPro() is
				// true. Otherwise they never appear in the property grid.
				registerItem("X", string.Empty, Properties.Resources.GeneralSection, Properties.Resources.XProperty);
				registerItem("Y", string.Empty, Properties.Resources.GeneralSection, Properties.Resources.YProperty);
				registerItem("Angle", string.Empty, Properties.Resources.GeneralSection, Properties.Resources.AngleProperty);
				registerItem("Opacity", string.Empty, Properties.Resources.GeneralSection, Properties.Resources.Opacity, 21);
			}

			List<GalleNia.SEControls.SEPropertyGrid.SEPropertyItem.ChoiceItem> _anim = EffectList.GetAnim(this);

			if (subTypeID == 1) // it is countdown
			{
				// Matches are collected first and removed in a second loop, because removing from
				// _anim while foreach enumerates it would throw InvalidOperationException.
				List<GalleNia.SEControls.SEPropertyGrid.SEPropertyItem.ChoiceItem> _todelete = new List<GalleNia.SEControls.SEPropertyGrid.SEPropertyItem.ChoiceItem>();

				foreach (GalleNia.SEControls.SEPropertyGrid.SEPropertyItem.ChoiceItem _i in _anim)
					if (_i.ID == 100 || _i.ID == 101) _todelete.Add(_i);

				foreach (GalleNia.SEControls.SEPropertyGrid.SEPropertyItem.ChoiceItem _d in _todelete)
					_anim.Remove(_d);
			}

			//effects
			registerItem("StartEffect", "Choose an apparition effect in the list for this object. Start effects are played during the first 2 seconds of the object.", Properties.Resources.EffectsSection, Properties.Resources.StartEffect, 20, EffectList.GetStart(this));
			registerItem("EndEffect", "Choose a end effect in the list for this object. End effect are played during the last 2 seconds of the object.", Properties.Resources.EffectsSection, Properties.Resources.EndEffect, 20, EffectList.GetEnd(this));
			registerItem("AnimEffect", "Choose an animation effect in the list for this object. Animation effects are played during the entire life of the object", Properties.Resources.EffectsSection, Properties.Resources.Animation, 20, _anim);
			registerItem("Shadow", "Enable or disable shadow for this object", Properties.Resources.EffectsSection, Properties.Resources.Shadow);
			registerItem("Reflexion", "Enable or disable reflection for this object", Properties.Resources.EffectsSection, Properties.Resources.Reflection);
			
			//time settings
            registerItem("StartOffset", "Display delay of the object (in seconds)", Properties.Resources.TimeSettingsSection, Properties.Resources.Delay, 8);
			registerItem("Duration", "Display duration of the object (in seconds).", Properties.Resources.TimeSettingsSection, Properties.Resources.Duration, 9);
		}
	    #endregion

	    #region Default Parameters Properties
	    /// <summary>
	    /// Getter for the default font.
	    /// </summary>
	    public static string DefaultFont{ get{ return _defaultFont; }}

	    /// <summary>
	    /// Getter for the default object style
	    /// </summary>
	    public static TTextStyle DefaultStyle{ get{ return _defaultStyle; }}

	    /// <summary>
	    /// Getter for the default object justification
	    /// </summary>
	    public static int DefaultJustify{ get{ return _defaultJustify; }}

	    /// <summary>
	    /// Getter for the default font size
	    /// </summary>
	    public static int DefaultFontSize{ get{ return _defaultFontSize; }}

	    /// <summary>
	    /// Getter for the default bold/italic style
	    /// </summary>
	    public static TBoldItalic DefaultBoldItalic{ get{ return _defaultBoldItalic; }}
    	
	    /// <summary>
	    /// Getter for the default leadingZeros params.
	    /// </summary>
	    public static bool DefaultLeadingZero{ get{ return _defaultLeadingZero; }}

	    /// <summary>
	    /// Getter for the default opacity parameter
	    /// </summary>
	    public static int DefaultOpacity{ get{ return _defaultOpacity; }}

	    /// <summary>
	    /// Getter for the default state of the reflexion effect
	    /// </summary>
	    public static bool DefaultReflexion{ get{ return _defaultReflexion; }}

	    /// <summary>
	    /// Getter for the default state of the shadow effect
	    /// </summary>
	    public static bool DefaultShadow{ get{ return _defaultShadow; }}
	    #endregion

	    #region Override Methods
       /// <summary>
       /// Clone this object. The returned object has the same identifier.
       /// </summary>
       public override SEObject cloneKeepID()
		{
			// The result keeps this object's ID. Use clone() when a new ID is required.
			return new SEText2DObject(this);
		}

       /// <summary>
       /// Initialize the available fonts list.
       /// </summary>
       public static void InitFonts()
		{
			// The list is built only while empty, so repeated calls cost nothing. If no font
			// qualifies, the list stays empty and the next call scans again.
			if (_availableFonts.Count == 0)
			{
				List<SEForms.Forms.SEApplication.FontStruct> _list = SEForms.Forms.SEApplication.AvailableFonts();
				foreach (SEForms.Forms.SEApplication.FontStruct _font in _list)
				{
					// Keeps only fonts whose _availableStyle has bits 8, 2 and 1 all set. Fonts
					// lacking any one of these are never offered or accepted.
					if ((_font._availableStyle & 8) > 0 && (_font._availableStyle & 2) > 0 && (_font._availableStyle & 1) > 0)
						_availableFonts.Add(_font._font);
				}
				// Sorting makes the property grid's font choices alphabetical.
				_availableFonts.Sort();
			}
		}
	    #endregion

	    #region Object Properties
        /// <summary>
        /// Getter/setter for the font parameter. Change the default font.
        /// </summary>
        public string Font
		{
			get { return _font; }
			set 
			{ 
				// The undo state is saved before any field changes, so undo restores the value
				// held before this assignment.
				SEFile.SaveUndoState();
				// A linear, exact, case-sensitive search. A name differing only in case is treated
				// as unavailable.
				bool _available = false;
				foreach(string _font in _availableFonts)
				{
					if (_font == value)
					{
						_available = true;
						break;
					}
				}

				if (!_available)
				{
					MainForm.DisplayError(Properties.Resources.FontNotAvailableInFull1, Properties.Resources.FontNotAvailableInFull2);
					// The fallback to "Arial Narrow" happens after an error is shown. It is
					// assigned without checking that this font is itself in _availableFonts.
					_font = "Arial Narrow";
				}
				else
				{
				
					_font = value; 
					
				}
				// The stored font, including the fallback, becomes the default for new text
				// objects.
				_defaultFont = _font; 
				CallListeners();
			}
		}

        /// <summary>
        /// Getter/setter for the text content
        /// </summary>
        public string Text
		{
			get { return _text; }
			set 
			{ 
				SEFile.SaveUndoState();
				_text = value; 
				CallListeners();
			}
		}

        /// <summary>
        /// getter/setter for the text and background style
        /// </summary>
        public TTextStyle Style
		{
			get { return _style; }
			set 
			{
				SEFile.SaveUndoState();
				// Copying the value twice keeps three separate objects — the caller's, this
				// object's and the default — so editing one cannot change the others.
				_style = new TTextStyle(value);
				_defaultStyle = new TTextStyle(value);
				CallListeners();
			}
		}

        /// <summary>
        /// Getter/setter for the justification parameter.
        /// </summary>
        public int Justify
		{
			get { return _justify; }
			set 
			{ 
				SEFile.SaveUndoState();
				_justify = value; 
				// Justify, FontSize, Shadow and Reflexion follow the same pattern: the new value
				// also becomes the static default.
				_defaultJustify = _justify;
				CallListeners();
			}
		}

        /// <summary>
        /// Getter/setter for the font size parameter.
        /// </summary>
        public int FontSize
		{
			get { return _fontSize; }
			set 
			{ 
				SEFile.SaveUndoState();
				_fontSize = value;
				_defaultFontSize = value;				
				CallListeners();
			}
		}
 
        /// <summary>
        /// Getter/setter the bold and italic style parameters.
        /// </summary>
        public TBoldItalic BoldItalic
		{
			get { return _boldItalic; }
			set 
			{ 
				SEFile.SaveUndoState();
				_boldItalic = new TBoldItalic(value); 
				_defaultBoldItalic = new TBoldItalic(value); 
				CallListeners();
			}
		}

        /// <summary>
        /// Getter/Setter of the leadingZero parameter
        /// </summary>
        public bool LeadingZero
		{
			get {return _leadingZero;}
			set 
			{
				SEFile.SaveUndoState();
				// Unlike most setters, this leaves _defaultLeadingZero untouched.
				_leadingZero = value;
				CallListeners();
			}
		}

        /// <summary>
        /// Getter/Setter of the opacity parameter
        /// </summary>
        public int Opacity
		{
			get { return _opacity; }
			set 
			{
				SEFile.SaveUndoState();
				// The default opacity is not updated here, so new objects still start at
				// _defaultOpacity.
				_opacity = value; 
				CallListeners();
			}
		}

        /// <summary>
        /// Getter/Setter of the shadow properties
        /// </summary>
        public bool Shadow
		{
			get { return _shadow; }
			set 
			{ 
				SEFile.SaveUndoState();
				_shadow = value; 
				_defaultShadow = _shadow;
				CallListeners();
			}
		}

        /// <summary>
        /// Getter/Setter of the reflexion properties
        /// </summary>
        public bool Reflexion
		{
			get { return _reflexion; }
			set 
			{ 
				SEFile.SaveUndoState();
				_reflexion = value;
				_defaultReflexion = _reflexion;
				CallListeners();
			}
		}
	    #endregion

	    #region Daldetec Parameters / Value Convversion Methods

        /// <summary>
        /// Update the current scale. Called to change the object size at play.
        /// </summary>
        protected override void updateScale()
        {
			// The scale is fixed to DEFAULT_SCALE whatever the object's size.
			_scale = DEFAULT_SCALE;
        }

        /// <summary>
        /// Returns the icon associated with this object.
        /// </summary>
        /// <returns></returns>
        public override System.Drawing.Image GetIcon()
        {
            return Properties.Resources.texticon;
        }
        /// <summary>
        /// Transfrom the paramaters using the current scale. This method is used to play the slide.
        /// </summary>
        /// <param name="p">parameters string</param>
        /// <param name="scale">Current</param>
        /// <returns></returns>
        public static string TransformParameters(string p, float scale)
        {
            // Reads p with the same slot order RecomputeParameters writes. Every Get advances the
            // reader, so calls must stay in exactly this sequence.
            ParameterParser _old = new ParameterParser(p);
            ParameterParser _newParam = new ParameterParser();

            // Font and text are copied unchanged.
            _newParam.SetString(_old.GetString());
            _newParam.SetString(_old.GetString());
            // The next ten values are copied in their original order: text colour, shadow,
            // reflexion, justify, gradient flag and gradient colour.
            _newParam.SetInt(_old.GetInt());
            _newParam.SetInt(_old.GetInt());
            _newParam.SetInt(_old.GetInt());
            _newParam.SetInt(_old.GetInt());
            _newParam.SetInt(_old.GetInt());
            _newParam.SetInt(_old.GetInt());
            _newParam.SetBool(_old.GetBool());
            _newParam.SetInt(_old.GetInt());
            _newParam.SetInt(_old.GetInt());
            _newParam.SetInt(_old.GetInt());
            // From here the values are fixed rather than copied. The leading-zero slot becomes
            // true, the gradient scale becomes 1 and the gradient is unflipped.
            _newParam.SetBool(true);
            _newParam.SetFloat(1);
            _newParam.SetBool(false);
            // The font-size slot is replaced by 72 scaled, truncated: scale 0.5 gives 36.
            _newParam.SetInt((int)(72.0f*scale));
            // The rest zeroes bold, italic, the outline and its gradient, then sets the outline
            // scale to 1 and opacity to 100.
            _newParam.SetBool(false);
            _newParam.SetBool(false);
            _newParam.SetInt(0);
            _newParam.SetInt(0);
            _newParam.SetInt(0);
            _newParam.SetInt(0);
            _newParam.SetBool(false);
            _newParam.SetInt(0);
            _newParam.SetInt(0);
            _newParam.SetInt(0);
            _newParam.SetFloat(1);
            _newParam.SetBool(false);
            _newParam.SetInt(100);

            return _newParam.Buffer;
        }

        /// <summary>
        /// Compute parameter using the object properties.
        /// </summary>
        protected override void RecomputeParameters()
		{
			// Writes 29 values in a fixed order that NewParameters and TransformParameters read
			// back position by position. Adding or moving a slot means changing all three methods
			// together.
			ParameterParser _parser = new ParameterParser(string.Empty);
			_parser.SetString(_font);
			_parser.SetString(_text);
			_parser.SetInt(_style._color.R);
			_parser.SetInt(_style._color.G);
			_parser.SetInt(_style._color.B);
			// The shadow is stored as a size, SHADOW_SIZE or 0, rather than a flag.
			if (_shadow)
				_parser.SetInt(SHADOW_SIZE);
			else
				_parser.SetInt(0);

			if (_reflexion)
				_parser.SetInt(1);
			else
				_parser.SetInt(0);

			_parser.SetInt(_justify);
			_parser.SetBool(_style._gradient._enabled);
			_parser.SetInt(_style._gradient._color.R);
			_parser.SetInt(_style._gradient._color.G);
			_parser.SetInt(_style._gradient._color.B);
			// The leading-zero flag sits in the middle of the gradient fields. Its position is
			// fixed by the shared layout, not by meaning.
			_parser.SetBool(_leadingZero);

			_parser.SetFloat(_style._gradient._scale);
			_parser.SetBool(_style._gradient._flip);
			_parser.SetInt(_fontSize);
			_parser.SetBool(_boldItalic._bold);
			_parser.SetBool(_boldItalic._italic);
			
			_parser.SetInt(_style._outlineWidth);
			_parser.SetInt(_style._outlineColor.R);
			_parser.SetInt(_style._outlineColor.G);
			_parser.SetInt(_style._outlineColor.B);

			_parser.SetBool(_style._outlineGradient._enabled);
			_parser.SetInt(_style._outlineGradient._color.R);
			_parser.SetInt(_style._outlineGradient._color.G);
			_parser.SetInt(_style._outlineGradient._color.B);
			_parser.SetFloat(_style._outlineGradient._scale);
			_parser.SetBool(_style._outlineGradient._flip);
			_parser.SetInt(_opacity);
			// Replaces the whole parameter string. Every field is rewritten on each call.
			_parameters = _parser.Buffer;
		}

		#endregion
		
		#region Redefine base effects
        /// <summary>
        /// Getter/setter for checking when a font used to create a text object is missing.
        /// </summary>
        public static bool FontNotFoundWhenLoading
		{
			get { return _fontNotFound; }
			set { _fontNotFound = value;}
		}

        /// <summary>
        /// Compute the obeject properties given a parameter string.
        /// </summary>
        protected override void NewParameters()
		{
			// Reads _parameters in the order RecomputeParameters wrote them. The existing _style
			// and _boldItalic objects are updated in place, so both must already exist.
			ParameterParser _parser = new ParameterParser(_parameters);
			_font = _parser.GetString();
			bool _available = false;
			// This loop variable hides the field _font, which is why the comparison names the
			// field as this._font.
			foreach(string _font in _availableFonts)
			{
				if (_font == this._font)
				{
					_available = true;
					break;
				}
			}

			if (_available == false)
			{
				// Unlike the Font setter, this fallback shows no error. It only sets the static
				// flag, leaving the caller to check FontNotFoundWhenLoading after loading.
				_fontNotFound = true;
				_font = "Arial Narrow";
			}

			_text = _parser.GetString();
			// C# evaluates arguments left to right, so the three GetInt calls read R, G and B in
			// the order they were written.
			_style._color = Color.FromArgb(_parser.GetInt(), _parser.GetInt(), _parser.GetInt());

			int _shadowSize = _parser.GetInt();
			// Any positive size, not just SHADOW_SIZE, turns the shadow on, and zero or a negative
			// value turns it off.
			if (_shadowSize > 0)
			{
				_shadow = true;
			}
			else
				_shadow = false;

			_reflexion = _parser.GetBool();
			_justify = _parser.GetInt();
			_style._gradient._enabled = _parser.GetBool();
			_style._gradient._color = Color.FromArgb(_parser.GetInt(), _parser.GetInt(), _parser.GetInt());
			_leadingZero = _parser.GetBool();

			_style._gradient._scale = _parser.GetFloat();
			_style._gradient._flip = _parser.GetBool();
			_fontSize = _parser.GetInt();
			_boldItalic._bold = _parser.GetBool();

			_boldItalic._italic = _parser.GetBool();

			_style._outlineWidth = _parser.GetInt();
			_style._outlineColor = Color.FromArgb(_parser.GetInt(), _parser.GetInt(), _parser.GetInt());

			_style._outlineGradient._enabled = _parser.GetBool();
			_style._outlineGradient._color = Color.FromArgb(_parser.GetInt(), _parser.GetInt(), _parser.GetInt());
			_style._outlineGradient._scale = _parser.GetFloat();
			_style._outlineGradient._flip = _parser.GetBool();
			_opacity = _parser.GetInt();

			// The base class runs only after every text field has been restored.
			base.NewParameters();
		}
		#endregion

        #region Daldetec Object / gallenia methods
        /// <summary>
        /// Make a copy of this object. The returned object has a new Unique identifier.
        /// </summary>
        public override SEObject clone()
		{
			// The clone is filled through property setters, each calling SaveUndoState. Those
			// calls happen between FreezeUndoState and UnfreezeUndoState.
			SEFile.FreezeUndoState();
			// The new ID comes from the current document, and the subtype is passed on so
			// countdown clones register the countdown items.
			SEText2DObject _clone = new SEText2DObject(GalleNia.MainForm.Instance().getCurrentDoc().GetNextFreeObjectID(), SubtypeID);
			internalClone(_clone);
			SEFile.UnfreezeUndoState();
			return _clone;
		}

        /// <summary>
        /// Make a segment of the current objects (state) on the given clone object.
        /// </summary>
        protected void internalClone(SEText2DObject o)
		{
			// Each assignment goes through a property setter. The font is re-validated, and
			// several static defaults are rewritten to this object's values as a side effect.
			o.Font = _font;
			o.Text = _text;
			// Style and BoldItalic setters copy their value again. The explicit copies here just
			// avoid handing over this object's instances.
			o.Style = new TTextStyle(_style);
			o.Shadow = _shadow;
			o.Reflexion = _reflexion;
			o.Justify = _justify;
			o.LeadingZero = _leadingZero;
			o.FontSize = _fontSize;
			o.BoldItalic = new TBoldItalic(_boldItalic);
			o.Opacity = _opacity;
			// Base state is copied after the text fields, matching the order NewParameters uses.
			base.internalClone (o);
		}
        #endregion

        #region Tmp File Generator
        /// <summary>
        /// Generate the bitmap and dat files
        /// </summary>
        public override void GenerateTmpFiles()
        {
            // Both files are named by object ID, so ID 7 gives txt_7.dat and txt_7.png.
            // Regenerating overwrites the earlier files for that object.
            string _filename = "txt_" + ID + ".dat";
            string _imgname = "txt_" + ID + ".png";
            string _path = GeneralTool.GetTmpPath() + "tmp" + GeneralTool.Slash;

            // make the image and get coordinates
            Color _mainEnd = Style._color;
            // As in GetPreview, the end colour equals the start colour when a gradient is
            // disabled, so SEFontBitmap gets a flat fill.
            if (Style._gradient._enabled)
                _mainEnd = Style._gradient._color;

            Color _outlineEnd = Style._outlineColor;
            if (Style._outlineGradient._enabled)
                _outlineEnd = Style._outlineGradient._color;

            // The text is passed through the public properties. The final two flags tell the
            // renderer whether the object is a countdown and whether leading zeros are kept.
            SEFontBitmap.SEFontBitmapInfo _info = SEFontBitmap.CreateFontImage(Text, Font, Style._color,
                _mainEnd, FontSize, BoldItalic._bold, BoldItalic._italic, Style._outlineWidth,
                Style._outlineColor, _outlineEnd, Opacity, Justify,
                Style._gradient._scale, Style._outlineGradient._scale,
                Style._gradient._flip, Style._outlineGradient._flip, SubtypeID==1, _leadingZero);

            // save dat & png file
            _info._font.Save(_path + _imgname);
            // The PNG is written from _info._font, and the .dat file is written by the info object
            // itself.
            _info.WriteDatFile(_path + _filename);

            // free backbuffer
            _info._font.Dispose();
            // Both bitmaps held by _info are disposed once saved. _info must not be used after
            // this.
            _info._image.Dispose();
		}
		#endregion
	}
}
