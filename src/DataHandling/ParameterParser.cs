using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace GalleNia.DataHandling
{
	/// <summary>
	/// Sequential list of typed values kept as one string: each value is written as text and
	/// followed by the unit separator (char 31). Numbers use the invariant culture, bools are 1 or
	/// 0, strings are stored as they are, so a file name can be replaced inside Buffer. Readers
	/// must take the values in the order they were written; any number can be read back as int,
	/// float or bool. Past the last value, reads give 0, false or an empty string. A string must
	/// not hold char 31, and the buffer holds no '|', which separates the player's fields.
	/// </summary>
	public class ParameterParser
	{
		private const char SEPARATOR = '\u001F';

		private List<string> _values = new List<string>();
		private int _position;

		public ParameterParser()
		{
			_position = 0;
		}

		public ParameterParser(string buffer)
		{
			_position = 0;
			string[] values = buffer.Split(SEPARATOR);
			// The text after the last separator is empty, or an unterminated last value.
			for (int i = 0; i < values.Length - 1; i++)
			{
				_values.Add(values[i]);
			}
			if (values[values.Length - 1] != string.Empty)
			{
				_values.Add(values[values.Length - 1]);
			}
		}

		public string Buffer
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				foreach (string s in _values)
				{
					sb.Append(s);
					sb.Append(SEPARATOR);
				}
				return sb.ToString();
			}
		}

		private string Next()
		{
			if (_position >= _values.Count)
			{
				return null;
			}
			return _values[_position++];
		}

		public int GetInt()
		{
			return GetInt(0);
		}

		/// <summary>
		/// defaultValue is returned when every value has been read, for fields added at the end of
		/// a layout after older documents were saved.
		/// </summary>
		public int GetInt(int defaultValue)
		{
			string s = Next();
			if (s == null)
			{
				return defaultValue;
			}
			return (int)double.Parse(s, CultureInfo.InvariantCulture);
		}

		public float GetFloat()
		{
			string s = Next();
			if (s == null)
			{
				return 0f;
			}
			return float.Parse(s, CultureInfo.InvariantCulture);
		}

		public bool GetBool()
		{
			return GetInt(0) != 0;
		}

		public string GetString()
		{
			string s = Next();
			if (s == null)
			{
				return string.Empty;
			}
			return s;
		}

		/// <summary>
		/// A string written with SetString, with '/' and '\' turned into this system's separator.
		/// </summary>
		public string GetPath()
		{
			return GetString().Replace("\\", GeneralTool.Slash).Replace("/", GeneralTool.Slash);
		}

		public void SetInt(int value)
		{
			_values.Add(value.ToString(CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// "R" keeps every digit, so the value reads back exactly.
		/// </summary>
		public void SetFloat(float value)
		{
			_values.Add(value.ToString("R", CultureInfo.InvariantCulture));
		}

		public void SetBool(bool value)
		{
			_values.Add(value ? "1" : "0");
		}

		public void SetString(string value)
		{
			_values.Add(value);
		}
	}
}
