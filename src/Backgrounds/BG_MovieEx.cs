/*
 * Edits and stores a background made of a back color plus an ordered stack of picture and movie
 * layers. The parameter buffer holds R, G and B, a layer count, then per layer: movie flag, path,
 * width, height, inner width, inner height, zoom, fx, angle, opacity, x, y and loop flag.
 * getValues and setValues read and write that layout, and the static helpers walk it again, so all
 * must keep the same field order. GUI handlers edit the selected layer and call ValuesToParameter.
 * _layers and _layerList.Items are kept parallel, so one index names the same layer in both.
 */
using System;
using GalleNia.DataHandling;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using SEForms;
using SEForms.Forms;
using GalleNia.Tools;
using GalleNia.Properties;
using System.Collections.Generic;

namespace GalleNia.Backgrounds {
	/// <summary>
	/// FULL_ONLY and BASE_BACKGROUND_ID are static members other code can read by class name.
	/// </summary>
	public class BG_MovieEx : BaseBackground {

		// Nur im GUI anzeigen
		public const bool FULL_ONLY = true;

        /// <summary>
        /// Written into _bg.TypeID when getValues rewrites the parameters after remapping a path.
        /// </summary>
        public static int BASE_BACKGROUND_ID = 170;

		// Hintergrundfarbe
		Color _backColor;

		/// <summary>
		/// _width/_height are the full media size and _iwidth/_iheight the region drawn, centered
		/// inside it; _zoom and _opacity are percentages, and _fx holds the filter index for movies
		/// and the mode index for pictures.
		/// </summary>
		private class Layer {
			public bool _movie;
			public string _filename;
			public int _width;
			public int _height;
			public int _iwidth;
			public int _iheight;
			public int _zoom;
			public int _fx;
			public int _angle;
			public int _opacity;
			public int _x;
			public int _y;
            public bool _loop;

			public Layer() {
			}

			/// <summary>
			/// The list box shows this text, so entries read as movie or picture, not as file
			/// names.
			/// </summary>
			public override string ToString() {
				if (_movie) {
					return Resources.Movie;
				} else {
					return Resources.Picture;
				}
			}
		}

		// Layer Liste
		private List<Layer> _layers = new List<Layer>();

		// GUI Komponenten

		SELabel	_backColorLabel;
		SEColorControl _backColorPictureBox;
		SEGroupBox _layersGroupBox;
		System.Windows.Forms.ListBox _layerList;

		SEButton _upButton;
		SEButton _downButton;
		SEButton _delButton;
		SEButton _addPictureButton;
		SEButton _addMovieButton;

		SELabel _movieLabel;
		SETextBox _movieTextBox;
		SEButton _movieButton;
		SELabel _zoomLabel;
		SENumericUpDown _zoomEdit;
		SELabel _fxLabel;
		SEComboBox _fxValue;
		SELabel _modeLabel;
		SEComboBox _modeValue;
		SELabel _angleLabel;
		SENumericUpDown _angleEdit;
		SELabel _opacityLabel;
		SENumericUpDown _opacityEdit;
		SELabel _xLabel;
		SENumericUpDown _xEdit;
		SELabel _yLabel;
		SENumericUpDown _yEdit;
        SECheckBox _loopCheckbox;

		public static void OnLoad() {
		}

		public BG_MovieEx() {
			InitializeComponent();
			SetText();
		}

		/// <summary>
		/// The controls are built and labeled before BaseBackgroundInit runs.
		/// </summary>
		public BG_MovieEx(SEBackground b)
			: base(b) {
			InitializeComponent();
			SetText();
			BaseBackgroundInit();
		}

		private void SetText() {
			_backColorLabel.Text = Resources.BackgroundColorLabel;

			_zoomLabel.Text = Resources.Zoom + ":";
			_movieLabel.Text = Resources.NameMovie;
			_movieButton.Text = Resources.ChooseLabel;

			_angleLabel.Text = Resources.AngleProperty + ":";
			_opacityLabel.Text = Resources.Opacity + ":";

			_fxLabel.Text = Resources.MovieFilter;

			_layersGroupBox.Text = Resources.Layers;

			_xLabel.Text = Resources.XProperty + ":";
			_yLabel.Text = Resources.YProperty + ":";

            _loopCheckbox.Text = Resources.LoopMovie;

			// Filter list
			_fxValue.AddItem(Resources.MovieFilterItem0);
			_fxValue.AddItem(Resources.MovieFilterItem1);
			_fxValue.AddItem(Resources.MovieFilterItem2);
			_fxValue.AddItem(Resources.MovieFilterItem3);
			_fxValue.AddItem(Resources.MovieFilterItem4);
			_fxValue.AddItem(Resources.MovieFilterItem5);
			_fxValue.AddItem(Resources.MovieFilterItem6);
			_fxValue.AddItem(Resources.MovieFilterItem7);
			_fxValue.AddItem(Resources.MovieFilterItem8);
			_fxValue.AddItem(Resources.MovieFilterItem9);
			_fxValue.AddItem(Resources.MovieFilterItem11);
			_fxValue.AddItem(Resources.MovieFilterItem10);
			_fxValue.AddItem(Resources.MovieFilterItem12);
			_fxValue.AddItem(Resources.MovieFilterItem13);
			_fxValue.AddItem(Resources.MovieFilterItem14);

			_modeLabel.Text = Resources.Mode;
			_modeValue.AddItem(Resources.StandardMode);
			_modeValue.AddItem(Resources.Tile);
		}

