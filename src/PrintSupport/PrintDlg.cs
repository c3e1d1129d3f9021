/*
 * Print dialog for the current slide document, together with the PrintDocument subclass that
 * renders it. PrintDlg holds one SEPrintDocument. Its radio buttons switch the document's mode,
 * and the page setup, preview and print buttons hand that same document to the standard Windows
 * Forms dialogs, so settings made in one carry over to the others. While printing, SEPrintDocument
 * walks the slides with the counter _slidePrinted, which BeginPrint sets and each view method
 * advances, and after each page it decides whether another one follows. Slide images come from the
 * main form: each slide is selected there and its preview bitmap is taken. IsPrinterAvailable is a
 * static printer check whose result is cached for the process.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;


using SEForms.Skin;
using SEForms.Forms;

using GalleNia.Tools;
using GalleNia.DataHandling;
using GalleNia.Properties;

namespace GalleNia.PrintSupport
{
    class PrintDlg : SESkinForm
    {
        private System.Windows.Forms.Button _cancelButton;
        private System.Windows.Forms.Button _printButton;
        private System.Windows.Forms.Button _previewButton;
        private System.Windows.Forms.RadioButton _slideRadio;
        private System.Windows.Forms.RadioButton _handoutRadio;
        private System.Windows.Forms.RadioButton _handoutNoteRadio;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button _layoutButton;

        //the variable offen used by print related procedure
        //currently need to hold the document status.....
        private SEPrintDocument _document = new SEPrintDocument();

        public PrintDlg()
        {
            InitializeComponent();
            SetText();

            // This matches the radio checked by default in InitializeComponent, so the document
            // starts in slide-only mode with landscape pages.
            _document.Mode = SEPrintDocument.PrintMode_SlideOnly;
        }
        
        /// <summary>
        /// Replaces the designer's placeholder captions with resource strings, so it must run after
        /// InitializeComponent has created the controls.
        /// </summary>
        private void SetText()
        {
            this.Text = Resources.PrintMenu;
            _cancelButton.Text = Resources.cancelButton;
            _slideRadio.Text = Resources.PrintSlide;
            _handoutRadio.Text = Resources.PrintHandout;
            _handoutNoteRadio.Text = Resources.PrintHandoutNote;
            _previewButton.Text = Resources.PrintPagePreview;
            _layoutButton.Text = Resources.PrintPageSetup;
            _printButton.Text = Resources.PrintPage;
        }

        private void InitializeComponent()
        {
            this._cancelButton = new System.Windows.Forms.Button();
            this._printButton = new System.Windows.Forms.Button();
            this._previewButton = new System.Windows.Forms.Button();
            this._layoutButton = new System.Windows.Forms.Button();
            this._slideRadio = new System.Windows.Forms.RadioButton();
            this._handoutRadio = new System.Windows.Forms.RadioButton();
            this._handoutNoteRadio = new System.Windows.Forms.RadioButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // _cancelButton
            // 
            this._cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._cancelButton.Location = new System.Drawing.Point(399, 235);
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.Size = new System.Drawing.Size(75, 23);
            this._cancelButton.TabIndex = 0;
            this._cancelButton.Text = "button1";
            this._cancelButton.UseVisualStyleBackColor = true;
            // 
            // _printButton
            // 
            this._printButton.Location = new System.Drawing.Point(331, 187);
            this._printButton.Name = "_printButton";
            this._printButton.Size = new System.Drawing.Size(143, 23);
            this._printButton.TabIndex = 1;
            this._printButton.Text = "button2";
            this._printButton.UseVisualStyleBackColor = true;
            this._printButton.Click += new System.EventHandler(this._printButton_Click);
            // 
            // _previewButton
            // 
            this._previewButton.Location = new System.Drawing.Point(182, 187);
            this._previewButton.Name = "_previewButton";
            this._previewButton.Size = new System.Drawing.Size(143, 23);
            this._previewButton.TabIndex = 2;
            this._previewButton.Text = "button3";
            this._previewButton.UseVisualStyleBackColor = true;
            this._previewButton.Click += new System.EventHandler(this._previewButton_Click);
            // 
            // _layoutButton
            // 
            this._layoutButton.Location = new System.Drawing.Point(33, 187);
            this._layoutButton.Name = "_layoutButton";
            this._layoutButton.Size = new System.Drawing.Size(143, 23);
            this._layoutButton.TabIndex = 3;
            this._layoutButton.Text = "button4";
            this._layoutButton.UseVisualStyleBackColor = true;
            this._layoutButton.Click += new System.EventHandler(this._layoutButton_Click);
            // 
            // _slideRadio
            // 
            this._slideRadio.AutoSize = true;
            this._slideRadio.BackColor = System.Drawing.Color.Transparent;
            this._slideRadio.Checked = true;
            this._slideRadio.Location = new System.Drawing.Point(117, 24);
            this._slideRadio.Name = "_slideRadio";
            this._slideRadio.Size = new System.Drawing.Size(85, 17);
            this._slideRadio.TabIndex = 4;
            this._slideRadio.TabStop = true;
            this._slideRadio.Text = "radioButton1";
            this._slideRadio.UseVisualStyleBackColor = false;
            this._slideRadio.CheckedChanged += new System.EventHandler(this._slideRadio_CheckedChanged);
            // 
            // _handoutRadio
            // 
            this._handoutRadio.AutoSize = true;
            this._handoutRadio.BackColor = System.Drawing.Color.Transparent;
            this._handoutRadio.Location = new System.Drawing.Point(117, 59);
            this._handoutRadio.Name = "_handoutRadio";
            this._handoutRadio.Size = new System.Drawing.Size(85, 17);
            this._handoutRadio.TabIndex = 5;
            this._handoutRadio.Text = "radioButton2";
            this._handoutRadio.UseVisualStyleBackColor = false;
            this._handoutRadio.CheckedChanged += new System.EventHandler(this._handoutRadio_CheckedChanged);
            // 
            // _handoutNoteRadio
            // 
            this._handoutNoteRadio.AutoSize = true;
            this._handoutNoteRadio.BackColor = System.Drawing.Color.Transparent;
            this._handoutNoteRadio.Location = new System.Drawing.Point(117, 94);
            this._handoutNoteRadio.Name = "_handoutNoteRadio";
            this._handoutNoteRadio.Size = new System.Drawing.Size(85, 17);
            this._handoutNoteRadio.TabIndex = 6;
            this._handoutNoteRadio.Text = "radioButton3";
            this._handoutNoteRadio.UseVisualStyleBackColor = false;
            this._handoutNoteRadio.CheckedChanged += new System.EventHandler(this._handoutNoteRadio_CheckedChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = ((System.Drawing.Image)(Resources.printer64));
            this.pictureBox1.Location = new System.Drawing.Point(33, 24);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(64, 64);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            // 
            // PrintDlg
            // 
            this.AutoSize = true;
            this.CancelButton = this._cancelButton;
            this.ClientSize = new System.Drawing.Size(486, 270);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this._handoutNoteRadio);
            this.Controls.Add(this._handoutRadio);
            this.Controls.Add(this._slideRadio);
            this.Controls.Add(this._layoutButton);
            this.Controls.Add(this._previewButton);
            this.Controls.Add(this._printButton);
            this.Controls.Add(this._cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrintDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void _layoutButton_Click(object sender, EventArgs e)
        {
            // Edits the shared document's page settings directly, so they apply to a later preview
            // and print; a later mode change resets the orientation.
            PageSetupDialog printLayout = new PageSetupDialog();
            printLayout.Document = _document;
            printLayout.ShowDialog();
        }

        /// <summary>
        /// Cached result of IsPrinterAvailable: -1 means not yet checked, 1 means a valid printer
        /// was found, and 0 means none was found or enumeration threw.
        /// </summary>
        static int _printerStatus = -1;
        #region Static method
        public static bool IsPrinterAvailable()
        {
            // Once set, the cached answer is returned without enumerating printers again.
            if (_printerStatus != -1)
            {
                if (_printerStatus == 1)
                    return true;
                else
                    return false;
            }
            
            try
            {
                // Stops at the first installed printer whose settings report valid; an exception
                // is logged and counted as no printer.
                foreach (String printer in PrinterSettings.InstalledPrinters)
                {
                    PrinterSettings settings = new PrinterSettings();
                    settings.PrinterName = printer;
                    if (settings.IsValid)
                    {
                        _printerStatus = 1;
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Write("PrintDlg.IsPrinterAvailable problem");
                Log.Write(ex.Message);
                Log.Write(ex.StackTrace);
            }
            _printerStatus = 0;
            return false;
        }
        #endregion Static method

        private void _previewButton_Click(object sender, EventArgs e)
        {
            PrintPreviewDialog printPreview = new PrintPreviewDialog();
            printPreview.Document = _document;
            printPreview.ShowIcon = false;
            printPreview.ShowDialog();
        }

        private void _printButton_Click(object sender, EventArgs e)
        {
            PrintDialog printDlg = new PrintDialog();
            printDlg.AllowCurrentPage = false;
            printDlg.AllowSelection = false;
            // Only a page range is offered, bounded from 1 to the slide count. These numbers are
            // slide numbers, not sheets: in handout modes slides 1 to 6 still fit on one sheet.
            printDlg.AllowSomePages = true;
            _document.PrinterSettings.MinimumPage = 1;
            _document.PrinterSettings.MaximumPage = MainForm.Instance().getCurrentDoc().Slides.Count;
            _document.PrinterSettings.FromPage = 1;
            _document.PrinterSettings.ToPage = MainForm.Instance().getCurrentDoc().Slides.Count;
            printDlg.Document = _document;
            if (printDlg.ShowDialog() == DialogResult.OK)
            {
                // After a confirmed print the dialog hides and disposes itself; if the print
                // dialog is cancelled, it stays open.
                _document.Print();
                this.Visible = false;
                this.Dispose();
            }
        }

        private void _slideRadio_CheckedChanged(object sender, EventArgs e)
        {
            _document.Mode = SEPrintDocument.PrintMode_SlideOnly;
        }

        private void _handoutRadio_CheckedChanged(object sender, EventArgs e)
        {
            _document.Mode = SEPrintDocument.PrintMode_6Slides;
        }

        private void _handoutNoteRadio_CheckedChanged(object sender, EventArgs e)
        {
            _document.Mode = SEPrintDocument.PrintMode_6Slides_Note;
        }
    }

    /// <summary>
    /// Prints the current document's slides one per page, six per page, or three per page with
    /// notes, depending on Mode.
    /// </summary>
    class SEPrintDocument : PrintDocument
    {
        public const int PrintMode_SlideOnly = 0;
        public const int PrintMode_6Slides = 1;
        public const int PrintMode_6Slides_Note = 2;

        /// <summary>
        /// Zero-based index of the next slide to draw, shared by all view methods across the pages
        /// of one print job.
        /// </summary>
        int _slidePrinted;
        int _mode;

        public SEPrintDocument()
        {
            DocumentName = "GalleNia Document: " 
                + MainForm.Instance().getCurrentDoc().Filename;
            this.PrintPage += new PrintPageEventHandler(SEPrint_PrintPage);
            this.BeginPrint += new System.Drawing.Printing.PrintEventHandler(SEPrint_BeginPrint);
            base.DefaultPageSettings.Color = true;
        }

        public int Mode
        {
            set
            {
                _mode = value;
                // Slide-only pages are landscape and both handout layouts are portrait,
                // overwriting any orientation chosen in page setup.
                if (_mode == PrintMode_SlideOnly)
                    base.DefaultPageSettings.Landscape = true;
                else
                    base.DefaultPageSettings.Landscape = false;
            }
        }

        void SEPrint_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // FromPage is one-based, so a range of 3 to 5 starts at slide index 2.
            if (this.PrinterSettings.PrintRange == PrintRange.SomePages)
                _slidePrinted = this.PrinterSettings.FromPage - 1;
            else
                _slidePrinted = 0;

        }

        void SEPrint_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            SEFile file = MainForm.Instance().getCurrentDoc();
            Graphics g = e.Graphics;

            if (_mode == PrintMode_SlideOnly)
                SlideView(g, e);
            else if (_mode == PrintMode_6Slides)
                HandoutView(g, e);
            else if(_mode == PrintMode_6Slides_Note)
                HandoutNoteView(g, e);
            
            g.Dispose();

            // toP is the last zero-based slide index to print. With 10 slides, a range of 3 to 5
            // and slide-only mode, the pages draw indexes 2, 3 and 4. After the third page
            // _slidePrinted is 5, which is above toP 4, so HasMorePages becomes false.
            int toP = this.PrinterSettings.ToPage - 1;
            if (this.PrinterSettings.PrintRange == PrintRange.AllPages)
                toP = file.Slides.Count - 1;
            if (_slidePrinted < file.Slides.Count &&
                _slidePrinted <= toP)
            {
                e.HasMorePages = true;
            }
            else
                e.HasMorePages = false;

            g.Dispose();
        }

        void SlideView(Graphics g, PrintPageEventArgs e)
        {
            // GetPreview is called right after this selection, so printing leaves the main form's
            // selected slide on the last slide drawn.
            MainForm.Instance().SetSelectedSlide(_slidePrinted);
            Bitmap im = MainForm.Instance().GetPreview();
            // Fits the image inside the margins while keeping its aspect ratio. With margins of
            // 1000 by 700 and an 800 by 600 image, full width would need a height of 750, which
            // exceeds 700. So the height becomes 700 and the width 700*800/600 = 933, centred with
            // an offset of (1000 - 933) / 2 = 33.
            int newHeight = e.MarginBounds.Width * im.Height / im.Width;
            int newWidth = e.MarginBounds.Height * im.Width / im.Height;
            Rectangle rect;
            if (newHeight > e.MarginBounds.Height)
            {
                rect = new Rectangle(e.MarginBounds.X + (e.MarginBounds.Width - newWidth) / 2, e.MarginBounds.Y, newWidth, e.MarginBounds.Height);
            }
            else
            {
                rect = new Rectangle(e.MarginBounds.X, e.MarginBounds.Y + (e.MarginBounds.Height - newHeight) / 2, e.MarginBounds.Width, newHeight);
            }

            g.DrawImage(im, rect);
            im.Dispose();
            _slidePrinted++;
        }

        void HandoutView(Graphics g, PrintPageEventArgs e)
        {
            // Fills a grid of three rows and two columns, row by row; once past toP, the remaining
            // cells stay empty.
            for (int j = 0; j < 3; j++)
            {
                for (int i = 0; i < 2; i++)
                {
                    int toP = this.PrinterSettings.ToPage - 1;
                    if (this.PrinterSettings.PrintRange == PrintRange.AllPages)
                        toP = MainForm.Instance().getCurrentDoc().Slides.Count - 1;
                    if (_slidePrinted <= toP)
                    {
                        MainForm.Instance().SetSelectedSlide(_slidePrinted);
                        Bitmap im = MainForm.Instance().GetPreview();
                        // Each cell is half the margin width, and the image is drawn 20 units
                        // narrower (insSizeH is used as the width). With a width of 700, a height
                        // of 1000 and a 4:3 image, it is drawn 330 wide and 247 high, and three
                        // rows need 741, so no shrinking happens. Otherwise the width is
                        // recomputed from a third of the height, and plusX shifts the grid right.
                        int insSizeW = e.MarginBounds.Width / 2;
                        int insSizeH = insSizeW - 20;
                        int plusX = 0;
                        if (insSizeH * im.Height / im.Width * 3 > e.MarginBounds.Height)
                        {
                            insSizeW = e.MarginBounds.Height / 3 * im.Width / im.Height;
                            insSizeH = insSizeW - 20;
                            plusX = e.MarginBounds.Width / 2 - insSizeW;
                        }
                        int insH = insSizeH * im.Height / im.Width;
                        // Rows are spaced by a third of the margin height, whatever the image
                        // height is.
                        int insFrameH = e.MarginBounds.Height / 3;
                        Rectangle rect = new Rectangle(e.MarginBounds.X + i * insSizeW + plusX,
                            e.MarginBounds.Y + j * insFrameH, insSizeH, insH);
                        g.DrawImage(im, rect);
                        im.Dispose();
                        _slidePrinted++;
                    }
                }
            }
        }

        void HandoutNoteView(Graphics g, PrintPageEventArgs e)
        {
            // Prints one slide per row in three rows, with the image on the left sized as in
            // HandoutView and the notes area of the same width just to its right.
            Font f = new Font("Arial", 10);
            for (int j = 0; j < 3; j++)
            {
                int toP = this.PrinterSettings.ToPage - 1;
                if (this.PrinterSettings.PrintRange == PrintRange.AllPages)
                    toP = MainForm.Instance().getCurrentDoc().Slides.Count - 1;
                if (_slidePrinted <= toP)
                {
                    MainForm.Instance().SetSelectedSlide(_slidePrinted);
                    Bitmap im = MainForm.Instance().GetPreview();
                    int insSizeW = e.MarginBounds.Width / 2;
                    int insSizeH = insSizeW - 20;
                    int plusX = 0;
                    if (insSizeH*im.Height / im.Width * 3 > e.MarginBounds.Height)
                    {
                        insSizeW = e.MarginBounds.Height / 3 * im.Width / im.Height;
                        insSizeH = insSizeW - 20;
                        plusX = e.MarginBounds.Width / 2 - insSizeW;
                    }
                    int insH = insSizeH * im.Height / im.Width;
                    int insFrameH = e.MarginBounds.Height / 3;
                    Rectangle rect = new Rectangle(e.MarginBounds.X + plusX,
                        e.MarginBounds.Y + j * insFrameH, insSizeH, insH);
                    g.DrawImage(im, rect);
                    string note = MainForm.Instance().getCurrentDoc().Slides[_slidePrinted].Notes;
                    // A slide with empty notes gets five gray rule lines, 40 units apart, across
                    // the notes area in place of text.
                    if (note == String.Empty)
                    {
                        g.DrawLine(Pens.Gray, e.MarginBounds.X + insSizeW + plusX, e.MarginBounds.Y + j * insFrameH,
                            e.MarginBounds.X + insSizeW + insSizeH + plusX, e.MarginBounds.Y + j * insFrameH);
                        g.DrawLine(Pens.Gray, e.MarginBounds.X + insSizeW + plusX, e.MarginBounds.Y + j * insFrameH + 40,
                            e.MarginBounds.X + insSizeW + insSizeH + plusX, e.MarginBounds.Y + j * insFrameH + 40);
                        g.DrawLine(Pens.Gray, e.MarginBounds.X + insSizeW + plusX, e.MarginBounds.Y + j * insFrameH + 80,
                            e.MarginBounds.X + insSizeW + insSizeH + plusX, e.MarginBounds.Y + j * insFrameH + 80);
                        g.DrawLine(Pens.Gray, e.MarginBounds.X + insSizeW + plusX, e.MarginBounds.Y + j * insFrameH + 120,
                            e.MarginBounds.X + insSizeW + insSizeH + plusX, e.MarginBounds.Y + j * insFrameH + 120);
                        g.DrawLine(Pens.Gray, e.MarginBounds.X + insSizeW + plusX, e.MarginBounds.Y + j * insFrameH + 160,
                            e.MarginBounds.X + insSizeW + insSizeH + plusX, e.MarginBounds.Y + j * insFrameH + 160);
                    }
                    else
                    {
                        // The text wraps within the notes area's width, starting at the top of the
                        // row.
                        g.DrawString(note, f, Brushes.Black, 
                            new RectangleF(e.MarginBounds.X + insSizeW + plusX, 
                                e.MarginBounds.Y + j * insFrameH,
                                insSizeH,
                                insFrameH),
                            StringFormat.GenericTypographic);
                    }
                    im.Dispose();
                    _slidePrinted++;
                }
            }
        }
    }
}
