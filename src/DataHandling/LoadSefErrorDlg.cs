using System;
using SEForms.Forms;

namespace GalleNia.DataHandling
{
	/// <summary>
	/// Shown when a project file cannot be unpacked: it offers to pick another copy of the project
	/// (a backup, for instance) to put in its place.
	/// </summary>
	public static class LoadSefErrorDlg
	{
		/// <summary>
		/// Returns the file chosen to replace archivePath, or an empty string when the user
		/// declines or cancels the file choice.
		/// </summary>
		public static string Display(string archivePath)
		{
			string text = "The project file is damaged and cannot be opened:" + Environment.NewLine + archivePath
				+ Environment.NewLine + Environment.NewLine
				+ "Do you want to choose another copy of this project (a backup, for instance) to replace it?";
			if (SEMessageBox.ShowQuestionYesNo(Properties.Resources.ErrorTitle_Banner, text, MainForm.Instance()) != MessageBoxResults.Yes)
			{
				return string.Empty;
			}

			SEOpenDialog dlg = new SEOpenDialog();
			dlg.SetFilter(Properties.Resources.FilterBefDocuments);
			if (dlg.Show())
			{
				return dlg.Filename;
			}
			return string.Empty;
		}
	}
}