		/// <summary>
		/// Defaults: black back color and no layers.
		/// </summary>
		protected override void initValues() {
			_backColor = Color.FromArgb(0, 0, 0);
			_layers.Clear();
		}

		protected override void updateGUI() {
			// Backcolor
			_backColorPictureBox.Color = _backColor;

			// List
			int saveSel = _layerList.SelectedIndex;
			_layerList.Items.Clear();

			int cnt = 0;
			foreach (Layer l in _layers) {
				_layerList.Items.Add(l);

				if (cnt == saveSel) {
					_layerList.SelectedIndex = cnt;
				}
				cnt++;
			}
            updateDetails();
			updateButtons();
		}

		/// <summary>
		/// Enables and fills the detail controls from the selected layer, or disables and resets
		/// them when nothing is selected; if setting a value raises a Changed event then, those
		/// handlers return at once because the index is -1.
		/// </summary>
		private void updateDetails() {
			int selIndex = _layerList.SelectedIndex;
			if (selIndex == -1) {
				_movieButton.Enabled = false;
				_movieTextBox.Enabled = false;
				_zoomEdit.Enabled = false;
				_fxValue.Enabled = false;
				_modeValue.Enabled = false;
				_angleEdit.Enabled = false;
				_opacityEdit.Enabled = false;
				_xEdit.Enabled = false;
				_yEdit.Enabled = false;
                _loopCheckbox.Enabled = false;

				_movieTextBox.Text = string.Empty;
				_zoomEdit.Value = 100;
				_angleEdit.Value = 0;
				_fxValue.SelectedIndex = 0;
				_modeValue.SelectedIndex = 0;
				_opacityEdit.Value = 100;
				_xEdit.Value = 0;
				_yEdit.Value = 0;
                _loopCheckbox.Checked = false;
			} else {
				_movieButton.Enabled = true;
				_movieTextBox.Enabled = true;
				_zoomEdit.Enabled = true;
				_fxValue.Enabled = true;
				_modeValue.Enabled = true;
				_angleEdit.Enabled = true;
				_opacityEdit.Enabled = true;
				_xEdit.Enabled = true;
				_yEdit.Enabled = true;
                _loopCheckbox.Enabled = true;

				Layer lay = _layers[selIndex];
				_movieTextBox.Text = GeneralTool.GetFilenameNoTimestamp(lay._filename);
				_zoomEdit.Value = lay._zoom;
				_angleEdit.Value = lay._angle;
				_xEdit.Value = lay._x;
				_yEdit.Value = lay._y;
                _loopCheckbox.Checked = lay._loop;

				// The same _fx value feeds the filter combo for movies and the mode combo for
				// pictures.
				if (lay._movie) {
					// Movie properties
					_fxValue.SelectedIndex = lay._fx;
					_modeValue.Visible = false;
					_modeLabel.Visible = false;
					_fxValue.Visible = true;
					_fxLabel.Visible = true;
                    _loopCheckbox.Visible = true;
					_movieLabel.Text = Resources.NameMovie;
				} else {
					// Image property
					_modeValue.SelectedIndex = lay._fx;
					_modeValue.Visible = false;
					_modeLabel.Visible = false;
					_fxValue.Visible = false;
					_fxLabel.Visible = false;
                    _loopCheckbox.Visible = false;
					_movieLabel.Text = Resources.imageNameLabel;
				}
				_opacityEdit.Value = lay._opacity;
			}
		}

