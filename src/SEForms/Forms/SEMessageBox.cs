/*
 * Shows modal message boxes over an SEForm through MessageBox.Show, which returns only once the
 * box is closed, and turns the chosen button into the library's own result types. Owner converts
 * the wrapper form into the native window that owns the box.
 */
using System;
using System.Windows.Forms;

namespace SEForms.Forms
{
    /// <summary>
    /// Answer of SEMessageBox.ShowQuestionYesNo.
    /// </summary>
    public enum MessageBoxResults
    {
        Yes,
        No
    }

    /// <summary>
    /// Message boxes over a window (owner may be null).
    /// </summary>
    public static class SEMessageBox
    {
        /// <summary>
        /// The three answers of ShowQuestion.
        /// </summary>
        public enum TDialogResult
        {
            YES,
            NO,
            CANCEL
        }

        /// <summary>
        /// Yes, No and Cancel buttons.
        /// </summary>
        public static TDialogResult ShowQuestion(string title, string text, SEForm owner)
        {
            System.Windows.Forms.DialogResult r = MessageBox.Show(Owner(owner), text, title, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (r == System.Windows.Forms.DialogResult.Yes)
                return TDialogResult.YES;
            if (r == System.Windows.Forms.DialogResult.No)
                return TDialogResult.NO;
            // Any other result, such as closing the box without choosing a button, counts as
            // CANCEL.
            return TDialogResult.CANCEL;
        }

        public static MessageBoxResults ShowQuestionYesNo(string title, string text, SEForm owner)
        {
            System.Windows.Forms.DialogResult r = MessageBox.Show(Owner(owner), text, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            // Any answer other than Yes is reported as No.
            return r == System.Windows.Forms.DialogResult.Yes ? MessageBoxResults.Yes : MessageBoxResults.No;
        }

        public static void ShowError(string title, string text, SEForm owner)
        {
            MessageBox.Show(Owner(owner), text, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowMessage(string title, string text, SEForm owner)
        {
            MessageBox.Show(Owner(owner), text, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private static IWin32Window Owner(SEForm owner)
        {
            // A null owner stays null, so the box is shown with no owner window.
            return owner == null ? null : owner.InnerControl;
        }
    }
}
