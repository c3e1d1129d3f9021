/*
 * Models a slide button whose look is held in plain fields: a gradient face, a border, rounded
 * corners, a drop or inset shadow, and text with an optional shadow. The static CreateButton
 * renders that look to a bitmap on demand. In the editor the fields are saved by
 * RecomputeParameters and restored by NewParameters, which must read them in the same order. For
 * the player, GetPlayerMediaList renders the button into the temp folder as bu_<ID>.png.
 * DumpPlayerParameters then passes only that filename, the reflection flag and the opacity, so
 * style changes reach the player only through a fresh render. Of all the setters, only Width,
 * Height, Reflexion and Opacity record undo state.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using GalleNia.Tools;
using GalleNia.Utils;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace GalleNia.DataHandling.Objects
{
    public class SEButtonObject : SEObject
    {
        /// <summary>
        /// Top and bottom colours of the face gradient. CreateButton hands them to a
        /// LinearGradientBrush at 90 degrees, so _buttonColor1 sits at the top edge of the face and
        /// _buttonColor2 at the bottom.
        /// </summary>
        private Color _buttonColor1;
        private Color _buttonColor2;
        private Color _borderColor;
        private Color _textColor;
        private Color _shadowColor;
        private Color _textShadowColor;

        private string _text;
        private string _font;
        private int _textSize;
        private bool _bold;
        private bool _italic;

        /// <summary>
        /// Corner radius of the outer border box. The face inside uses _borderRadius minus
        /// _borderSize, and square corners are drawn wherever that value is zero or negative.
        /// </summary>
        private int _borderRadius;
        private int _borderSize;

        /// <summary>
        /// Shadow offset in pixels. CreateButton grows the shadow area on every side by
        /// _shadowRadius plus _shadowSpread, and _shadowRadius also sets how many blur steps
        /// DrawOutsetShadow paints.
        /// </summary>
        private int _shadowX;
        private int _shadowY;
        private int _shadowRadius;
        private int _shadowSpread;
        /// <summary>
        /// Selects a shadow drawn inside the face instead of a drop shadow. Neither kind is drawn
        /// unless _shadow is also true.
        /// </summary>
        private bool _insetShadow;
        private bool _shadow;

        private bool _textShadow;
        private int _shadowXText;
        private int _shadowYText;

        /// <summary>
        /// Size of the last bitmap made by the instance CreateButton. It is neither copied by the
        /// copy constructor nor serialized, so it stays empty until this instance renders.
        /// </summary>
        private Size _imageSize;

        /// <summary>
        /// Size of the inner face only. The rendered bitmap is larger by the border on each side,
        /// the shadow area and a margin.
        /// </summary>
        private int _width;
        private int _height;

        /// <summary>
        /// Reflection and opacity go to the player and the editor display but do not affect
        /// CreateButton.
        /// </summary>
        private bool _reflexion;
        /// <summary>
        /// Percentage, 100 by default; SEButtonDisplay only applies transparency when it is below
        /// 100.
        /// </summary>
        private int _opacity;

        private int _templateID;

        /// <summary>
        /// Copies every style field, the size, the reflection and the opacity by direct assignment
        /// after passing b to the base copy constructor. No setter runs, so no undo state is saved
        /// and no listeners are called.
        /// </summary>
        public SEButtonObject(SEButtonObject b)
            : base(b)
        {
            _buttonColor1 = b._buttonColor1;
            _buttonColor2 = b._buttonColor2;
            _borderColor = b._borderColor;
            _textColor = b._textColor;
            _shadowColor = b._shadowColor;
            _textShadowColor = b._textShadowColor;
            _text = b._text;
            _font = b._font;
            _textSize = b._textSize;
            _bold = b._bold;
            _italic = b._italic;
            _borderRadius = b._borderRadius;
            _borderSize = b._borderSize;
            _shadowX = b._shadowX;
            _shadowY = b._shadowY;
            _shadowRadius = b._shadowRadius;
            _shadowSpread = b._shadowSpread;
            _insetShadow = b._insetShadow;
            _shadow = b._shadow;
            _textShadow = b._textShadow;
            _shadowXText = b._shadowXText;
            _shadowYText = b._shadowYText;
            _templateID = b._templateID;
            _width = b._width;
            _height = b._height;
            _reflexion = b._reflexion;
            _opacity = b._opacity;
        }

        public SEButtonObject(int id)
            : base(id)
        {
            TypeID = 8;

            _buttonColor1 = Color.White;
            _buttonColor2 = Color.White;
            _borderColor = Color.Black;
            _textColor = Color.Black;
            _shadowColor = Color.Black;
            _textShadowColor = Color.Black;

            _text = "text";
            _font = "Arial";
            _textSize = 12;
            _bold = false;
            _italic = false;

            _borderRadius = 0;
            _borderSize = 0;

            _shadowX = 0;
            _shadowY = 0;
            _shadowRadius = 0;
            _shadowSpread = 0;
            _insetShadow = false;
            _shadow = false;

            _textShadow = false;
            _shadowXText = 0;
            _shadowYText = 0;

            _templateID = 0;

            _width = 0;
            _height = 0;

            _reflexion = false;
            _opacity = 100;

            // The Opacity item is registered only when SESerial.isPro() returns true, but the
            // field still defaults to 100 and is serialized either way.
            if (SESerial.isPro())
                registerItem("Opacity",
                     "",
                     Properties.Resources.GeneralSection,
                     Properties.Resources.Opacity,
                     21);

            registerItem("X", "", Properties.Resources.GeneralSection, Properties.Resources.XProperty);
            registerItem("Y", "", Properties.Resources.GeneralSection, Properties.Resources.YProperty);
            registerItem("Scale", "", Properties.Resources.GeneralSection, Properties.Resources.ScaleProperty);
            registerItem("Angle", "", Properties.Resources.GeneralSection, Properties.Resources.AngleProperty);

            registerItem("StartEffect", "Choose an apparition effect in the list for this object. Start effects are played during the first 2 seconds of the object.",
                        Properties.Resources.EffectsSection, Properties.Resources.StartEffect, 20, SETextImageObject.GetStartEndEffect(true));

            registerItem("EndEffect", "Choose a end effect in the list for this object. End effect are played during the last 2 seconds of the object.",
                        Properties.Resources.EffectsSection, Properties.Resources.EndEffect, 20, SETextImageObject.GetStartEndEffect(false));

            registerItem("AnimEffect", "Choose an animation effect in the list for this object. Animation effects are played during the entire life of the object",
                        Properties.Resources.EffectsSection, Properties.Resources.Animation, 20, SETextImageObject.GetAnimEffect());

            registerItem("Reflexion", "Enable or disable reflection for this object", Properties.Resources.EffectsSection, Properties.Resources.Reflection);

            registerItem("StartOffset", "Display delay of the object (in seconds)", Properties.Resources.TimeSettingsSection, Properties.Resources.Delay, 8);
            registerItem("Duration", "Display duration of the object (in seconds).", Properties.Resources.TimeSettingsSection, Properties.Resources.Duration, 9);

            registerItem("ClickTarget", "", Properties.Resources.ClickTargetSection, Properties.Resources.ClickTargetSection, 22);
        }

        /// <summary>
        /// Builds the copy through the copy constructor rather than internalClone, so no property
        /// setters run and the undo history is untouched.
        /// </summary>
        public override SEObject cloneKeepID()
        {
            return new SEButtonObject(this);
        }

        /// <summary>
        /// Reports the size recorded by the last instance CreateButton call, which GetIcon and
        /// GetPlayerMediaList both trigger.
        /// </summary>
        public Size ImageSize
        {
            get { return _imageSize; }
        }

        public Color ButtonColor1
        {
            get { return _buttonColor1; }
            set { _buttonColor1 = value; }
        }

        public Color ButtonColor2
        {
            get { return _buttonColor2; }
            set { _buttonColor2 = value; }
        }

        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; }
        }

        public Color TextColor
        {
            get { return _textColor; }
            set { _textColor = value; }
        }

        public Color ShadowColor
        {
            get { return _shadowColor; }
            set { _shadowColor = value; }
        }

        public Color TextShadowColor
        {
            get { return _textShadowColor; }
            set { _textShadowColor = value; }
        }

        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        public string Font
        {
            get { return _font; }
            set { _font = value; }
        }

        public int TextSize
        {
            get { return _textSize; }
            set { _textSize = value; }
        }

        public bool Bold
        {
            get { return _bold; }
            set { _bold = value; }
        }

        public bool Italic
        {
            get { return _italic; }
            set { _italic = value; }
        }

        public int BorderRadius
        {
            get { return _borderRadius; }
            set { _borderRadius = value; }
        }

        public int BorderSize
        {
            get { return _borderSize; }
            set { _borderSize = value; }
        }

        public int ShadowX
        {
            get { return _shadowX; }
            set { _shadowX = value; }
        }

        public int ShadowY
        {
            get { return _shadowY; }
            set { _shadowY = value; }
        }

        public int ShadowRadius
        {
            get { return _shadowRadius; }
            set { _shadowRadius = value; }
        }

        public int ShadowSpread
        {
            get { return _shadowSpread; }
            set { _shadowSpread = value; }
        }

        public bool InsetShadow
        {
            get { return _insetShadow; }
            set { _insetShadow = value; }
        }

        public bool Shadow
        {
            get { return _shadow; }
            set { _shadow = value; }
        }

        public bool TextShadow
        {
            get { return _textShadow; }
            set { _textShadow = value; }
        }

        public int ShadowXText
        {
            get { return _shadowXText; }
            set { _shadowXText = value; }
        }

        public int ShadowYText
        {
            get { return _shadowYText; }
            set { _shadowYText = value; }
        }

        public int TemplateID
        {
            get { return _templateID; }
            set { _templateID = value; }
        }

        public int Width
        {
            get
            {
                return _width;
            }

            // Saves undo state before the change but, unlike Reflexion and Opacity, does not call
            // listeners.
            set
            {
                SEFile.SaveUndoState();
                _width = value;
            }
        }

        public int Height
        {
            get
            {
                return _height;
            }

            set
            {
                SEFile.SaveUndoState();
                _height = value;
            }
        }

        public bool Reflexion
        {
            get
            {
                return _reflexion;
            }

            // Saves undo state, stores the value, then calls CallListeners so registered listeners
            // see the new value.
            set
            {
                SEFile.SaveUndoState();
                _reflexion = value;
                CallListeners();
            }
        }

        public int Opacity
        {
            get
            {
                return _opacity;
            }

            set
            {
                SEFile.SaveUndoState();
                _opacity = value;
                CallListeners();
            }
        }

        public override SEObject clone()
        {
            // internalClone assigns through the Width, Height, Reflexion and Opacity setters,
            // which call SEFile.SaveUndoState, so the copy is built between FreezeUndoState and
            // UnfreezeUndoState.
            SEFile.FreezeUndoState();

            // The copy receives the current document's next free object ID, unlike cloneKeepID,
            // which goes through the copy constructor.
            SEButtonObject tio = new SEButtonObject(MainForm.Instance().getCurrentDoc().GetNextFreeObjectID());
            internalClone(tio);

            SEFile.UnfreezeUndoState();

            return tio;
        }

        /// <summary>
        /// Copies style and size from o by direct field assignment, so no undo state is saved and
        /// no listeners run. Reflection, opacity and base-class data of this button are left
        /// unchanged.
        /// </summary>
        public void CopyButtonParameter(SEButtonObject o)
        {
            _buttonColor1 = o.ButtonColor1;
            _buttonColor2 = o.ButtonColor2;
            _borderColor = o.BorderColor;
            _textColor = o.TextColor;
            _shadowColor = o.ShadowColor;
            _textShadowColor = o.TextShadowColor;
            _text = o.Text;
            _font = o.Font;
            _textSize = o.TextSize;
            _bold = o.Bold;
            _italic = o.Italic;
            _borderRadius = o.BorderRadius;
            _borderSize = o.BorderSize;
            _shadowX = o.ShadowX;
            _shadowY = o.ShadowY;
            _shadowRadius = o.ShadowRadius;
            _shadowSpread = o.ShadowSpread;
            _insetShadow = o.InsetShadow;
            _shadow = o.Shadow;
            _textShadow = o.TextShadow;
            _shadowXText = o.ShadowXText;
            _shadowYText = o.ShadowYText;
            _templateID = o.TemplateID;
            _width = o.Width;
            _height = o.Height;
        }

        /// <summary>
        /// Pushes every field into o through its public setters, then lets the base class copy its
        /// part. The Width, Height, Reflexion and Opacity setters save undo state and the last two
        /// call listeners, which is why clone freezes undo state around this call.
        /// </summary>
        protected void internalClone(SEButtonObject o)
        {
            o.ButtonColor1 = _buttonColor1;
            o.ButtonColor2 = _buttonColor2;
            o.BorderColor = _borderColor;
            o.TextColor = _textColor;
            o.ShadowColor = _shadowColor;
            o.TextShadowColor = _textShadowColor;
            o.Text = _text;
            o.Font = _font;
            o.TextSize = _textSize;
            o.Bold = _bold;
            o.Italic = _italic;
            o.BorderRadius = _borderRadius;
            o.BorderSize = _borderSize;
            o.ShadowX = _shadowX;
            o.ShadowY = _shadowY;
            o.ShadowRadius = _shadowRadius;
            o.ShadowSpread = _shadowSpread;
            o.InsetShadow = _insetShadow;
            o.Shadow = _shadow;
            o.TextShadow = _textShadow;
            o.ShadowXText = _shadowXText;
            o.ShadowYText = _shadowYText;
            o.TemplateID = _templateID;
            o.Width = _width;
            o.Height = _height;
            o.Reflexion = _reflexion;
            o.Opacity = _opacity;

            base.internalClone(o);
        }

        /// <summary>
        /// Renders the whole button on every call and returns a new bitmap. As a side effect it
        /// refreshes ImageSize.
        /// </summary>
        public override Image GetIcon()
        {
            return CreateButton();
        }

        /// <summary>
        /// Name of the rendered image for the player, e.g. ID 42 gives bu_42.png.
        /// GetPlayerMediaList saves under this name and DumpPlayerParameters refers to it.
        /// </summary>
        private string GetFilename()
        {
            return "bu_" + ID.ToString() + ".png";
        }

        /// <summary>
        /// Writes, in order, the image filename, a literal 0, the reflection flag and the opacity.
        /// The style fields are left out because the player gets them already drawn into the image.
        /// </summary>
        protected override string DumpPlayerParameters()
        {
            ParameterParser parameters = new ParameterParser("");
            parameters.SetString(GetFilename());
            parameters.SetInt(0);

            parameters.SetBool(_reflexion);

            parameters.SetInt(_opacity);

            return parameters.Buffer;
        }

        /// <summary>
        /// Serializes all fields into _parameters in a fixed order. The six colours come first as
        /// R, G, B triples, with alpha dropped. Then follow the text settings, border, shadow, text
        /// shadow, template ID, size, reflection and opacity. NewParameters reads them back
        /// positionally, so a field added here must be read at the same position there.
        /// </summary>
        protected override void RecomputeParameters()
        {
            ParameterParser parameters = new ParameterParser("");
            parameters.SetInt(_buttonColor1.R);
            parameters.SetInt(_buttonColor1.G);
            parameters.SetInt(_buttonColor1.B);

            parameters.SetInt(_buttonColor2.R);
            parameters.SetInt(_buttonColor2.G);
            parameters.SetInt(_buttonColor2.B);

            parameters.SetInt(_borderColor.R);
            parameters.SetInt(_borderColor.G);
            parameters.SetInt(_borderColor.B);

            parameters.SetInt(_textColor.R);
            parameters.SetInt(_textColor.G);
            parameters.SetInt(_textColor.B);

            parameters.SetInt(_shadowColor.R);
            parameters.SetInt(_shadowColor.G);
            parameters.SetInt(_shadowColor.B);

            parameters.SetInt(_textShadowColor.R);
            parameters.SetInt(_textShadowColor.G);
            parameters.SetInt(_textShadowColor.B);

            parameters.SetString(_text);
            parameters.SetString(_font);
            parameters.SetInt(_textSize);
            parameters.SetBool(_bold);
            parameters.SetBool(_italic);

            parameters.SetInt(_borderRadius);
            parameters.SetInt(_borderSize);

            parameters.SetInt(_shadowX);
            parameters.SetInt(_shadowY);
            parameters.SetInt(_shadowRadius);
            parameters.SetInt(_shadowSpread);
            parameters.SetBool(_insetShadow);
            parameters.SetBool(_shadow);

            parameters.SetBool(_textShadow);
            parameters.SetInt(_shadowXText);
            parameters.SetInt(_shadowYText);

            parameters.SetInt(_templateID);

            parameters.SetInt(_width);
            parameters.SetInt(_height);

            parameters.SetBool(_reflexion);

            parameters.SetInt(_opacity);

            _parameters = parameters.Buffer;
        }

        /// <summary>
        /// Reads the values back in exactly the order RecomputeParameters wrote them. Colours are
        /// rebuilt with Color.FromArgb(R, G, B), so they always come back fully opaque.
        /// base.NewParameters runs only after this class has consumed its fields.
        /// </summary>
        protected override void NewParameters()
        {
            ParameterParser parameters = new ParameterParser(_parameters);

            int R = parameters.GetInt();
            int G = parameters.GetInt();
            int B = parameters.GetInt();
            _buttonColor1 = Color.FromArgb(R, G, B);

            R = parameters.GetInt();
            G = parameters.GetInt();
            B = parameters.GetInt();
            _buttonColor2 = Color.FromArgb(R, G, B);

            R = parameters.GetInt();
            G = parameters.GetInt();
            B = parameters.GetInt();
            _borderColor = Color.FromArgb(R, G, B);

            R = parameters.GetInt();
            G = parameters.GetInt();
            B = parameters.GetInt();
            _textColor = Color.FromArgb(R, G, B);

            R = parameters.GetInt();
            G = parameters.GetInt();
            B = parameters.GetInt();
            _shadowColor = Color.FromArgb(R, G, B);

            R = parameters.GetInt();
            G = parameters.GetInt();
            B = parameters.GetInt();
            _textShadowColor = Color.FromArgb(R, G, B);

            _text = parameters.GetString();
            _font = parameters.GetString();
            _textSize = parameters.GetInt();
            _bold = parameters.GetBool();
            _italic = parameters.GetBool();

            _borderRadius = parameters.GetInt();
            _borderSize = parameters.GetInt();

            _shadowX = parameters.GetInt();
            _shadowY = parameters.GetInt();
            _shadowRadius = parameters.GetInt();
            _shadowSpread = parameters.GetInt();
            _insetShadow = parameters.GetBool();
            _shadow = parameters.GetBool();

            _textShadow = parameters.GetBool();
            _shadowXText = parameters.GetInt();
            _shadowYText = parameters.GetInt();

            _templateID = parameters.GetInt();

            _width = parameters.GetInt();
            _height = parameters.GetInt();

            _reflexion = parameters.GetBool();

            _opacity = parameters.GetInt();

            base.NewParameters();
        }

        public override List<string> GetPlayerOptimizedMediaList()
        {
            // Same list as the regular player list, so this call also renders the button and
            // writes the image file.
            return GetPlayerMediaList();
        }

        /// <summary>
        /// Reports no editor media, because the button image is generated from the fields rather
        /// than loaded from a file.
        /// </summary>
        public override List<string> GetMediaList()
        {
            List<string> list = new List<string>();

            return list;
        }

        /// <summary>
        /// Renders the button, saves it into GeneralTool.GetTmpPath() under GetFilename(), disposes
        /// the bitmap, and adds the bare filename to the base list. Each call re-renders, so the
        /// saved file matches the current style.
        /// </summary>
        public override List<string> GetPlayerMediaList()
        {
            List<string> list = base.GetPlayerMediaList();

            Bitmap b = CreateButton();
            b.Save(GeneralTool.GetTmpPath() + GetFilename());
            b.Dispose();

            list.Add(GetFilename());

            return list;
        }

        /// <summary>
        /// Renders with the current fields and records the result's size in _imageSize. The caller
        /// owns the returned bitmap and is responsible for disposing it.
        /// </summary>
        public Bitmap CreateButton()
        {
            Bitmap b = CreateButton(_width, _height, _buttonColor1, _buttonColor2, _borderColor, _textColor, _shadowColor, _textShadowColor, _text, _font, _textSize, _bold, _italic, _borderRadius, _borderSize, _shadowX,
                                       _shadowY, _shadowRadius, _shadowSpread, _insetShadow, _shadow, _textShadow, _shadowXText, _shadowYText);

            _imageSize = b.Size;

            return b;
        }

        /// <summary>
        /// Paints in layers onto a 32bpp premultiplied-alpha canvas: first the outset shadow, then
        /// the face (plain gradient or the inset-shadow variant), then the border layer, and
        /// finally the optional text shadow and the centred text. The canvas covers both the border
        /// box and the shadow area plus a margin, so the result is larger than w by h.
        /// </summary>
        public static Bitmap CreateButton(int w, int h, Color c1, Color c2, Color c3, Color ct, Color cs, Color cst, string text, string font, int textSize, bool bold, bool italic, int borderRadius,
                                    int borderSize, int shadowX, int shadowY, int shadowRadius, int shadowSpread, bool inset, bool shadow, bool textShadow, int shadowXtext, int shadowYtext)
        {
            // r is the face, set inside the border, and r2 is the border box at the origin.
            // Example: w 100, h 40 and borderSize 2 give r (2,2,100,40) and r2 (0,0,104,44).
            Rectangle r = new Rectangle(borderSize, borderSize, w, h);
            Rectangle r2 = new Rectangle(0, 0, w + borderSize * 2, h + borderSize * 2);

            // The shadow area is the border box moved by the shadow offset and grown by spread
            // plus radius on each side. Example: offset (5,5), radius 3 and spread 2 with the r2
            // above give (0,0,114,54).
            Rectangle rshape = new Rectangle(shadowX - shadowRadius - shadowSpread, shadowY - shadowRadius - shadowSpread,
                                             w + borderSize * 2 + 2 * (shadowSpread + shadowRadius),
                                             h + borderSize * 2 + 2 * (shadowSpread + shadowRadius));

            Rectangle rShadowShape = new Rectangle(rshape.X, rshape.Y, rshape.Width, rshape.Height);

            Rectangle rTextShape = new Rectangle(rshape.X, rshape.Y, rshape.Width, rshape.Height);

            rShadowShape.Inflate(-shadowSpread - shadowRadius, -shadowSpread - shadowRadius);

            rTextShape.Inflate(-shadowSpread - shadowRadius, -shadowSpread - shadowRadius);
            rTextShape.Inflate(-shadowSpread - shadowRadius, -shadowSpread - shadowRadius);

            // An inset shadow stays inside the face, so the shadow area collapses to r and never
            // widens the canvas.
            if (inset == true)
            {
                rshape = r;
                rShadowShape = r;
                rTextShape = r;
            }

            // A negative offset would place part of the shadow left of or above the canvas, so
            // every rectangle is shifted right by the same amount. Example: shadowX -3, radius 3
            // and spread 2 give an X of -8, so all shapes move 8 pixels right; the Y check below
            // does the same vertically.
            if (rshape.X < 0)
            {
                int x = -rshape.X;
                r.Offset(x, 0);
                r2.Offset(x, 0);
                rshape.Offset(x, 0);
                rShadowShape.Offset(x, 0);
                rTextShape.Offset(x, 0);
            }

            if (rshape.Y < 0)
            {
                int y = -rshape.Y;
                r.Offset(0, y);
                r2.Offset(0, y);
                rshape.Offset(0, y);
                rShadowShape.Offset(0, y);
                rTextShape.Offset(0, y);
            }


            // The canvas starts at the border box's far corner and grows to the shadow's far edge
            // when that reaches further. Inflate(1,1) then adds 2 to each dimension, e.g. 114 by
            // 54 becomes 116 by 56. Drawing coordinates are not shifted, so the extra pixels end
            // up at the right and bottom.
            Rectangle maxRect = new Rectangle(0, 0, r2.Width + r2.X, r2.Height + r2.Y);

            if (rshape.X + rshape.Width > maxRect.X + maxRect.Width)
                maxRect.Width = rshape.X + rshape.Width - maxRect.X;

            if (rshape.Y + rshape.Height > maxRect.Y + maxRect.Height)
                maxRect.Height = rshape.Y + rshape.Height - maxRect.Y;

            maxRect.Inflate(1, 1);

            Bitmap img = new Bitmap(maxRect.Width, maxRect.Height, PixelFormat.Format32bppPArgb);
            Graphics g = Graphics.FromImage(img);
            g.SmoothingMode = SmoothingMode.AntiAlias;

            Brush borderBrush = new SolidBrush(c3);
            Brush brush = new LinearGradientBrush(r, c1, c2, 90);

            int cornerRadius = borderRadius - borderSize;
            if (cornerRadius < 0)
                cornerRadius = 0;

            // The drop shadow is painted first so the face and border land on top of it.
            if (shadow == true && inset == false)
            {
                DrawOutsetShadow(g, rshape, borderRadius, shadowRadius, cs);
            }

            GraphicsPath roundedRectanglePath = null;
            GraphicsPath roundedRectangleClip = null;

            // The outer path rounds the border box with borderRadius and the inner path rounds the
            // face with borderRadius minus borderSize, which keeps the two arcs concentric.
            roundedRectanglePath = RoundedRectangle.Create(r2, borderRadius);
            roundedRectangleClip = RoundedRectangle.Create(r, borderRadius - borderSize);

            // The border is built on its own layer: borderTexture holds the filled border box and
            // clip holds a white mask of the face. Both go to GeneralTool.ApplyAlphaInvert before
            // the layer is drawn over the face.
            Bitmap borderTexture = new Bitmap(maxRect.Width, maxRect.Height, PixelFormat.Format32bppPArgb);
            Graphics gBorder = Graphics.FromImage(borderTexture);
            gBorder.SmoothingMode = SmoothingMode.AntiAlias;

            Bitmap clip = new Bitmap(maxRect.Width, maxRect.Height, PixelFormat.Format32bppPArgb);
            Graphics gClip = Graphics.FromImage(clip);
            gClip.SmoothingMode = SmoothingMode.AntiAlias;

            if (borderRadius > 0)
                gBorder.FillPath(borderBrush, roundedRectanglePath);
            else
                gBorder.FillRectangle(borderBrush, r2);

            Brush whiteBrush = new SolidBrush(Color.White);

            // Same fallback for the face mask, e.g. borderRadius 4 with borderSize 5 gives -1, so
            // the mask is a plain rectangle.
            if (borderRadius - borderSize > 0)
                gClip.FillPath(whiteBrush, roundedRectangleClip);
            else
                gClip.FillRectangle(whiteBrush, r);

            whiteBrush.Dispose();

            borderTexture = GeneralTool.ApplyAlphaInvert(borderTexture, clip, 0, 0, maxRect.Width, maxRect.Height);

            // For the inset shadow, the face is first filled with the shadow colour. A copy of the
            // gradient face, shifted by the shadow offset, is then drawn back through r only. The
            // shadow colour shows wherever the shifted face leaves r uncovered, e.g. shadowX 3
            // leaves a 3-pixel strip along the left edge.
            if (shadow == true && inset == true)
            {
                Brush blackBrush = new SolidBrush(cs);
                if (borderRadius - borderSize > 0)
                    g.FillPath(blackBrush, roundedRectangleClip);
                else
                    g.FillRectangle(blackBrush, r);
                blackBrush.Dispose();

                Rectangle shadowRect = r;
                shadowRect.Offset(shadowX, shadowY);
                GraphicsPath roundedRectangleShadow = RoundedRectangle.Create(shadowRect, borderRadius - borderSize);

                Bitmap binsetShadowTexture = new Bitmap(maxRect.Width, maxRect.Height, PixelFormat.Format32bppPArgb);
                Graphics gretTexture = Graphics.FromImage(binsetShadowTexture);
                gretTexture.SmoothingMode = SmoothingMode.AntiAlias;

                if (borderRadius - borderSize > 0)
                    gretTexture.FillPath(brush, roundedRectangleShadow);
                else
                    gretTexture.FillRectangle(brush, shadowRect);

                // Source and destination are both r, so only the part of the shifted face that
                // lies inside the face area is copied, at 1:1 scale.
                g.DrawImage(binsetShadowTexture, r, r, GraphicsUnit.Pixel);

                gretTexture.Dispose();
                binsetShadowTexture.Dispose();
                roundedRectangleShadow.Dispose();
            }
            else
            {
                // Without an inset shadow the face is the gradient alone, rounded only when the
                // inner radius is positive.
                if (borderRadius - borderSize > 0)
                    g.FillPath(brush, roundedRectangleClip);
                else
                    g.FillRectangle(brush, r);
            }

            if (roundedRectanglePath != null)
                roundedRectanglePath.Dispose();

            if (roundedRectangleClip != null)
                roundedRectangleClip.Dispose();

            brush.Dispose();
            borderBrush.Dispose();

            // The border layer is drawn after the face, so where the two overlap the border lies
            // on top.
            g.DrawImage(borderTexture, 0, 0);

            // Bold and italic are OR-ed into one style, and with both false the style stays
            // Regular.
            FontStyle style = FontStyle.Regular;
            if (bold == true)
                style |= FontStyle.Bold;
            if (italic == true)
                style |= FontStyle.Italic;

            Font f = new Font(font, textSize, style);

            if (f != null)
            {
                // Text is centred both ways inside the face rectangle r, not the canvas, so the
                // shadow area and the margin do not move it.
                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;

                // The text shadow is drawn first, in the same rectangle moved by the text-shadow
                // offset, so the real text covers it.
                if (textShadow == true)
                {
                    Brush brushShadow = new SolidBrush(cst);
                    g.DrawString(text, f, brushShadow, new Rectangle(r.X + shadowXtext, r.Y + shadowYtext, r.Width, r.Height), format);
                    brushShadow.Dispose();
                }

                Brush brushText = new SolidBrush(ct);
                g.DrawString(text, f, brushText, r, format);

                format.Dispose();
                brushText.Dispose();
            }

            // Helper layers and the canvas Graphics are released here; only img leaves the method.
            gBorder.Dispose();
            borderTexture.Dispose();
            gClip.Dispose();
            clip.Dispose();

            g.Dispose();

            return img;
        }

        /// <summary>
        /// Imitates a blurred shadow by filling 2*blur+1 nested rounded rectangles, each one pixel
        /// smaller per side than the last. Alpha rises as (i/(2*blur))^2*255, and the corner radius
        /// falls from radius+blur to radius-blur, clamped at 0. The fills overlap, so the centre
        /// builds to full colour while the rim stays faint. Example: blur 2 gives alphas 0, 15, 63,
        /// 143 and 255.
        /// </summary>
        private static void DrawOutsetShadow(Graphics g, Rectangle r, int radius, int blur, Color c)
        {
            Rectangle rOuter = r;

            for (int i = 0; i <= blur * 2; i++)
            {
                float opacity = 1.0f;

                // Avoids dividing by zero: with blur 0 the loop runs once at opacity 1, i.e. alpha
                // 255 with the given radius.
                if (blur > 0)
                    opacity = (float)i / (float)(blur * 2);

                Color dColor = Color.FromArgb((int)(opacity * opacity * 255), c);

                Brush shadowBrush = new SolidBrush(dColor);

                int adjRadius = blur - i + radius;
                if (adjRadius < 0)
                    adjRadius = 0;

                GraphicsPath shadowPath1 = RoundedRectangle.Create(rOuter, adjRadius, RoundedRectangle.RectangleCorners.All);
                g.FillPath(shadowBrush, shadowPath1);
                shadowBrush.Dispose();
                shadowPath1.Dispose();

                rOuter.Inflate(-1, -1);
            }

            GraphicsPath shadowPath2 = RoundedRectangle.Create(rOuter, radius, RoundedRectangle.RectangleCorners.All);
            Color c2 = Color.FromArgb(178, c);
            Brush shadowBrush2 = new SolidBrush(c2);

            shadowBrush2.Dispose();
            shadowPath2.Dispose();
        }
    }
}