		/// <summary>
		/// Reads fields in exactly the order setValues writes them; a layer count larger than the
		/// data present would make the parser read past its fields.
		/// </summary>
		protected override void getValues(ParameterParser p) {
			// Hintergrundfarbe auslesen
			int r = p.GetInt();
			int g = p.GetInt();
			int b = p.GetInt();
			_backColor = Color.FromArgb(r, g, b);

			// Anzahl der Layer auslesen
			int cnt = p.GetInt();

			_layers.Clear();
			bool remapped = false;
			for (int i = 0; i < cnt; i++) {
				Layer lay = new Layer();

				lay._movie = p.GetBool();
				lay._filename = p.GetPath();

				// ggf. Filename anpassen

                // Replace Pathname in Background
				if (lay._filename.StartsWith("\\Data\\")) {
                    // try to replace Data-Path with App-Path
					try {
						if (!File.Exists(GeneralTool.GetAppDir() + lay._filename)) {
							lay._filename = GeneralTool.GetTmpFilename(lay._filename);

							remapped = true;
						}
					} catch (Exception) {
					}
				}


                // Template paths are checked as stored, not prefixed with the app directory.
                if (lay._filename.Contains("BGTemplates\\")) {
                    try {
                        string fname = lay._filename;
                        if (!File.Exists(fname)) {
                            lay._filename = GeneralTool.GetTmpFilename(fname);
                            remapped = true;
                        }
                    } catch (Exception) {
                    }
                }

				lay._width = p.GetInt();
				lay._height = p.GetInt();
				lay._iwidth = p.GetInt();
				lay._iheight = p.GetInt();
				lay._zoom = p.GetInt();
				lay._fx = p.GetInt();
				lay._angle = p.GetInt();
				lay._opacity = p.GetInt();
				lay._x = p.GetInt();
				lay._y = p.GetInt();
                lay._loop = p.GetBool();

				_layers.Add(lay);
			}

			// When any path changed, the buffer is rebuilt through setValues so the new paths
			// persist; this also redraws the preview. Failures are ignored and the old buffer
			// stays.
			if (remapped) {
				try {
					// Parameter generieren
					_bg.TypeID = BASE_BACKGROUND_ID;

					ParameterParser pr = new ParameterParser();
					setValues(pr);
					_bg.Parameters = pr.Buffer;
				} catch (Exception) {
				}
			}
		}

		/// <summary>
		/// Returns the fx of movie layers in stack order, skipping pictures; layers [movie fx 3,
		/// picture, movie fx 0] give [3, 0]. Every field is read to advance the parser.
		/// </summary>
		public static List<int> GetFilter(SEBackground b) {
			List<int> returnValue = new List<int>();
			ParameterParser p = new ParameterParser(b.Parameters);

			int r = p.GetInt();
			int g = p.GetInt();
			int blue = p.GetInt();

			int cnt = p.GetInt();

			for (int i = 0; i < cnt; i++) {
				bool movie = p.GetBool();
				string mfile = p.GetPath();
				int width = p.GetInt();
				int height = p.GetInt();
				int iwidth = p.GetInt();
				int iheight = p.GetInt();
				int zoom = p.GetInt();
				int fx = p.GetInt();
				int ang = p.GetInt();
				int opa = p.GetInt();
				int x = p.GetInt();
				int y = p.GetInt();
				bool loop = p.GetBool();

				if (movie) {
					returnValue.Add(fx);
				}
			}

			return returnValue;
		}

		/// <summary>
		/// Built like GetFilter, so index i of both lists refers to the same movie layer.
		/// </summary>
		public static List<bool> GetLoop(SEBackground b) {
			List<bool> returnValue = new List<bool>();
			ParameterParser p = new ParameterParser(b.Parameters);

			int r = p.GetInt();
			int g = p.GetInt();
			int blue = p.GetInt();

			int cnt = p.GetInt();

			for (int i = 0; i < cnt; i++) {
				bool movie = p.GetBool();
				string mfile = p.GetPath();
				int width = p.GetInt();
				int height = p.GetInt();
				int iwidth = p.GetInt();
				int iheight = p.GetInt();
				int zoom = p.GetInt();
				int fx = p.GetInt();
				int ang = p.GetInt();
				int opa = p.GetInt();
				int x = p.GetInt();
				int y = p.GetInt();
				bool loop = p.GetBool();

				if (movie) {
					returnValue.Add(loop);
				}
			}

			return returnValue;
		}

		/// <summary>
		/// Writes the back color, count and every layer field in getValues order, then redraws the
		/// preview.
		/// </summary>
		protected override void setValues(ParameterParser p) {
			// Hintergrundfarbe setzen
			p.SetInt(_backColor.R);
			p.SetInt(_backColor.G);
			p.SetInt(_backColor.B);
			
			// Anzahl der Layer setzen
			p.SetInt(_layers.Count);
			foreach (Layer l in _layers) {
				p.SetBool(l._movie);
				p.SetString(l._filename);
				p.SetInt(l._width);
				p.SetInt(l._height);
				p.SetInt(l._iwidth);
				p.SetInt(l._iheight);
				p.SetInt(l._zoom);
				p.SetInt(l._fx);
				p.SetInt(l._angle);
				p.SetInt(l._opacity);
				p.SetInt(l._x);
				p.SetInt(l._y);
                p.SetBool(l._loop);
			}

			CreatePreviewImage();
		}

