/*
 * Models an on-screen text item: it keeps the font, text, colours, gradients, outline, style,
 * size, justification, shadow, reflection and opacity, and registers them as property-grid entries
 * when it is created from an ID. Editing goes through property setters, each of which saves an
 * undo state, updates a matching static default and notifies listeners, so the next new object
 * starts from the last values edited. For playback, GetPlayerMediaList renders the text to a PNG
 * (plus an optional shadow PNG) in the temp folder. That call sets the temp names and line heights
 * that GetPlayerOptimizedMediaList and DumpPlayerParameters read afterwards. RecomputeParameters
 * and NewParameters write and read the same fixed-order parameter string, and
 * ConvertText2DToTextImageParameters turns a shorter older layout into that one.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using GalleNia.Tools;
using GalleNia.Properties;
using GalleNia.SEControls.SEPropertyGrid;
using System.Drawing.Drawing2D;


namespace GalleNia.DataHandling.Objects
{
	/// <summary>
	/// Derives from SEObject and overrides its media-list, parameter, clone, icon, scale and dump
	/// hooks. An instance is built either from an ID (values taken from the static defaults,
	/// property items registered) or by copying another instance field by field.
	/// </summary>
	internal class SETextImageObject : SEObject
	{
		/// <summary>
		/// Second colour of a two-colour fill. When _enabled is false, GetPlayerMediaList passes
		/// the main colour twice, so the text is drawn in one flat colour and _color here is
		/// ignored.
		/// </summary>
		public class TGradient
		{
			public Color _color;
			public bool _enabled;

			/// <summary>
			/// Black and disabled, which is also where the two static default gradients start.
			/// </summary>
			public TGradient()
			{
				_color = Color.Black;
				_enabled = false;
			}
		};
		/// <summary>
		/// One entry of the shared font list: a face name paired with a style bitmask.
		/// </summary>
		public class FontStruct
		{
			public string _font;
			public int _availableStyle; // A combinaison of 1=Bold,2=Italic,4=Underline

			public FontStruct()
			{
			}
		};

		/// <summary>
		/// Shared starting gradients for new objects. The constructor copies their fields rather
		/// than their references, so a new object never shares these instances.
		/// </summary>
		private static TGradient _defaultGradient = new TGradient();
		private static TGradient _defaultOutlineGradient = new TGradient();

		/// <summary>
		/// Per-object gradients are created once here and never replaced; constructors and the
		/// Gradient and OutlineGradient setters only copy _color and _enabled into them.
		/// </summary>
		private TGradient _gradient = new TGradient();
		private TGradient _outlineGradient = new TGradient();

		private string _font;
		private string _text;
		private Color _color;
		private Color _outlineColor;
		private int _outlineWidth;
		private int _size;
		private int _style;
		private int _justify; // 0=left,1=center,2=right
		/// <summary>
		/// Temp file names set by GetPlayerMediaList. They are null on a fresh or copied object
		/// until that call or the public setters assign them.
		/// </summary>
		private string _tmpImagename;
		private string _tmpImagenameShadow;
		/// <summary>
		/// Written as the shadow field of the parameter strings when shadow is on; readers only
		/// test for a value above zero.
		/// </summary>
		private const int SHADOW_SIZE = 3;
		/// <summary>
		/// Result of the last render. It stays null until GetPlayerMediaList runs, and
		/// DumpPlayerParameters leaves out the line heights while it is null.
		/// </summary>
		private SETextImage.SETextImageInfo _imageInfo;

		private bool _shadow;
		private bool _reflexion;
		private int _opacity;

		/// <summary>
		/// Fixed fallback used whenever a requested or loaded font is not in _fonts. _defaultFont,
		/// by contrast, follows the last font chosen.
		/// </summary>
		private static string DEFAULTFONT = "Arial";
		private static string _defaultFont = "Arial";
		private static Color _defaultColor = Color.Gray;
		private static Color _defaultOutlineColor = Color.Gray;
		private static int _defaultJustify = 0;
		private static bool _defaultReflexion = false;
		private static bool _defaultShadow = false;
		private static int _defaultSize = 24;
		private static int _defaultStyle = 0;
		private static int _defaultOpacity = 100;
		private static int _defaultOutlineWidth = 0;
		private static float _defaultScale = 1.0f;

		/// <summary>
		/// Static, lazily filled cache of installed fonts, sorted by name and shared by every
		/// instance. InitFonts fills it only while it is empty; RefreshFonts rebuilds it.
		/// </summary>
		private static List<FontStruct> _fonts = new List<FontStruct>();

		/// <summary>
		/// Copies every edited setting straight into the fields, so no undo state is saved and no
		/// listeners fire. The gradients are copied by field, so the two objects stay independent.
		/// The temp image names and _imageInfo are not copied, and the registerItem calls of the ID
		/// constructor are not repeated.
		/// </summary>
		public SETextImageObject(SETextImageObject b) : base(b)
		{
			_font = b._font;
			_text = b._text;
			_color = b._color;
			_justify = b._justify;
			_reflexion = b._reflexion;
			_shadow = b._shadow;
			_outlineColor = b._outlineColor;
			_outlineWidth = b._outlineWidth;
			_outlineGradient._color = b._outlineGradient._color;
			_outlineGradient._enabled = b._outlineGradient._enabled;
			_gradient._color = b._gradient._color;
			_gradient._enabled = b._gradient._enabled;
			_style = b._style;
			_size = b._size;
			_opacity = b._opacity;
		}

		/// <summary>
		/// Seeds every setting from the static defaults except the text, which always starts as
		/// Resources.ChangeMeText. It then registers the property-grid entries.
		/// </summary>
		public SETextImageObject(int id) : base(id)
		{
			_text = Resources.ChangeMeText;
			TypeID = (int)TID_TYPES.TEXT_IMAGE;
			_font = _defaultFont;
			_color = _defaultColor;
			_justify = _defaultJustify;
			_shadow = _defaultShadow;
			_reflexion = _defaultReflexion;
			_scale = _defaultScale;
			_gradient._color = _defaultGradient._color;
			_gradient._enabled = _defaultGradient._enabled;
			_outlineColor = _defaultOutlineColor;
			_outlineWidth = _defaultOutlineWidth;
			_outlineGradient._color = _defaultOutlineGradient._color;
			_outlineGradient._enabled = _defaultOutlineGradient._enabled;
			_style = _defaultStyle;
			_size = _defaultSize;
			_opacity = _defaultOpacity;

			// Register the properties available
			registerItem("Text", "Type the text you want to be displayed", Resources.GeneralSection, Resources.Text, 12);
			registerItem("Justify", "Set the justification of your text", Resources.GeneralSection, Resources.Align, 13);

			// The font list must be filled before the choices are built from it. The choices are a
			// snapshot, so a later RefreshFonts does not change this object's list.
			InitFonts();
			List<SEPropertyItem.ChoiceItem> choices = new List<SEPropertyItem.ChoiceItem>();
			for (int i = 0; i < _fonts.Count; i++)
			{
				SEPropertyItem.ChoiceItem item = new SEPropertyItem.ChoiceItem();
				item.name = _fonts[i]._font;
				// The font's available-style bitmask travels in the defaultDuration slot of the
				// choice item.
				item.defaultDuration = _fonts[i]._availableStyle;
				choices.Add(item);
			}

			registerItem("FontEx", "Choose the font used for this text", Resources.GeneralSection, Resources.Font, 23, choices);
			registerItem("Size", "", Resources.GeneralSection, Resources.SizeProperty, 2, null, 1, 1000);
			registerItem("X", "", Resources.GeneralSection, Resources.XProperty);
			registerItem("Y", "", Resources.GeneralSection, Resources.YProperty);
			registerItem("Angle", "", Resources.GeneralSection, Resources.AngleProperty, 2, null, -360, 360);
			
			// Opacity is only offered in the grid when isPro is true, but it is stored and
			// serialized either way and defaults to 100.
			if(Utils.SESerial.isPro())
				registerItem("Opacity", "", Resources.GeneralSection, Resources.Opacity, 21);
			registerItem("Color", "Choose the color of your text", Resources.TextColor, Resources.TextColor);
			registerItem("Gradient", "Choose the gradient of your text", Resources.TextColor, Resources.TextGradient, 15);
			registerItem("OutlineWidth", "", Resources.BorderOutlineColor, Resources.BorderOutlineWidth, 2, null, 0, 50);
			registerItem("OutlineColor", "", Resources.BorderOutlineColor, Resources.BorderOutlineColor);
			registerItem("OutlineGradient", "", Resources.BorderOutlineColor, Resources.TextGradient, 15);
			registerItem("StartEffect", "Choose an apparition effect in the list for this object. Start effects are played during the first 2 seconds of the object.", Resources.EffectsSection, Resources.StartEffect, 20, GetStartEndEffect(true));
			registerItem("EndEffect", "Choose a end effect in the list for this object. End effect are played during the last 2 seconds of the object.", Resources.EffectsSection, Resources.EndEffect, 20, GetStartEndEffect(false));
			registerItem("AnimEffect", "Choose an animation effect in the list for this object. Animation effects are played during the entire life of the object", Resources.EffectsSection, Resources.Animation, 20, GetAnimEffect());
			registerItem("Shadow", "Enable or disable shadow for this object", Resources.EffectsSection, Resources.Shadow);
			registerItem("Reflexion", "Enable or disable reflection for this object", Resources.EffectsSection, Resources.Reflection);
			registerItem("StartOffset", "Display delay of the object (in seconds)", Resources.TimeSettingsSection, Resources.Delay,	8);
			registerItem("Duration", "Display duration of the object (in seconds).", Resources.TimeSettingsSection, Resources.Duration, 9);
			registerItem("ClickTarget", "", Resources.ClickTargetSection, Resources.ClickTargetSection, 22);
		}
		/// <summary>
		/// Read-only views of some of the static defaults; the setters below are what change them.
		/// </summary>
		public static String DefaultFont { get { return _defaultFont; } }
		public static Color DefaultColor { get { return _defaultColor; } }
		public static int DefaultJustify { get { return _defaultJustify; } }
		public static bool DefaultReflexion { get { return _defaultReflexion; } }
		public static bool DefaultShadow { get { return _defaultShadow; } }
		public static float DefaultScale { get { return _defaultScale; } }
		/// <summary>
		/// Bare temp name of the rendered text image. GetPlayerMediaList sets it, and
		/// GetPlayerOptimizedMediaList and DumpPlayerParameters read it.
		/// </summary>
		public string TmpImageName
		{
			get { return _tmpImagename; }
			set { _tmpImagename = value; }
		}
		public string TmpImageNameShadow
		{
			get { return _tmpImagenameShadow; }
			set { _tmpImagenameShadow = value; }
		}
		/// <summary>
		/// Null until GetPlayerMediaList has rendered this object.
		/// </summary>
		public SETextImage.SETextImageInfo ImageInfo { get { return _imageInfo; } }

		/// <summary>
		/// Goes through the copy constructor, so the copy gets every setting without undo or
		/// listener calls.
		/// </summary>
		public override SEObject cloneKeepID()
		{
			return new SETextImageObject(this);
		}

		/// <summary>
		/// The getter builds a fresh FontStruct on each read from the current font and style.
		/// Changing the returned object does not affect this text object.
		/// </summary>
		public FontStruct FontEx
		{
			get
			{
				FontStruct ret = new FontStruct();
				ret._font = _font;
				ret._availableStyle = _style;
				return ret;
			}
			set
			{
				SEFile.SaveUndoState();
				_style = value._availableStyle;
				// The style and its default are applied before the font is checked, so they change
				// even when the font falls back.
				_defaultStyle = _style;
				bool find = false;

				// Exact, case-sensitive string match against the installed list. The loop does not
				// stop at the first hit, but a match just assigns the same name again.
				foreach (FontStruct fs in _fonts)
				{
					if (fs._font == value._font)
					{
						_font = value._font;
						find = true;
					}
				}
				// For a name not in the list, the font becomes DEFAULTFONT, the user sees an
				// error, and that fallback also becomes the default for new objects.
				if (!find)
				{
					_font = DEFAULTFONT;
					MainForm.DisplayError(Resources.FontNotAvailableInFull1, Resources.FontNotAvailableInFull2);
				}
				_defaultFont = _font;
				CallListeners();
			}
		}

		/// <summary>
		/// Same lookup and fallback as FontEx, but it leaves the style untouched.
		/// </summary>
		public String Font
		{
			get
			{
				return _font;
			}
			set
			{
				SEFile.SaveUndoState();
				bool find = false;
				foreach (FontStruct fs in _fonts)
				{
					if (fs._font == value)
					{
						_font = value;
						find = true;
					}
				}
				if (!find)
				{
					_font = DEFAULTFONT;
					MainForm.DisplayError(Resources.FontNotAvailableInFull1, Resources.FontNotAvailableInFull2);
				}
				_defaultFont = _font;
				CallListeners();
			}
		}

		/// <summary>
		/// A text object has no source media files; its images only come from GetPlayerMediaList.
		/// </summary>
		public override List<string> GetMediaList()
		{
			List<string> ret = new List<string>();
			return ret;
		}

		/// <summary>
		/// Reports the temp names from the last GetPlayerMediaList call without rendering again. If
		/// Shadow was turned on after that call, the shadow entry is whatever _tmpImagenameShadow
		/// last held.
		/// </summary>
		public override List<string> GetPlayerOptimizedMediaList()
		{
			List<string> ret = new List<string>();
			ret.Add(_tmpImagename);
			if (Shadow)
				ret.Add(_tmpImagenameShadow);
			return ret;
		}
        
		/// <summary>
		/// Renders the text with SETextImage.CreateImage, saves it as a PNG in the temp folder, and
		/// returns the bare file names for encoding. It also replaces _imageInfo and the temp-name
		/// fields that other methods read later.
		/// </summary>
		public override List<string> GetPlayerMediaList()
		{
			List<string> ret = new List<string>();

			Color color = _color;
			Color otherColor = color;

			// Without a gradient, both ends of the fill get the same colour; the outline below
			// follows the same rule.
			if (_gradient._enabled)
			{
				otherColor = _gradient._color;
			}

			Color ocolor = _outlineColor;
			Color otherOutlineColor = ocolor;

			if (_outlineGradient._enabled)
			{
				otherOutlineColor = _outlineGradient._color;
			}

			// The style bitmask is split into three flags. Any bits outside the three TextStyle
			// values are ignored here.
			bool bold = (_style & (int)GalleNia.Tools.SETextImage.TextStyle.TS_BOLD) != 0;
			bool italic = (_style & (int)GalleNia.Tools.SETextImage.TextStyle.TS_ITALIC) != 0;
			bool underline = (_style & (int)GalleNia.Tools.SETextImage.TextStyle.TS_UNDERLINE) != 0;

			// Create the text
			_imageInfo = SETextImage.CreateImage(_text, _font, color, otherColor, _size, bold, italic, underline, _justify, _outlineWidth, ocolor, otherOutlineColor, _opacity, true);

			// Get the name for this new file
			string name = "t" + ID +".png";
			// Save it to the filesystem
			String p = GeneralTool.GetTmpPath() + name;
			// The file name depends only on ID, so an object with ID 7 always writes t7.png and
			// each render reuses that name.
			_imageInfo._image.Save(p);
			// The field keeps GetTmpFilename's form of the name, while the returned list carries
			// the bare name.
			_tmpImagename = GeneralTool.GetTmpFilename(name);
			ret.Add(name);

			// The shadow PNG is produced and listed only while Shadow is on, so the list holds one
			// or two names.
			if (Shadow)
			{
				// Make a copy of the image and convert it to
				//  GDI bitmap
				Bitmap image = GeneralTool.LoadImageFromFile(GeneralTool.GetTmpPath() + name) as Bitmap;
				// Get the shadow image
				Bitmap shadow = GeneralTool.CreateShadow(image);
				// Save the shadow image
				String shadowName = "-JS-_sh" + ID + ".png";
				// For ID 7 this is -JS-_sh7.png. It gets a different prefix from the main image,
				// so the two files never collide.
				_tmpImagenameShadow = GeneralTool.GetTmpFilename(shadowName);
				shadow.Save(GeneralTool.GetTmpPath() + shadowName);
				// Add the shadow image to the list of the image to be encoded
				ret.Add(shadowName);
			}
            
			// Bare names only; callers look them up in the temp folder themselves.
			return ret;
		}

		/// <summary>
		/// Picks a font by loose name matching. An installed name matches if either string contains
		/// the other, and because _fonts is sorted and the loop never breaks, the last match in
		/// sort order wins. Example: "Arial" matches both "Arial" and "Arial Black", so "Arial
		/// Black" is chosen when both are installed.
		/// </summary>
		public void SetBestFont(string font)
		{
			string bestFont = DEFAULTFONT;
			if (font != string.Empty)
			{
				// Search for the best font availables
				foreach (FontStruct fs in _fonts)
				{
					if (fs._font.Contains(font) || font.Contains(fs._font))
					{
						bestFont = fs._font;
					}
				}
			}
			else
			{
				if (_defaultFont != string.Empty)
				{
					Font = _defaultFont;
				}
			}

			// This runs on every path, so with no match, or an empty argument, the font ends as
			// DEFAULTFONT. Going through the Font setter saves undo state, updates _defaultFont
			// and notifies listeners.
			Font = bestFont;
		}

		/// <summary>
		/// Unlike the other settings, the text is not stored as a default, so new objects always
		/// start from the resource text.
		/// </summary>
		public string Text
		{
			get
			{
				return _text;
			}
			set
			{
				SEFile.SaveUndoState();
				_text = value;
				CallListeners();
			}
		}

		/// <summary>
		/// Alpha is kept in memory, but RecomputeParameters stores only R, G and B, so a reload
		/// brings the colour back fully opaque.
		/// </summary>
		public Color Color
		{
			get
			{
				return _color;
			}
			set
			{
				SEFile.SaveUndoState();
				_color = value;
				_defaultColor = _color;
				CallListeners();
			}
		}

		/// <summary>
		/// The getter returns the live instance, so changing its fields directly skips undo and
		/// listeners. The setter copies the fields, so passing this object's own gradient works.
		/// </summary>
		public TGradient Gradient
		{
			get
			{
				return _gradient;
			}
			set
			{
				SEFile.SaveUndoState();
				_gradient._color = value._color;
				_gradient._enabled = value._enabled;
				// The default now points at this object's gradient instance, so later edits to
				// this object's gradient also change what new objects copy.
				_defaultGradient = _gradient;
				CallListeners();
			}
		}

		public Color OutlineColor
		{
			get
			{
				return _outlineColor;
			}
			set
			{
				SEFile.SaveUndoState();
				_outlineColor = value;
				_defaultOutlineColor = _outlineColor;
				CallListeners();
			}
		}

		/// <summary>
		/// Same copy-then-share pattern as Gradient, for the outline.
		/// </summary>
		public TGradient OutlineGradient
		{
			get
			{
				return _outlineGradient;
			}
			set
			{
				SEFile.SaveUndoState();
				_outlineGradient._color = value._color;
				_outlineGradient._enabled = value._enabled;
				_defaultOutlineGradient = _outlineGradient;
				CallListeners();
			}
		}

		/// <summary>
		/// This setter and the ones below all follow the same pattern: save undo, store the value
		/// with no range check, update the static default, notify listeners.
		/// </summary>
		public int OutlineWidth
		{
			get
			{
				return _outlineWidth;
			}
			set
			{
				SEFile.SaveUndoState();
				_outlineWidth = value;
				_defaultOutlineWidth = _outlineWidth;
				CallListeners();
			}
		}

		/// <summary>
		/// Also decides whether the two media-list methods produce or list the shadow image.
		/// </summary>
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
				_defaultShadow = _shadow;
				CallListeners();
			}
		}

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
				_defaultReflexion = _reflexion;
				CallListeners();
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
				_defaultOpacity = _opacity;
				CallListeners();
			}
		}

		/// <summary>
		/// Values follow the 0/1/2 mapping noted on _justify and are passed unchanged to the
		/// renderer.
		/// </summary>
		public int Justify
		{
			get
			{
				return _justify;
			}
			set
			{
				SEFile.SaveUndoState();
				_justify = value;
				_defaultJustify = _justify;
				CallListeners();
			}
		}

		/// <summary>
		/// Same bitmask that FontEx writes; both update _defaultStyle.
		/// </summary>
		public int Style
		{
			get
			{
				return _style;
			}
			set
			{
				SEFile.SaveUndoState();
				_style = value;
				_defaultStyle = _style;
				CallListeners();
			}
		}

		public int Size
		{
			get
			{
				return _size;
			}
			set
			{
				SEFile.SaveUndoState();
				_size = value;
				_defaultSize = _size;
				CallListeners();
			}
		}

		/// <summary>
		/// Builds a new choice list on every call, including once per constructed object. start
		/// picks "from" names for start effects and "to" names for end effects. The move icons are
		/// mirrored for end effects: ID 10 shows the from-left icon when starting and the
		/// from-right icon when ending. The final sort decides the display order, not the order
		/// items are added here.
		/// </summary>
		public static List<SEPropertyItem.ChoiceItem> GetStartEndEffect(bool start)
		{
			List<SEPropertyItem.ChoiceItem> list = new List<SEPropertyItem.ChoiceItem>();

			// The "none" entry is ID 0 and hides the effect's property panel.
			SEPropertyItem.ChoiceItem item = new SEPropertyItem.ChoiceItem();
			item.name = Resources.objEffectNone;
			item.icon = Resources.icon_trans_none;
			item.ID = 0;
			item.defaultDuration = 0;
			item.showProperties = false;
			list.Add(item);

			item = new SEPropertyItem.ChoiceItem();
			item.name = Resources.objEffectFade;
			item.icon = Resources.icon_trans_fade;
			item.useColor = false;
			item.useAmplitude = false;
			item.ID = 1;
			item.defaultDuration = 2000;
			item.showAsSpeed = false;
			list.Add(item);

			item = new SEPropertyItem.ChoiceItem();
			item.name = Resources.objEffectBoing;
			item.icon = Resources.icon_trans_boing;
			item.useColor = false;
			item.useAmplitude = true;
			item.ID = 2;
			item.defaultDuration = 2000;
			item.showAsSpeed = false;
			list.Add(item);

			// Moves: "from" effects when starting, "to" effects when ending
			item = new SEPropertyItem.ChoiceItem();
			item.name = start ? Resources.ObjEffectFromLeft : Resources.ObjEffectToLeft;
			item.icon = start ? Resources.icon_trans_fromleft : Resources.icon_trans_fromright;
			item.useColor = false;
			item.useAmplitude = false;
			item.ID = 10;
			item.defaultDuration = 3000;
			item.showAsSpeed = false;
			list.Add(item);

			item = new SEPropertyItem.ChoiceItem();
			item.name = start ? Resources.ObjEffectFromRight : Resources.ObjEffectToRight;
			item.icon = start ? Resources.icon_trans_fromright : Resources.icon_trans_fromleft;
			item.useColor = false;
			item.useAmplitude = false;
			item.ID = 11;
			item.defaultDuration = 3000;
			item.showAsSpeed = false;
			list.Add(item);

			item = new SEPropertyItem.ChoiceItem();
			item.name = start ? Resources.ObjEffectFromTop : Resources.ObjEffectToTop;
			item.icon = start ? Resources.icon_trans_fromtop : Resources.icon_trans_frombottom;
			item.useColor = false;
			item.useAmplitude = false;
			item.ID = 12;
			item.defaultDuration = 3000;
			item.showAsSpeed = false;
			list.Add(item);

			item = new SEPropertyItem.ChoiceItem();
			item.name = start ? Resources.ObjEffectFromBottom : Resources.ObjEffectToBottom;
			item.icon = start ? Resources.icon_trans_frombottom : Resources.icon_trans_fromtop;
			item.useColor = false;
			item.useAmplitude = false;
			item.ID = 13;
			item.defaultDuration = 3000;
			item.showAsSpeed = false;
			list.Add(item);

			item = new SEPropertyItem.ChoiceItem();
			item.name = start ? Resources.ObjEffectFromLeft2 : Resources.ObjEffectToLeft2;
			item.icon = start ? Resources.icon_trans_fromleft : Resources.icon_trans_fromright;
			item.useColor = false;
			item.useAmplitude = false;
			item.ID = 14;
			item.defaultDuration = 3000;
			item.showAsSpeed = false;
			list.Add(item);

			item = new SEPropertyItem.ChoiceItem();
			item.name = start ? Resources.ObjEffectFromRight2 : Resources.ObjEffectToRight2;
			item.icon = start ? Resources.icon_trans_fromright : Resources.icon_trans_fromleft;
			item.useColor = false;
			item.useAmplitude = false;
			item.ID = 15;
			item.defaultDuration = 3000;
			item.showAsSpeed = false;
			list.Add(item);

			item = new SEPropertyItem.ChoiceItem();
			item.name = start ? Resources.ObjEffectFromTop2 : Resources.ObjEffectToTop2;
			item.icon = start ? Resources.icon_trans_fromtop : Resources.icon_trans_frombottom;
			item.useColor = false;
			item.useAmplitude = false;
			item.ID = 16;
			item.defaultDuration = 3000;
			item.showAsSpeed = false;
			list.Add(item);

			item = new SEPropertyItem.ChoiceItem();
			item.name = start ? Resources.ObjEffectFromBottom2 : Resources.ObjEffectToBottom2;
			item.icon = start ? Resources.icon_trans_frombottom : Resources.icon_trans_fromtop;
			item.useColor = false;
			item.useAmplitude = false;
			item.ID = 17;
			item.defaultDuration = 3000;
			item.showAsSpeed = false;
			list.Add(item);

			// Follow Path
			item = new SEPropertyItem.ChoiceItem();
			item.name = Resources.ObjEffectFollowPath;
			item.icon = Resources.icon_trans_fromleft;
			item.useColor = false;
			item.useAmplitude = false;
			item.ID = (int)EffectList.AVAILABLE_EFFECTS.FOLLOW_PATH;
			item.defaultDuration = 5000;
			item.showAsSpeed = false;
			item.showAsPath = true;
			item.showProperties = false;

			item.pathAngleFollowPath = false;
			item.pathMode = (int)ParticlePath.PARTICLE_PATH_MODE.COSINUS_MODE;
			item.pathAlphaEffect = true;
			item.pathMoveMode = ParticlePath.PARTICLE_PATH_MOVE_MODE.PARTICLE_PATH_MOVE_FORWARD;
			// Clearing first makes the two points added below the whole path, whatever the new
			// item held before.
			item.pathKeyframes.Clear();

			item.pathKeyframes.Add(new Point(0, 0));
			item.pathKeyframes.Add(new Point(-100, 0));

			list.Add(item);


			// The rotation entries have the same name and icon for start and end.
			item = new SEPropertyItem.ChoiceItem();
			item.name = Resources.ObjEffectRotation2;
			item.icon = Resources.icon_trans_rotate;
			item.useColor = false;
			item.useAmplitude = true;
			item.ID = 18;
			item.defaultDuration = 2000;
			item.showAsSpeed = false;
			list.Add(item);


			item = new SEPropertyItem.ChoiceItem();
			item.name = Resources.ObjEffectRotation;
			item.icon = Resources.icon_trans_rotate;
			item.useColor = false;
			item.useAmplitude = true;
			item.ID = 19;
			item.defaultDuration = 2000;
			item.showAsSpeed = false;
			list.Add(item);

			item = new SEPropertyItem.ChoiceItem();
			item.name = start ? Resources.ObjEffectFromLeft3 : Resources.ObjEffectToLeft3;
			item.icon = start ? Resources.icon_trans_fromleft : Resources.icon_trans_fromright;
			item.useColor = false;
			item.useAmplitude = false;
			item.ID = 20;
			item.defaultDuration = 3000;
			item.showAsSpeed = false;
			list.Add(item);

			item = new SEPropertyItem.ChoiceItem();
			item.name = start ? Resources.ObjEffectFromRight3 : Resources.ObjEffectToRight3;
			item.icon = start ? Resources.icon_trans_fromright : Resources.icon_trans_fromleft;
			item.useColor = false;
			item.useAmplitude = false;
			item.ID = 21;
			item.defaultDuration = 3000;
			item.showAsSpeed = false;
			list.Add(item);

			item = new SEPropertyItem.ChoiceItem();
			item.name = start ? Resources.ObjEffectFromTop3 : Resources.ObjEffectToTop3;
			item.icon = start ? Resources.icon_trans_fromtop : Resources.icon_trans_frombottom;
			item.useColor = false;
			item.useAmplitude = false;
			item.ID = 22;
			item.defaultDuration = 3000;
			item.showAsSpeed = false;
			list.Add(item);

			item = new SEPropertyItem.ChoiceItem();
			item.name = start ? Resources.ObjEffectFromBottom3 : Resources.ObjEffectToBottom3;
			item.icon = start ? Resources.icon_trans_frombottom : Resources.icon_trans_fromtop;
			item.useColor = false;
			item.useAmplitude = false;
			item.ID = 23;
			item.defaultDuration = 3000;
			item.showAsSpeed = false;
			list.Add(item);

			// Matrix images
			item = new SEPropertyItem.ChoiceItem();
			item.name = Resources.AnimFX400b + " (1)";
			item.icon = Resources.icon_trans_boing;
			item.useColor = false;
			item.useAmplitude = false;
			item.ID = (int)EffectList.AVAILABLE_EFFECTS.MATRIXIMAGE1;
			item.defaultDuration = (int)EffectList.EFFECTS_DURATION.MATRIXIMAGE1;
			item.showAsSpeed = false;
			list.Add(item);

			item = new SEPropertyItem.ChoiceItem();
			item.name = Resources.AnimFX400b + " (2)";
			item.icon = Resources.icon_trans_boing;
			item.useColor = false;
			item.useAmplitude = false;
			item.ID = (int)EffectList.AVAILABLE_EFFECTS.MATRIXIMAGE2;
			item.defaultDuration = (int)EffectList.EFFECTS_DURATION.MATRIXIMAGE2;
			item.showAsSpeed = false;
			list.Add(item);

			item = new SEPropertyItem.ChoiceItem();
			item.name = Resources.AnimFX400b + " (3)";
			item.icon = Resources.icon_trans_boing;
			item.useColor = false;
			item.useAmplitude = false;
			item.ID = (int)EffectList.AVAILABLE_EFFECTS.MATRIXIMAGE3;
			item.defaultDuration = (int)EffectList.EFFECTS_DURATION.MATRIXIMAGE3;
			item.showAsSpeed = false;
			list.Add(item);

			item = new SEPropertyItem.ChoiceItem();
			item.name = Resources.Blur + " (1)";
			item.icon = Resources.icon_trans_none;
			item.useColor = false;
			item.useAmplitude = true;
			item.ID = (int)EffectList.AVAILABLE_EFFECTS.BLUR1;
			item.defaultDuration = (int)EffectList.EFFECTS_DURATION.BLUR1;
			item.showAsSpeed = false;
			list.Add(item);

			item = new SEPropertyItem.ChoiceItem();
			item.name = Resources.Blur + " (2)";
			item.icon = Resources.icon_trans_none;
			item.useColor = false;
			item.useAmplitude = true;
			item.ID = (int)EffectList.AVAILABLE_EFFECTS.BLUR2;
			item.defaultDuration = (int)EffectList.EFFECTS_DURATION.BLUR2;
			item.showAsSpeed = false;
			list.Add(item);

			item = new SEPropertyItem.ChoiceItem();
			item.name = Resources.Blur + " (3)";
			item.icon = Resources.icon_trans_none;
			item.useColor = false;
			item.useAmplitude = true;
			item.ID = (int)EffectList.AVAILABLE_EFFECTS.BLUR3;
			item.defaultDuration = (int)EffectList.EFFECTS_DURATION.BLUR3;
			item.showAsSpeed = false;
			list.Add(item);

			item = new SEPropertyItem.ChoiceItem();
			item.name = Resources.LeftToRight;
			item.icon = Resources.icon_trans_none;
			item.useColor = false;
			item.useAmplitude = false;
			item.ID = (int)EffectList.AVAILABLE_EFFECTS.TO_RIGHT;
			item.defaultDuration = (int)EffectList.EFFECTS_DURATION.TO_RIGHT;
			item.showAsSpeed = true;
			list.Add(item);

			item = new SEPropertyItem.ChoiceItem();
			item.name = Resources.ParticlesH + " (1)";
			item.icon = Resources.icon_trans_stars;
			item.useColor = true;
			item.useAmplitude = false;
			item.ID = (int)EffectList.AVAILABLE_EFFECTS.PARTICLE_HORIZONTAL1;
			item.defaultDuration = (int)EffectList.EFFECTS_DURATION.PARTICLE_HORIZONTAL1;
			item.showAsSpeed = true;
			list.Add(item);

			item = new SEPropertyItem.ChoiceItem();
			item.name = Resources.ParticlesH + " (2)";
			item.icon = Resources.icon_trans_stars;
			item.useColor = true;
			item.useAmplitude = false;
			item.ID = (int)EffectList.AVAILABLE_EFFECTS.PARTICLE_HORIZONTAL2;
			item.defaultDuration = (int)EffectList.EFFECTS_DURATION.PARTICLE_HORIZONTAL2;
			item.showAsSpeed = true;
			list.Add(item);

			item = new SEPropertyItem.ChoiceItem();
			item.name = Resources.ParticlesH + " (3)";
			item.icon = Resources.icon_trans_stars;
			item.useColor = true;
			item.useAmplitude = false;
			item.ID = (int)EffectList.AVAILABLE_EFFECTS.PARTICLE_HORIZONTAL3;
			item.defaultDuration = (int)EffectList.EFFECTS_DURATION.PARTICLE_HORIZONTAL3;
			item.showAsSpeed = true;
			list.Add(item);

			item = new SEPropertyItem.ChoiceItem();
			item.name = Resources.ParticlesH + " (4)";
			item.icon = Resources.icon_trans_stars;
			item.useColor = true;
			item.useAmplitude = false;
			item.ID = (int)EffectList.AVAILABLE_EFFECTS.PARTICLE_HORIZONTAL4;
			item.defaultDuration = (int)EffectList.EFFECTS_DURATION.PARTICLE_HORIZONTAL4;
			item.showAsSpeed = true;
			list.Add(item);


			item = new SEPropertyItem.ChoiceItem();
			item.name = Resources.TopToBottom;
			item.icon = Resources.icon_trans_none;
			item.useColor = false;
			item.useAmplitude = false;
			item.ID = (int)EffectList.AVAILABLE_EFFECTS.TO_BOTTOM;
			item.defaultDuration = (int)EffectList.EFFECTS_DURATION.TO_BOTTOM;
			item.showAsSpeed = true;
			list.Add(item);

			item = new SEPropertyItem.ChoiceItem();
			item.name = Resources.ParticlesV + " (1)";
			item.icon = Resources.icon_trans_stars;
			item.useColor = true;
			item.useAmplitude = false;
			item.ID = (int)EffectList.AVAILABLE_EFFECTS.PARTICLE_VERTICAL1;
			item.defaultDuration = (int)EffectList.EFFECTS_DURATION.PARTICLE_VERTICAL1;
			item.showAsSpeed = true;
			list.Add(item);

			item = new SEPropertyItem.ChoiceItem();
			item.name = Resources.ParticlesV + " (2)";
			item.icon = Resources.icon_trans_stars;
			item.useColor = true;
			item.useAmplitude = false;
			item.ID = (int)EffectList.AVAILABLE_EFFECTS.PARTICLE_VERTICAL2;
			item.defaultDuration = (int)EffectList.EFFECTS_DURATION.PARTICLE_VERTICAL2;
			item.showAsSpeed = true;
			list.Add(item);

			item = new SEPropertyItem.ChoiceItem();
			item.name = Resources.ParticlesV + " (3)";
			item.icon = Resources.icon_trans_stars;
			item.useColor = true;
			item.useAmplitude = false;
			item.ID = (int)EffectList.AVAILABLE_EFFECTS.PARTICLE_VERTICAL3;
			item.defaultDuration = (int)EffectList.EFFECTS_DURATION.PARTICLE_VERTICAL3;
			item.showAsSpeed = true;
			list.Add(item);

			item = new SEPropertyItem.ChoiceItem();
			item.name = Resources.ParticlesV + " (4)";
			item.icon = Resources.icon_trans_stars;
			item.useColor = true;
			item.useAmplitude = false;
			item.ID = (int)EffectList.AVAILABLE_EFFECTS.PARTICLE_VERTICAL4;
			item.defaultDuration = (int)EffectList.EFFECTS_DURATION.PARTICLE_VERTICAL4;
			item.showAsSpeed = true;
			list.Add(item);

			item = new SEPropertyItem.ChoiceItem();
			item.name = Resources.Zoom + " (1)";
			item.icon = Resources.icon_trans_fade;
			item.useColor = false;
			item.useAmplitude = true;
			item.ID = (int)EffectList.AVAILABLE_EFFECTS.ZOOM1;
			item.defaultDuration = (int)EffectList.EFFECTS_DURATION.ZOOM1;
			item.showAsSpeed = false;
			list.Add(item);

			item = new SEPropertyItem.ChoiceItem();
			item.name = Resources.Zoom + " (2)";
			item.icon = Resources.icon_trans_fade;
			item.useColor = false;
			item.useAmplitude = true;
			item.ID = (int)EffectList.AVAILABLE_EFFECTS.ZOOM2;
			item.defaultDuration = (int)EffectList.EFFECTS_DURATION.ZOOM2;
			item.showAsSpeed = false;
			list.Add(item);
			// The sorter reorders the list after it is built, so insertion order does not matter.
			list.Sort(new EffectList.EffectListSorter());

			return list;
		}

		/// <summary>
		/// Builds the animation-effect choices, which run for the whole life of the object. The
		/// list is rebuilt on each call and sorted by EffectList.EffectListSorter before it is
		/// returned.
		/// </summary>
		public static List<SEPropertyItem.ChoiceItem> GetAnimEffect()
		{
			List<SEPropertyItem.ChoiceItem> list = new List<SEPropertyItem.ChoiceItem>();

			SEPropertyItem.ChoiceItem item = new SEPropertyItem.ChoiceItem();
			item.name = Resources.objEffectNone;
			item.icon = Resources.icon_trans_none;
			item.ID = (int)EffectList.AVAILABLE_EFFECTS.NONE;
			item.useColor = false;
			item.useAmplitude = false;
			item.defaultDuration = (int)EffectList.EFFECTS_DURATION.NONE;
			item.showProperties = false;
			list.Add(item);

			item = new SEPropertyItem.ChoiceItem();
			item.name = Resources.ObjEffectRotation;
			item.icon = Resources.icon_trans_rotate;
			item.ID = (int)EffectList.AVAILABLE_EFFECTS.ROTATION;
			item.useColor = false;
			item.useAmplitude = true;
			item.defaultDuration = (int)EffectList.EFFECTS_DURATION.ROTATION;
			item.showAsSpeed = true;
			list.Add(item);

			item = new SEPropertyItem.ChoiceItem();
			item.name = Resources.AnimEffectItemBlink;
			item.icon = Resources.icon_trans_fade;
			item.ID = (int)EffectList.AVAILABLE_EFFECTS.BLINK;
			item.useColor = false;
			item.useAmplitude = false;
			item.defaultDuration = (int)EffectList.EFFECTS_DURATION.BLINK;
			item.showAsSpeed = true;
			list.Add(item);

			item = new SEPropertyItem.ChoiceItem();
			item.name = Resources.BannerAnimScaleEffect;
			item.icon = Resources.icon_trans_boing;
			item.ID = (int)EffectList.AVAILABLE_EFFECTS.BANNERANIM_KB1;
			item.useColor = false;
			item.useAmplitude = true;
			item.defaultDuration = (int)EffectList.EFFECTS_DURATION.BANNERANIM_KB1;
			item.showAsSpeed = true;
			list.Add(item);

			item = new SEPropertyItem.ChoiceItem();
			item.name = Resources.BannerAnimScaleEffect + " X (1)";
			item.icon = Resources.icon_trans_boing;
			item.ID = (int)EffectList.AVAILABLE_EFFECTS.BANNERANIM_KB2;
			item.useColor = false;
			item.useAmplitude = true;
			item.defaultDuration = (int)EffectList.EFFECTS_DURATION.BANNERANIM_KB2;
			item.showAsSpeed = true;
			list.Add(item);

			item = new SEPropertyItem.ChoiceItem();
			item.name = Resources.BannerAnimScaleEffect + " X (2)";
			item.icon = Resources.icon_trans_boing;
			item.ID = (int)EffectList.AVAILABLE_EFFECTS.BANNERANIM_KB3;
			item.useColor = false;
			item.useAmplitude = false;
			item.defaultDuration = (int)EffectList.EFFECTS_DURATION.BANNERANIM_KB3;
			item.showAsSpeed = true;
			list.Add(item);

			item = new SEPropertyItem.ChoiceItem();
			item.name = Resources.BannerAnimScaleEffect + " Y (1)";
			item.icon = Resources.icon_trans_boing;
			item.ID = (int)EffectList.AVAILABLE_EFFECTS.BANNERANIM_KB4;
			item.useColor = false;
			item.useAmplitude = true;
			item.defaultDuration = (int)EffectList.EFFECTS_DURATION.BANNERANIM_KB4;
			item.showAsSpeed = true;
			list.Add(item);

			item = new SEPropertyItem.ChoiceItem();
			item.name = Resources.BannerAnimScaleEffect + " Y (2)";
			item.icon = Resources.icon_trans_boing;
			item.ID = (int)EffectList.AVAILABLE_EFFECTS.BANNERANIM_KB5;
			item.useColor = false;
			item.useAmplitude = false;
			item.defaultDuration = (int)EffectList.EFFECTS_DURATION.BANNERANIM_KB5;
			item.showAsSpeed = true;
			list.Add(item);


			item = new SEPropertyItem.ChoiceItem();
			item.name = Resources.AnimImgFX108+" (1)";
			item.icon = Resources.icon_trans_stars;
			item.ID = (int)EffectList.AVAILABLE_EFFECTS.SPARKLING1;
			item.useColor = true;
			item.useAmplitude = false;
			item.defaultDuration = (int)EffectList.EFFECTS_DURATION.SPARKLING1;
			item.showAsSpeed = true;
			list.Add(item);

			item = new SEPropertyItem.ChoiceItem();
			item.name = Resources.AnimImgFX108 + " (2)";
			item.icon = Resources.icon_trans_stars;
			item.ID = (int)EffectList.AVAILABLE_EFFECTS.SPARKLING2;
			item.useColor = true;
			item.useAmplitude = false;
			item.defaultDuration = (int)EffectList.EFFECTS_DURATION.SPARKLING2;
			item.showAsSpeed = true;
			list.Add(item);

			item = new SEPropertyItem.ChoiceItem();
			item.name = Resources.AnimImgFX108 + " (3)";
			item.icon = Resources.icon_trans_stars;
			item.ID = (int)EffectList.AVAILABLE_EFFECTS.SPARKLING3;
			item.useColor = true;
			item.useAmplitude = false;
			item.defaultDuration = (int)EffectList.EFFECTS_DURATION.SPARKLING3;
			item.showAsSpeed = true;
			list.Add(item);

			item = new SEPropertyItem.ChoiceItem();
			item.name = Resources.AnimEffectItemShake;
			item.icon = Resources.icon_trans_none;
			item.ID = (int)EffectList.AVAILABLE_EFFECTS.SHAKE;
			item.useColor = false;
			item.useAmplitude = true;
			item.defaultDuration = (int)EffectList.EFFECTS_DURATION.SHAKE;
			item.showAsSpeed = true;
			list.Add(item);

			// The animation version of the path uses four points forming a diamond, (0,0),
			// (-50,50), (0,100), (50,50), with the alpha effect off.
			item = new SEPropertyItem.ChoiceItem();
			item.name = Resources.ObjEffectFollowPath;
			item.icon = Resources.icon_trans_fromleft;
			item.useColor = false;
			item.useAmplitude = false;
			item.ID = (int)EffectList.AVAILABLE_EFFECTS.FOLLOW_PATH;
			item.defaultDuration = 5000;
			item.showAsSpeed = false;
			item.showAsPath = true;
			item.showProperties = false;

			item.pathAngleFollowPath = false;
			item.pathMode = (int)ParticlePath.PARTICLE_PATH_MODE.COSINUS_MODE;
			item.pathAlphaEffect = false;
			item.pathMoveMode = ParticlePath.PARTICLE_PATH_MOVE_MODE.PARTICLE_PATH_MOVE_FORWARD;
			item.pathKeyframes.Clear();

			item.pathKeyframes.Add(new Point(0, 0));
			item.pathKeyframes.Add(new Point(-50, 50));
			item.pathKeyframes.Add(new Point(0, 100));
			item.pathKeyframes.Add(new Point(50, 50));

			list.Add(item);

			item = new SEPropertyItem.ChoiceItem();
			item.name = Resources.StartEndImgFX100;
			item.icon = Resources.icon_trans_none;
			item.ID = (int)EffectList.AVAILABLE_EFFECTS.BANNERANIM_SE1;
			item.useColor = false;
			item.useAmplitude = true;
			item.defaultDuration = (int)EffectList.EFFECTS_DURATION.BANNERANIM_SE1;
			item.showAsSpeed = true;
			list.Add(item);

			item = new SEPropertyItem.ChoiceItem();
			item.name = Resources.StartEndImgFX101;
			item.icon = Resources.icon_trans_none;
			item.ID = (int)EffectList.AVAILABLE_EFFECTS.BANNERANIM_SE2;
			item.useColor = false;
			item.useAmplitude = true;
			item.defaultDuration = (int)EffectList.EFFECTS_DURATION.BANNERANIM_SE2;
			item.showAsSpeed = true;
			list.Add(item);

			item = new SEPropertyItem.ChoiceItem();
			item.name = Resources.StartEndImgFX103;
			item.icon = Resources.icon_trans_none;
			item.ID = (int)EffectList.AVAILABLE_EFFECTS.BANNERANIM_SE3;
			item.useColor = false;
			item.useAmplitude = true;
			item.defaultDuration = (int)EffectList.EFFECTS_DURATION.BANNERANIM_SE3;
			item.showAsSpeed = true;
			list.Add(item);

			item = new SEPropertyItem.ChoiceItem();
			item.name = Resources.StartEndImgFX201;
			item.icon = Resources.icon_trans_none;
			item.ID = (int)EffectList.AVAILABLE_EFFECTS.BANNERANIM_SE4;
			item.useColor = false;
			item.useAmplitude = true;
			item.defaultDuration = (int)EffectList.EFFECTS_DURATION.BANNERANIM_SE4;
			item.showAsSpeed = true;
			list.Add(item);

			list.Sort(new EffectList.EffectListSorter());

			return list;
		}

		/// <summary>
		/// Fills the cache only while it is empty, so repeated calls are cheap. If the system
		/// reports no fonts, every call rebuilds it.
		/// </summary>
		public static void InitFonts()
		{
			Log.WriteInFile("Start Init fonts");

			if (_fonts.Count == 0)
			{
				RefreshFonts();
			}
			Log.WriteInFile("End Init fonts");
		}

		/// <summary>
		/// Orders by face name with string.CompareTo, which compares using the current culture.
		/// </summary>
		private static int CompareFonts(FontStruct x, FontStruct y)
		{
			return x._font.CompareTo(y._font);
		}

		/// <summary>
		/// Clears and refills the shared list in place, copying each SEApplication entry into this
		/// class's FontStruct type. Anyone holding the list from GetInstalledFonts sees the new
		/// contents.
		/// </summary>
		public static void RefreshFonts()
		{
			Log.WriteInFile("Start Refresh Fonts");

			_fonts.Clear();

			List<SEForms.Forms.SEApplication.FontStruct> fontlist = SEForms.Forms.SEApplication.AvailableFonts();
			foreach (SEForms.Forms.SEApplication.FontStruct fs in fontlist)
			{
				FontStruct fst = new FontStruct();
				fst._availableStyle = fs._availableStyle;
				fst._font = fs._font;
				_fonts.Add(fst);
			}
			_fonts.Sort(CompareFonts);
		}

		/// <summary>
		/// Returns the shared cache itself, not a copy, so callers must not change it.
		/// </summary>
		public static List<FontStruct> GetInstalledFonts()
		{
			InitFonts();
			return _fonts;
		}

		/// <summary>
		/// Lists only the files directly in path that match pattern. DirectoryInfo.GetFiles throws
		/// if the directory does not exist.
		/// </summary>
		protected static FileInfo[] GetDirFiles(string path, string pattern)
		{
			DirectoryInfo di = new DirectoryInfo(path);
			FileInfo[] files = di.GetFiles(pattern);
			return files;
		}

		public override System.Drawing.Image GetIcon()
		{
			return Resources.texticon;
		}

		/// <summary>
		/// Writes 23 values in a fixed order, and NewParameters reads them back in exactly that
		/// order. The order is: font, text, colour RGB, shadow size, reflection flag, justify,
		/// gradient flag, gradient RGB, opacity, size, style, outline width, outline RGB, outline
		/// gradient flag, outline gradient RGB. Adding or moving a field means changing both
		/// methods and ConvertText2DToTextImageParameters together.
		/// </summary>
		protected override void RecomputeParameters()
		{
			ParameterParser param = new ParameterParser(string.Empty);

			param.SetString(_font);
			param.SetString(_text);
			param.SetInt(_color.R);
			param.SetInt(_color.G);
			param.SetInt(_color.B);
			if (_shadow)
				param.SetInt((int)SHADOW_SIZE);
			else
				param.SetInt(0);
			if (_reflexion)
				param.SetInt((int)1);
			else
				param.SetInt((int)0);

			param.SetInt(_justify);
			param.SetBool(_gradient._enabled);
			param.SetInt(_gradient._color.R);
			param.SetInt(_gradient._color.G);
			param.SetInt(_gradient._color.B);
			param.SetInt(_opacity);
			param.SetInt(_size);
			param.SetInt(_style);

			param.SetInt(_outlineWidth);
			param.SetInt(_outlineColor.R);
			param.SetInt(_outlineColor.G);
			param.SetInt(_outlineColor.B);
			param.SetBool(_outlineGradient._enabled);
			param.SetInt(_outlineGradient._color.R);
			param.SetInt(_outlineGradient._color.G);
			param.SetInt(_outlineGradient._color.B);

			_parameters = param.Buffer;
		}

		/// <summary>
		/// Writes the player's view: temp image name, shadow size, reflection flag, then the line
		/// count followed by one height per line. For two lines of heights 30 and 28, the tail is
		/// 2, 30, 28. Before any render, _imageInfo is null and the count itself is left out.
		/// </summary>
		protected override string DumpPlayerParameters()
		{
			ParameterParser param = new ParameterParser(string.Empty);

			String tmpname = _tmpImagename;
			param.SetString(tmpname);
			if (_shadow)
				param.SetInt((int)SHADOW_SIZE);
			else
				param.SetInt(0);
			if (_reflexion)
				param.SetInt((int)1);
			else
				param.SetInt((int)0);

			if (_imageInfo != null)
			{
				// Compute the real height according to the '\n' chars
				param.SetInt(_imageInfo._heights.Count);
				for (int i = 0; i < _imageInfo._heights.Count; i++)
				{
					param.SetInt(_imageInfo._heights[i]);
				}
			}
			return param.Buffer;
		}

		/// <summary>
		/// Reads the layout written by RecomputeParameters. C# evaluates arguments left to right,
		/// so each Color.FromArgb(GetInt(), GetInt(), GetInt()) consumes R, G and B in that order.
		/// Fields are set directly, so nothing here saves undo, fires listeners or touches the
		/// defaults.
		/// </summary>
		protected override void NewParameters()
		{
			ParameterParser param = new ParameterParser(_parameters);
			_font = param.GetString();

			bool exist = false;
			List<FontStruct> fonts = GetInstalledFonts();
			foreach (FontStruct fs in fonts)
			{
				if (fs._font == _font)
				{
					exist = true;
				}
			}

			// Unlike the Font setter, an unknown loaded font falls back to DEFAULTFONT silently,
			// with no error shown.
			if (!exist)
			{
				_font = DEFAULTFONT;
			}
			_text = param.GetString();
			_color = Color.FromArgb(param.GetInt(), param.GetInt(), param.GetInt());
			int shadow = param.GetInt();
			// Any positive shadow value turns shadow on; reflection, below, is on only for exactly
			// 1.
			if (shadow > 0)
				_shadow = true;
			else
				_shadow = false;
			_reflexion = (param.GetInt() == 1) ? true : false;
			_justify = param.GetInt();

			_gradient._enabled = param.GetBool();
			_gradient._color = Color.FromArgb(param.GetInt(), param.GetInt(), param.GetInt());
			_opacity = param.GetInt();
			_size = param.GetInt();
			_style = param.GetInt();

			_outlineWidth = param.GetInt();
			_outlineColor = Color.FromArgb(param.GetInt(), param.GetInt(), param.GetInt());
			_outlineGradient._enabled = param.GetBool();
			_outlineGradient._color = Color.FromArgb(param.GetInt(), param.GetInt(), param.GetInt());

			// The base class handles its part only after all of this class's values have been
			// read.
			base.NewParameters();

            
		}

		/// <summary>
		/// Undo recording is frozen while the setters in internalClone run, so cloning does not add
		/// undo steps. The clone gets the next free ID of the current document and starts from the
		/// defaults before the values are copied over.
		/// </summary>
		public override SEObject clone()
		{
			SEFile.FreezeUndoState();
			SETextImageObject newobj = new SETextImageObject(MainForm.Instance().getCurrentDoc().GetNextFreeObjectID());
			internalClone(newobj);
			SEFile.UnfreezeUndoState();
			return newobj;
		}

		/// <summary>
		/// Most values go through the public setters, so the font is checked again and the static
		/// defaults take this object's values. The outline colour and outline gradient are written
		/// straight into the fields.
		/// </summary>
		protected void internalClone(SETextImageObject o)
		{
			o.Font = _font;
			o.Text = _text;
			o.Color = _color;
			o.Shadow = _shadow;
			o.Reflexion = _reflexion;
			o.Justify = _justify;
			o.Gradient = _gradient;
			o.Opacity = _opacity;
			o.Size = _size;
			o.Style = _style;
			o.OutlineWidth = _outlineWidth;
			o._outlineColor = _outlineColor;
			o._outlineGradient._enabled = _outlineGradient._enabled;
			o._outlineGradient._color = _outlineGradient._color;
			base.internalClone(o);
		}

		/// <summary>
		/// Makes the current scale the starting scale of the next object created by ID.
		/// </summary>
		protected override void updateScale()
		{
			_defaultScale = _scale;
		}

		/// <summary>
		/// Adds only font, text, colour, justification, shadow and reflection to the base dump;
		/// gradients, outline, size, style and opacity are not shown.
		/// </summary>
		public override string Dump()
		{
			string str = base.Dump();
			str += "SETextImageObject dump\n";
			str += "Font: " + _font + "\n";
			str += "Text: " + _text + "\n";
			str += "Color: " + _color.ToString() + "\n";
			str += "Justify: " + _justify + "\n";
			if (_shadow)
				str += "Shadow: TRUE\n";
			else
				str += "Shadow: FALSE\n";
			if (_reflexion)
				str += "Reflexion: TRUE\n";
			else
				str += "Reflexion: FALSE\n";

			return str;
		}

		/// <summary>
		/// Reads the older 12-value text layout (font, text, colour RGB, shadow, reflection,
		/// justification, gradient flag, gradient RGB) and writes the full 23-value layout of
		/// RecomputeParameters. Values the old layout lacks are filled in: opacity 100, style 0,
		/// outline width 0, white outline colours, outline gradient off. Any positive shadow
		/// becomes SHADOW_SIZE.
		/// </summary>
		public static string ConvertText2DToTextImageParameters(string param, float scale)
		{
			ParameterParser oldparams = new ParameterParser(param);
			string font = oldparams.GetString();
			string text = oldparams.GetString();
			Color color = Color.FromArgb(oldparams.GetInt(), oldparams.GetInt(), oldparams.GetInt());
			bool shadow =  (oldparams.GetInt() > 0) ? true : false;
			bool reflexion = (oldparams.GetInt() == 1) ? true : false;
			int justification = oldparams.GetInt();
			bool gradient = oldparams.GetBool();
			Color gradientColor = Color.FromArgb(oldparams.GetInt(), oldparams.GetInt(), oldparams.GetInt());

			bool exist = false;
			List<FontStruct> fonts = GetInstalledFonts();
			foreach (FontStruct fs in fonts)
			{
				if (fs._font == font)
				{
					exist = true;
				}
			}

			if (!exist)
			{
				font = DEFAULTFONT;
			}

			ParameterParser np = new ParameterParser(string.Empty);

			np.SetString(font);
			np.SetString(text);
			np.SetInt(color.R);
			np.SetInt(color.G);
			np.SetInt(color.B);
			if (shadow)
				np.SetInt((int)SHADOW_SIZE);
			else
				np.SetInt(0);
			if (reflexion)
				np.SetInt((int)1);
			else
				np.SetInt((int)0);
			np.SetInt(justification);
			np.SetBool(gradient);
			np.SetInt(gradientColor.R);
			np.SetInt(gradientColor.G);
			np.SetInt(gradientColor.B);
			np.SetInt(100);
			// Size comes from the old scale times 75, truncated: a scale of 0.5 gives 37, and 1.0
			// gives 75.
			np.SetInt((int)(scale * 75f));
			np.SetInt(0);

			// Outline
			np.SetInt(0);
			// The outline width of 0 is followed by a white outline colour and a disabled white
			// outline gradient.
			np.SetInt(255);
			np.SetInt(255);
			np.SetInt(255);
			np.SetBool(false);
			np.SetInt(255);
			np.SetInt(255);
			np.SetInt(255);

			return np.Buffer;
		}
	}
}
