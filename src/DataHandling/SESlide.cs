using System;

namespace GalleNia.DataHandling
{
	/// <summary>
	/// One slide: its name, notes and timing, and the IDs of its background and of its start and
	/// end transitions. Objects, border and music point back to it by ID.
	/// </summary>
	public class SESlide
	{
		private int _id;
		private string _name;
		private string _icon;
		private string _notes;
		private int _backgroundID;
		private int _startTransitionID;
		private int _endTransitionID;
		private int _duration;
		private bool _timeTransition;
		private bool _keyTransition;

		public SESlide(SESlide b)
		{
			_id = b._id;
			_name = b._name;
			_icon = b._icon;
			_notes = b._notes;
			_backgroundID = b._backgroundID;
			_startTransitionID = b._startTransitionID;
			_endTransitionID = b._endTransitionID;
			_duration = b._duration;
			_timeTransition = b._timeTransition;
			_keyTransition = b._keyTransition;
		}

		/// <summary>
		/// Named "ticks_id" like the slides DuplicateSlide makes; timed, 5 seconds.
		/// </summary>
		public SESlide(int id)
		{
			_id = id;
			_name = DateTime.Now.Ticks.ToString() + "_" + id.ToString();
			_icon = string.Empty;
			_notes = string.Empty;
			_backgroundID = 0;
			_startTransitionID = 0;
			_endTransitionID = 0;
			_duration = 5000;
			_timeTransition = true;
			_keyTransition = false;
		}

		public int ID
		{
			get { return _id; }
			set { _id = value; }
		}

		/// <summary>
		/// Unique name holding an underscore; the thumbnail cache is keyed by it.
		/// </summary>
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public string Icon
		{
			get { return _icon; }
			set { _icon = value; }
		}

		public string Notes
		{
			get { return _notes; }
			set { _notes = value; }
		}

		public int BackgroundID
		{
			get { return _backgroundID; }
			set { _backgroundID = value; }
		}

		public int StartTransitionID
		{
			get { return _startTransitionID; }
			set { _startTransitionID = value; }
		}

		public int EndTransitionID
		{
			get { return _endTransitionID; }
			set { _endTransitionID = value; }
		}

		/// <summary>
		/// Milliseconds; -1 when the slide is not timed.
		/// </summary>
		public int Duration
		{
			get { return _duration; }
			set { _duration = value; }
		}

		/// <summary>
		/// The slide moves on when its duration is over.
		/// </summary>
		public bool TimeTransition
		{
			get { return _timeTransition; }
			set { _timeTransition = value; }
		}

		/// <summary>
		/// The slide moves on at a key press or click.
		/// </summary>
		public bool KeyTransition
		{
			get { return _keyTransition; }
			set { _keyTransition = value; }
		}

		public string Dump()
		{
			string s = string.Empty;
			s += "SESlide dump\n";
			s += "ID: " + _id + "\n";
			s += "Name: " + _name + "\n";
			s += "Background ID: " + _backgroundID + "\n";
			s += "Transitions: " + _startTransitionID + ", " + _endTransitionID + "\n";
			s += "Duration: " + _duration + "\n";
			s += "Time transition: " + _timeTransition + "\n";
			s += "Key transition: " + _keyTransition + "\n";
			return s;
		}
	}
}
