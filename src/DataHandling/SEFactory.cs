using System;
using System.Collections.Generic;
using System.Reflection;

namespace GalleNia.DataHandling
{
	/// <summary>
	/// Lists the classes of this assembly that sit in one namespace and whose names start with a
	/// given prefix, e.g. the BG_ background panels.
	/// </summary>
	public class SEFactory
	{
		private string _path = string.Empty;
		private string _classStart = string.Empty;

		public SEFactory()
		{
		}

		/// <summary>
		/// The namespace to look in.
		/// </summary>
		public string Path
		{
			get { return _path; }
			set { _path = value; }
		}

		/// <summary>
		/// The prefix of the class names.
		/// </summary>
		public string ClassStart
		{
			get { return _classStart; }
			set { _classStart = value; }
		}

		/// <summary>
		/// Simple names of the top-level classes in Path starting with ClassStart, sorted.
		/// </summary>
		public List<string> getClasses()
		{
			List<string> classes = new List<string>();
			foreach (System.Type t in Assembly.GetExecutingAssembly().GetTypes())
			{
				if (t.IsClass && !t.IsNested && t.Namespace == _path && t.Name.StartsWith(_classStart))
				{
					classes.Add(t.Name);
				}
			}
			classes.Sort(string.CompareOrdinal);
			return classes;
		}
	}
}
