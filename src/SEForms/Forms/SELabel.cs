/*
 * Wraps a Label and sets its alignment, text colour, image and font; the public constructors use
 * LabelControl, while subclasses may pass any Label of their own. LabelControl paints the typed
 * labels itself: a gradient background for every type but ANTIALIAS, then antialiased text,
 * rotated for VERTICAL. Alignment writes TextAlign, which OnPaint reads to place the text. The
 * font fields are combined again by UpdateFont whenever one changes, so Big, Bold, BigItalic and
 * SetFont add up instead of replacing each other.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace SEForms.Forms
{
    /// <summary>
    /// A text label. The label types draw a title bar (GRADIENT, GRADIENT2, with bigger bold text),
    /// smooth text (ANTIALIAS) or a side title written upwards under its image (VERTICAL).
    /// </summary>
    public class SELabel : SEControl
    {
        public enum LabelType
        {
            GRADIENT,
            GRADIENT2,
            ANTIALIAS,
            VERTICAL
        }

        public enum Align
        {
            LEFT,
            RIGHT,
            CENTER
        }

        private bool _big;
        private bool _bold;
        private bool _italic;
        private string _fontFamily;
        private float _fontSize;

        /// <summary>
        /// Paints the label types; a plain label paints as a Label does.
        /// </summary>
        private class LabelControl : Label
        {
            /// <summary>
            /// Null for a label built without a type; the typed constructor sets it once.
            /// </summary>
            internal LabelType? _type;

            protected override void OnPaint(PaintEventArgs e)
            {
                // Without a type, Label's own painting applies, including its handling of
                // TextAlign and Image.
                if (_type == null)
                {
                    base.OnPaint(e);
                    return;
                }
                Graphics g = e.Graphics;
                g.TextRenderingHint = TextRenderingHint.AntiAlias;
                Rectangle r = ClientRectangle;
                // The size check is there because LinearGradientBrush throws on an empty
                // rectangle, which a label that has not yet been sized would have.
                if (_type != LabelType.ANTIALIAS && r.Width > 0 && r.Height > 0)
                {
                    Color top = _type == LabelType.GRADIENT2 ? Color.FromArgb(238, 238, 238) : Color.FromArgb(250, 250, 250);
                    Color bottom = _type == LabelType.GRADIENT2 ? Color.FromArgb(214, 214, 214) : Color.FromArgb(196, 196, 196);
                    // VERTICAL shades from left to right, along the direction of its rotated text.
                    LinearGradientMode mode = _type == LabelType.VERTICAL ? LinearGradientMode.Horizontal : LinearGradientMode.Vertical;
                    using (LinearGradientBrush b = new LinearGradientBrush(r, top, bottom, mode))
                        g.FillRectangle(b, r);
                }
                // Disabled labels draw their text in the system's grey text colour.
                using (SolidBrush brush = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
                using (StringFormat f = new StringFormat())
                {
                    f.LineAlignment = StringAlignment.Center;
                    // Only TopRight and TopCenter are mapped, the two values Alignment sets
                    // besides TopLeft, which keeps the default Near; the text is always centred
                    // vertically.
                    if (TextAlign == ContentAlignment.TopRight)
                        f.Alignment = StringAlignment.Far;
                    else if (TextAlign == ContentAlignment.TopCenter)
                        f.Alignment = StringAlignment.Center;
                    if (_type == LabelType.VERTICAL)
                    {
                        // The image sits at the top and the text reads upwards from the bottom.
                        int imageHeight = 0;
                        if (Image != null)
                        {
                            // The image is centred across the width, 4 pixels from the top;
                            // imageHeight reserves it with 4 pixels above and below, so a 16 pixel
                            // image on a 30 wide label is drawn at x 7 and takes 24 pixels.
                            g.DrawImage(Image, (r.Width - Image.Width) / 2, 4, Image.Width, Image.Height);
                            imageHeight = Image.Height + 8;
                        }
                        // After moving to the bottom-left corner and turning by -90 degrees, x
                        // runs up and y runs right, so the rectangle's width is the free height: a
                        // 200 pixel label with a 24 pixel image gives 176 pixels of text, read
                        // from the bottom up.
                        g.TranslateTransform(0, r.Height);
                        g.RotateTransform(-90);
                        g.DrawString(Text, Font, brush, new RectangleF(0, 0, r.Height - imageHeight, r.Width), f);
                        // Without the reset, later drawing on this Graphics would still be
                        // rotated.
                        g.ResetTransform();
                    }
                    else
                    {
                        // The text keeps a 4 pixel margin on the left and the right.
                        g.DrawString(Text, Font, brush, new RectangleF(4, 0, r.Width - 8, r.Height), f);
                    }
                }
            }
        }

        public SELabel()
        {
            _innerControl = new LabelControl();
        }

        public SELabel(LabelType type) : this()
        {
            ((LabelControl)_innerControl)._type = type;
            // The title-bar types get a 12 point bold font as soon as they are made.
            if (type == LabelType.GRADIENT || type == LabelType.GRADIENT2)
            {
                _big = true;
                _bold = true;
                UpdateFont();
            }
        }

        /// <summary>
        /// No LabelControl is made here, so a subclass label paints as its own control type does.
        /// </summary>
        protected SELabel(Label label)
        {
            _innerControl = label;
        }

        private Label Label
        {
            get { return (Label)_innerControl; }
        }

        /// <summary>
        /// Each choice uses the top row of ContentAlignment; Invalidate makes the typed painting
        /// use the new value at once.
        /// </summary>
        public virtual Align Alignment
        {
            set
            {
                if (value == Align.RIGHT)
                    Label.TextAlign = ContentAlignment.TopRight;
                else if (value == Align.CENTER)
                    Label.TextAlign = ContentAlignment.TopCenter;
                else
                    Label.TextAlign = ContentAlignment.TopLeft;
                Label.Invalidate();
            }
        }

        public Color TextColor
        {
            set { Label.ForeColor = value; }
        }

        public Image Image
        {
            set { Label.Image = value; }
        }

        public bool Big
        {
            set
            {
                _big = value;
                UpdateFont();
            }
        }

        /// <summary>
        /// Clearing it turns off both the big size and the italic style.
        /// </summary>
        public bool BigItalic
        {
            set
            {
                _big = value;
                _italic = value;
                UpdateFont();
            }
        }

        public bool Bold
        {
            set
            {
                _bold = value;
                UpdateFont();
            }
        }

        public void SetFont(string family, int size)
        {
            _fontFamily = family;
            _fontSize = size;
            UpdateFont();
        }

        private void UpdateFont()
        {
            Font def = Control.DefaultFont;
            // A size from SetFont wins over Big; without one, Big gives 12 points and otherwise
            // the default font's size is used, while the family falls back to the default font's.
            float size = _fontSize > 0 ? _fontSize : (_big ? 12f : def.Size);
            FontStyle style = (_bold ? FontStyle.Bold : FontStyle.Regular) | (_italic ? FontStyle.Italic : FontStyle.Regular);
            Label.Font = new Font(_fontFamily ?? def.FontFamily.Name, size, style);
        }
    }
}
