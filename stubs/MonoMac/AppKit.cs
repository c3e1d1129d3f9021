// Stands in for Cocoa's AppKit as MonoMac binds it (MonoMac.AppKit), which cannot run here: only
// the members that the toolkit files call, with Windows Forms controls as the views (a tool strip
// for the toolbar, text boxes for the text fields, a toggle button for the button).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using MonoMac.Foundation;
using MonoMac.ObjCRuntime;

namespace MonoMac.AppKit
{
    /// <summary>
    /// An image; here it holds the bitmap it draws.
    /// </summary>
    public class NSImage : NSObject
    {
        public NSImage(Image image)
        {
            Image = image;
        }

        public Image Image { get; private set; }
    }

    /// <summary>
    /// A font by family name and size. A Cocoa point is one screen pixel, so the size is applied
    /// in pixels.
    /// </summary>
    public class NSFont : NSObject
    {
        private NSFont(string name, float size)
        {
            FontName = name;
            PointSize = size;
        }

        public string FontName { get; private set; }

        public float PointSize { get; private set; }

        /// <summary>
        /// Null when no installed family has that name (the font system would substitute another).
        /// </summary>
        public static NSFont FromFontName(string fontName, float fontSize)
        {
            using (FontFamily family = new FontFamily(fontName))
            {
                if (!string.Equals(family.Name, fontName, StringComparison.OrdinalIgnoreCase))
                    return null;
            }
            return new NSFont(fontName, fontSize);
        }

        internal static NSFont FromFont(Font font)
        {
            return new NSFont(font.Name, font.Size);
        }

        internal Font ToFont()
        {
            return new Font(FontName, PointSize, GraphicsUnit.Pixel);
        }
    }

    public enum NSEventModifierMask : uint
    {
        CommandKeyMask = 0x100000
    }

    /// <summary>
    /// A key press, as handed to PerformKeyEquivalent.
    /// </summary>
    public class NSEvent : NSObject
    {
        internal NSEvent(NSEventModifierMask modifierFlags, string characters)
        {
            ModifierFlags = modifierFlags;
            CharactersIgnoringModifiers = characters;
        }

        public NSEventModifierMask ModifierFlags { get; private set; }

        public string CharactersIgnoringModifiers { get; private set; }
    }

    /// <summary>
    /// The general pasteboard is the system clipboard; only text is handled.
    /// </summary>
    public class NSPasteboard : NSObject
    {
        private static NSPasteboard _general = new NSPasteboard();

        public static NSPasteboard GeneralPasteboard
        {
            get { return _general; }
        }

        /// <summary>
        /// Empties the clipboard for new contents of the given types.
        /// </summary>
        public void DeclareTypes(string[] newTypes, NSObject newOwner)
        {
            Clipboard.Clear();
        }

        public bool SetStringForType(string str, string type)
        {
            // The clipboard takes no empty text, so an empty string leaves it empty.
            if (string.IsNullOrEmpty(str))
                Clipboard.Clear();
            else
                Clipboard.SetText(str);
            return true;
        }

        /// <summary>
        /// Null when the clipboard holds no text.
        /// </summary>
        public string GetStringForType(string type)
        {
            return Clipboard.ContainsText() ? Clipboard.GetText() : null;
        }
    }

    /// <summary>
    /// A one-line text field. Changed is raised for edits typed by the user, not for a value set
    /// in code. Ctrl with a letter is offered to PerformKeyEquivalent first, as Command with a
    /// letter is on the Mac.
    /// </summary>
    public class NSTextField : TextBox
    {
        private bool _settingValue;
        private bool _bezeled = true;
        private bool _bordered;

        public NSTextField()
        {
        }

        public event EventHandler Changed;

        /// <summary>
        /// The text of a text box can always be selected.
        /// </summary>
        public bool Selectable { get; set; }

        public bool Editable
        {
            get { return !ReadOnly; }
            set { ReadOnly = !value; }
        }

        public bool DrawsBackground
        {
            set { BackColor = value ? SystemColors.Window : SystemColors.Control; }
        }

        public bool Bezeled
        {
            set
            {
                _bezeled = value;
                UpdateBorder();
            }
        }

