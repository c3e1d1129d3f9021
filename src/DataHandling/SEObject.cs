using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace GalleNia.DataHandling
{
	/// <summary>
	/// An item placed on a slide: position, scale, angle, timing, the three effects and the click
	/// action. Subclasses add their own content, kept in the parameter string. Setters of the
	/// editable values save an undo state first and tell the listeners afterwards.
	/// </summary>
	public class SEObject : SEBase
	{
		/// <summary>
		/// Type IDs that subclasses assign to TypeID; they are the values SEFile stores.
		/// </summary>
		public static class SEObjectType
		{
			public const int IMAGE = 2;
			public const int CUBE = 4;
		}

		public enum TID_TYPES
		{
			TEXT_IMAGE = 5,
		}

		/// <summary>
		/// Object kinds as the movie export groups them: Picture is text rendered to an image,
		/// Movie a movie object and Sliding the 3D text.
		/// </summary>
		public enum Type
		{
			Picture = 0,
			Movie = 1,
			Sliding = 3,
		}

		/// <summary>
		/// One start, end or loop effect. _type is the effect ID; the other fields are its
		/// settings, copied from the chosen ChoiceItem and edited in EffectEditorSettingsDlg and on
		/// the trajectory in the slide view.
		/// </summary>
		public class TEffect
		{
			public enum TFX
			{
				START,
				END,
				ANIM,
			}

			public int _type;
			/// <summary>
			/// Milliseconds, or a speed in percent when _showAsSpeed is set.
			/// </summary>
			public int _durationOrSpeed;
			public bool _showAsSpeed;
			public bool _showProperties;
			public bool _showAmplitude;
			public bool _showColor;
			public bool _useDuration;
			public int _amplitude;
			public Color _color;
			public bool _customColor;
			/// <summary>
			/// 1 draws the path as a spline, 0 as straight segments.
			/// </summary>
			public int _pathMode;
			/// <summary>
			/// Easing of start and end paths: 0, 1 or 2.
			/// </summary>
			public int _pathMoveMode;
			public bool _pathAngleFollowPath;
			public bool _pathAlphaEffect;
			/// <summary>
			/// Path points relative to the object's position.
			/// </summary>
			public List<Point> _pathKeyframes = new List<Point>();

			/// <summary>
			/// No effect. Start and end effects last 2 seconds; a loop effect runs at 100 % speed.
			/// The flags start as in a new ChoiceItem.
			/// </summary>
			public TEffect(TFX kind)
			{
				_type = 0;
				_amplitude = 100;
				_color = Color.White;
				_customColor = false;
				_showAmplitude = false;
				_showColor = false;
				_useDuration = true;
				_showProperties = true;
				_pathMode = 0;
				_pathMoveMode = 0;
				_pathAngleFollowPath = false;
				_pathAlphaEffect = true;
				if (kind == TFX.ANIM)
				{
					_durationOrSpeed = 100;
					_showAsSpeed = true;
				}
				else
				{
					_durationOrSpeed = 2000;
					_showAsSpeed = false;
				}
			}

			/// <summary>
			/// Deep copy: the keyframe list is copied too.
			/// </summary>
			public TEffect(TEffect b)
			{
				_type = b._type;
				_durationOrSpeed = b._durationOrSpeed;
				_showAsSpeed = b._showAsSpeed;
				_showProperties = b._showProperties;
				_showAmplitude = b._showAmplitude;
				_showColor = b._showColor;
				_useDuration = b._useDuration;
				_amplitude = b._amplitude;
				_color = b._color;
				_customColor = b._customColor;
				_pathMode = b._pathMode;
				_pathMoveMode = b._pathMoveMode;
				_pathAngleFollowPath = b._pathAngleFollowPath;
				_pathAlphaEffect = b._pathAlphaEffect;
				_pathKeyframes = new List<Point>(b._pathKeyframes);
			}

			/// <summary>
			/// Reads what Save writes. _type is not part of it: SEFile stores it separately.
			/// </summary>
			public void Load(BinaryReader br, int fileVersion)
			{
				_durationOrSpeed = br.ReadInt32();
				_amplitude = br.ReadInt32();
				_color = Color.FromArgb(br.ReadInt32());
				_customColor = br.ReadInt32() != 0;
				_showAsSpeed = br.ReadInt32() != 0;
				_showProperties = br.ReadInt32() != 0;
				_showAmplitude = br.ReadInt32() != 0;
				_showColor = br.ReadInt32() != 0;
				_useDuration = br.ReadInt32() != 0;
				_pathMode = br.ReadInt32();
				_pathMoveMode = br.ReadInt32();
				_pathAngleFollowPath = br.ReadInt32() != 0;
				_pathAlphaEffect = br.ReadInt32() != 0;
				int count = br.ReadInt32();
				_pathKeyframes = new List<Point>();
				for (int i = 0; i < count; i++)
				{
					int x = br.ReadInt32();
					int y = br.ReadInt32();
					_pathKeyframes.Add(new Point(x, y));
				}
			}

			/// <summary>
			/// Int32 fields as SEFile writes them (bools as 1 or 0, the colour as ARGB), then the
			/// keyframe count and each point's X and Y.
			/// </summary>
			public void Save(BinaryWriter bw)
			{
				bw.Write(_durationOrSpeed);
				bw.Write(_amplitude);
				bw.Write(_color.ToArgb());
				bw.Write(_customColor ? 1 : 0);
				bw.Write(_showAsSpeed ? 1 : 0);
				bw.Write(_showProperties ? 1 : 0);
				bw.Write(_showAmplitude ? 1 : 0);
				bw.Write(_showColor ? 1 : 0);
				bw.Write(_useDuration ? 1 : 0);
				bw.Write(_pathMode);
				bw.Write(_pathMoveMode);
				bw.Write(_pathAngleFollowPath ? 1 : 0);
				bw.Write(_pathAlphaEffect ? 1 : 0);
				bw.Write(_pathKeyframes.Count);
				foreach (Point p in _pathKeyframes)
				{
					bw.Write(p.X);
					bw.Write(p.Y);
				}
			}

			/// <summary>
			/// Player fields, each followed by '|': type, duration or speed, amplitude, R, G, B,
			/// path mode, move mode, angle-follow and alpha flags, the keyframe count and each
			/// point's X and Y. The colour is the custom one when set, else c.
			/// </summary>
			public string ToString(Color c)
			{
				Color col = _customColor ? _color : c;
				string s = _type + "|" + _durationOrSpeed + "|" + _amplitude + "|";
				s += col.R + "|" + col.G + "|" + col.B + "|";
				s += _pathMode + "|" + _pathMoveMode + "|";
				s += (_pathAngleFollowPath ? 1 : 0) + "|" + (_pathAlphaEffect ? 1 : 0) + "|";
				s += _pathKeyframes.Count + "|";
				foreach (Point p in _pathKeyframes)
				{
					s += p.X + "|" + p.Y + "|";
				}
				return s;
			}
		}

		/// <summary>
		/// What a click on the object does. _url holds a URL, a script or a slide number as text,
		/// depending on _target; target 0 does nothing.
		/// </summary>
		public class TClick
		{
			public const int TARGET_BLANK_URL = 1;
			public const int TARGET_SELF_URL = 2;
			public const int TARGET_JAVASCRIPT = 3;
			public const int TARGET_GOTO_SLIDE = 4;

			public int _target;
			public string _url;

			public TClick()
			{
				_target = 0;
				_url = string.Empty;
			}

			public TClick(TClick b)
			{
				_target = b._target;
				_url = b._url;
			}

			public void Load(BinaryReader br)
			{
				_target = br.ReadInt32();
				_url = br.ReadString();
			}

			/// <summary>
			/// The target as Int32, then the text as a .NET string, like parameter strings.
			/// </summary>
			public void Save(BinaryWriter bw)
			{
				bw.Write(_target);
				bw.Write(_url);
			}

			/// <summary>
			/// The last fields of an object's player record: target and text, with no '|' after.
			/// </summary>
			public override string ToString()
			{
				return _target + "|" + _url;
			}
		}

		private string _name;
		private int _slideID;
		private int _typeID;
		private int _subtypeID;
		private int _x;
		private int _y;
		protected float _scale;
		private int _angle;
		private int _startOffset;
		private int _duration;
		private int _zOrder;
		/// <summary>
		/// 1 with sound, 0 without, -1 not known yet (see ComputeHasSoundFlag).
		/// </summary>
		protected int _hasSound;
		protected TEffect _startEffect;
		protected TEffect _endEffect;
		protected TEffect _animEffect;
		private TClick _clickTarget;

		private SEObjectListener _listener;
		private List<SEObjectListener> _listenersSpecial = new List<SEObjectListener>();

		/// <summary>
		/// Deep copy with the same ID; listeners are not copied.
		/// </summary>
		public SEObject(SEObject b) : base(b)
		{
			_name = b._name;
			_slideID = b._slideID;
			_typeID = b._typeID;
			_subtypeID = b._subtypeID;
			_x = b._x;
			_y = b._y;
			_scale = b._scale;
			_angle = b._angle;
			_startOffset = b._startOffset;
			_duration = b._duration;
			_zOrder = b._zOrder;
			_hasSound = b._hasSound;
			_startEffect = new TEffect(b._startEffect);
			_endEffect = new TEffect(b._endEffect);
			_animEffect = new TEffect(b._animEffect);
			_clickTarget = new TClick(b._clickTarget);
		}

		/// <summary>
		/// At 0,0 with scale 1, shown from the slide start until its end (duration 0), with no
		/// effect and no click action.
		/// </summary>
		public SEObject(int id) : base(id)
		{
			_name = string.Empty;
			_slideID = 0;
			_typeID = 0;
			_subtypeID = 0;
			_x = 0;
			_y = 0;
			_scale = 1.0f;
			_angle = 0;
			_startOffset = 0;
			_duration = 0;
			_zOrder = 0;
			_hasSound = 0;
			_startEffect = new TEffect(TEffect.TFX.START);
			_endEffect = new TEffect(TEffect.TFX.END);
			_animEffect = new TEffect(TEffect.TFX.ANIM);
			_clickTarget = new TClick();
		}

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public int SlideID
		{
			get { return _slideID; }
			set { _slideID = value; }
		}

		public int TypeID
		{
			get { return _typeID; }
			set { _typeID = value; }
		}

		public int SubtypeID
		{
			get { return _subtypeID; }
			set { _subtypeID = value; }
		}

		public int ZOrder
		{
			get { return _zOrder; }
			set { _zOrder = value; }
		}

		public int X
		{
			get { return _x; }
			set
			{
				SEFile.SaveUndoState();
				_x = value;
				CallListeners();
			}
		}

		public int Y
		{
			get { return _y; }
			set
			{
				SEFile.SaveUndoState();
				_y = value;
				CallListeners();
			}
		}

		/// <summary>
		/// updateScale runs after the new value is stored, so a subclass can correct it.
		/// </summary>
		public float Scale
		{
			get { return _scale; }
			set
			{
				SEFile.SaveUndoState();
				_scale = value;
				updateScale();
				CallListeners();
			}
		}

		public int Angle
		{
			get { return _angle; }
			set
			{
				SEFile.SaveUndoState();
				_angle = value;
				CallListeners();
			}
		}

		/// <summary>
		/// Delay in ms from the slide start; a negative value -n shows the object at the n-th
		/// click, and changing it renumbers the other click objects of the slide.
		/// </summary>
		public int StartOffset
		{
			get { return _startOffset; }
			set
			{
				SEFile.SaveUndoState();
				int lastOrder = _startOffset;
				_startOffset = value;
				SEFile.UpdateClickOrder(this, lastOrder);
				CallListeners();
			}
		}

		/// <summary>
		/// For SEFile.UpdateClickOrder: no undo state, no renumbering, no listeners.
		/// </summary>
		public int StartOffset_internalForClickOrder
		{
			set { _startOffset = value; }
		}

		/// <summary>
		/// Milliseconds; 0 shows the object until the end of its slide.
		/// </summary>
		public int Duration
		{
			get { return _duration; }
			set
			{
				SEFile.SaveUndoState();
				_duration = value;
				CallListeners();
			}
		}

		public TEffect StartEffect
		{
			get { return _startEffect; }
			set
			{
				SEFile.SaveUndoState();
				_startEffect = value;
				CallListeners();
			}
		}

		public TEffect EndEffect
		{
			get { return _endEffect; }
			set
			{
				SEFile.SaveUndoState();
				_endEffect = value;
				CallListeners();
			}
		}

		public TEffect AnimEffect
		{
			get { return _animEffect; }
			set
			{
				SEFile.SaveUndoState();
				_animEffect = value;
				CallListeners();
			}
		}

		public TClick ClickTarget
		{
			get { return _clickTarget; }
			set
			{
				SEFile.SaveUndoState();
				_clickTarget = value;
				CallListeners();
			}
		}

		public int StartEffectID
		{
			get { return _startEffect._type; }
		}

		public int EndEffectID
		{
			get { return _endEffect._type; }
		}

		public int AnimEffectID
		{
			get { return _animEffect._type; }
		}

		public bool HasSound
		{
			get
			{
				ComputeHasSoundFlag();
				return _hasSound == 1;
			}
		}

		/// <summary>
		/// Raw flag as SEFile reads it: -1 when the file predates the flag.
		/// </summary>
		public int HasSoundInt
		{
			set { _hasSound = value; }
		}

		/// <summary>
		/// Resolves an unknown flag (-1). Plain objects have no sound.
		/// </summary>
		protected virtual void ComputeHasSoundFlag()
		{
			if (_hasSound == -1)
			{
				_hasSound = 0;
			}
		}

		protected virtual void updateScale()
		{
		}

		public void SetListener(SEObjectListener listener)
		{
			_listener = listener;
		}

		public void SetListenerSpecial(SEObjectListener listener)
		{
			_listenersSpecial.Add(listener);
		}

		public void RemoveListenerSpecial(SEObjectListener listener)
		{
			_listenersSpecial.Remove(listener);
		}

		protected void CallListeners()
		{
			if (_listener != null)
			{
				_listener.OnAttributeChange(this);
			}
			// A copy, as a listener may remove itself while being told.
			foreach (SEObjectListener l in new List<SEObjectListener>(_listenersSpecial))
			{
				l.OnAttributeChange(this);
			}
		}

		/// <summary>
		/// A copy with a new ID from the current document; undo is frozen during the copy.
		/// </summary>
		public virtual SEObject clone()
		{
			SEFile.FreezeUndoState();
			SEObject o = new SEObject(MainForm.Instance().getCurrentDoc().GetNextFreeObjectID());
			internalClone(o);
			SEFile.UnfreezeUndoState();
			return o;
		}

		public virtual SEObject cloneKeepID()
		{
			return new SEObject(this);
		}

		/// <summary>
		/// Copies the common values onto o through its setters. Subclasses copy their own values
		/// first and then call this.
		/// </summary>
		protected void internalClone(SEObject o)
		{
			o.Name = _name;
			o.SlideID = _slideID;
			o.ZOrder = _zOrder;
			o.Version = Version;
			o.X = _x;
			o.Y = _y;
			o.Scale = _scale;
			o.Angle = _angle;
			o.StartOffset = _startOffset;
			o.Duration = _duration;
			o.StartEffect = new TEffect(_startEffect);
			o.EndEffect = new TEffect(_endEffect);
			o.AnimEffect = new TEffect(_animEffect);
			o.ClickTarget = new TClick(_clickTarget);
			o._hasSound = _hasSound;
		}

		public virtual Image GetIcon()
		{
			return null;
		}

		/// <summary>
		/// Writes the temporary files the object needs for display or export. Plain objects need
		/// none.
		/// </summary>
		public virtual void GenerateTmpFiles()
		{
		}

		public virtual string Dump()
		{
			string s = string.Empty;
			s += "SEObject dump\n";
			s += "ID: " + ID + "\n";
			s += "Name: " + _name + "\n";
			s += "Slide ID: " + _slideID + "\n";
			s += "Type: " + _typeID + " / " + _subtypeID + "\n";
			s += "Position: " + _x + ", " + _y + "\n";
			s += "Scale: " + _scale + "\n";
			s += "Angle: " + _angle + "\n";
			s += "Start offset: " + _startOffset + "\n";
			s += "Duration: " + _duration + "\n";
			s += "Z order: " + _zOrder + "\n";
			s += "Effects: " + StartEffectID + ", " + EndEffectID + ", " + AnimEffectID + "\n";
			s += "Parameters: " + _parameters + "\n";
			return s;
		}
	}
}
