/*
 * Builds a fixed AppKit toolbar from buttons and separators added in code and routes clicks to
 * registered listeners. Each Add call first records an SEToolbarItem in _items, then asks the
 * NSToolbar to insert that identifier at the end. The toolbar calls back into SEToolbarDelegate,
 * which finds the record by identifier and creates the native item on first request. A click sends
 * the "action" selector to the record, which passes its id to OnClick and on to every listener.
 * The delegate also builds the default and allowed identifier lists from _items.
 */
using System;
using System.Collections.Generic;
using MonoMac.AppKit;
using MonoMac.Foundation;
using System.Drawing;

namespace SEForms.Forms
{
    /// <summary>
    /// This class defines a toolbar
    /// </summary>
    public class SEToolbar : SEBase
    {
        /// <summary>
        /// Held in a field so the managed delegate object stays referenced for as long as this
        /// toolbar.
        /// </summary>
        SEToolbarDelegate _delegate;

        /// <summary>
        /// Derives from NSObject so it can act as the Objective-C target of a native toolbar item;
        /// it holds one entry's data plus its lazily created native item.
        /// </summary>
        class SEToolbarItem : NSObject
        {
            public string _id;
            public string _title;
            public string _tooltip;
            public Image _icon;
            /// <summary>
            /// Null until the delegate first builds the native item; EnableButton has no effect
            /// while it is null.
            /// </summary>
            public NSToolbarItem _instance;
            public SEToolbar _parent;

            public SEToolbarItem() { }

            /// <summary>
            /// Exported under the selector name that WillInsertItem assigns as the item's Action,
            /// which is how a native click reaches managed code.
            /// </summary>
            [Export ("action")]
            public bool action()
            {
                _parent.OnClick(_id);
                return true;
            }
        }

        List<SEToolbarItem> _items = new List<SEToolbarItem>();
        List<SEToolbarListener> _listeners = new List<SEToolbarListener>();

        /// <summary>
        /// Create a toolbar
        /// </summary>
        public SEToolbar()
        {
            NSToolbar toolbar = new NSToolbar("SEToolbar");
            _innerControl = toolbar;

            _delegate = new SEToolbarDelegate(this);
            toolbar.Delegate = _delegate;
            toolbar.DisplayMode = NSToolbarDisplayMode.IconAndLabel;
            toolbar.Visible = true;
            // With customization and autosave off, the layout comes only from the Add calls made
            // in code, not from user changes or saved configuration.
            toolbar.AllowsUserCustomization = false;
            toolbar.AutosavesConfiguration = false;
        }

        /// <summary>
        /// Add a large button
        /// </summary>
        /// <param name="id">Id of the button</param>
        /// <param name="title">Title, label under the image</param>
        /// <param name="tooltip">Tooltip</param>
        /// <param name="img">Image</param>
        public void AddLargeButton(string id, string title, string tooltip, Image img)
        {
            // Same as AddButton; no larger size is applied.
            AddButton(id, title, tooltip, img);
        }

        /// <summary>
        /// Add a regular button
        /// </summary>
        /// <param name="id">Id of the button</param>
        /// <param name="title">Title, label under the image</param>
        /// <param name="tooltip">Tooltip</param>
        /// <param name="img">Image</param>
        public void AddButton(string id, string title, string tooltip, Image img)
        {
            SEToolbarItem item = new SEToolbarItem();
            item._id = id;
            item._title = title;
            item._tooltip = tooltip;
            item._icon = img;
            item._instance = null;
            item._parent = this;
            // The record must be in _items before InsertItem, because inserting makes the toolbar
            // ask the delegate for the item, and WillInsertItem looks it up there by id.
            _items.Add(item);

            // Using the current item count as the index appends after all existing items; for
            // example, with three items present the new one goes in at index 3.
            int i = (_innerControl as NSToolbar).Items.Length;
            (_innerControl as NSToolbar).InsertItem(id, i);
        }

        /// <summary>
        /// Add a space
        /// </summary>
        public void AddSeparator()
        {
            SEToolbarItem item = new SEToolbarItem();
            // Uses AppKit's standard separator identifier, so every separator shares one id in
            // _items.
            item._id = NSToolbar.NSToolbarSeparatorItemIdentifier;
            item._title = string.Empty;
            item._tooltip = string.Empty;
            item._icon = null;
            item._instance = null;
            item._parent = this;
            _items.Add(item);

            int i = (_innerControl as NSToolbar).Items.Length;
            (_innerControl as NSToolbar).InsertItem(item._id, i);
        }

