using System;

namespace GalleNia.DataHandling
{
	/// <summary>
	/// One half of the change between two slides: the end transition of a slide, or the start
	/// transition of the next one (IsStart). TypeID is one of the BaseTransition types; Parameters
	/// hold the type's own settings.
	/// </summary>
	public class SETransition : SEBase
	{
		private int _typeID;
		private int _duration;
		private bool _isStart;
		private int _customTotalTime;

		public SETransition(SETransition b) : base(b)
		{
			_typeID = b._typeID;
			_duration = b._duration;
			_isStart = b._isStart;
			_customTotalTime = b._customTotalTime;
		}

		/// <summary>
		/// Type 0 (none), duration 0, empty parameters, no custom total time.
		/// </summary>
		public SETransition(int id) : base(id)
		{
			_typeID = 0;
			_duration = 0;
			_isStart = false;
			_customTotalTime = -1;
		}

		public SETransition(int id, int version) : base(id, version)
		{
			_typeID = 0;
			_duration = 0;
			_isStart = false;
			_customTotalTime = -1;
		}

		public int TypeID
		{
			get { return _typeID; }
			set { _typeID = value; }
		}

		/// <summary>
		/// Milliseconds.
		/// </summary>
		public int Duration
		{
			get { return _duration; }
			set { _duration = value; }
		}

		public bool IsStart
		{
			get { return _isStart; }
			set { _isStart = value; }
		}

		/// <summary>
		/// Total time in milliseconds chosen by the user, -1 when none.
		/// </summary>
		public int CustomTotalTime
		{
			get { return _customTotalTime; }
			set { _customTotalTime = value; }
		}

		public string Dump()
		{
			string s = string.Empty;
			s += "SETransition dump\n";
			s += "ID: " + ID + "\n";
			s += "Type: " + _typeID + "\n";
			s += "Duration: " + _duration + "\n";
			s += "Is start: " + _isStart + "\n";
			s += "Custom total time: " + _customTotalTime + "\n";
			s += "Parameters: " + _parameters + "\n";
			return s;
		}
	}
}
