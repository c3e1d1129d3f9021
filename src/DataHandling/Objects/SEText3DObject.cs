using System;
using System.Collections.Generic;
using System.Drawing;

namespace GalleNia.DataHandling.Objects
{
	// ================================================= //
	// ==> TEXT 3D OBJECT
	// ================================================= //

	/// <summary>
	/// A text drawn in 3D by the player, or a 3D countdown (subtype 1). Its parameters are the
	/// text, the colour's R, G and B and the leading-zero flag, in that order.
	/// </summary>
	internal class SEText3DObject : SEObject
	{
		private string _text;
		private Color _color;
		private bool _leadingZero;

		/// <summary>
		/// Fields are copied directly, so no undo state is saved.
		/// </summary>
		public SEText3DObject(SEText3DObject b) : base(b)
		{
			_text = b._text;
			_color = b._color;
			_leadingZero = b._leadingZero;
		}

		/// <summary>
		/// Construct a 3D text object with a specific identifier and subtype.
		/// </summary>
		/// <param name="id">Unique Object ID</param>
		/// <param name="subTypeID">Subtype : 0 = Text 3D, 1 = Countdown</param>
		public SEText3DObject(int id, int subTypeID) : base(id)
		{
			TypeID = 3;
			SubtypeID = subTypeID;

			_text = Properties.Resources.ChangeMeText;
			_color = Color.White;
			_leadingZero = true;

			// As for 2D text, a countdown gets its own Text editor plus LeadingZero.
			if (SubtypeID == 1)
			{
				registerItem("Text", "Countdown", Properties.Resources.GeneralSection, Properties.Resources.ParticleRotationMode0, 24);
				registerItem("LeadingZero", "LeadingZero", Properties.Resources.GeneralSection, Properties.Resources.Countdown_LeadingZero, 4);
			}
			else
				registerItem("Text", "Type the text you want to be displayed", Properties.Resources.GeneralSection, Properties.Resources.Text, 12);

			registerItem("Color", "Choose the color of your text", Properties.Resources.GeneralSection, Properties.Resources.TextColor);
			registerItem("StartEffect", "Choose an apparition effect in the list for this object. Start effects are played during the first 2 seconds of the object.", Properties.Resources.EffectsSection, Properties.Resources.StartEffect, 20, EffectList.GetStart(this));
			registerItem("EndEffect", "Choose a end effect in the list for this object. End effect are played during the last 2 seconds of the object.", Properties.Resources.EffectsSection, Properties.Resources.EndEffect, 20, EffectList.GetEnd(this));
			registerItem("AnimEffect", "Choose an animation effect in the list for this object. Animation effects are played during the entire life of the object", Properties.Resources.EffectsSection, Properties.Resources.Animation, 20, EffectList.GetAnim(this));
			registerItem("StartOffset", "Display delay of the object (in seconds)", Properties.Resources.TimeSettingsSection, Properties.Resources.Delay, 8);
			registerItem("Duration", "Display duration of the object (in seconds).", Properties.Resources.TimeSettingsSection, Properties.Resources.Duration, 9);
		}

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

		public Color Color
		{
			get { return _color; }
			set
			{
				SEFile.SaveUndoState();
				_color = value;
				CallListeners();
			}
		}

		/// <summary>
		/// Countdown only: numbers below 10 are shown with a leading zero.
		/// </summary>
		public bool LeadingZero
		{
			get { return _leadingZero; }
			set
			{
				SEFile.SaveUndoState();
				_leadingZero = value;
				CallListeners();
			}
		}

		public override Image GetIcon()
		{
			return Properties.Resources.texticon;
		}

		protected override void RecomputeParameters()
		{
			ParameterParser _parser = new ParameterParser(string.Empty);
			_parser.SetString(_text);
			_parser.SetInt(_color.R);
			_parser.SetInt(_color.G);
			_parser.SetInt(_color.B);
			_parser.SetBool(_leadingZero);
			_parameters = _parser.Buffer;
		}

		/// <summary>
		/// Reads in the order RecomputeParameters writes.
		/// </summary>
		protected override void NewParameters()
		{
			ParameterParser _parser = new ParameterParser(_parameters);
			_text = _parser.GetString();
			_color = Color.FromArgb(_parser.GetInt(), _parser.GetInt(), _parser.GetInt());
			_leadingZero = _parser.GetBool();
			base.NewParameters();
		}

		/// <summary>
		/// Make a copy of this object. The returned object has a new unique identifier.
		/// </summary>
		public override SEObject clone()
		{
			// The setters save undo states, so the copy runs with undo frozen.
			SEFile.FreezeUndoState();
			SEText3DObject _clone = new SEText3DObject(GalleNia.MainForm.Instance().getCurrentDoc().GetNextFreeObjectID(), SubtypeID);
			internalClone(_clone);
			SEFile.UnfreezeUndoState();
			return _clone;
		}

		public override SEObject cloneKeepID()
		{
			return new SEText3DObject(this);
		}

		protected void internalClone(SEText3DObject o)
		{
			o.Text = _text;
			o.Color = _color;
			o.LeadingZero = _leadingZero;
			base.internalClone(o);
		}

		public override string Dump()
		{
			string s = base.Dump();
			s += "SEText3DObject dump\n";
			s += "Text: " + _text + "\n";
			s += "Color: " + _color + "\n";
			s += "Leading zero: " + _leadingZero + "\n";
			return s;
		}
	}
}