        public bool Bordered
        {
            set
            {
                _bordered = value;
                UpdateBorder();
            }
        }

        private void UpdateBorder()
        {
            BorderStyle = _bezeled ? BorderStyle.Fixed3D : (_bordered ? BorderStyle.FixedSingle : BorderStyle.None);
        }

        public string StringValue
        {
            get { return Text; }
            set
            {
                _settingValue = true;
                Text = value;
                _settingValue = false;
            }
        }

        /// <summary>
        /// Setting null keeps the current font.
        /// </summary>
        public new NSFont Font
        {
            get { return NSFont.FromFont(base.Font); }
            set
            {
                if (value != null)
                    base.Font = value.ToFont();
            }
        }

        /// <summary>
        /// Cocoa's drawing hook. The text box draws itself, so nothing calls it here.
        /// </summary>
        public virtual void DrawRect(RectangleF dirtyRect)
        {
        }

        public virtual bool IsFlipped
        {
            get { return false; }
        }

        /// <summary>
        /// Return true when the key was handled; false lets the text box handle it.
        /// </summary>
        public virtual bool PerformKeyEquivalent(NSEvent theEvent)
        {
            return false;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            Keys key = keyData & Keys.KeyCode;
            if ((keyData & Keys.Modifiers) == Keys.Control && key >= Keys.A && key <= Keys.Z)
            {
                // Reported as Cocoa reports the left Command key: the Command bit and the device
                // bits 0x100 and 0x8.
                NSEvent e = new NSEvent(NSEventModifierMask.CommandKeyMask | (NSEventModifierMask)0x108, key.ToString().ToLowerInvariant());
                if (PerformKeyEquivalent(e))
                    return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (!_settingValue && Changed != null)
                Changed(this, e);
        }
    }

    public class NSSecureTextField : NSTextField
    {
        public NSSecureTextField()
        {
            PasswordChar = '*';
        }
    }

    public enum NSButtonType
    {
        PushOnPushOff = 1
    }

    public enum NSCellStateValue
    {
        Off = 0,
        On = 1
    }

    /// <summary>
    /// A push button; after SetButtonType(PushOnPushOff) each click toggles it between on (shown
    /// pressed) and off.
    /// </summary>
    public class NSButton : CheckBox
    {
        public NSButton()
        {
            Appearance = Appearance.Button;
            AutoCheck = false;
            TextAlign = ContentAlignment.MiddleCenter;
        }

        public void SetButtonType(NSButtonType type)
        {
            AutoCheck = type == NSButtonType.PushOnPushOff;
        }

        public NSCellStateValue State
        {
            get { return Checked ? NSCellStateValue.On : NSCellStateValue.Off; }
            set { Checked = value == NSCellStateValue.On; }
        }

        /// <summary>
        /// Mono draws a flat button the same on and off, so an on button is shown darker.
        /// </summary>
        protected override void OnCheckedChanged(EventArgs e)
        {
            BackColor = Checked ? SystemColors.ControlDark : Color.Empty;
            base.OnCheckedChanged(e);
        }
    }

    public enum NSToolbarDisplayMode
    {
        IconAndLabel = 1
    }

    /// <summary>
    /// A toolbar button. A click calls the target's method exported under the action's selector.
    /// </summary>
    public class NSToolbarItem : NSObject
    {
        internal ToolStripItem _view;
        private NSImage _image;

        public NSToolbarItem(string itemIdentifier)
        {
            Identifier = itemIdentifier;
            _view = new ToolStripButton();
            _view.Click += new EventHandler(View_Click);
        }

        internal NSToolbarItem(string itemIdentifier, ToolStripItem view)
        {
            Identifier = itemIdentifier;
            _view = view;
        }

        public string Identifier { get; private set; }

        public string Label
        {
            get { return _view.Text; }
            set { _view.Text = value; }
        }

        /// <summary>
        /// The name in the customization palette, which is never opened here.
        /// </summary>
        public string PaletteLabel { get; set; }

        public string ToolTip
        {
            get { return _view.ToolTipText; }
            set { _view.ToolTipText = value; }
        }

