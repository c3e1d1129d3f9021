using System.Windows.Forms;
using System.Web.UI;
using MonoMac.AppKit;
using NSButton = MonoMac.AppKit.NSButton;
using System.Drawing.Imaging;
using SEForms.Forms;


namespace SEForms
{
	/// <summary>
	/// Same names and numbers as System.Windows.Forms.DialogResult, so the integer values convert
	/// between them by casting.
	/// </summary>
	public enum DialogResult
	{
		//
		// Summary:
		//     Nothing is returned from the dialog box. This means that the modal dialog
		//     continues running.
		None = 0,
		//
		// Summary:
		//     The dialog box return value is OK (usually sent from a button labeled OK).
		OK = 1,
		//
		// Summary:
		//     The dialog box return value is Cancel (usually sent from a button labeled Cancel).
		Cancel = 2,
		//
		// Summary:
		//     The dialog box return value is Abort (usually sent from a button labeled Abort).
		Abort = 3,
		//
		// Summary:
		//     The dialog box return value is Retry (usually sent from a button labeled Retry).
		Retry = 4,
		//
		// Summary:
		//     The dialog box return value is Ignore (usually sent from a button labeled Ignore).
		Ignore = 5,
		//
		// Summary:
		//     The dialog box return value is Yes (usually sent from a button labeled Yes).
		Yes = 6,
		//
		// Summary:
		//     The dialog box return value is No (usually sent from a button labeled No).
		No = 7,

	}
}

namespace SEForms.Forms
{
	/// <summary>
	/// Each edge is a separate bit, so edges combine with bitwise OR, e.g. Top | Left = 5. Without
	/// [Flags], ToString on a combination gives the number, e.g. "5".
	/// </summary>
	public enum SEAnchorStyles
	{
		//
		// Summary:
		//     The control is not anchored to any edges of its container.
		None = 0,
		//
		// Summary:
		//     The control is anchored to the top edge of its container.
		Top = 1,
		//
		// Summary:
		//     The control is anchored to the bottom edge of its container.
		Bottom = 2,
		//
		// Summary:
		//     The control is anchored to the left edge of its container.
		Left = 4,
		//
		// Summary:
		//     The control is anchored to the right edge of its container.
		Right = 8,
	}
}
