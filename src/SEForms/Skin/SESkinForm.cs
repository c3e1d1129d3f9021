using System.Windows.Forms;

namespace SEForms.Skin
{
    /// <summary>
    /// A plain Windows Forms window, for dialogs laid out with the Windows Forms designer API
    /// rather than with the toolkit (the print dialog).
    /// </summary>
    public class SESkinForm : Form
    {
    }
}