		/// <summary>
		/// Renders a 1024x768 preview; layers are drawn from last to first, so layer 0 ends on top.
		/// </summary>
		private void CreatePreviewImage() {
			Bitmap bmp = new Bitmap(1024, 768);
			Graphics g = Graphics.FromImage(bmp);

			// Hintergrundfarbe setzen
			Brush b = new SolidBrush(_backColor);
            g.FillRectangle(b, new Rectangle(0, 0, 1024, 768));

			for (int i = _layers.Count - 1; i >=0; i--) {
				Layer l = _layers[i];
				// Layers without a file yet, such as freshly added ones, are skipped.
				if (l._filename != string.Empty) {
					Image img = null;
					if (l._movie) {
						img = GeneralTool.LoadImageFromFile(GeneralTool.GetMovieThumbname(GeneralTool.AddFullPath(l._filename)));
					} else {
						img = GeneralTool.LoadImageFromFile(GeneralTool.AddFullPath(l._filename));
					}

					// Integer percent scaling: inner width 800 at zoom 50 gives 400.
					int zwidth = (l._iwidth * l._zoom) / 100;
					int zheight = (l._iheight * l._zoom) / 100;

					Image opa;

					Image zimg = img;
					if (l._movie) {
						zimg = ImageFilter.AddFilter(img as Bitmap, l._fx);
					}

					// Opacity percent becomes a 0–1 factor, e.g. 75 gives 0.75.
					opa = GeneralTool.SetImageOpacity(zimg, l._opacity / 100f);

					// Moves the origin to the canvas center plus the layer offset: with zwidth 400
					// the x origin is (1024-400)/2 + x + 200 = 512 + x, so rotation turns around
					// the image center.
					g.TranslateTransform((1024 - zwidth) / 2 + l._x + zwidth / 2, (768 - zheight) / 2 + l._y + zheight / 2);
					// The angle is negated before RotateTransform.
					g.RotateTransform(-l._angle);
					// The source rectangle takes the inner region centered in the full image:
					// width 1000, inner 800 starts at x 100.
					g.DrawImage(opa, new Rectangle(-zwidth / 2, -zheight / 2, zwidth, zheight),
						new Rectangle((l._width - l._iwidth) / 2, (l._height - l._iheight) / 2, l._iwidth, l._iheight), GraphicsUnit.Pixel);
					g.ResetTransform();

					img.Dispose();
					// For pictures zimg is the same object as img, so it is disposed only for
					// movies.
					if (l._movie) {
						zimg.Dispose();
					}
					opa.Dispose();
				}
			}

			g.Dispose();

			// Hintergrund zeichnen
            MainForm.Instance().setBackColor(_backColor, bmp, string.Empty, 0, 0, 0);

			// Bitmap freigeben
			bmp.Dispose();
		}

		/// <summary>
		/// Rebuilds the media list with each non-empty layer file and, for movies, its thumbnail
		/// name.
		/// </summary>
		public static void SetMediaList(SEBackground b) {
			ParameterParser param = new ParameterParser(b.Parameters);

			// The color is read only to move the parser past it.
			Color.FromArgb(param.GetInt(), param.GetInt(), param.GetInt());

			int cnt = param.GetInt();

			b.ClearMediaList();
			for (int i = 0; i < cnt; i++) {
				bool movie = param.GetBool();
				string file = param.GetPath();

				if (file != null && file != string.Empty) {
					b.AddToMediaList(file);

					if (movie) {
						b.AddToMediaList(GeneralTool.GetMovieThumbname(file));
					}
				}

				// Skips the ten integer fields and the loop flag of this layer.
				param.GetInt();
				param.GetInt();
				param.GetInt();
				param.GetInt();
				param.GetInt();
				param.GetInt();
				param.GetInt();
				param.GetInt();
				param.GetInt();
				param.GetInt();
                param.GetBool();
			}
		}

		/// <summary>
		/// Takes the color from the color control on every color change.
		/// </summary>
		private void _chooseButton_Click(object sender, EventArgs e) {
			_backColor = _backColorPictureBox.Color;
			ValuesToParameter();
		}

		/// <summary>
		/// Picks a file for the selected layer with a filter chosen by layer type; nothing changes
		/// if the dialog is cancelled.
		/// </summary>
		private void _movieButton_Click(object sender, EventArgs e) {
			if (_layerList.SelectedIndex == -1) {
				return;
			}

			Layer l = _layers[_layerList.SelectedIndex];

			SEOpenDialog sf = new SEOpenDialog();
			if (l._movie) {
				sf.SetFilter(Resources.FilterVideos);
			} else {
				sf.SetFilter(Resources.FilterImages);
			}

			// Wenn Datei gewählt wurde
			if (sf.Show()) {
				if (l._movie) {
					// Movies go through VideoSelectAudioForm; its output name is stored under
					// \tmp\, full and inner sizes are both the output size, and its sound flag is
					// copied to the background.
					VideoSelectAudioForm vsaf = new VideoSelectAudioForm(sf.Filename);
					if (vsaf.ShowModal()) {
						string outName = vsaf.OutName;
						l._filename = "\\tmp\\" + GeneralTool.GetFilename(outName);
						_movieTextBox.Text = GeneralTool.GetFilenameNoTimestamp(l._filename);
						l._width = vsaf.MovieOutWidth;
						l._height = vsaf.MovieOutHeight;
						l._iwidth = vsaf.MovieOutWidth;
						l._iheight = vsaf.MovieOutHeight;
                        _bg.HasSound = vsaf.HasSound;
                        ValuesToParameter();
					}
				} else {
					string outPath = GeneralTool.GetFilename(sf.Filename);
					// Pictures are resized with a 1024 limit; ht/wt become the full size and h/w
					// the inner size.
					GeneralTool.TImageInfo info = GeneralTool.ResizeImageEx(sf.Filename, outPath, false, 1024);
					string outName = info.filename;
					l._height = info.ht;
					l._width = info.wt;
					l._iheight = info.h;
					l._iwidth = info.w;
					l._filename = GeneralTool.GetTmpFilename(outName);
					_movieTextBox.Text = GeneralTool.GetFilenameNoTimestamp(l._filename);
					ValuesToParameter();
				}
			}
		}

