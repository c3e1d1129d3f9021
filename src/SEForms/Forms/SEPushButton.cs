/*
 * Push button that toggles between pressed and released on each click, wrapping the underlying
 * NSButton.
 */
using System.Drawing.Design;
using System.ComponentModel.Design;
using MonoMac.AppKit;
using GuiControlLibrary.Properties;

namespace SEForms.Forms
{
	internal class SEPushButton : SEButton
	{
		public SEPushButton()
		{
			(_innerControl as NSButton).SetButtonType (NSButtonType.PushOnPushOff);
		}

		/// <summary>
		/// Reads and sets the pressed state through the button's On/Off cell state.
		/// </summary>
		public bool Pushed
		{
			get { return (_innerControl as NSButton).State==NSCellStateValue.On; }
			set { 
				if (value)
					(_innerControl as NSButton).State=NSCellStateValue.On;	
				else
					(_innerControl as NSButton).State=NSCellStateValue.Off;
			}
		}
	}
}
