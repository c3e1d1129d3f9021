/*
 * Builds a bitmap-font texture and glyph table from an installed TrueType font. LoadFontsInstalled
 * fills _fontItems and the combo box, and each selection shows a preview plus a warning from
 * CheckFont listing glyphs that draw no pixels. On convert, CreateFont renders the glyphs into a
 * 1024x1024 PNG and writes a .dat record table in the temp folder, retrying 10 pixels smaller
 * while it reports that the font does not fit. The .ttf, .dat and .png are then copied into the
 * user font folder. InitializeComponent must run before LoadFontsInstalled, and the constructor
 * needs at least one listed font for SelectedIndex = 0.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections.Generic;
using System.IO;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

using SEForms.Forms;
using GalleNia;
using GalleNia.Properties;
using GalleNia.Tools;

namespace FontCreator
{
	public class FontCreatorForm: SEForm
	{
		string _fontDir;
		SEButton _convertButton;
		SEGroupBox _chooseFontGroupBox;
		SEComboBox _fontListBox;
		SEGroupBox _previewGroupBox;
		SELabel _fontPreview;
		SEButton _cancelButton;
		SEPictureBox _warningLogo;
		SELabel _warningText;
		/// <summary>
		/// Glyph order for the texture; CreateFont and CheckFont walk it, then one sentinel entry
		/// and the six extra characters, which is why the header count is Length+1+6, so 7 more
		/// than this string's length.
		/// </summary>
		string _letters = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789äöüÄÖÜß$€,+*#%&/()=?'!\\][{},.;:-_<>\\@#²|\"ÁÀÂĂÃÉÊÎÍÍÓÔÕÚÑáàâăãéêíîóôõúñıİşŞğĞĳĲæÆœŒŃń‚‚ńŃńŃõÕçÇöÖýÝłŁżŻźŹşŞÂâîÎşŞŞşşţŢţŢÇÄÜäöüßÖÖüüÔÔäÄ€~ÞÐÆØÅýþðø";
		
		/// <summary>
		/// Filled by LoadFontsInstalled and searched by convert_Click to find the .ttf file behind
		/// the chosen family name.
		/// </summary>
		List<FontItem> _fontItems = new List<FontItem>();
		
		int _textureWidth = 1024;
		int _textureHeight = 1024;
		/// <summary>
		/// Starting pixel size; convert_Click steps it down by 10 on each failed attempt, while
		/// CheckFont always measures at this size.
		/// </summary>
		int _fontSize = 70;
		
		public FontCreatorForm():base(563,322,false,true,MainForm.Instance())
		{
			_fontDir = Environment.GetFolderPath(Environment.SpecialFolder.Fonts);
			InitializeComponent();
			_warningLogo.BackColor = Color.Transparent;
			
			LoadFontsInstalled();
			_fontListBox.SelectedIndex = 0;
			SetText();
			// Called directly so the preview and warning match the preselected first font; the
			// handler ignores its arguments.
			_fontListBox_SelectedIndexChanged(null,null);
		}

		void SetText()
		{
			Text = GalleNia.GeneralTool.ChangeGalleNiaToSelraFen(Resources.FontCreatorTitle);
			_convertButton.Text = Resources.FontCreatorConvertButton;
			_cancelButton.Text = Resources.cancelButton;
			_chooseFontGroupBox.Text = Resources.FontCreatorGroupFontList;
			_previewGroupBox.Text = Resources.FontCreatorGroupPreview;
		}
		
		void convert_Click(object sender, EventArgs e)
		{
			WaitCursor = true;
			int i = _fontSize;
			string fontname = _fontListBox.SelectedItem.ToString();
			
			// CreateFont returns true when the glyphs do not fit, so sizes 70, 60, 50 and so on
			// are tried until one succeeds.
			while(CreateFont(fontname, i))
				i-=10;

			string tmpPath = GeneralTool.GetTmpPath();
			string fontPath = GeneralTool.GetUserFontDir();
			
			string tmpDatFile = tmpPath + "/" + fontname + ".dat";
			string tmpPngFile = tmpPath + "/" + fontname + ".png";
			
			string datFile = fontPath + "/" + fontname + ".dat";
			string pngFile = fontPath + "/" + fontname + ".png";
			string ttfFile = fontPath + "/" + fontname + ".ttf";
			
			if (!Directory.Exists(fontPath))
			{
				Directory.CreateDirectory(fontPath);
			}
			
			// If several files share the chosen family name, each is copied in turn to the same
			// target, so the last one listed remains.
			foreach (FontItem v in _fontItems)
			{
				if (v._name == fontname)
				{
					GeneralTool.CopyFileOverwrite(Path.Combine(_fontDir, v._filename), ttfFile);
				}
			}
			// These temp files come from the last CreateFont call, which is the one that returned
			// false and saved the PNG.
			GeneralTool.CopyFileOverwrite(tmpDatFile, datFile);
			GeneralTool.CopyFileOverwrite(tmpPngFile, pngFile);
			
			WaitCursor = false;
			// Set before Close so the caller can read the result once the dialog ends.
			DialogClosedWithOk = true;
			Close();
			Dispose();
		}
		
		/// <summary>
		/// Returns true when the font at this size cannot fit the texture, in which case the PNG is
		/// not saved and the caller retries smaller.
		/// </summary>
		bool CreateFont(string fontname, int size)
		{
			bool stop = false;
			// extralength is the diameter of the sentinel's drawn circle; extrawidth is its
			// vertical offset inside the texture row.
			int extralength = 20;
			int extrawidth = 30;
			
			// Normal
			Font fontOne = null;
			// Falls back from Regular to Bold to Italic; only the Italic attempt is left uncaught.
			try
			{
				fontOne = new Font(fontname, size, FontStyle.Regular, GraphicsUnit.Pixel);
			}
			catch (Exception)
			{
				try
				{
					fontOne = new Font(fontname, size, FontStyle.Bold, GraphicsUnit.Pixel);
				}
				catch (Exception)
				{
					fontOne = new Font(fontname, size, FontStyle.Italic, GraphicsUnit.Pixel);
				}
			}
			
			// Work image
			Bitmap bitmapOne = new Bitmap(_textureWidth, _textureHeight,
			                              PixelFormat.Format32bppArgb);
			Graphics gfxOne = Graphics.FromImage(bitmapOne); 
			
			//
			// Test maxsize for texture
			//
			int w;
			int h;
			w = (int)gfxOne.MeasureString(@"A", fontOne).Width;
			h = (int)gfxOne.MeasureString(@"A", fontOne).Height;
			// A single "A" wider than 102 or taller than 204 pixels (1024/10, 1024/5) ends this
			// attempt at once.
			if ((w > _textureWidth/10) || (h > _textureHeight/5))
			{
				stop = true;
				return stop;
			}
			
			//
			// Max width for space " " font
			//
			w = (int)gfxOne.MeasureString(@" ", fontOne).Width;
			h = (int)gfxOne.MeasureString(@" ", fontOne).Height;
			
            string tmpPath = GeneralTool.GetTmpPath();
            // File.Create truncates, so each retry rewrites the table from scratch.
            FileStream outFile = File.Create(tmpPath + "/" + fontname + ".dat");
			BinaryWriter outBinary = new BinaryWriter(outFile);

			//
			// Write file header
			//
			outBinary.Write(_textureWidth);
			outBinary.Write(_textureHeight);
			outBinary.Write(0);
			outBinary.Write(0);
			outBinary.Write(0);
			outBinary.Write(_letters.Length+1+6);

			// Pinceau
			System.Drawing.Brush b=new SolidBrush(Color.FromArgb(255,255,255));
			
			//
			// Antialiasing
			gfxOne.SmoothingMode =
				System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			gfxOne.TextRenderingHint =
				System.Drawing.Text.TextRenderingHint.AntiAlias;

			outBinary.Write(h);
			outBinary.Write(w);
			outBinary.Write(0);
			
			int posx = 0;
			int posy = 0;
						
			// Layout in pixels: 1 between glyphs, 3 margin added to each width, 1 between rows,
			// and 100 of padding around each measured glyph.
			int spaceletters = 1;
			int marginletters = 3;
			int spaceline = 1;
			int distanceajustment = 100;
			
			// Code written for the sentinel entry that draws a circle instead of a character.
			char lastchar = (char) 128;
			char[] extrachar = new char[6] {'Ğ','ğ','ı','İ','ş','Ş'};
			int extracharpos = -1;
			
			for (int textlength=0; textlength<_letters.Length+1 + 6 && !stop; textlength++)
			{
				Char currentChar;
				string currentCharstring;
				
				if (textlength == _letters.Length)
				{
					currentChar = lastchar;
					currentCharstring = "€";
				}
				else if (textlength > _letters.Length)
				{
					extracharpos++;
					currentChar = extrachar[extracharpos];
					currentCharstring = new string(currentChar, 1);
				}
				else
				{
					currentChar = _letters[textlength];
					currentCharstring = _letters[textlength].ToString();
				}

				// The 100-pixel padding lets the glyph be drawn 50 pixels in, so ink that
				// overhangs its measured box is not clipped before scanning.
				w = (int)gfxOne.MeasureString(currentCharstring, fontOne).Width + distanceajustment;
				h = (int)gfxOne.MeasureString(currentCharstring, fontOne).Height;

				if ((w > _textureWidth) || (h > _textureHeight))
				{
					stop = true;
				}
				else
				{
					//
					// Work image
					//
					Bitmap bitmapCurrent = new Bitmap(w, h,
					                                  PixelFormat.Format32bppArgb);
					Graphics gfxCurrent = Graphics.FromImage(bitmapCurrent);
					
					// Any entry whose string is "€" draws a filled circle rather than the
					// character.
					if (currentCharstring == "€")
					{
						gfxCurrent.FillEllipse(Brushes.White, distanceajustment/2, 0, extralength, extralength);
					}
					else
					{
						gfxCurrent.DrawString(currentCharstring, fontOne, b, distanceajustment/2, 0);
					}
					

					//
					// Anchor position for left and right
					//
					int left = 0;
					int right = w - 1;
					Boolean endfound = false;
					
					// Scans columns from the left for any non-transparent pixel; if none is found,
					// left ends at w.
					while (!endfound && left != w)
					{
						for (int y = 0; y < h; y++)
						{
							Color c = bitmapCurrent.GetPixel(left, y);
							if(c.A != 0)
							{
								endfound = true;
							}
						}
						if (!endfound)
						{
							left = left+1;
						}
					}
					
					endfound = false;
					// Same scan from the right edge toward column 0.
					while (!endfound && right != 0)
					{
						for (int y = 0; y < h; y++)
						{
							Color c = bitmapCurrent.GetPixel(right, y);
							if(c.A != 0)
							{
								endfound = true;
							}
						}
						if (!endfound)
						{
							right--;
						}
					}
					if (currentCharstring == "€")
					{
						right += extralength;
					}
					
					// Both edges become offsets from the drawing origin. Example: ink in columns
					// 55..90 gives left 5, right 40, so size_real is 35.
					left -= distanceajustment/2;
					right -= distanceajustment/2;
					
					int size_real = right-left;
					
					// A glyph with no ink gives size_real of zero or below and is recorded with
					// zero position and width.
					if (size_real > 0)
					{
						size_real = size_real + marginletters;
						// Wraps to a new row when the glyph would pass the right edge; row height
						// is this glyph's measured height plus 1.
						if((posx + size_real) > _textureWidth)
						{
							posx = 0;
							posy += h + spaceline;
						}

						if (currentCharstring == "€")
						{
							gfxOne.FillEllipse(Brushes.White, posx - left, posy + extrawidth, extralength, extralength);
						}
						else
						{
							// Drawing at posx - left puts the first inked column exactly at posx.
							gfxOne.DrawString(currentCharstring, fontOne, b, posx - left, posy);
						}
						
                        // The six extra characters are recorded as codes 16 to 21 instead of their
                        // character values.
                        if (extracharpos == -1)
                        {
                            outBinary.Write((int)currentChar);
                        }
                        else
                        {
                            outBinary.Write(16 + extracharpos);
                        }
						// Each record is code, x, y, width; x is shifted 2 left and width widened
						// by 2. With size_real 38 at posx 0 this writes -2, posy, 40, and posx
						// advances to 42.
						outBinary.Write(posx-2);
						outBinary.Write(posy);
						outBinary.Write(size_real+2);
						posx = posx + size_real + spaceletters + marginletters;
					}
					else
					{
                        if (extracharpos == -1)
                        {
                            outBinary.Write((int)currentChar);
                        } 
                        else
                        {
                            outBinary.Write(16 + extracharpos);
                        }
						outBinary.Write(0);
						outBinary.Write(0);
						outBinary.Write(0);
					}
					// Running past the bottom edge ends the loop and makes this attempt fail.
					if (posy+h > _textureHeight)
					{
						stop = true;
					}
				}
				// RGBA
				if (!stop)
				{
					// Rewrites the whole texture after each glyph: alpha is kept and RGB forced to
					// white.
					BitmapData pixels = bitmapOne.LockBits(new Rectangle(0, 0, _textureWidth, _textureHeight),
					                    ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
					unsafe
					{
					    UInt32* pImageData = (UInt32*)pixels.Scan0;
					    UInt32 pixel, transparency;
					    for (int j = 0; j < _textureHeight; j++)
					    {
					        for (int i = 0; i < _textureWidth; i++)
					        {
					            // Indexing by i + j * width matches the rows because a 32bpp row
					            // holds exactly width*4 bytes.
					            pixel = *(UInt32*)(pImageData + i + j * _textureWidth);
					            transparency = pixel & 0xFF000000;
								transparency |= 0x00FFFFFF;
					            *(UInt32*)(pImageData + i + j * _textureWidth) = transparency;
					        }
					    }
					}
					bitmapOne.UnlockBits(pixels);
				}
			}
			
			// Save file out (can be saved in *.png, *.gif...
			if (!stop)
			{
				bitmapOne.Save(tmpPath + "/" + fontname + ".png", ImageFormat.Png);
			}
			
			// Close all
			outBinary.Close();
            // True means the caller must retry with a smaller size.
            return stop;
		}
		
		
		
		/// <summary>
		/// Returns empty when every glyph draws some pixel, otherwise a warning listing the blank
		/// characters, or a not-found message when no style of the font can be created.
		/// </summary>
		string CheckFont(string fontname)
		{
			string warning = string.Empty;
			
			// bidon
			Font fontBidon = null;
			Bitmap bitmapBidon = new Bitmap(_textureWidth, _textureHeight,
			                                PixelFormat.Format32bppArgb);
			Graphics gfxBidon = Graphics.FromImage(bitmapBidon);
			List<char> notfoundchar = new List<char>();
			
			// Normal
			try
			{
				fontBidon = new Font(fontname, _fontSize, FontStyle.Regular, GraphicsUnit.Pixel);
			}
			catch (Exception)
			{
				try
				{
					fontBidon = new Font(fontname, _fontSize, FontStyle.Bold, GraphicsUnit.Pixel);
				}
				catch (Exception)
				{
					try
					{
						fontBidon = new Font(fontname, _fontSize, FontStyle.Italic, GraphicsUnit.Pixel);
					}
					catch (Exception)
					{
						return Resources.FontCreatorErrorFontNotFound;
					}
				}
			}
			
			char lastchar = (char) 128;
			char[] extrachar = new char[6] {'Ğ','ğ','ı','İ','ş','Ş'};
			int extracharpos = -1;
			
			for (int textlength=0; textlength<_letters.Length+1 + 6; textlength++)
			{
				Char currentChar;
				string currentCharstring;
				
				if (textlength == _letters.Length)
				{
					currentChar = lastchar;
					currentCharstring = "€";
				}
				else if (textlength > _letters.Length)
				{
					extracharpos++;
					currentChar = extrachar[extracharpos];
					currentCharstring = new string(currentChar, 1);
				}
				else
				{
					currentChar = _letters[textlength];
					currentCharstring = _letters[textlength].ToString();
				}
				
				int w;
				int h;
				w = (int)gfxBidon.MeasureString(currentCharstring, fontBidon).Width;
				h = (int)gfxBidon.MeasureString(currentCharstring, fontBidon).Height;
				
				Bitmap bitmapCurrent = new Bitmap(w, h, PixelFormat.Format32bppArgb);
				Graphics gfxCurrent = Graphics.FromImage(bitmapCurrent);
				
				// The circle sentinel and any "€" entry are skipped, since they are not checked
				// here.
				if (currentCharstring != "€")
				{
					gfxCurrent.DrawString(currentCharstring, fontBidon, Brushes.Black, 0, 0);
					
					int left = 0;
					Boolean endfound = false;
					
					while (!endfound && left != w)
					{
						for (int y = 0; y < h; y++)
						{
							Color c = bitmapCurrent.GetPixel(left, y);
							if(c.A != 0)
							{
								endfound = true;
							}
						}
						if (!endfound)
						{
							left = left+1;
						}
					}
					
					// No column had ink, so the font has nothing to draw for this character.
					if (left == w)
					{
						notfoundchar.Add(currentChar);
					}
				}	
			}
			
			gfxBidon.Dispose();
			bitmapBidon.Dispose();
			
			if (notfoundchar.Count > 0)
			{
				warning += Resources.FontCreatorCharNotFound;
				foreach (char c in notfoundchar)
				{
					// Each missing character is followed by a space.
					warning = warning + c + " ";
				}
			}
			
			warning = GalleNia.GeneralTool.ChangeGalleNiaToSelraFen(warning);
			return warning;
		}
		
		
		protected static FileInfo[] GetDirFiles(string path, string pattern)
		{
			DirectoryInfo dir = new DirectoryInfo(path);
			FileInfo[] files = dir.GetFiles(pattern);
			return files;
		}
		
		/// <summary>
		/// Lists only .ttf files (extension checked case-insensitively) whose first family has a
		/// Regular style and can be looked up through NSFont by that family name; failing files are
		/// logged and skipped.
		/// </summary>
		void LoadFontsInstalled()
		{
			_fontItems.Clear();
			_fontListBox.ClearItems();
			
			FileInfo[] fontlist = GetDirFiles(_fontDir, "*");
			foreach (FileInfo file in fontlist)
			{
				if (file.Extension.ToLower() == ".ttf")
				{
					try
					{
						System.Drawing.Text.PrivateFontCollection pfc =
							new System.Drawing.Text.PrivateFontCollection();
						pfc.AddFontFile(file.FullName);
						FontFamily ff = pfc.Families[0];
						if (ff.IsStyleAvailable(FontStyle.Regular))
						{
							MonoMac.AppKit.NSFont testFont =
								MonoMac.AppKit.NSFont.FromFontName(ff.Name, 30);
							if (testFont != null)
							{
								FontItem fontItem = new FontItem();
								fontItem._filename = file.Name;
								fontItem._name = ff.Name;
								_fontItems.Add(fontItem);
							}
						}
						pfc.Dispose();
					}
					catch (Exception)
					{
						Log.Write("Exception when loading fonts");
						Log.WriteInFile("Exception when loading fonts");
					}
				}
			}
			
			// The combo box order matches _fontItems.
			foreach (FontItem f in _fontItems)
			{
				_fontListBox.AddItem(f._name);
			}
		}

		class FontItem
		{
			public string _name;
			public string _filename;
		};
		
		void _fontListBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			string fontName = _fontListBox.SelectedItem.ToString();
			_fontPreview.SetFont(fontName, 30);
			_fontPreview.Text = "ABCDEFGHabcdefgh,0123456789";
			SetWarning(CheckFont(fontName));
		}
		
		void SetWarning(string w)
		{
			// An empty string hides both the icon and the text.
			if (w == string.Empty)
			{
				_warningLogo.Visible = false;
				_warningText.Visible = false;
			}
			else
			{
				_warningLogo.Visible = true;
				_warningText.Visible = true;
			}
			_warningText.Text = w;
		}
		
		void _cancelButton_Click(object sender, EventArgs e)
		{
			DialogClosedWithOk = false;
			Close();
			Dispose();
		}
		
		/// <summary>
		/// Builds and places the controls; the combo box's Clicked event drives the preview and
		/// warning update.
		/// </summary>
		void InitializeComponent()
		{
			_convertButton = new SEButton();
			_chooseFontGroupBox = new SEGroupBox();
			_fontListBox = new SEComboBox();
			_previewGroupBox = new SEGroupBox();
			_fontPreview = new SELabel();
			_cancelButton = new SEButton();
			_warningLogo = new SEPictureBox();
			_warningText = new SELabel();
			
			// cl_convertButton
			_convertButton.Location = new Point(313, 287);
			_convertButton.Size = new System.Drawing.Size(154, 23);
			_convertButton.Clicked += new System.EventHandler(this.convert_Click);
			// cl_chooseFontGroupBox
			_chooseFontGroupBox.Location = new Point(12, 12);
			_chooseFontGroupBox.Size = new System.Drawing.Size(200, 298);
			// cl_fontListBox
			_fontListBox.Location = new Point(6, 19);
			_fontListBox.Size = new System.Drawing.Size(178, 25);
			_fontListBox.Clicked +=
				new EventHandler(this._fontListBox_SelectedIndexChanged);
			_chooseFontGroupBox.Add(_fontListBox);
			// cl_previewGroupBox
			_previewGroupBox.Location = new Point(229, 12);
			_previewGroupBox.Size = new System.Drawing.Size(322, 178);
			// cl_fontPreview
			_fontPreview.Location = new Point(3, 16);
			_fontPreview.AutoSize = false;
			_fontPreview.Size = new System.Drawing.Size(316, 150);
			_previewGroupBox.Add(_fontPreview);
			// cl_cancelButton
			_cancelButton.Location = new Point(473, 287);
			_cancelButton.Size = new System.Drawing.Size(75, 23);
			_cancelButton.Clicked +=
				new EventHandler(this._cancelButton_Click);
			// cl_warningLogo
			_warningLogo.Image = Resources.warning48;
			_warningLogo.Location = new Point(229, 197);
			_warningLogo.Size = new System.Drawing.Size(48, 48);
			// cl_warningText
			_warningText.Location = new Point(283, 196);
			_warningText.AutoSize = false;
			_warningText.Size = new System.Drawing.Size(265, 85);
			Controls.Add(_warningText);
			Controls.Add(_warningLogo);
			Controls.Add(_cancelButton);
			Controls.Add(_previewGroupBox);
			Controls.Add(_chooseFontGroupBox);
			Controls.Add(_convertButton);
		}
	}
}