		/// <summary>
		/// Like the other edit handlers: ignored with no selection, otherwise writes into the
		/// selected layer and calls ValuesToParameter.
		/// </summary>
		private void _zoomEdit_ValueChanged(object sender, EventArgs e) {
			if (_layerList.SelectedIndex == -1) {
				return;
			}

			Layer l = _layers[_layerList.SelectedIndex];
			l._zoom = (int)_zoomEdit.Value;

			ValuesToParameter();
		}

		/// <summary>
		/// Stores the filter combo index, which follows the combo order set in SetText.
		/// </summary>
		private void _fxValue_Clicked(object sender, EventArgs e) {
			if (_layerList.SelectedIndex == -1) {
				return;
			}

			Layer l = _layers[_layerList.SelectedIndex];
			l._fx = _fxValue.SelectedIndex;

			ValuesToParameter();
		}

		private void _yEdit_Changed(object sender, EventArgs e) {
			if (_layerList.SelectedIndex == -1) {
				return;
			}

			Layer l = _layers[_layerList.SelectedIndex];
			l._y = (int)_yEdit.Value;
			ValuesToParameter();
		}

		private void _xEdit_Changed(object sender, EventArgs e) {
			if (_layerList.SelectedIndex == -1) {
				return;
			}

			Layer l = _layers[_layerList.SelectedIndex];
			l._x = (int)_xEdit.Value;
			ValuesToParameter();
		}

		/// <summary>
		/// Loop state is stored per layer; the checkbox is shown only for movies.
		/// </summary>
		private void _loopCheckbox_Clicked(object sender, EventArgs e) {
			if (_layerList.SelectedIndex == -1) {
				return;
			}

            bool loop = _loopCheckbox.Checked;
			Layer l = _layers[_layerList.SelectedIndex];
            l._loop = loop;
			ValuesToParameter();
		}

