namespace SEForms
{
    /// <summary>
    /// Root of the toolkit: every wrapper holds the native object it stands for. In this edition
    /// the native object is a Windows Forms control (or a stand-in of a Cocoa class that is one).
    /// </summary>
    public class SEBase
    {
        protected internal object _innerControl;
    }
}
