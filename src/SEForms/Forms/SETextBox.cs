/*
 * Wraps a native AppKit text field as an SEControl. It uses a secure field for passwords and the
 * nested SETextField subclass otherwise. Native edits and the custom cut, copy and paste shortcuts
 * both end in the public Changed handler, so callers get one notification path. SETextField keeps
 * a back-reference to its owning box, which lets a subclass take over drawing through the box's
 * virtual DrawRect and lets a paste raise Changed. Text and ReadOnly act directly on the inner
 * field, treated as an NSTextField.
 */
using System;
using MonoMac.AppKit;
using MonoMac.Foundation;
using System.Drawing;
using Image = System.Drawing.Image;

namespace SEForms.Forms
{
    public class SETextBox : SEControl
    {
        public SETextBox() : this(false) { }

        public SETextBox(bool isPassword)
        {
            // Only the non-password path gets SETextField, so the drawing hook and the shortcut
            // handling below apply to plain text boxes only; a password box uses the stock secure
            // field.
            if (isPassword)
                _innerControl = new NSSecureTextField();
            else
                _innerControl = new SETextField(this);

            ( _innerControl as NSTextField ).Selectable = true;
            ( _innerControl as NSTextField ).Editable = true;
            ( _innerControl as NSTextField ).Changed += OnValueChange;
			// Keeps the face the field starts with but resets its size to 11 points; when the
			// field reports no font, its default is left alone.
			if( ( _innerControl as NSTextField ).Font != null )
				( _innerControl as NSTextField ).Font = NSFont.FromFontName( ( _innerControl as NSTextField ).Font.FontName, 11f );
        }

        /// <summary>
        /// Hook for subclasses: returning true means the subclass drew the area itself and native
        /// drawing is skipped, while the default false keeps standard field drawing.
        /// </summary>
        public virtual bool DrawRect( RectangleF dirtyRect ) { return false; }

        public class SETextField : NSTextField
        {
            private SETextBox _parent;
            
            public SETextField( SETextBox parent )
            {
                _parent = parent;
            }

            public override void DrawRect( RectangleF dirtyRect )
            {
                if( !_parent.DrawRect( dirtyRect ) )
                {
                    base.DrawRect( dirtyRect );
                }
            }

            /// <summary>
            /// Returning false keeps AppKit's default coordinate system, with the origin at the
            /// bottom-left.
            /// </summary>
            public override bool IsFlipped
            {
                get
                {
                    return false;
                }
            }

            public override bool PerformKeyEquivalent( NSEvent theEvent )
            {
                // For an SELabel owner the shortcut handling below is skipped and AppKit processes
                // the key equivalent as usual.
                if( _parent is SELabel )
                {
                    return base.PerformKeyEquivalent( theEvent );
                }
                else
                {
                const int KEY_FLAG = 0x100000 + 0x000100 + 0x000008;
                // Every bit of KEY_FLAG must be set in the event's modifier flags; extra modifiers
                // do not prevent a match.
                if( ( (int)theEvent.ModifierFlags & KEY_FLAG ) == KEY_FLAG )
                {
                    if( theEvent.CharactersIgnoringModifiers == "x" )
                    {
                        NSPasteboard.GeneralPasteboard.DeclareTypes( new string[] { "NSStringPboardType" }, null );
                        // Cut clears the field only after the pasteboard accepts the string, so a
                        // failed write leaves the text intact; the key counts as handled either
                        // way.
                        if( NSPasteboard.GeneralPasteboard.SetStringForType( StringValue, "NSStringPboardType" ) )
                            StringValue = string.Empty;
                        return true;
                    }
                    else if( theEvent.CharactersIgnoringModifiers == "c" )
                    {
                        NSPasteboard.GeneralPasteboard.DeclareTypes( new string[] { "NSStringPboardType" }, null );
                        NSPasteboard.GeneralPasteboard.SetStringForType( StringValue, "NSStringPboardType" );
                        return true;
                    }
                    else if( theEvent.CharactersIgnoringModifiers == "v" )
                    {
                        // Paste replaces the whole field content rather than inserting at the
                        // caret; when the pasteboard holds no string the key is swallowed with no
                        // change.
                        string pasted = NSPasteboard.GeneralPasteboard.GetStringForType( "NSStringPboardType" );
                        if( pasted == null )
                            return true;
                        StringValue = pasted;
                        // Changed is raised explicitly here, with the box itself as sender and
                        // null arguments.
                        _parent.InternalValueChange();
                        return true;
                    }
                }
                }
                return base.PerformKeyEquivalent( theEvent );
            }
        }

        public virtual string Text 
        { 
            get 
            { 
                return (_innerControl as NSTextField).StringValue; 
            } 
            set 
            { 
                (_innerControl as NSTextField).StringValue = value; 
            } 
        }

        /// <summary>
        /// A plain settable delegate property rather than an event, so assigning replaces any
        /// previous handler; null means no notification is sent.
        /// </summary>
        public EventHandler Changed { get; set; }

        public bool ReadOnly
        {
            set
            {
                // True leaves the field selectable but not editable, with no background and a
                // plain border instead of the bezel; false restores an editable, bezeled field
                // with a background.
                if ( value)
                {
                    ( _innerControl as NSTextField ).Selectable = true;
                    ( _innerControl as NSTextField ).Editable = false;
                    ( _innerControl as NSTextField ).DrawsBackground = false;
                    ( _innerControl as NSTextField ).Bezeled = false;
                    ( _innerControl as NSTextField ).Bordered = true;
                }
                else
                {
                    ( _innerControl as NSTextField ).Selectable = true;
                    ( _innerControl as NSTextField ).Editable = true;
                    ( _innerControl as NSTextField ).DrawsBackground = true;
                    ( _innerControl as NSTextField ).Bordered = false;
                    ( _innerControl as NSTextField ).Bezeled = true;
                }
            }
        }

        public void InternalValueChange()
        {
            if( Changed != null )
                Changed( this, null );
        }

        /// <summary>
        /// Forwards the native field's sender and arguments unchanged, unlike InternalValueChange,
        /// which substitutes the box and null.
        /// </summary>
        private void OnValueChange( object sender, EventArgs e )
        {
            if( Changed != null )
                Changed( sender, e );
        }

    }
}