		/// <summary>
		/// Builds and places the controls and wires handlers; the filter and mode combos share one
		/// position, and updateDetails decides which is visible. Editor ranges: zoom 1–1000, angle
		/// -360–360, opacity 0–100, x and y -2000–2000.
		/// </summary>
		private void InitializeComponent() {
			this._backColorLabel = new SELabel();
            this._backColorPictureBox = new SEColorControl();
            this._layersGroupBox = new SEGroupBox();
			this._layerList = new System.Windows.Forms.ListBox();
            this._upButton = new SEButton();
            this._downButton = new SEButton();
            this._delButton = new SEButton();
            this._addPictureButton = new SEButton();
            this._addMovieButton = new SEButton();
			this._zoomLabel = new SELabel();
			this._zoomEdit = new SENumericUpDown();
			this._modeLabel = new SELabel();
			this._modeValue = new SEComboBox();
			this._angleLabel = new SELabel();
			this._angleEdit = new SENumericUpDown();
			this._opacityLabel = new SELabel();
			this._opacityEdit = new SENumericUpDown();
			this._movieLabel = new SELabel();
			this._movieTextBox = new SETextBox();
            this._movieButton = new SEButton();
            this._fxLabel = new SELabel();
            this._fxValue = new SEComboBox();
            
			this._xLabel = new SELabel();
			this._yLabel = new SELabel();
			this._xEdit = new SENumericUpDown();
			this._yEdit = new SENumericUpDown();
            this._loopCheckbox = new SECheckBox();

			//
			// Controls hinzufuegen
			//

			Add(this._backColorLabel);
			Add(this._backColorPictureBox);
			Add(this._layersGroupBox);

			this._layersGroupBox.InnerControl.Controls.Add(this._layerList);
			this._layersGroupBox.Add(this._upButton);
			this._layersGroupBox.Add(this._downButton);
			this._layersGroupBox.Add(this._delButton);
			this._layersGroupBox.Add(this._addPictureButton);
			this._layersGroupBox.Add(this._addMovieButton);

            this._layersGroupBox.Add(this._movieLabel);
            this._layersGroupBox.Add(this._movieTextBox);
            this._layersGroupBox.Add(this._movieButton);
            this._layersGroupBox.Add(this._zoomLabel);
            this._layersGroupBox.Add(this._zoomEdit);
            this._layersGroupBox.Add(this._fxLabel);
			this._layersGroupBox.Add(this._fxValue);
			
            this._layersGroupBox.Add(this._modeLabel);
			this._layersGroupBox.Add(this._modeValue);

			this._layersGroupBox.Add(this._angleLabel);
			this._layersGroupBox.Add(this._angleEdit);
			this._layersGroupBox.Add(this._opacityLabel);
			this._layersGroupBox.Add(this._opacityEdit);

            this._layersGroupBox.Add(this._xLabel);
			this._layersGroupBox.Add(this._xEdit);
			this._layersGroupBox.Add(this._yLabel);
            this._layersGroupBox.Add(this._yEdit);
            this._layersGroupBox.Add(this._loopCheckbox);

			// 
			// BackColorLabel
			// 
			this._backColorLabel.AutoSize = true;
			this._backColorLabel.Location = new System.Drawing.Point(13, 0);

			// 
			// BackColorPictureBox
			// 
			this._backColorPictureBox.Location = new System.Drawing.Point(114, 0);
			this._backColorPictureBox.Size = new System.Drawing.Size(109, 21);
			this._backColorPictureBox.ColorChanged += new System.EventHandler(this._chooseButton_Click);

			//
			// _layersGroupBox
			//
			this._layersGroupBox.Location = new System.Drawing.Point(10, 30);
			this._layersGroupBox.Size = new System.Drawing.Size(600, 200);

			// 
			// _layerList
			// 
			this._layerList.Location = new System.Drawing.Point(10, 20);
			this._layerList.Size = new System.Drawing.Size(150, 110);

            this._upButton.Location = new System.Drawing.Point(10, 135);
            this._downButton.Location = new System.Drawing.Point(10, 160);
            this._delButton.Location = new System.Drawing.Point(45, 135);
			this._addPictureButton.Location = new System.Drawing.Point(80, 135);
			this._addMovieButton.Location = new System.Drawing.Point(80, 160);

            this._upButton.Size = new System.Drawing.Size(30, 23);
            this._downButton.Size = new System.Drawing.Size(30, 23);
            this._delButton.Size = new System.Drawing.Size(30, 23);
			this._addPictureButton.Size = new System.Drawing.Size(80, 23);
			this._addMovieButton.Size = new System.Drawing.Size(80, 23);

			// SEButtons
            this._upButton.Image = Resources.uparrow;
            this._downButton.Image = Resources.downarrow;
            this._delButton.Image = Resources.deletelayer;
			this._addMovieButton.Image = Resources.add_movie;
            this._addPictureButton.Image = Resources.add_image;

            this._upButton.SetImageCentered();
            this._downButton.SetImageCentered();
            this._delButton.SetImageCentered();
            this._addMovieButton.SetImageCentered();
            this._addPictureButton.SetImageCentered();

			// _movieLabel
			this._movieLabel.AutoSize = false;
			this._movieLabel.Size = new System.Drawing.Size(100, 20);
			this._movieLabel.Alignment = SELabel.Align.RIGHT;
			this._movieLabel.Location = new System.Drawing.Point(170, 20);

			// _movieTextBox
			this._movieTextBox.Location = new System.Drawing.Point(270, 20);
			this._movieTextBox.ReadOnly = true;
			this._movieTextBox.Size = new System.Drawing.Size(200, 20);

			// _movieButton
			this._movieButton.Location = new System.Drawing.Point(480, 20);
			this._movieButton.Size = new System.Drawing.Size(75, 23);
			this._movieButton.Clicked += new System.EventHandler(this._movieButton_Click);

			// _zoomLabel
			this._zoomLabel.AutoSize = false;
			this._zoomLabel.Size = new System.Drawing.Size(100, 20);
			this._zoomLabel.Alignment = SELabel.Align.RIGHT;
			this._zoomLabel.Location = new System.Drawing.Point(170, 50);

			// _zoomEdit
			this._zoomEdit.Location = new System.Drawing.Point(270, 50);
			this._zoomEdit.Max = 1000;
			this._zoomEdit.Min = 1;
			this._zoomEdit.Size = new System.Drawing.Size(200, 20);
			this._zoomEdit.Value = 1;
			this._zoomEdit.Changed += new System.EventHandler(this._zoomEdit_ValueChanged);

			// _fxLabel
			this._fxLabel.AutoSize = false;
			this._fxLabel.Size = new System.Drawing.Size(100, 20);
			this._fxLabel.Alignment = SELabel.Align.RIGHT;
			this._fxLabel.Location = new System.Drawing.Point(170, 80);

			// _fxValue
			this._fxValue.Size = new System.Drawing.Size(200, 20);
			this._fxValue.Location = new System.Drawing.Point(270, 80);
			this._fxValue.Clicked += new System.EventHandler(this._fxValue_Clicked);

			// _modeLabel
			this._modeLabel.AutoSize = false;
			this._modeLabel.Size = new System.Drawing.Size(100, 20);
			this._modeLabel.Alignment = SELabel.Align.RIGHT;
			this._modeLabel.Location = new System.Drawing.Point(170, 80);

			// _modeValue
			this._modeValue.Size = new System.Drawing.Size(200, 20);
			this._modeValue.Location = new System.Drawing.Point(270, 80);

			// _angleLabel
			this._angleLabel.AutoSize = false;
			this._angleLabel.Size = new System.Drawing.Size(100, 20);
			this._angleLabel.Alignment = SELabel.Align.RIGHT;
			this._angleLabel.Location = new System.Drawing.Point(170, 110);

			// _angleEdit
			this._angleEdit.Size = new System.Drawing.Size(200, 20);
			this._angleEdit.Location = new System.Drawing.Point(270, 110);
			this._angleEdit.Min = -360;
			this._angleEdit.Max = 360;

			// _opacityLabel
			this._opacityLabel.AutoSize = false;
			this._opacityLabel.Size = new System.Drawing.Size(100, 20);
			this._opacityLabel.Location = new System.Drawing.Point(170, 140);
			this._opacityLabel.Alignment = SELabel.Align.RIGHT;

			// _opacityEdit
			this._opacityEdit.Location = new System.Drawing.Point(270, 140);
			this._opacityEdit.Size = new System.Drawing.Size(200, 20);
			this._opacityEdit.Min = 0;
			this._opacityEdit.Max = 100;

			// _xLabel
			this._xLabel.AutoSize = false;
			this._xLabel.Size = new System.Drawing.Size(50, 20);
			this._xLabel.Alignment = SELabel.Align.RIGHT;
			this._xLabel.Location = new System.Drawing.Point(170, 170);

			// _xEdit
			this._xEdit.Location = new System.Drawing.Point(220, 170);
			this._xEdit.Size = new System.Drawing.Size(50, 20);
			this._xEdit.Min = -2000;
			this._xEdit.Max = 2000;
			this._xEdit.Changed += new System.EventHandler(this._xEdit_Changed);

			// _yLabel
			this._yLabel.AutoSize = false;
			this._yLabel.Size = new System.Drawing.Size(50, 20);
			this._yLabel.Alignment = SELabel.Align.RIGHT;
			this._yLabel.Location = new System.Drawing.Point(270, 170);

			// _yEdit
			this._yEdit.Location = new System.Drawing.Point(320, 170);
			this._yEdit.Size = new System.Drawing.Size(50, 20);
			this._yEdit.Min = -2000;
			this._yEdit.Max = 2000;
			this._yEdit.Changed += new System.EventHandler(this._yEdit_Changed);

            // _loopCheckbox
            this._loopCheckbox.AutoSize = true;
            this._loopCheckbox.Location = new System.Drawing.Point(380, 170);
            this._loopCheckbox.Clicked += new System.EventHandler(this._loopCheckbox_Clicked);
			//
			// BG_MovieEx
			//

			Size = new System.Drawing.Size(822, 249);

			this._layerList.SelectedIndexChanged += new System.EventHandler(this._layerList_SelectedIndexChanged);
			this._upButton.Clicked += new System.EventHandler(this._upButton_Clicked);
			this._downButton.Clicked += new System.EventHandler(this._downButton_Clicked);
			this._delButton.Clicked += new System.EventHandler(this._delButton_Clicked);
			this._addMovieButton.Clicked += new System.EventHandler(this._addMovieButton_Clicked);
			this._addPictureButton.Clicked += new System.EventHandler(this._addPictureButton_Clicked);
			this._opacityEdit.Changed += new System.EventHandler(this._opacityEdit_Changed);
			this._angleEdit.Changed += new System.EventHandler(this._angleEdit_Changed);
			this._modeValue.Clicked += new System.EventHandler(this._modeValue_Clicked);
		}

