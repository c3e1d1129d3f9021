using System;
using System.Drawing;
using System.Windows.Forms;

namespace GalleNia.tabs.common
{
	/// <summary>
	/// One background category: its display name (the key of the category's backgrounds) and its
	/// icon.
	/// </summary>
	public class BGItem
	{
		public string name;
		public Image icon;

		public BGItem()
		{
		}

		public override string ToString()
		{
			return name;
		}
	}

	/// <summary>
	/// List of background categories: each row shows the category's icon followed by its name.
	/// </summary>
	public class BGListBox : ListBox
	{
		private const int ICON_SIZE = 32;

		public BGListBox()
		{
			DrawMode = DrawMode.OwnerDrawFixed;
			ItemHeight = ICON_SIZE + 4;
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			if (e.Index >= 0 && e.Index < Items.Count)
			{
				BGItem item = Items[e.Index] as BGItem;
				if (item != null)
				{
					if (item.icon != null)
						e.Graphics.DrawImage(item.icon, e.Bounds.X + 2, e.Bounds.Y + 2, ICON_SIZE, ICON_SIZE);
					TextRenderer.DrawText(e.Graphics, item.name, e.Font,
						new Rectangle(e.Bounds.X + ICON_SIZE + 6, e.Bounds.Y, e.Bounds.Width - ICON_SIZE - 6, e.Bounds.Height),
						e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
				}
			}
			e.DrawFocusRectangle();
		}
	}
}
