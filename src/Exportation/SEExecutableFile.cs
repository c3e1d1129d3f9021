using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace GalleNia.Exportation
{
	/// <summary>
	/// Makes a self-contained player out of a copy of the launcher: the files added are appended
	/// to the end of the .exe, followed by their table (the count, then per file: name as a .NET
	/// BinaryWriter string, offset and size as 64-bit integers), the table's offset (64-bit) and
	/// the tag "SEEXE001". The launcher reads the tag and the offset from the end of its own file.
	/// </summary>
	public class SEExecutableFile
	{
		private static readonly byte[] TAG = Encoding.ASCII.GetBytes("SEEXE001");

		private string _exePath;
		private List<KeyValuePair<string, string>> _files = new List<KeyValuePair<string, string>>();

		/// <summary>
		/// exePath is the launcher copy the files are added to.
		/// </summary>
		public SEExecutableFile(string exePath)
		{
			_exePath = exePath;
		}

		/// <summary>
		/// Starts a new list of files.
		/// </summary>
		public void InitForSave()
		{
			_files.Clear();
		}

		/// <summary>
		/// Adds the file at sourceFullPath, stored as nameInBundle (a path relative to the
		/// player's folder, either separator). Adding a name twice keeps the last source.
		/// </summary>
		public void Add(string sourceFullPath, string nameInBundle)
		{
			string name = nameInBundle.Replace('\\', '/').TrimStart('/');
			_files.RemoveAll(delegate(KeyValuePair<string, string> f) { return f.Key == name; });
			_files.Add(new KeyValuePair<string, string>(name, sourceFullPath));
		}

		/// <summary>
		/// Appends the files and their table to the launcher copy.
		/// </summary>
		public void Save()
		{
			using (FileStream exe = new FileStream(_exePath, FileMode.Append, FileAccess.Write))
			using (BinaryWriter w = new BinaryWriter(exe, Encoding.UTF8))
			{
				List<long> offsets = new List<long>();
				List<long> sizes = new List<long>();
				foreach (KeyValuePair<string, string> f in _files)
				{
					offsets.Add(exe.Position);
					using (FileStream src = File.OpenRead(f.Value))
					{
						src.CopyTo(exe);
					}
					sizes.Add(exe.Position - offsets[offsets.Count - 1]);
				}

				long table = exe.Position;
				w.Write(_files.Count);
				for (int i = 0; i < _files.Count; i++)
				{
					w.Write(_files[i].Key);
					w.Write(offsets[i]);
					w.Write(sizes[i]);
				}
				w.Write(table);
				w.Write(TAG);
			}
		}
	}
}
