/*
 * Models a cube object with an image on each of its six faces, plus a background colour, a
 * three-level transparency, two tilt angles and a display time for each face. The editable
 * properties follow one pattern: save an undo state, change a single field, then notify listeners.
 * The constructor registers which of these properties appear in the property editor.
 * RecomputeParameters flattens the state into a positional parameter buffer and NewParameters
 * reads it back, so both must list the fields in the same order. clone builds a copy under a new
 * object ID by replaying the property setters, while cloneKeepID copies the fields directly
 * through the copy constructor.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Collections.Generic;

using System.ComponentModel;
using System.ComponentModel.Design;
using GalleNia.SEControls.SEPropertyGrid;

using OrderedPropertyGrid;


using GalleNia.tabs.main;

namespace GalleNia.DataHandling.Objects
{
	/// <summary>
	/// Filename1 is the property that a property grid selects by default.
	/// </summary>
	[TypeConverter(typeof(PropertySorter))]
	[DefaultProperty("Filename1")]
	class SECubeObject : SEObject
	{
		/// <summary>
		/// Only the R, G and B of this colour go into the parameter buffer, and NewParameters
		/// rebuilds it fully opaque; the cube's transparency is held separately in _cubeAlpha.
		/// </summary>
		private Color _cubeColor = Color.Gray;
		/// <summary>
		/// The CubeAlpha property only ever stores 0, 128 or 255 here.
		/// </summary>
		private int _cubeAlpha = 255;
		/// <summary>
		/// Face images, in face order; the filename is stored without its path, and the w and h of
		/// each face are serialized after the colour and angles.
		/// </summary>
		GeneralTool.TImageInfo _filename1;
		GeneralTool.TImageInfo _filename2;
		GeneralTool.TImageInfo _filename3;
		GeneralTool.TImageInfo _filename4;
		GeneralTool.TImageInfo _filename5;
		GeneralTool.TImageInfo _filename6;
		int _angleX;
		int _angleY;

		/// <summary>
		/// Display time for each face, six slots, each starting at 1000; NewParameters turns a
		/// stored 0 into 1000.
		/// </summary>
		int[] _timesFace;

		public SECubeObject( SECubeObject b ) : base( b )
		{
			// Each face info is rebuilt through its copy constructor rather than reusing the
			// source's instances.
			_filename1 = new GeneralTool.TImageInfo( b._filename1 );
			_filename2 = new GeneralTool.TImageInfo( b._filename2 );
			_filename3 = new GeneralTool.TImageInfo( b._filename3 );
			_filename4 = new GeneralTool.TImageInfo( b._filename4 );
			_filename5 = new GeneralTool.TImageInfo( b._filename5 );
			_filename6 = new GeneralTool.TImageInfo( b._filename6 );

			_cubeAlpha = b._cubeAlpha;
			_cubeColor = b._cubeColor;
			_angleX = b._angleX;
			_angleY = b._angleY;

			// A fresh six-slot array is filled from the source, so the two cubes never share face
			// times; the source array can be no longer than six.
			_timesFace = new int[6];
			for(int i=0;i<b._timesFace.Length;i++)
			{
				_timesFace[i] = b._timesFace[i];
			}
		}

		public SECubeObject( int id ) : base( id )
		{
			TypeID = SEObject.SEObjectType.CUBE;
			_filename1 = new GeneralTool.TImageInfo();
			_filename2 = new GeneralTool.TImageInfo();
			_filename3 = new GeneralTool.TImageInfo();
			_filename4 = new GeneralTool.TImageInfo();
			_filename5 = new GeneralTool.TImageInfo();
			_filename6 = new GeneralTool.TImageInfo();
			_timesFace = new int[6];
			for(int i=0;i<_timesFace.Length;i++)
			{
				// Every face starts with a time of 1000.
				_timesFace[i] = 1000;
			}
			_angleX = 0;
			_angleY = 0;

			_animEffect._type = 106;

			registerItem( "Filename1", "Choose the picture that will be shown first on the cube", Properties.Resources.GeneralSection, Properties.Resources.FirstPicture, (int)SEPropertyType.IMAGE );
			registerItem( "Filename2", "Choose the picture that will be shown in the second position on the cube", Properties.Resources.GeneralSection, Properties.Resources.SecondPicture, (int)SEPropertyType.IMAGE );
			registerItem( "Filename3", "Choose the picture that will be shown in the third position on the cube", Properties.Resources.GeneralSection, Properties.Resources.ThirdPicture, (int)SEPropertyType.IMAGE );
			registerItem( "Filename4", "Choose the picture that will be shown in the 4th position on the cube", Properties.Resources.GeneralSection, Properties.Resources.FourthPicture, (int)SEPropertyType.IMAGE );
			registerItem( "Filename5", "Choose the picture that will be shown in the 5th position on the cube", Properties.Resources.GeneralSection, Properties.Resources.FifthPicture, (int)SEPropertyType.IMAGE );
			registerItem( "Filename6", "Choose the picture that will be shown in the 6th position on the cube", Properties.Resources.GeneralSection, Properties.Resources.SixthPicture, (int)SEPropertyType.IMAGE );

			// Position, scale and rotation fields appear in the editor only when SESerial.isPro()
			// holds; AngleX and AngleY are registered either way.
			if ( Utils.SESerial.isPro() )
			{
				registerItem( "X", string.Empty, Properties.Resources.GeneralSection, Properties.Resources.XProperty );
				registerItem( "Y", string.Empty, Properties.Resources.GeneralSection, Properties.Resources.YProperty );
				registerItem( "Scale", string.Empty, Properties.Resources.GeneralSection, Properties.Resources.ScaleProperty );
				registerItem( "Angle", string.Empty, Properties.Resources.GeneralSection, Properties.Resources.AngleProperty );
			}

			registerItem( "AngleX", string.Empty, Properties.Resources.GeneralSection, Properties.Resources.AngleX, (int)SEPropertyType.INT );
			registerItem( "AngleY", string.Empty, Properties.Resources.GeneralSection, Properties.Resources.AngleY, (int)SEPropertyType.INT );

			registerItem( "StartEffect", "Choose an apparition effect in the list for this object. Start effects are played during the first 2 seconds of the object.", Properties.Resources.EffectsSection, Properties.Resources.StartEffect, (int)SEPropertyType.CHOICE, EffectList.GetStart( this ) );
			registerItem( "EndEffect", "Choose a end effect in the list for this object. End effect are played during the last 2 seconds of the object.", Properties.Resources.EffectsSection, Properties.Resources.EndEffect, (int)SEPropertyType.CHOICE, EffectList.GetEnd( this ) );
			registerItem( "AnimEffect", "Choose an animation effect in the list for this object. Animation effects are played during the entire life of the object", Properties.Resources.EffectsSection, Properties.Resources.Animation, (int)SEPropertyType.ANIMCHOICE, EffectList.GetAnim( this ) );

			registerItem( "StartOffset", "Display delay of the object (in seconds)", Properties.Resources.TimeSettingsSection, Properties.Resources.Delay, (int)SEPropertyType.TIME );
			registerItem( "Duration", "Display duration of the object (in seconds).", Properties.Resources.TimeSettingsSection, Properties.Resources.Duration, (int)SEPropertyType.DURATION );
		}

		[ReadOnly( false )]
		[Browsable( true )]
		[DisplayName( "Cube Color" )]
		[Description( "Choose the background color of the cube" )]
		[Category( "General" )]
		[PropertyOrder( 170 )]
		[Editor( typeof( GalleNia.tabs.main.SlideDisplayCtrl.ColorEditor ), typeof( UITypeEditor ) )]
		[TypeConverter( typeof( GalleNia.tabs.main.SlideDisplayCtrl.MyColorConverter ) )]
		public Color CubeColor
		{
			get { return _cubeColor; }
			set
			{
				// The undo state is saved before the field changes, so undo brings back the
				// previous colour; listeners run only after the change. The editable setters below
				// follow the same order.
				SEFile.SaveUndoState();
				_cubeColor = value;
				CallListeners();
			}
		}

		[ReadOnly( false )]
		[Browsable( true )]
		[DisplayName( "Cube Transparency" )]
		[Description( "Choose the transparency level of the cube" )]
		[Category( "General" )]
		[PropertyOrder( 160 )]
		[TypeConverter( typeof( GalleNia.tabs.main.SlideDisplayCtrl.AlphaConverter ) )]
		public string CubeAlpha
		{
			get
			{
				// Maps the stored level to a label: 0, 128 and 255 each have their own label, and
				// any other value, such as 200, reads as opaque.
				if ( _cubeAlpha == 0 )
					return Properties.Resources.AlphaLevelTransparent;
				if ( _cubeAlpha == 128 )
					return Properties.Resources.AlphaLevelSemiTransparent;
				if ( _cubeAlpha == 255 )
					return Properties.Resources.AlphaLevelOpaque;

				return Properties.Resources.AlphaLevelOpaque;
			}
			set
			{
				// A label that matches none of the three leaves _cubeAlpha unchanged, but an undo
				// state is still saved and listeners still run.
				SEFile.SaveUndoState();
				if ( value == Properties.Resources.AlphaLevelOpaque )
					_cubeAlpha = 255;
				if ( value == Properties.Resources.AlphaLevelSemiTransparent )
					_cubeAlpha = 128;
				if ( value == Properties.Resources.AlphaLevelTransparent )
					_cubeAlpha = 0;
				CallListeners();
			}
		}

		public GeneralTool.TImageInfo Filename1
		{
			get
			{
				// Returns a copy with the full path restored by addPath, so a caller that edits
				// the result does not touch the stored info, which keeps only the path-less name.
				GeneralTool.TImageInfo t = new GeneralTool.TImageInfo( _filename1 );
				t.filename = addPath( _filename1.filename );
				return t;
			}
			set
			{
				SEFile.SaveUndoState();
				_filename1 = value;
				// The stored info keeps the name returned by removePath, not the path the caller
				// passed in.
				_filename1.filename = removePath( _filename1.filename );
				CallListeners();
			}
		}
		public GeneralTool.TImageInfo Filename2
		{
			get
			{
				GeneralTool.TImageInfo t = new GeneralTool.TImageInfo( _filename2 );
				t.filename = addPath( _filename2.filename );
				return t;
			}
			set
			{
				SEFile.SaveUndoState();
				_filename2 = value;
				_filename2.filename = removePath( _filename2.filename );
				CallListeners();
			}
		}
		public GeneralTool.TImageInfo Filename3
		{
			get
			{
				GeneralTool.TImageInfo t = new GeneralTool.TImageInfo( _filename3 );
				t.filename = addPath( _filename3.filename );
				return t;
			}
			set
			{
				SEFile.SaveUndoState();
				_filename3 = value;
				_filename3.filename = removePath( _filename3.filename );
				CallListeners();
			}
		}
		public GeneralTool.TImageInfo Filename4
		{
			get
			{
				GeneralTool.TImageInfo t = new GeneralTool.TImageInfo( _filename4 );
				t.filename = addPath( _filename4.filename );
				return t;
			}
			set
			{
				SEFile.SaveUndoState();
				_filename4 = value;
				_filename4.filename = removePath( _filename4.filename );
				CallListeners();
			}
		}
		public GeneralTool.TImageInfo Filename5
		{
			get
			{
				GeneralTool.TImageInfo t = new GeneralTool.TImageInfo( _filename5 );
				t.filename = addPath( _filename5.filename );
				return t;
			}
			set
			{
				SEFile.SaveUndoState();
				_filename5 = value;
				_filename5.filename = removePath( _filename5.filename );
				CallListeners();
			}
		}
		public GeneralTool.TImageInfo Filename6
		{
			get
			{
				GeneralTool.TImageInfo t = new GeneralTool.TImageInfo( _filename6 );
				t.filename = addPath( _filename6.filename );
				return t;
			}
			set
			{
				SEFile.SaveUndoState();
				_filename6 = value;
				_filename6.filename = removePath( _filename6.filename );
				CallListeners();
			}
		}

		/// <summary>
		/// The getter hands out the live array, so writing into it changes the face times with no
		/// undo state and no listener call. The setter copies element by element and overwrites
		/// only the first value.Length slots; it also skips undo and listeners.
		/// </summary>
		public int[] TimeFaces
		{
			get { return _timesFace; }
			set
			{
				for ( int i = 0; i < value.Length; i++ )
				{
					_timesFace[i] = value[i];
				}
			}
		}

		/// <summary>
		/// Adds the times of faces one to five to 8000; the sixth face's time is not counted. With
		/// the default 1000 per face this gives 8000 + 5 × 1000 = 13000.
		/// </summary>
		public int TimeFaceDurationClick
		{
			get
			{
				int ret = 0;

				ret += 8000;
				for ( int i = 0; i < 5 ; i++ )
				{
					ret += _timesFace[i];
				}
				return ret;
			}
		}

		public int AngleX
		{
			get { return _angleX; }
			set
			{
				SEFile.SaveUndoState();
				_angleX = value;
				CallListeners();
			}
		}
		public int AngleY
		{
			get { return _angleY; }
			set
			{
				SEFile.SaveUndoState();
				_angleY = value;
				CallListeners();
			}
		}

		public override SEObject cloneKeepID()
		{
			// Unlike clone, this does not ask the document for a new object ID; base state is
			// handed over through base(b).
			return new SECubeObject( this );
		}

		public override Image GetIcon()
		{
			return Properties.Resources.command_icon_cube_off;
		}

		protected override void RecomputeParameters()
		{
			// Buffer layout: the six filenames, colour R, G and B, alpha, AngleX, AngleY, then the
			// width and height of each face in face order, then the six face times. NewParameters
			// reads by position, so any change here must be matched there.
			ParameterParser p = new ParameterParser( string.Empty );
			p.SetString( _filename1.filename );
			p.SetString( _filename2.filename );
			p.SetString( _filename3.filename );
			p.SetString( _filename4.filename );
			p.SetString( _filename5.filename );
			p.SetString( _filename6.filename );
			p.SetInt( _cubeColor.R );
			p.SetInt( _cubeColor.G );
			p.SetInt( _cubeColor.B );
			p.SetInt( _cubeAlpha );
			p.SetInt( _angleX );
			p.SetInt( _angleY );
			p.SetInt( _filename1.w );
			p.SetInt( _filename1.h );
			p.SetInt( _filename2.w );
			p.SetInt( _filename2.h );
			p.SetInt( _filename3.w );
			p.SetInt( _filename3.h );
			p.SetInt( _filename4.w );
			p.SetInt( _filename4.h );
			p.SetInt( _filename5.w );
			p.SetInt( _filename5.h );
			p.SetInt( _filename6.w );
			p.SetInt( _filename6.h );
			for ( int i = 0; i < _timesFace.Length; i++ )
			{
				p.SetInt( _timesFace[i] );
			}

			_parameters = p.Buffer;
		}

		protected override void NewParameters()
		{
			// Reads the fields back in exactly the order RecomputeParameters wrote them.
			ParameterParser p = new ParameterParser( _parameters );
			_filename1.filename = p.GetPath();
			_filename2.filename = p.GetPath();
			_filename3.filename = p.GetPath();
			_filename4.filename = p.GetPath();
			_filename5.filename = p.GetPath();
			_filename6.filename = p.GetPath();
			// C# evaluates arguments left to right, so the three reads arrive as R, G and B in
			// that order; this overload always produces an opaque colour.
			_cubeColor = Color.FromArgb( p.GetInt(), p.GetInt(), p.GetInt() );
			_cubeAlpha = p.GetInt();
			_angleX = p.GetInt();
			_angleY = p.GetInt();
			_filename1.w = p.GetInt();
			_filename1.h = p.GetInt();
			_filename2.w = p.GetInt();
			_filename2.h = p.GetInt();
			_filename3.w = p.GetInt();
			_filename3.h = p.GetInt();
			_filename4.w = p.GetInt();
			_filename4.h = p.GetInt();
			_filename5.w = p.GetInt();
			_filename5.h = p.GetInt();
			_filename6.w = p.GetInt();
			_filename6.h = p.GetInt();
			// A face time read as 0 is replaced by the 1000 default; for example, stored times
			// 500, 0 become 500, 1000.
			for ( int i = 0; i < _timesFace.Length; i++ )
			{
				int val = p.GetInt();
				if ( val == 0 )
					val = 1000;
				_timesFace[i] = val;
			}
			// Base handling runs only after this class's own fields have been restored.
			base.NewParameters();
		}

		public override List<string> GetMediaList()
		{
			// Gives one entry per face, in face order, using the stored path-less names; faces
			// without an image are not filtered out.
			List<string> ret = new List<string>();
			ret.Add( _filename1.filename );
			ret.Add( _filename2.filename );
			ret.Add( _filename3.filename );
			ret.Add( _filename4.filename );
			ret.Add( _filename5.filename );
			ret.Add( _filename6.filename );
			return ret;
		}

		public override SEObject clone()
		{
			// Undo recording is frozen because internalClone assigns through setters that each
			// call SaveUndoState; the new cube takes the next free ID of the current document.
			SEFile.FreezeUndoState();
			SECubeObject o = new SECubeObject( MainForm.Instance().getCurrentDoc().GetNextFreeObjectID() );
			internalClone( o );
			SEFile.UnfreezeUndoState();
			return o;
		}

		protected void internalClone( SECubeObject o )
		{
			// Copying through the public setters sends each filename through removePath again and
			// fires listeners on the copy.
			o.Filename1 = new GeneralTool.TImageInfo( _filename1 );
			o.Filename2 = new GeneralTool.TImageInfo( _filename2 );
			o.Filename3 = new GeneralTool.TImageInfo( _filename3 );
			o.Filename4 = new GeneralTool.TImageInfo( _filename4 );
			o.Filename5 = new GeneralTool.TImageInfo( _filename5 );
			o.Filename6 = new GeneralTool.TImageInfo( _filename6 );
			o.CubeColor = _cubeColor;
			// Alpha is copied as a label, so a stored level outside 0, 128 and 255 (say 200) reads
			// as opaque and lands as 255 in the clone.
			o.CubeAlpha = CubeAlpha;
			o.AngleX = _angleX;
			o.AngleY = _angleY;
			// Face times are written straight into the field, bypassing the TimeFaces setter.
			for ( int i = 0; i < _timesFace.Length; i++ )
			{
				o._timesFace[i] = _timesFace[i];
			}
			base.internalClone( o );
		}

		public override string Dump()
		{
			// Appends the cube's fields to the base dump, one per line.
			string ret = base.Dump();
			ret += "SECubeObject dump\n";
			ret += "Filename1: " + _filename1 + "\n";
			ret += "Filename2: " + _filename2 + "\n";
			ret += "Filename3: " + _filename3 + "\n";
			ret += "Filename4: " + _filename4 + "\n";
			ret += "Filename5: " + _filename5 + "\n";
			ret += "Filename6: " + _filename6 + "\n";
			ret += "Cube Color: " + _cubeColor.ToString() + "\n";
			ret += "Cube Alpha: " + _cubeAlpha + "\n";
			ret += "Angle X: " + _angleX + "\n";
			ret += "Angle Y: " + _angleY + "\n";
			return ret;
		}
	}
}