        /// <summary>
        /// Enable or no the button
        /// </summary>
        /// <param name="id">Id of the button</param>
        /// <param name="enable">Enable if true else disable</param>
        public void EnableButton(string id, bool enable)
        {
            foreach (SEToolbarItem p in _items)
            {
                // Only the first record with a matching id is touched; with duplicate ids, later
                // buttons are unaffected.
                if (id == p._id)
                {
                    if (p._instance != null)
                        p._instance.Enabled = enable;
                    break;
                }
            }
        }

        /// <summary>
        /// Add a listener
        /// </summary>
        /// <param name="l">The listener to add</param>
        public void AddListener(SEToolbarListener l)
        {
            _listeners.Add(l);
        }

        private void OnClick(string id)
        {
            // Listeners are called in the order they were added, each receiving the id that was
            // given to AddButton.
            foreach (SEToolbarListener l in _listeners)
            {
                l.OnToolbarClick(id);
            }
        }

        /// <summary>
        /// Location of the toolbar, do nothing here, always topleft corner
        /// </summary>
        public Point Location
        {
            get
            {
                return new Point(0, 0);
            }
            set
            {
            }
        }

        /// <summary>
        /// Do nothing here
        /// </summary>
        public Size Size
        {
            get
            {
                return new Size(0, 0);
            }
        }

        /// <summary>
        /// Delegate for the toolbar
        /// </summary>
        private class SEToolbarDelegate : NSToolbarDelegate
        {
            private SEToolbar _parent;

            public SEToolbarDelegate(SEToolbar parent)
            {
                _parent = parent;
            }

            /// <summary>
            /// Returns the cached native item if there is one, otherwise builds it from the record
            /// and stores it in _instance; an identifier with no record yields null.
            /// </summary>
            public override NSToolbarItem WillInsertItem(NSToolbar toolbar, string itemIdentifier, bool willBeInserted)
            {
                foreach (SEToolbarItem p in _parent._items)
                {
                    if (p._id == itemIdentifier)
                    {
                        if (p._instance == null)
                        {
                            NSToolbarItem r = new NSToolbarItem(p._id);
                            r.ToolTip = p._tooltip;
                            r.Label = p._title;
                            r.PaletteLabel = p._title;
                            r.Image = MacTools.ConvertToNSImage(p._icon);
                            // The record itself is the target, so the click reaches its exported
                            // action method and carries that record's id.
                            r.Target = p;
                            r.Enabled = true;
                            r.Action = new MonoMac.ObjCRuntime.Selector("action");
                            // With autovalidation off, the enabled state stays as set here and by
                            // EnableButton.
                            r.Autovalidates = false;

                            p._instance = r;
                        }

                        return p._instance;
                    }
                }

                return null;
            }

            /// <summary>
            /// Lists every recorded id in insertion order, separators and duplicates included.
            /// </summary>
            public override string[] DefaultItemIdentifiers(NSToolbar toolbar)
            {
                string[] all = new string[_parent._items.Count];
                int i = 0;
                foreach (SEToolbarItem p in _parent._items)
                {
                    all[i] = p._id;
                    i++;
                }
                return all;
            }

            public override string[] AllowedItemIdentifiers(NSToolbar toolbar)
            {
                // One extra slot holds the separator identifier at index 0, ahead of the recorded
                // ids; for example, two buttons give an array of three.
                string[] all = new string[_parent._items.Count + 1];
                all[0] = NSToolbar.NSToolbarSeparatorItemIdentifier;
                int i = 1;
                foreach (SEToolbarItem p in _parent._items)
                {
                    all[i] = p._id;
                    i++;
                }
                return all;
            }

            /// <summary>
            /// An empty list means no item is shown in a selected state.
            /// </summary>
            public override string[] SelectableItemIdentifiers(NSToolbar toolbar)
            {
                string[] all = new string[0];
                return all;
            }

            public override void WillAddItem(NSNotification notification)
            {
            }

            public override void DidRemoveItem(NSNotification notification)
            {
            }
        }

    }
}
