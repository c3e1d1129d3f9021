/*
 * Models a single-image object with an optional shadow, reflection, outline and opacity, plus the
 * image's real size and its total size after rotation. Setters for the editable fields save an
 * undo state, change the field and notify listeners, while the size properties assign silently.
 * RecomputeParameters writes the full state to a positional parameter buffer and NewParameters
 * reads it back. DumpPlayerParameters writes a shorter buffer for the player, and
 * TransformParameters expands a buffer that holds a single outline code into the full layout. When
 * the shadow is on, GetPlayerMediaList renders a shadow PNG into the temporary folder and adds it
 * to the media list.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections.Generic;

using GalleNia;
using GalleNia.SEControls.SEPropertyGrid;

using System.ComponentModel;
using System.ComponentModel.Design;
using OrderedPropertyGrid;
using GalleNia.tabs.main;

namespace GalleNia.DataHandling.Objects
{
	/// <summary>
	/// Filename is the property that a property grid selects by default.
	/// </summary>
	[TypeConverter( typeof( OrderedPropertyGrid.PropertySorter ) )]
	[DefaultProperty( "Filename" )]
	class SEImageObject : SEObject
	{
		// Parameters of this class

		string _filename; // Image Filename

		// Real width & height
		int _w;
		/// <summary>
		/// Set only by callers or by NewParameters; nothing in this class measures the image.
		/// </summary>
		int _h;

		// Total width and height
		// width and height after transformation angle
		int _wt;
		/// <summary>
		/// Like the real size, these are assigned from outside or read from the buffer.
		/// </summary>
		int _ht;

		/// <summary>
		/// Outline mode, colour and width are serialized in that order, right after the reflection
		/// flag.
		/// </summary>
		int _outlineMode;
		Color _outlineColor;
		int _outlineWidth;


		/// <summary>
		/// Starts at 100 and is written to both the editor buffer and the player buffer.
		/// </summary>
		int _opacity;

		/// <summary>
		/// Written in place of the shadow flag when the shadow is on; NewParameters treats any
		/// positive value as shadow on.
		/// </summary>
		const int SHADOW_SIZE = 5;

		bool _shadow;
		/// <summary>
		/// Both flags are stored as integers: the shadow as SHADOW_SIZE or 0, the reflection as 1
		/// or 0.
		/// </summary>
		bool _reflexion;

		// new parameters should be assigned to the
		// the original class in internalClone
		public SEImageObject( SEImageObject b )
			: base( b )
		{
			// Every field is copied here for cloneKeepID; a field added to the class is not
			// carried by cloneKeepID unless it is also copied here.
			_filename = b._filename;
			_w = b._w;
			_h = b._h;
			_wt = b._wt;
			_ht = b._ht;
			_reflexion = b._reflexion;
			_shadow = b._shadow;
			_outlineMode = b._outlineMode;
			_outlineColor = b._outlineColor;
			_outlineWidth = b._outlineWidth;

			_opacity = b._opacity;
		}

		/// <summary>
		/// _outlineWidth, _wt and _ht are left at their default of 0.
		/// </summary>
		public SEImageObject( int id )
			: base( id )
		{
			TypeID = SEObject.SEObjectType.IMAGE;

			_filename = string.Empty;

			_shadow = false;
			_reflexion = false;

			_w = 0;
			_h = 0;

			_outlineMode = 0;
			_outlineColor = Color.Black;

			_opacity = 100;

			// The opacity slider appears in the editor only when SESerial.isPro() holds.
			if ( Utils.SESerial.isPro() )
			{
				registerItem( "Opacity", string.Empty, Properties.Resources.GeneralSection, Properties.Resources.Opacity, (int)SEPropertyType.SLIDER );
			}

			registerItem( "X", string.Empty, Properties.Resources.GeneralSection, Properties.Resources.XProperty );
			registerItem( "Y", string.Empty, Properties.Resources.GeneralSection, Properties.Resources.YProperty );
			registerItem( "Scale", string.Empty, Properties.Resources.GeneralSection, Properties.Resources.ScaleProperty );
			registerItem( "Angle", string.Empty, Properties.Resources.GeneralSection, Properties.Resources.AngleProperty );
			registerItem( "StartEffect", "Choose an apparition effect in the list for this object. Start effects are played during the first 2 seconds of the object.", Properties.Resources.EffectsSection, Properties.Resources.StartEffect, (int)SEPropertyType.CHOICE, SETextImageObject.GetStartEndEffect( true ) );
			registerItem( "EndEffect", "Choose a end effect in the list for this object. End effect are played during the last 2 seconds of the object.", Properties.Resources.EffectsSection, Properties.Resources.EndEffect, (int)SEPropertyType.CHOICE, SETextImageObject.GetStartEndEffect( false ) );
			registerItem( "AnimEffect", "Choose an animation effect in the list for this object. Animation effects are played during the entire life of the object", Properties.Resources.EffectsSection, Properties.Resources.Animation, (int)SEPropertyType.CHOICE, SETextImageObject.GetAnimEffect() );

			// Builds fourteen choices: ID 0 is the None label wrapped in dashes, and IDs 1 to 13
			// are the border effect names.
			List<SEPropertyItem.ChoiceItem> ci = new List<SEPropertyItem.ChoiceItem>();
			SEPropertyItem.ChoiceItem cii = new SEPropertyItem.ChoiceItem();
			cii.ID = 0;
			cii.name = "-" + Properties.Resources.None + "-";
			ci.Add( cii );
			cii = new SEPropertyItem.ChoiceItem();
			cii.ID = 1;
			cii.name = Properties.Resources.BorderEffect1;
			ci.Add( cii );
			cii = new SEPropertyItem.ChoiceItem();
			cii.ID = 2;
			cii.name = Properties.Resources.BorderEffect2;
			ci.Add( cii );
			cii = new SEPropertyItem.ChoiceItem();
			cii.ID = 3;
			cii.name = Properties.Resources.BorderEffect3;
			ci.Add( cii );
			cii = new SEPropertyItem.ChoiceItem();
			cii.ID = 4;
			cii.name = Properties.Resources.BorderEffect4;
			ci.Add( cii );
			cii = new SEPropertyItem.ChoiceItem();
			cii.ID = 5;
			cii.name = Properties.Resources.BorderEffect5;
			ci.Add( cii );
			cii = new SEPropertyItem.ChoiceItem();
			cii.ID = 6;
			cii.name = Properties.Resources.BorderEffect6;
			ci.Add( cii );
			cii = new SEPropertyItem.ChoiceItem();
			cii.ID = 7;
			cii.name = Properties.Resources.BorderEffect7;
			ci.Add( cii );
			cii = new SEPropertyItem.ChoiceItem();
			cii.ID = 8;
			cii.name = Properties.Resources.BorderEffect8;
			ci.Add( cii );
			cii = new SEPropertyItem.ChoiceItem();
			cii.ID = 9;
			cii.name = Properties.Resources.BorderEffect9;
			ci.Add( cii );
			cii = new SEPropertyItem.ChoiceItem();
			cii.ID = 10;
			cii.name = Properties.Resources.BorderEffect10;
			ci.Add( cii );
			cii = new SEPropertyItem.ChoiceItem();
			cii.ID = 11;
			cii.name = Properties.Resources.BorderEffect11;
			ci.Add( cii );
			cii = new SEPropertyItem.ChoiceItem();
			cii.ID = 12;
			cii.name = Properties.Resources.BorderEffect12;
			ci.Add( cii );
			cii = new SEPropertyItem.ChoiceItem();
			cii.ID = 13;
			cii.name = Properties.Resources.BorderEffect13;
			ci.Add( cii );

			registerItem( "Shadow", "Enable or disable shadow for this object", Properties.Resources.EffectsSection, Properties.Resources.Shadow );
			registerItem( "Reflexion", "Enable or disable reflection for this object", Properties.Resources.EffectsSection, Properties.Resources.Reflection );
			registerItem( "StartOffset", "Display delay of the object (in seconds)", Properties.Resources.TimeSettingsSection, Properties.Resources.Delay, (int)SEPropertyType.TIME );
			registerItem( "Duration", "Display duration of the object (in seconds).", Properties.Resources.TimeSettingsSection, Properties.Resources.Duration, (int)SEPropertyType.DURATION );
			registerItem( "ClickTarget", string.Empty, Properties.Resources.ClickTargetSection, Properties.Resources.ClickTargetSection, (int)SEPropertyType.CLICKZONE );
		}

		public override SEObject cloneKeepID()
		{
			return new SEImageObject( this );
		}

		public Color OutlineColor
		{
			get { return _outlineColor; }
			set
			{
				SEFile.SaveUndoState();
				_outlineColor = value;
				CallListeners();
			}
		}

		public int Outline
		{
			get { return _outlineMode; }
			set
			{
				SEFile.SaveUndoState();
				_outlineMode = value;
				CallListeners();
			}
		}

		public int OutlineWidth
		{
			get { return _outlineWidth; }
			set
			{
				SEFile.SaveUndoState();
				_outlineWidth = value;
				CallListeners();
			}
		}

		public int Opacity
		{
			get { return _opacity; }
			set
			{
				SEFile.SaveUndoState();
				_opacity = value;
				CallListeners();
			}
		}

		public string Filename
		{
			get
			{
				// Gives back the full path through addPath; the field itself holds only what
				// removePath returns.
				return addPath( _filename );
			}
			set
			{
				SEFile.SaveUndoState();
				// Retreive & replace name of the file
				_filename = removePath( value );

				CallListeners();
			}
		}

		public bool Shadow
		{
			get { return _shadow; }
			set
			{
				SEFile.SaveUndoState();
				_shadow = value;
				CallListeners();
			}
		}

		public bool Reflexion
		{
			get { return _reflexion; }
			set
			{
				SEFile.SaveUndoState();
				_reflexion = value;
				CallListeners();
			}
		}

		/// <summary>
		/// The four size properties assign directly, without saving an undo state or notifying
		/// listeners.
		/// </summary>
		public int RealWidth
		{
			get { return _w; }
			set { _w = value; }
		}

		public int RealHeight
		{
			get { return _h; }
			set { _h = value; }
		}

		public int TotalWidth
		{
			get { return _wt; }
			set { _wt = value; }
		}

		public int TotalHeight
		{
			get { return _ht; }
			set { _ht = value; }
		}



		public override Image GetIcon()
		{
			return Properties.Resources.imageicon;
		}

		protected override string DumpPlayerParameters()
		{
			// Player layout: filename, SHADOW_SIZE or 0, reflection as 1 or 0, then opacity; the
			// sizes and outline are left out.
			ParameterParser myParams = new ParameterParser( string.Empty );
			myParams.SetString( _filename );

			if ( _shadow )
				myParams.SetInt( SHADOW_SIZE );
			else
				myParams.SetInt( 0 );
			if ( _reflexion )
				myParams.SetInt( 1 );
			else
				myParams.SetInt( 0 );
			myParams.SetInt( _opacity );

			return myParams.Buffer;
		}

		protected override void RecomputeParameters()
		{
			// Editor layout: filename, shadow, w, h, wt, ht, reflection, outline mode, outline R,
			// G and B, outline width, then opacity. NewParameters reads these positions in the
			// same order, and TransformParameters produces this same layout.
			ParameterParser myParams = new ParameterParser( string.Empty );
			myParams.SetString( _filename );

			if ( _shadow )
				myParams.SetInt( SHADOW_SIZE );
			else
				myParams.SetInt( 0 );

			myParams.SetInt( _w );
			myParams.SetInt( _h );
			myParams.SetInt( _wt );
			myParams.SetInt( _ht );
			if ( _reflexion )
				myParams.SetInt( 1 );
			else
				myParams.SetInt( 0 );

			myParams.SetInt( _outlineMode );
			myParams.SetInt( _outlineColor.R );
			myParams.SetInt( _outlineColor.G );
			myParams.SetInt( _outlineColor.B );
			myParams.SetInt( _outlineWidth );
			myParams.SetInt( _opacity );

			_parameters = myParams.Buffer;
		}

		public static string TransformParameters( string p )
		{
			// The first seven values are copied as they are; the eighth, an outline code, is
			// expanded into outline mode, R, G, B and width, and opacity is set to 100. Any input
			// after the code is not read.
			ParameterParser pp = new ParameterParser( p );
			string Filename = pp.GetPath();
			int shadow = pp.GetInt();
			int w = pp.GetInt();
			int h = pp.GetInt();
			int wt = pp.GetInt();
			int ht = pp.GetInt();
			int reflexion = pp.GetInt();
			int om = pp.GetInt();
			ParameterParser myParams = new ParameterParser();
			myParams.SetString( Filename );
			myParams.SetInt( shadow );
			myParams.SetInt( w );
			myParams.SetInt( h );
			myParams.SetInt( wt );
			myParams.SetInt( ht );
			myParams.SetInt( reflexion );
			// The outline mode written is 0 in every branch; only colour and width vary. Code 1
			// gives 0, 255, 255, 255, 5; code 2 gives 0, 0, 0, 0, 5; codes such as 0 or 7 give
			// five zeros.
			if ( om != 1 && om != 2 ) // No background
			{
				myParams.SetInt( 0 );
				myParams.SetInt( 0 );
				myParams.SetInt( 0 );
				myParams.SetInt( 0 );
				myParams.SetInt( 0 );
			} else if ( om == 1 )  // Round
			{
				myParams.SetInt( 0 );
				myParams.SetInt( 255 );
				myParams.SetInt( 255 );
				myParams.SetInt( 255 );
				myParams.SetInt( 5 );
			} else if ( om == 2 ) // Rectangle
			{
				myParams.SetInt( 0 );
				myParams.SetInt( 0 );
				myParams.SetInt( 0 );
				myParams.SetInt( 0 );
				myParams.SetInt( 5 );
			}
			myParams.SetInt( 100 );
			return myParams.Buffer;
		}

		protected override void NewParameters()
		{
			// Reads the positions in the order RecomputeParameters writes them.
			ParameterParser myParams = new ParameterParser( _parameters );
			_filename = myParams.GetPath();
			int shadow = myParams.GetInt();
			// Any positive value counts as shadow on, so both SHADOW_SIZE and 1 turn it on.
			if ( shadow > 0 )
				_shadow = true;
			else
				_shadow = false;
			_w = myParams.GetInt();
			_h = myParams.GetInt();
			_wt = myParams.GetInt();
			_ht = myParams.GetInt();
			// Reflection is on only when the stored value is exactly 1; a 2 reads as off.
			_reflexion = ( myParams.GetInt() == 1 );
			_outlineMode = myParams.GetInt();
			int r = myParams.GetInt();
			int g = myParams.GetInt();
			int b = myParams.GetInt();
			// The outline colour is rebuilt as opaque from R, G and B.
			_outlineColor = Color.FromArgb( r, g, b );
			_outlineWidth = myParams.GetInt();
			_opacity = myParams.GetInt();

			base.NewParameters();
		}

		public override List<string> GetPlayerOptimizedMediaList()
		{
			// Returns the same list as GetPlayerMediaList, so it also writes the shadow file.
			return GetPlayerMediaList();
		}

		public override List<string> GetMediaList()
		{
			// Holds only the stored path-less filename, even when it is empty.
			List<string> ret = new List<string>();
			ret.Add( _filename );
			return ret;
		}

		public override List<string> GetPlayerMediaList()
		{
			List<string> ret = base.GetPlayerMediaList();
			// The shadow image is regenerated on every call. The source is loaded from its full
			// path, passed to CreateShadow and saved as a PNG in the temporary folder under a name
			// built from the object ID, for example -JS-_sh42.png for ID 42. Only the bare name is
			// added to the list.
			if ( Shadow && _filename != null && _filename != string.Empty )
			{
				Bitmap bb = ( GeneralTool.LoadImageFromFile( GeneralTool.AddFullPath( _filename ) ) as Bitmap );
				Bitmap sp = GeneralTool.CreateShadow( bb );

				string spn = "-JS-_sh" + ID + ".png";
				sp.Save( GeneralTool.GetTmpPath() + spn );
				ret.Add( spn );
			}
			return ret;
		}

		public override SEObject clone()
		{
			// Undo recording is frozen while internalClone runs the setters, each of which would
			// otherwise save an undo state; the copy gets the document's next free object ID.
			SEFile.FreezeUndoState();
			SEImageObject o = new SEImageObject( MainForm.Instance().getCurrentDoc().GetNextFreeObjectID() );
			internalClone( o );
			SEFile.UnfreezeUndoState();
			return o;
		}

		protected void internalClone( SEImageObject o )
		{
			// Assigning through Filename sends the already path-less name through removePath once
			// more.
			o.Filename = _filename;
			o.Shadow = _shadow;
			o.Reflexion = _reflexion;
			o.RealHeight = RealHeight;
			o.RealWidth = RealWidth;
			o.TotalHeight = TotalHeight;
			o.TotalWidth = TotalWidth;
			o.Outline = Outline;
			o.OutlineColor = OutlineColor;
			o.OutlineWidth = OutlineWidth;
			o.Opacity = Opacity;
			base.internalClone( o );
		}

		public override string Dump()
		{
			// Appends this object's fields to the base dump; shadow and reflection print as TRUE
			// or FALSE.
			string ret = base.Dump();
			ret += "SEImageObject dump\n";
			ret += "Filename: " + _filename + "\n";
			ret += "Real Height: " + RealHeight + "\n";
			ret += "Real Width: " + RealWidth + "\n";
			ret += "Total Height: " + TotalHeight + "\n";
			ret += "Total Width: " + TotalWidth + "\n";
			ret += "Outline: " + _outlineMode + "\n";
			if ( _shadow )
				ret += "Shadow: TRUE\n";
			else
				ret += "Shadow: FALSE\n";
			if ( _reflexion )
				ret += "Reflexion: TRUE\n";
			else
				ret += "Reflexion: FALSE\n";
			return ret;
		}
	}
}
