using System;
using System.Collections.Generic;
using System.IO;
using GalleNia.SEControls;
using ICSharpCode.SharpZipLib.Zip;

namespace GalleNia.DataHandling
{
	/// <summary>
	/// The project file: a zip holding the document (tmp_archive.bef) and the media it uses, each
	/// stored under its bare file name. Opening extracts everything into the working folder, where
	/// the document's media names point.
	/// </summary>
	public class SECompressedFile
	{
		private string _archivePath;
		private string _extractDir;
		private List<string> _files = new List<string>();

		public SECompressedFile(string archivePath, string extractDir)
		{
			_archivePath = archivePath;
			_extractDir = extractDir;
		}

		/// <summary>
		/// Extracts the archive into the working folder, moving dlg's progress up to maxProgress.
		/// Returns 1 when done, 2 when the archive is damaged (not a zip, a bad entry, or no
		/// document in it) and 0 when it cannot be read at all.
		/// </summary>
		public int Load(SEWaitDialog dlg, int maxProgress)
		{
			try
			{
				using (FileStream fs = new FileStream(_archivePath, FileMode.Open, FileAccess.Read))
				{
					try
					{
						return Extract(fs, dlg, maxProgress);
					}
					catch (Exception ex)
					{
						Tools.Log.WriteInFile("SECompressedFile.Load | damaged archive: " + ex.Message);
						return 2;
					}
				}
			}
			catch (Exception ex)
			{
				Tools.Log.WriteInFile("SECompressedFile.Load | cannot read " + _archivePath + ": " + ex.Message);
				return 0;
			}
		}

		private int Extract(FileStream fs, SEWaitDialog dlg, int maxProgress)
		{
			Directory.CreateDirectory(_extractDir);
			bool hasDocument = false;
			using (ZipFile zip = new ZipFile(fs))
			{
				zip.IsStreamOwner = false;
				int n = 0;
				foreach (ZipEntry entry in zip)
				{
					n++;
					if (!entry.IsFile)
					{
						continue;
					}
					string name = GetName(entry.Name);
					if (name == "tmp_archive.bef")
					{
						hasDocument = true;
					}
					// Reading to the end checks the entry's CRC; a mismatch throws.
					using (Stream s = zip.GetInputStream(entry))
					using (FileStream output = File.Create(Path.Combine(_extractDir, name)))
					{
						s.CopyTo(output);
					}
					if (dlg != null)
					{
						dlg.UpdateDisplay(n * maxProgress / (int)zip.Count);
					}
				}
			}
			return hasDocument ? 1 : 2;
		}

		/// <summary>
		/// The part after the last '/' or '\'.
		/// </summary>
		private static string GetName(string path)
		{
			return path.Substring(Math.Max(path.LastIndexOf('/'), path.LastIndexOf('\\')) + 1);
		}

		public void InitForSave()
		{
			_files.Clear();
		}

		/// <summary>
		/// Files are stored by name, so a second file with a name already added is left out.
		/// </summary>
		public void Add(string file)
		{
			foreach (string f in _files)
			{
				if (GetName(f) == GetName(file))
				{
					return;
				}
			}
			_files.Add(file);
		}

		/// <summary>
		/// Writes the archive, replacing any file at its path. Added paths that are not an
		/// existing file (a media name left empty, for instance) are skipped.
		/// </summary>
		public void Save()
		{
			using (ZipOutputStream zs = new ZipOutputStream(File.Create(_archivePath)))
			{
				foreach (string file in _files)
				{
					if (!File.Exists(file))
					{
						continue;
					}
					ZipEntry entry = new ZipEntry(GetName(file));
					entry.DateTime = File.GetLastWriteTime(file);
					zs.PutNextEntry(entry);
					using (FileStream fs = File.OpenRead(file))
					{
						fs.CopyTo(zs);
					}
					zs.CloseEntry();
				}
			}
		}
	}
}