		/// <summary>
		/// A new selection refreshes detail fields and button states.
		/// </summary>
		private void _layerList_SelectedIndexChanged(object sender, EventArgs e) {
			updateDetails();
			updateButtons();
		}

		/// <summary>
		/// Up is disabled on the first layer, down on the last, and all three with no selection.
		/// </summary>
		private void updateButtons() {
			int selIndex = _layerList.SelectedIndex;

			if (selIndex == -1) {
				_delButton.Enabled = false;
				_upButton.Enabled = false;
				_downButton.Enabled = false;
			} else {
				_delButton.Enabled = true;

				if (selIndex == 0) {
					_upButton.Enabled = false;
				} else {
					_upButton.Enabled = true;
				}

				if (selIndex == _layerList.Items.Count - 1) {
					_downButton.Enabled = false;
				} else {
					_downButton.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Inserts a blank picture layer after the selection, or appends it when none, and selects
		/// it; the buffer is not updated until a later edit calls ValuesToParameter.
		/// </summary>
		private void _addPictureButton_Clicked(object sender, EventArgs e) {
			int selIndex = _layerList.SelectedIndex;

			Layer l = new Layer();
			l._angle = 0;
			l._filename = string.Empty;
			l._fx = 0;
			l._height = 0;
			l._width = 0;
			l._movie = false;
			l._opacity = 100;
			l._zoom = 100;

			if (selIndex == -1) {
				_layers.Add(l);
				_layerList.Items.Add(l);
				_layerList.SelectedIndex = _layerList.Items.Count - 1;
			} else {
				_layers.Insert(selIndex + 1, l);
				_layerList.Items.Insert(selIndex + 1, l);
				_layerList.SelectedIndex = _layerList.SelectedIndex + 1;
			}
		}

		/// <summary>
		/// Same as adding a picture, but as a movie with looping on.
		/// </summary>
		private void _addMovieButton_Clicked(object sender, EventArgs e) {
			int selIndex = _layerList.SelectedIndex;

			Layer l = new Layer();
			l._angle = 0;
			l._filename = string.Empty;
			l._fx = 0;
			l._height = 0;
			l._width = 0;
			l._movie = true;
			l._opacity = 100;
			l._zoom = 100;
            l._loop = true;

			if (selIndex == -1) {
				_layers.Add(l);
				_layerList.Items.Add(l);
				_layerList.SelectedIndex = _layerList.Items.Count - 1;
			} else {
				_layers.Insert(selIndex + 1, l);
				_layerList.Items.Insert(selIndex + 1, l);
				_layerList.SelectedIndex = _layerList.SelectedIndex + 1;
			}
		}

		/// <summary>
		/// Keeps the selection at the same index, or on the new last layer, or clears it: deleting
		/// index 2 of 3 selects index 1.
		/// </summary>
		private void _delButton_Clicked(object sender, EventArgs e) {
			int selIndex = _layerList.SelectedIndex;

			if (selIndex == -1) {
				return;
			}

			_layers.RemoveAt(selIndex);
			_layerList.Items.RemoveAt(selIndex);

			if (selIndex < _layers.Count) {
				_layerList.SelectedIndex = selIndex;
			} else if (_layers.Count > 0) {
				_layerList.SelectedIndex = _layers.Count - 1;
			} else {
				_layerList.SelectedIndex = -1;
			}
		}

		/// <summary>
		/// Swaps the selected layer with the next one in both lists, then moves the selection with
		/// it; the second guard stops on the last item.
		/// </summary>
		private void _downButton_Clicked(object sender, System.EventArgs e) {
			if (_layerList.SelectedIndex == -1) {
				return;
			}

			if (_layerList.SelectedIndex > _layerList.Items.Count - 2) {
				return;
			}

			Layer l1 = _layers[_layerList.SelectedIndex];
			Layer l2 = _layers[_layerList.SelectedIndex + 1];
			_layers[_layerList.SelectedIndex] = l2;
			_layers[_layerList.SelectedIndex + 1] = l1;

			object o1 = _layerList.Items[_layerList.SelectedIndex];
			object o2 = _layerList.Items[_layerList.SelectedIndex + 1];
			_layerList.Items[_layerList.SelectedIndex] = o2;
			_layerList.Items[_layerList.SelectedIndex + 1] = o1;

			_layerList.SelectedIndex = _layerList.SelectedIndex + 1;
		}

		/// <summary>
		/// An index below 1 covers both no selection and the top layer.
		/// </summary>
		private void _upButton_Clicked(object sender, System.EventArgs e) {
			if (_layerList.SelectedIndex < 1) {
				return;
			}

			Layer l1 = _layers[_layerList.SelectedIndex];
			Layer l2 = _layers[_layerList.SelectedIndex - 1];
			_layers[_layerList.SelectedIndex] = l2;
			_layers[_layerList.SelectedIndex - 1] = l1;

			object o1 = _layerList.Items[_layerList.SelectedIndex];
			object o2 = _layerList.Items[_layerList.SelectedIndex - 1];
			_layerList.Items[_layerList.SelectedIndex] = o2;
			_layerList.Items[_layerList.SelectedIndex - 1] = o1;

			_layerList.SelectedIndex = _layerList.SelectedIndex - 1;
		}
		
		private void _opacityEdit_Changed(object sender, EventArgs e) {
			if (_layerList.SelectedIndex == -1) {
				return;
			}

			Layer l = _layers[_layerList.SelectedIndex];
			l._opacity = (int)_opacityEdit.Value;
			ValuesToParameter();
		}

		private void _angleEdit_Changed(object sender, EventArgs e) {
			if (_layerList.SelectedIndex == -1) {
				return;
			}

			Layer l = _layers[_layerList.SelectedIndex];
			l._angle = (int)_angleEdit.Value;
			ValuesToParameter();
		}

		/// <summary>
		/// The picture mode index is stored in _fx, the same field movies use for filters.
		/// </summary>
		private void _modeValue_Clicked(object sender, EventArgs e) {
			if (_layerList.SelectedIndex == -1) {
				return;
			}

			Layer l = _layers[_layerList.SelectedIndex];
			l._fx = _modeValue.SelectedIndex;
			ValuesToParameter();
		}
	}
}