        public NSImage Image
        {
            get { return _image; }
            set
            {
                _image = value;
                _view.Image = value == null ? null : value.Image;
            }
        }

        public NSObject Target { get; set; }

        public Selector Action { get; set; }

        public bool Enabled
        {
            get { return _view.Enabled; }
            set { _view.Enabled = value; }
        }

        /// <summary>
        /// Nothing validates the items here, so Enabled alone decides.
        /// </summary>
        public bool Autovalidates { get; set; }

        private void View_Click(object sender, EventArgs e)
        {
            if (Target == null || Action == null)
                return;
            foreach (MethodInfo m in Target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                ExportAttribute export = (ExportAttribute)Attribute.GetCustomAttribute(m, typeof(ExportAttribute));
                if (export != null && export.Selector == Action.Name)
                {
                    m.Invoke(Target, m.GetParameters().Length == 0 ? null : new object[] { this });
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Gives the toolbar its items; the toolbar asks it while InsertItem runs.
    /// </summary>
    public class NSToolbarDelegate : NSObject
    {
        public NSToolbarDelegate()
        {
        }

        public virtual NSToolbarItem WillInsertItem(NSToolbar toolbar, string itemIdentifier, bool willBeInserted)
        {
            return null;
        }

        public virtual string[] DefaultItemIdentifiers(NSToolbar toolbar)
        {
            return new string[0];
        }

        public virtual string[] AllowedItemIdentifiers(NSToolbar toolbar)
        {
            return new string[0];
        }

        public virtual string[] SelectableItemIdentifiers(NSToolbar toolbar)
        {
            return new string[0];
        }

        public virtual void WillAddItem(NSNotification notification)
        {
        }

        public virtual void DidRemoveItem(NSNotification notification)
        {
        }
    }

    /// <summary>
    /// A toolbar of 32-pixel icons with their labels under them. InsertItem asks the delegate for
    /// the item of an identifier; the separator identifier gives a separator without asking.
    /// </summary>
    public class NSToolbar : ToolStrip
    {
        private List<NSToolbarItem> _items = new List<NSToolbarItem>();
        private NSToolbarDisplayMode _displayMode;

        public NSToolbar(string identifier)
        {
            Identifier = identifier;
            GripStyle = ToolStripGripStyle.Hidden;
            ImageScalingSize = new Size(32, 32);
            // Mono's tool strip does not grow to its items, so it is given room for an icon and
            // a line of label.
            AutoSize = false;
            Height = ImageScalingSize.Height + Font.Height + 10;
        }

        public static string NSToolbarSeparatorItemIdentifier
        {
            get { return "NSToolbarSeparatorItem"; }
        }

        public string Identifier { get; private set; }

        public NSToolbarDelegate Delegate { get; set; }

        /// <summary>
        /// With IconAndLabel the label is shown under the icon.
        /// </summary>
        public NSToolbarDisplayMode DisplayMode
        {
            get { return _displayMode; }
            set { _displayMode = value; }
        }

        /// <summary>
        /// Users cannot rearrange this toolbar; the flag is kept only.
        /// </summary>
        public bool AllowsUserCustomization { get; set; }

        /// <summary>
        /// Nothing is saved; the flag is kept only.
        /// </summary>
        public bool AutosavesConfiguration { get; set; }

        public new NSToolbarItem[] Items
        {
            get { return _items.ToArray(); }
        }

        public void InsertItem(string itemIdentifier, int index)
        {
            NSToolbarItem item;
            if (itemIdentifier == NSToolbarSeparatorItemIdentifier)
            {
                item = new NSToolbarItem(itemIdentifier, new ToolStripSeparator());
            }
            else
            {
                item = Delegate == null ? null : Delegate.WillInsertItem(this, itemIdentifier, true);
                if (item == null)
                    return;
                if (_displayMode == NSToolbarDisplayMode.IconAndLabel)
                {
                    item._view.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                    item._view.TextImageRelation = TextImageRelation.ImageAboveText;
                }
            }
            _items.Insert(index, item);
            base.Items.Insert(index, item._view);
        }
    }
}
