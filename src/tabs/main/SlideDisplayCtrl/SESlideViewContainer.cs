/*
 * Builds the slide editing panel: a scrolling view that holds the slide canvas (SESlideView), a
 * column of zoom buttons beside it, and a properties panel on the right with slide timing
 * controls, an object selector combo and a property grid. The class registers itself as a listener
 * of the slide view and passes each view event (move, scale, rotate, select, delete, drop, context
 * menu, z-order, clipboard) to every registered SESlideViewContainerListener. Calls from outside
 * (adding, refreshing or selecting objects, backgrounds, banner size) are forwarded down into the
 * slide view. Layout is recomputed in the Resize handler, which places the panels and then calls
 * updateBannerSize to size the canvas from the zoom factor and banner dimensions. A flag stops
 * refills of the object combo from being treated as user selections.
 */
using System;
using SEForms.Clipboard;
using SEForms.Forms;
using GalleNia.SEControls.SEPropertyGrid;
using System.Collections.Generic;
using GalleNia.DataHandling;
using GalleNia.DataHandling.Objects;
using GalleNia.tabs.main.SlideDisplayCtrl;
using GalleNia.Tools;

using System.Drawing;

namespace GalleNia.tabs.main.SlideDisplayCtrl
{
    public class SESlideViewContainer : SEPanel, SESlideViewListener
    {
        /// <summary>
        /// InitializeComponent must run first because it creates _propertiesPanel, _seSlideView,
        /// _groupBox1/_groupBox2, the zoom buttons and the timing controls that the rest of this
        /// constructor configures; touching them before it would hit null fields.
        /// </summary>
        public SESlideViewContainer():base(ControlType.COLOR)
        {
            GalleNia.Tools.Log.WriteInFile("SESlideViewContainer()(1)");	
            InitializeComponent();

			GalleNia.Tools.Log.WriteInFile("SESlideViewContainer()(2)");	

            this.BackColor = SESkin.MainBGColor;

	        // The delete button starts disabled and is enabled once something is selected or added
	        // (OnObjectSelect, SelectObject, OnDropObject, OnCommandIconMouseUp).
	        this._deleteButton = new SEButton();
	        int w= 170;
	        int h= 40;
            this._deleteButton.AutoSize = false;
            this._deleteButton.Text = Properties.Resources.deleteObjectButtonLabel;
	        this._deleteButton.Size=new Size(w,h);
	        this._deleteButton.Enabled=false;
            this._deleteButton.Clicked += new EventHandler(this.deleteButton_Click);
	        this._deleteButton.Skinned=true;
	        this.Add(this._deleteButton);

            this._bottomLabel = new SEPictureBox();
            Bitmap negate = Properties.Resources.dragdrop;
            GeneralTool.Negate(negate);
            this._bottomLabel.Image = negate;
            this._bottomLabel.Size = Properties.Resources.dragdrop.Size;

			GalleNia.Tools.Log.WriteInFile("SESlideViewContainer()(4)");	
			_properties = new SEPropertyControl();
			
            int w2 = GeneralTool.ConvertUsingDPIX(3);
            int h2 = GeneralTool.ConvertUsingDPIY(106);
            
            int prop_height = 0;
			prop_height = this._propertiesPanel.Size.Height;

			w2 = this._propertiesPanel.Size.Width-w2;
            h2 = prop_height - h2;

            // The property control is placed inside a scroll control, and that scroll control goes
            // in the object group box, so a long property list scrolls inside _groupBox2 instead
            // of growing the panel.
            _propertiesScroll.InnerView = _properties;
            _properties.BackColor = SESkin.PropertiesBGColor;
            _propertiesScroll.BackColor = SESkin.PropertiesBGColor;
            _groupBox2.Add(_propertiesScroll);

			GalleNia.Tools.Log.WriteInFile("SESlideViewContainer()(5)");	
            _properties.Location = new System.Drawing.Point(0, 0);
            _properties.SelectedItem = null;
            // Once registered, the slide view calls the SESlideViewListener methods of this class
            // (OnObjectMove, OnObjectSelect, OnDropObject, ...), which pass each event on to
            // _listeners.
            _seSlideView.AddListener(this);

            this._checkBoxClick.Text = Properties.Resources.LabelSlideKeyTransition;
            this._checkBoxTime.Text = Properties.Resources.LabelSlideTimeTransition;
            this._labelTime.Text = Properties.Resources.LabelSlideTimeTransitionLabel;
            this._labelTime.Enabled = false;
            this._numericTime.Enabled = false;

            this._groupBox1.Text = Properties.Resources.LabelGradientSlide;
            this._groupBox2.Text = Properties.Resources.LabelGradientObject;

            _noteText = new SETextArea();

            this._autoZoomButton.Clicked += new System.EventHandler(this._autoZoomButton_Click);
            this._1xZoomButton.Clicked += new System.EventHandler(this._1xZoomButton_Click);            
            this._2xZoomButton.Clicked += new System.EventHandler(this._2xZoomButton_Click);            
            this._4xZoomButton.Clicked += new System.EventHandler(this._4xZoomButton_Click);

            this._1xZoomButton.Value = true;

            // The time label and field end up enabled after construction; UpdateSlideInfo and
            // _checkBoxTime_Click later tie the field's enabled state to the time-transition check
            // box.
            this._labelTime.Enabled = true;
            this._numericTime.Enabled = true;

            // The timer tells a click on a command icon from a press-and-hold: mouse down starts
            // it, a mouse up within 200 ms adds an object, and a tick that comes first starts a
            // drag-and-drop instead.
            this._timer.Enabled = false;
            this._timer.Interval = 200;
            this._timer.Tick += new System.EventHandler(this.OnTimerClick);

			GalleNia.Tools.Log.WriteInFile("SESlideViewContainer()(6)");	
        }

        /// <summary>
        /// The banner-size info label is hidden while trajectory editing is on and shown again when
        /// it is turned off.
        /// </summary>
        public void SetEditTrajectoryMode(bool value, int effect, bool spline, bool angleFollow)
        {
            this._seSlideView.SetEditTrajectoryMode(value, effect, spline, angleFollow);
            this._infoLabel.Visible = (!value);
        }

        public float Ratio
        {
            set
            {
				this._seSlideView.Ratio=value;                
            }
        }

        /// <summary>
        /// Returns true while the time field has focus, otherwise whatever the property control
        /// reports, so the owner can tell when keystrokes are meant for an input here.
        /// </summary>
        public bool NeedKeyEvents
        {
            get
            {
                if (this._numericTime.Focused)
                {
                    return true;
                }

                return this._properties.NeedKeyEvents;
            }
        }

        /// <summary>
        /// Each banner dimension setter re-runs updateBannerSize so the canvas size and the "W x H"
        /// info label match the new value.
        /// </summary>
        public int BannerWidth
        {
            set
            {
                this._seSlideView.BannerWidth = value;
                updateBannerSize();
            }
        }

        public int BannerHeight
        {
            set
            {
                this._seSlideView.BannerHeight = value;
                updateBannerSize();
            }
        }

        private void _noteText_Changed(object sender, EventArgs e)
        {
            foreach (GalleNia.tabs.main.SlideDisplayCtrl.SESlideViewContainerListener l in this._listeners)
            {
                l.OnChangeNotes(this._noteText.Text);
            }
        }

        /// <summary>
        /// Formats the document's total time, in milliseconds, as hh:mm:ss. Example: 3725500 ms
        /// gives 3725 s, h = 1, leaving 125 s, m = 2, leaving secs = 5, shown as "01:02:05".
        /// Leftover milliseconds are dropped by the integer division, and a total of zero shows a
        /// dash.
        /// </summary>
        private void _displayInfoTimer_Tick(object sender, EventArgs e)
        {
            int duration = MainForm.Instance().getCurrentDoc().getTotalTime();
            if (duration == 0)
            {
                _infoLabel.Text = GalleNia.Properties.Resources.Duration + ": -";
            }
            else
            {
                int secs = duration/1000;
                int h = secs/3600;
                secs = secs - (h*3600);
                int m = secs/60;
                secs = secs - (m*60);

                _infoLabel.Text = GalleNia.Properties.Resources.Duration + ": " + string.Format("{0:00}:{1:00}:{2:00}", h, m, secs);
            }
        }

        /// <summary>
        /// Each zoom button sets the canvas zoom factor, marks itself selected and clears the other
        /// three so only one appears active, then resizes the canvas for the new factor.
        /// </summary>
        private void _1xZoomButton_Click(object sender, EventArgs e)
        {
            this._seSlideView.Zoom = 1;
            this._1xZoomButton.Value = true;
            this._autoZoomButton.Value = false;
            this._2xZoomButton.Value = false;
            this._4xZoomButton.Value = false;
            updateBannerSize();
        }

        private void _2xZoomButton_Click(object sender, EventArgs e)
        {
            this._seSlideView.Zoom = 2;
            this._2xZoomButton.Value = true;
            this._autoZoomButton.Value = false;
            this._1xZoomButton.Value = false;
            this._4xZoomButton.Value = false;
            updateBannerSize();
        }

        private void _4xZoomButton_Click(object sender, EventArgs e)
        {
            this._seSlideView.Zoom = 4;
            this._4xZoomButton.Value = true;
            this._autoZoomButton.Value = false;
            this._2xZoomButton.Value = false;
            this._1xZoomButton.Value = false;
            updateBannerSize();
        }

        private void _autoZoomButton_Click(object sender, EventArgs e)
        {
            // Zoom 0 means auto: updateBannerSize then sizes the canvas from the view panel alone
            // and does not enlarge it to the banner.
            this._seSlideView.Zoom = 0;
            this._autoZoomButton.Value = true;
            this._1xZoomButton.Value = false;
            this._2xZoomButton.Value = false;
            this._4xZoomButton.Value = false;
            updateBannerSize();
        }

        // data filled by SESlideView
        public Bitmap GetBackground()
        {
            return this._seSlideView.GetBackground();
        }

        // data filled by SESlideView
        public Bitmap GetPreview()
        {
            return this._seSlideView.GetPreview();
        }

        // data filled by SESlideView
        public Bitmap GetThumbnail()
        {
            return this._seSlideView.GetThumbnail();
        }

        public void CleanResources()
        {
            this._seSlideView.CleanResources();
        }

        /// <summary>
        /// Deletes the canvas's current selection through the same relay used for deletes coming
        /// from the view, with bStoreObject false.
        /// </summary>
        public void deleteButton_Click(object sender, System.EventArgs e)
        {
            OnObjectDelete(this._seSlideView.SelectedObject, false);
        }

        private void OnCommandIconMouseDown(object sender, EventArgs e)
        {
            // Remembers which icon was pressed; OnTimerClick and OnCommandIconMouseUp both read
            // it, and whichever runs first clears it.
            _clickSource = sender;
            _timer.Enabled = true;
        }

        /// <summary>
        /// If _clickSource is still set, the timer has not fired, so this counts as a click. The
        /// sender's position in _iconList picks the object type: position 1 gives 3, position 2
        /// gives 5, and any other position gives 1. A sender not found in the list leaves index
        /// equal to the list count, so it also gives type 1.
        /// </summary>
        private void OnCommandIconMouseUp(object sender, EventArgs e)
        {
            _timer.Enabled = false;

            if (_clickSource != null)
            {
                int index = 0;

                foreach (SEImageButton b in _iconList)
                {
                    if (b == sender)
                    {
                        break;
                    }
                    index++;
                }
                int objType = 1;
                if (index == 1)
                {
                    objType = 3;
                }
                if (index == 2)
                {
                    objType = 5;
                }

                foreach (GalleNia.tabs.main.SlideDisplayCtrl.SESlideViewContainerListener l in this._listeners)
                {
                    // A clicked icon adds the object at the banner centre, for example (400, 300)
                    // for an 800 x 600 banner.
                    l.OnAddObject(objType, _seSlideView.BannerWidth / 2, _seSlideView.BannerHeight / 2, null);
                }

                this._deleteButton.Enabled = true;
            }

            _clickSource = null;
        }

        private void OnTimerClick(object sender, EventArgs e)
        {
            // The timer is disabled at once so a single press starts only one drag.
            _timer.Enabled = false;

            int index = 0;

            foreach (SEImageButton b in _iconList)
            {
                if (b == _clickSource)
                {
                    break;
                }
                index++;
            }
            
            // _dropTagList is indexed with the icon's position in _iconList, so the two lists must
            // stay parallel; an icon missing from _iconList would make index equal the list count
            // and fall outside _dropTagList.
            SEClipboardType t = _dropTagList[index];

            // create the clipboard item
            SEClipboardItem item = new SEClipboardItem();
            item._type = t;
            item._data = "";

            // The drag carries only the clipboard type with empty data; the drop comes back
            // through OnDropObject with its coordinates.
            this.DoDragDrop(item);
            // Clearing _clickSource makes the mouse up that follows the drag skip adding an
            // object.
            _clickSource = null;
        }

        private void _splitContainerHorizontal_Panel1_SizeChanged(object sender, EventArgs e)
        {
            // The canvas is fitted to the view panel through Set43Size.
            this._seSlideView.Set43Size(this._viewPanel.Size);
        }

        private void _splitContainerVerticalViewZoom_Panel1_SizeChanged(object sender, EventArgs e)
        {
            this._seSlideView.Set43Size(this._viewPanel.Size);
            updateBannerSize();
        }

        /// <summary>
        /// These three lists are parallel: the same index refers to one command icon's id, button
        /// and drop tag. ShowCommandIcon, OnTimerClick and OnCommandIconMouseUp all rely on that
        /// alignment.
        /// </summary>
        private List<int> _idList = new List<int>();
        private List<SEImageButton> _iconList = new List<SEImageButton>();
        private List<SEClipboardType> _dropTagList = new List<SEClipboardType>();

        private SEScrollControl _propertiesScroll = new SEScrollControl();		

        private SETimer _timer = new SETimer();
        private SELabel _infoLabel = new SELabel(SELabel.LabelType.ANTIALIAS);

        /// <summary>
        /// Non-null only between an icon's mouse down and either its mouse up or the timer tick.
        /// </summary>
        private object _clickSource = null;

        private List<SESlideViewContainerListener> _listeners = new List<SESlideViewContainerListener>();

        /// <summary>
        /// Every icon whose id matches is changed, so duplicate ids all toggle together; an unknown
        /// id changes nothing.
        /// </summary>
        public void ShowCommandIcon(int id, bool visible)
        {
            int index = 0;
            foreach (int itemId in _idList)
            {
                if (itemId == id)
                {
                    _iconList[index].Visible=visible;
                }
                index++;
            }
        }

        public void AddCommandIcon(System.Drawing.Image imageOn, System.Drawing.Image imageOff, 
                                       int id, SEClipboardType drop_tag, string tooltip)
        {
        }

        public void CleanAll()
        {
        	this._seSlideView.CleanAll();
        }

        public void AddObject(SEObject o)
        {
            _seSlideView.AddObject(o);
        }

        public void RefreshObject(SEObject o)
        {
            _seSlideView.RefreshObject(o);
        }

        /// <summary>
        /// Listeners are called in the order they were added, and one added twice receives each
        /// event twice.
        /// </summary>
        public void AddListener(SESlideViewContainerListener listener)
        {
            this._listeners.Add(listener);
        }

        /// <summary>
        /// This and the following relay methods implement SESlideViewListener by forwarding each
        /// canvas event unchanged to every container listener.
        /// </summary>
        public void OnObjectMove(SEObjectDisplay o)
        {
            foreach (SESlideViewContainerListener l in this._listeners)
            {
                l.OnObjectMove(o);
            }
        }

        public void OnObjectScale(SEObjectDisplay o)
        {
            foreach (SESlideViewContainerListener l in this._listeners)
            {
                l.OnObjectScale(o);
            }
        }

        public void OnObjectRotate(SEObjectDisplay o)
        {
            foreach (SESlideViewContainerListener l in this._listeners)
            {
                l.OnObjectRotate(o);
            }
        }

        public void OnObjectDoubleClick(SEObjectDisplay o)
        {
            foreach (SESlideViewContainerListener l in this._listeners)
            {
                l.OnObjectDoubleClick(o);
            }
        }

        public void OnObjectContextMenu(List<SEObjectDisplay> o, int nIndex)
        {
            foreach (SESlideViewContainerListener l in this._listeners)
            {
                l.OnObjectContextMenu(o, nIndex);
            }
        }

        public void OnUpdateZOrder(List<SEObjectDisplay> o)
        {
            foreach (SESlideViewContainerListener l in this._listeners)
            {
                l.OnUpdateZOrder(o);
            }
        }

        /// <summary>
        /// A drop on the canvas becomes an OnAddObject request at the drop position with the
        /// dragged data, and the delete button is enabled for the new object.
        /// </summary>
        public void OnDropObject(int objType, int x, int y, string data)
        {
            foreach (SESlideViewContainerListener l in this._listeners)
            {
                l.OnAddObject(objType, x, y, data);
            }

            _deleteButton.Enabled = true;
        }

        // Event from child SESlideView
        public void OnObjectSelect(SEObjectDisplay o)
        {
            // A null selection means nothing is selected, so there is nothing to delete.
            if (o == null)
            {
                _deleteButton.Enabled = false;
            }
            else
            {
                _deleteButton.Enabled = true;
            }

            foreach (SESlideViewContainerListener l in this._listeners)
            {
                l.OnSelectObject(o);
            }
        }

        public void OnObjectDelete(SEObjectDisplay o, bool bStoreObject)
        {
            foreach (SESlideViewContainerListener l in this._listeners)
            {
                l.OnRemoveObject(o, bStoreObject);
            }
        }

        public void OnObjectToClipboard(SEObjectDisplay o)
        {
            foreach (SESlideViewContainerListener l in this._listeners)
            {
                l.OnObjectToClipboard(o);
            }
        }

        /// <summary>
        /// Updates the property grid and, unless OnlyProp is true, the canvas selection, then
        /// refills the object combo for currentSlide with selectedObjectId highlighted. Passing
        /// OnlyProp true refreshes the properties without moving the canvas selection.
        /// </summary>
        public void SelectObject(SEObject o, bool OnlyProp, int currentSlide, int selectedObjectId)
        {
            _properties.SelectedItem = o;
            if (OnlyProp == false)
            {
            	this._seSlideView.SetSelected(o);
            }
            if (o == null)
            {
                _deleteButton.Enabled = false;
            }
            else
            {
                _deleteButton.Enabled = true;
            }

            this.UpdateObjectCombo(currentSlide, selectedObjectId);
        }

        public void UpdateProperties()
        {
            _properties.updateValues();
        }

        public int GetSelectedObject()
        {
            return this._seSlideView.Selected;
        }

        /// <summary>
        /// Loads a slide's timing state into the controls; the time field is editable only when
        /// time-based transition is checked.
        /// </summary>
        public void UpdateSlideInfo(bool k, bool t, float time, string notes)
        {
            this._checkBoxTime.Checked = t;
            this._checkBoxClick.Checked = k;
            
            this._numericTime.Value = time;
            this._numericTime.Enabled = t;
            
            this._noteText.Text = notes;
        }

        /// <summary>
        /// Every timing change sends the complete current state (click flag, time flag, seconds),
        /// not only the control that changed.
        /// </summary>
        private void _checkBoxClick_Click(object sender, EventArgs e)
        {
            foreach (GalleNia.tabs.main.SlideDisplayCtrl.SESlideViewContainerListener l in this._listeners)
            {
                l.OnSlideInfoChange(_checkBoxClick.Checked, _checkBoxTime.Checked, (float)this._numericTime.Value);
            }
        }

        /// <summary>
        /// The time label and field follow the check box. When the box is checked while the time is
        /// 0, the value is set to 10 and listeners are not called in that branch; they only hear of
        /// it if setting Value raises the field's Changed event.
        /// </summary>
        private void _checkBoxTime_Click(object sender, EventArgs e)
        {
            this._labelTime.Enabled = this._checkBoxTime.Checked;
            this._numericTime.Enabled = this._checkBoxTime.Checked;

            if (((float)this._numericTime.Value) == 0 && _checkBoxTime.Checked)
            {
                this._numericTime.Value = 10;
            }
            else
            {
                foreach (GalleNia.tabs.main.SlideDisplayCtrl.SESlideViewContainerListener l in this._listeners)
                {
                    l.OnSlideInfoChange(_checkBoxClick.Checked, _checkBoxTime.Checked, (float)this._numericTime.Value);
                }
            }
        }

        /// <summary>
        /// The field's Changed event and its KeyUp both send the same full timing state, so a typed
        /// value is reported even before the field commits it.
        /// </summary>
        private void _numericTime_ValueChanged(object sender, EventArgs e)
        {
            foreach (GalleNia.tabs.main.SlideDisplayCtrl.SESlideViewContainerListener l in this._listeners)
            {
                l.OnSlideInfoChange(_checkBoxClick.Checked, _checkBoxTime.Checked, (float)this._numericTime.Value);
            }
        }


        public void setBorderImage(Image border, Image alpha)
        {
            this._seSlideView.setBorderImage(border, alpha);
        }

        /// <summary>
        /// Each setBackColor overload sets the canvas colour, then calls the matching setBGImage
        /// overload; the single-argument form changes the colour only.
        /// </summary>
        public void setBackColor(Color c, string image, int w, int h, int mode, string fimage, int fw, int fh, int fmode)
        {
            this._seSlideView.BackColor = c;
            this._seSlideView.setBGImage(image, w, h, mode, fimage, fw, fh, fmode);
        }

        public void setBackColor(Color c, Image img, string fimage, int fw, int fh, int fmode)
        {
            this._seSlideView.BackColor = c;
            this._seSlideView.setBGImage(img, fimage, fw, fh, fmode);
        }

        public void setBackColor(Color c, Image img, int bmode, string fimage, int fw, int fh, int fmode)
        {
            this._seSlideView.BackColor = c;
            this._seSlideView.setBGImage(img, bmode, fimage, fw, fh, fmode);
        }

        public void setBackColor(Color c)
        {
            this._seSlideView.BackColor = c;
        }

        private void _numericTime_KeyUp(object sender, EventArgs e)
        {
            foreach (GalleNia.tabs.main.SlideDisplayCtrl.SESlideViewContainerListener l in this._listeners)
            {
                l.OnSlideInfoChange(_checkBoxClick.Checked, _checkBoxTime.Checked, (float)this._numericTime.Value);
            }
        }

        /// <summary>
        /// Lays out the control: the properties panel is a fixed DPI-scaled 290 wide at the right
        /// edge and full height, and the view panel fills the rest less the 80-wide zoom column and
        /// 90 + 30 of height. Example, if the DPI conversion returns 290 on a 1200 x 800 control:
        /// properties at x = 910, view panel 830 x 680, zoom panel at x = 830 with width 80.
        /// </summary>
        private void SESlideViewContainer_Resize(object sender, EventArgs e)
        {
            int width = GeneralTool.ConvertUsingDPIX(290);
            int h1 = 90;
            int w2 = 80;
            int h2 = 30;

            this._propertiesPanel.Location = new System.Drawing.Point(this.Size.Width - width, 0);
            this._propertiesPanel.Size = new Size(width, this.Size.Height);
            this._groupBox2.Size = new System.Drawing.Size(width, this.Size.Height - 110);
            this._propertiesScroll.Location = new Point(-5,0);
            this._propertiesScroll.Size = new Size(width-10, this.Size.Height - 140);

            this._noteText.Visible = false;

            // The delete button sits left of the properties panel with a 20 px gap, 70 px above
            // the bottom edge.
            this._deleteButton.Location = new System.Drawing.Point(this.Size.Width - 
                this._deleteButton.Size.Width - 20 - width, this.Size.Height - h1 + 20);

            int x = 5;
            // Command icons are laid out left to right along the bottom strip, 65 px apart from x
            // = 5, in _iconList order.
            foreach (SEImageButton b in _iconList)
            {
                b.Location = new Point(x, this.Size.Height - h1 + 10);
                x+=65;
            }

            this._bottomLabel.Location = new Point(0, this.Size.Height - this._bottomLabel.Size.Height);
            
            this._viewPanel.Size = new Size(this.Size.Width - width - w2, this.Size.Height - h1 - h2);
            this._zoomPanel.Location = new Point(this._viewPanel.Size.Width, 0);
            this._zoomPanel.Size = new Size(w2, this._viewPanel.Size.Height);

            // The canvas is refitted and resized after the view panel has its new size, because
            // updateBannerSize reads that size and the zoom panel's position.
            this._seSlideView.Set43Size(this._viewPanel.Size);

            updateBannerSize();

            // With a fixed zoom the canvas can be larger than the panel, so scroll bars are turned
            // on.
            if (this._seSlideView.Zoom != 0)
            {
                this._viewPanel.HScroll = true;
                this._viewPanel.VScroll = true;
                this._viewPanel.Size = this._viewPanel.Size;    
            }
        }

        /// <summary>
        /// Sizes the canvas: it starts at the view panel less a 20 px margin; with a fixed zoom
        /// each side grows to zoom times the banner side when that is larger. Example: panel 830 x
        /// 680, zoom 2, banner 800 x 600 gives 1600 x 1200; auto zoom gives 810 x 660.
        /// </summary>
        private void updateBannerSize()
        {
            int t = 30;
            
            int div = 20;

            int wDiv = this._viewPanel.Size.Width - div;
            int hDiv = this._viewPanel.Size.Height - div;

            if (this._seSlideView.Zoom != 0)
            {
                int newW = this._seSlideView.Zoom * this._seSlideView.BannerWidth;
                int newH = this._seSlideView.Zoom * this._seSlideView.BannerHeight;

                if (newW > wDiv)
                {
                    wDiv = newW;
                }
                if (newH > hDiv)
                {
                    hDiv = newH;
                }
            }

            this._seSlideView.Location = new Point(0, 0);
            this._seSlideView.Size = new Size(wDiv, hDiv);

            // The view panel then spans from the left edge to the zoom panel, so Resize must have
            // placed _zoomPanel first. It starts 30 px down, leaving room for the info label at y
            // = 5.
            this._viewPanel.Size = new Size(this._zoomPanel.Location.X, this.Size.Height - 120);
            this._viewPanel.Location = new System.Drawing.Point(0, t);
            
            // The info label shows the unzoomed banner size, for example "800 x 600".
            this._infoLabel.Text = this._seSlideView.BannerWidth.ToString() + " x " + this._seSlideView.BannerHeight.ToString();

            this._seSlideView.Size = this._seSlideView.Size;
        }

        /// <summary>
        /// Column beside the view panel holding the four zoom buttons, stacked at y = 5, 70, 135
        /// and 200.
        /// </summary>
        private SEPanel _zoomPanel;
                
        private SEImageButton _autoZoomButton;
        private SEImageButton _1xZoomButton;
        private SEImageButton _2xZoomButton;
        private SEImageButton _4xZoomButton;

        /// <summary>        
        /// Event triggered when "Selected Object" combo box has changed and a new object must be selected.
        /// </summary>        
        private void _selectedObjectCombo_Clicked(object sender, EventArgs e)
        {
            // Set while UpdateObjectCombo refills the combo, so clearing items or setting
            // SelectedIndex there does not select an object.
            if (_selectedObjectComboOnListener)
            {
                return;
            }

            // -1 leaves objectToSelect null, which clears the canvas selection. If several objects
            // share an ID, the last match wins.
            int objectId = this._selectedObjectCombo.SelectedData;
            SEObject objectToSelect = null;

            if (objectId != -1)
            {
                foreach (SEObject o in MainForm.Instance().getCurrentDoc().Objects)
                {
                    if (o.ID == objectId)
                    {
                        objectToSelect = o;
                    }
                }
            }

            // The canvas selection is set first, and listeners then receive the canvas's
            // SelectedObject rather than the combo entry.
            _seSlideView.SetSelected(objectToSelect);

            _selectedObjectComboOnListener = true;
            foreach (GalleNia.tabs.main.SlideDisplayCtrl.SESlideViewContainerListener l in this._listeners)
            {
                l.OnSelectObject(this._seSlideView.SelectedObject);
            }
        }

        /// <summary>
        /// Lists, in document order, only the objects whose SlideID matches the slide at
        /// slideIndex, each labelled and given an icon by its type. sel counts only the added
        /// entries, so it matches the combo index used to preselect selectedObjectId. An object of
        /// none of the listed types is added with empty text and no image.
        /// </summary>
        private void UpdateObjectCombo(int slideIndex, int selectedObjectId)
        {
            _selectedObjectComboOnListener = true;
                        
            _selectedObjectCombo.ClearItems();
            if (slideIndex == -1)
            {
                return;
            }


            int sel = 0;
            foreach (SEObject o in MainForm.Instance().getCurrentDoc().Objects)
            {
                if (o.SlideID == MainForm.Instance().getCurrentDoc().Slides[slideIndex].ID)
                {
                    string text = string.Empty;
                    Image i = null;
                    if (o is SEImageObject)
                    {
                        text = GalleNia.Properties.Resources.ImageLabel + " " + o.ID;
                        i = GalleNia.Properties.Resources.command_icon_image_off_16;
                    }
                    else
                    {
                        if (o is SETextImageObject)
                        {
                            SETextImageObject textObj = o as SETextImageObject;
                            if (textObj.Text != string.Empty)
                            {
                                // "\r\n" is replaced first so a Windows line break becomes a
                                // single space; the second pass handles lone "\n". For example
                                // "Hello\r\nWorld" becomes "Hello World".
                                text = textObj.Text.Replace("\r\n", " ");
                                text = text.Replace("\n", " ");

                            }
                            else
                            {
                                text = GalleNia.Properties.Resources.Text + ": " + o.ID;
                            }
                            i = GalleNia.Properties.Resources.command_icon_font2d_off_16;
                        }
                        else
                        {
                            if (o is SEText2DObject)
                            {
                                SEText2DObject textObj = o as SEText2DObject;
                                if (textObj.Text != string.Empty)
                                {
                                    text = textObj.Text.Replace("\r\n", " ");
                                    text = text.Replace("\n", " ");

                                }
                                else
                                {
                                    text = GalleNia.Properties.Resources.Text + ": " + o.ID;
                                }
                                // SubtypeID 1 gets the countdown icon; every other subtype gets
                                // the plain text icon.
                                if (o.SubtypeID == 1)
                                {
                                    i = GalleNia.Properties.Resources.command_icon_countdown2d_off_16;
                                }
                                else
                                {
                                    i = GalleNia.Properties.Resources.command_icon_font2d_off_16;
                                }
                            }
                            else
                            {
                                if (o is SEText3DObject)
                                {
                                    SEText3DObject textObj = o as SEText3DObject;
                                    if (textObj.Text != string.Empty)
                                    {
                                        text = textObj.Text.Replace("\r\n", " ");
                                        text = text.Replace("\n", " ");

                                    }
                                    else
                                    {
                                        text = GalleNia.Properties.Resources.Text + ": " + o.ID;
                                    }
                                    if (o.SubtypeID == 1)
                                    {
                                        i = GalleNia.Properties.Resources.command_icon_countdown3d_off_16;
                                    }
                                    else
                                    {
                                        i = GalleNia.Properties.Resources.command_icon_font3d_off_16;
                                    }
                                }
                                else
                                {
                                    if (o is SECubeObject)
                                    {
                                        text = GalleNia.Properties.Resources.Cube + o.ID;
                                        i = GalleNia.Properties.Resources.command_icon_cube_off_16;
                                    }
                                    else
                                    {
                                        if (o is SEMovieObject)
                                        {
                                            text = GalleNia.Properties.Resources.videoNameLabel + o.ID;
                                            i = GalleNia.Properties.Resources.command_icon_movie_off_16;
                                        }
                                        else
                                        {
                                            if (o is SEButtonObject)
                                            {
                                                SEButtonObject textObj = o as SEButtonObject;
                                                if (textObj.Text != string.Empty)
                                                {
                                                    text = textObj.Text.Replace("\r\n", " ");
                                                    text = text.Replace("\n", " ");
                                                }
                                                else
                                                {
                                                    text = GalleNia.Properties.Resources.Button + ": " + o.ID;
                                                }
                                                i = GalleNia.Properties.Resources.command_icon_button_off_16;
                                            }
                                           
                                        }
                                    }
                                }
                            }
                        }                        
                    }                                        

                    // The object ID is stored as the entry's data, and
                    // _selectedObjectCombo_Clicked reads it back through SelectedData.
                    _selectedObjectCombo.AddItem(text, i, o.ID);

                    if (selectedObjectId == o.ID)
                    {
                        _selectedObjectCombo.SelectedIndex = sel;
                    }
                    sel++;
				}
			}
		
            _selectedObjectComboOnListener = false;
        }

        /// <summary>
        /// Creates the child controls and their fixed positions. The info label colour is the skin
        /// background with each channel raised by 30 and capped at 255, except that a light skin
        /// (all channels above 200) gets dark grey 50,50,50 so the text stays visible. For example,
        /// 40,40,40 gives 70,70,70, and 230,230,230 gives 50,50,50. The time field accepts 1 to
        /// 10000 with two decimals.
        /// </summary>
        void InitializeComponent()
        {   
            this._propertiesPanel = new SEForms.Forms.SEPanel(SEForms.Forms.SEPanel.ControlType.NONE);
            this._propertiesPanel.BackgroundImage = SESkin.PropertiesBGImage;
            
            this._zoomPanel = new SEForms.Forms.SEPanel();

            //
            // _viewPanel
            //
            this._viewPanel = new SEForms.Forms.SEScrollControl();

            //
            // _seSlideView
            //
            this._seSlideView = new SESlideView();
            this._seSlideView.BackColor = Color.White;

            this._labelTime = new SELabel();
            this._numericTime = new SENumericUpDown();
            this._checkBoxTime = new SECheckBox();
            this._checkBoxClick = new SECheckBox();
            this._groupBox1 = new SEGroupBox();
            this._groupBox2 = new SEGroupBox();
            this._labelObject = new SELabel(SELabel.LabelType.GRADIENT);
            this._labelSlide = new SELabel(SELabel.LabelType.GRADIENT);
            this._selectedObjectCombo = new SEComboBox();
            this._autoZoomButton = new SEImageButton();
            this._1xZoomButton = new SEImageButton();
            this._2xZoomButton = new SEImageButton();
            this._4xZoomButton = new SEImageButton();

            //
            // _infoLabel
            //
            this._infoLabel.Location = new System.Drawing.Point(20, 5);
            this._infoLabel.BigItalic = true;
            Color skinColor = SESkin.BGColor;
            int red = skinColor.R + 30;
            int green = skinColor.G + 30;
            int blue = skinColor.B + 30;
            if (red > 255)
            {
                red = 255;
            }
            if (green > 255)
            {
                green = 255;
            }
            if (blue > 255)
            {
                blue = 255;
            }
            if (skinColor.R > 200 && skinColor.G > 200 && skinColor.B > 200)
            {
                red = 50;
                green = 50;
                blue = 50;
            }
            this._infoLabel.TextColor = Color.FromArgb(red, green, blue);
            this.Add(this._infoLabel);

            this._viewPanel.InnerView = this._seSlideView;
            this._viewPanel.Center = false;

            this._viewPanel.Border = false;

            this._seSlideView.Location = new Point(4, 4);

			GalleNia.Tools.Log.WriteInFile("SESlideViewContainer.InitializeComponent()(15)");
            //
            // _labelTime
            //
            this._labelTime.AutoSize = true;
            this._labelTime.Location = new System.Drawing.Point(85, 41);
            this._labelTime.Size = new System.Drawing.Size(46, 17);
            this._labelTime.Text = "label1";

			GalleNia.Tools.Log.WriteInFile("SESlideViewContainer.InitializeComponent()(16)");
            //
            // numericTime
            //
            this._numericTime.DecimalPlaces = 2;
            this._numericTime.Location = new System.Drawing.Point(7, 39);
            this._numericTime.Min = 1;
            this._numericTime.Max = 10000;
			GalleNia.Tools.Log.WriteInFile("SESlideViewContainer.InitializeComponent()(17)");
            this._numericTime.Size = new System.Drawing.Size(71, 22);
            this._numericTime.Changed += new System.EventHandler(this._numericTime_ValueChanged);
            this._numericTime.KeyUp += new System.EventHandler(this._numericTime_KeyUp);
            //
            // checkBoxTime
            //
            this._checkBoxTime.AutoSize = true;
            this._checkBoxTime.Location = new System.Drawing.Point(7, 59);
            this._checkBoxTime.Size = new System.Drawing.Size(98, 21);
            this._checkBoxTime.Text = "checkBox2";
            this._checkBoxTime.Clicked += new System.EventHandler(this._checkBoxTime_Click);

			GalleNia.Tools.Log.WriteInFile("SESlideViewContainer.InitializeComponent()(18)");
            //
            // checkBoxClick
            //
            this._checkBoxClick.AutoSize = true;            
            this._checkBoxClick.Location = new System.Drawing.Point(7, 30);            
            this._checkBoxClick.Size = new System.Drawing.Size(98, 21);            
            this._checkBoxClick.Text = "checkBox1";
            this._checkBoxClick.Clicked += new System.EventHandler(this._checkBoxClick_Click);
            //
            // nombre del seleccionado
            //

			GalleNia.Tools.Log.WriteInFile("SESlideViewContainer.InitializeComponent()(19)");
            this._labelObject.Location = new System.Drawing.Point(5, 85);
            int xSlideOptionWidth=GeneralTool.ConvertUsingDPIX(280);
            this._labelObject.Size = new System.Drawing.Size(xSlideOptionWidth, 21);

            //
            // cmb objects
            //
            this._selectedObjectCombo.Size = new Size(xSlideOptionWidth, 23);
            this._selectedObjectCombo.Location = new System.Drawing.Point(5, 110);
            this._selectedObjectCombo.Clicked+=new EventHandler(this._selectedObjectCombo_Clicked);

			GalleNia.Tools.Log.WriteInFile("SESlideViewContainer.InitializeComponent()(20)");

            //
            // groupBox1
            //
            this._labelSlide.Location = new System.Drawing.Point(5, 4);
            this._labelSlide.Size = new System.Drawing.Size(xSlideOptionWidth, 21);
			GalleNia.Tools.Log.WriteInFile("SESlideViewContainer.InitializeComponent()(21)");
            this._groupBox1.Location = new System.Drawing.Point(0, 0);
            int wSlideOption=GeneralTool.ConvertUsingDPIX(70);
            int hSlideOption=GeneralTool.ConvertUsingDPIX(290);
            
            this._groupBox1.Size = new System.Drawing.Size(hSlideOption, wSlideOption);
            
            this._selectedObjectCombo.Location = new System.Drawing.Point(5, 85);
            //
            // groupBox2
            //
            this._groupBox2.Location = new System.Drawing.Point(0, 110);
            
            this._labelTime.Location = new System.Drawing.Point(85, 15);
            this._numericTime.Location = new System.Drawing.Point(7, 15);
            
            this._groupBox1.Add(this._labelTime);
            this._groupBox1.Add(this._numericTime);
            
            this._propertiesPanel.Add(this._groupBox1);
            this._propertiesPanel.Add(this._groupBox2);
            this._propertiesPanel.Add(this._selectedObjectCombo);
            //
            // autoZoomButton
            //
            if (SESkin.GetStyle() == SESkin.Style.WHITE || SESkin.GetStyle() == SESkin.Style.MAC)
            {
                this._autoZoomButton.OnImage = Properties.Resources.zoom_auto_over_mac;
                this._autoZoomButton.OffImage = Properties.Resources.zoom_auto_off_mac;
                this._autoZoomButton.SelectedImage = Properties.Resources.zoom_auto_on_mac;
            }
            else
            {
                this._autoZoomButton.OnImage = Properties.Resources.zoom_auto_over;
                this._autoZoomButton.OffImage = Properties.Resources.zoom_auto_off;
                this._autoZoomButton.SelectedImage = Properties.Resources.zoom_auto_on;
            }
            
            this._autoZoomButton.Location = new System.Drawing.Point(5, 5);
            this._autoZoomButton.Size = new System.Drawing.Size(70, 60);
            //
            // 1xZoomButton
            //
            if (SESkin.GetStyle() == SESkin.Style.WHITE || SESkin.GetStyle() == SESkin.Style.MAC)
            {
                this._1xZoomButton.OnImage = Properties.Resources.zoom_1x_over_mac;
                this._1xZoomButton.OffImage = Properties.Resources.zoom_1x_off_mac;
                this._1xZoomButton.SelectedImage = Properties.Resources.zoom_1x_on_mac;
            }
            else
            {
                this._1xZoomButton.OnImage = Properties.Resources.zoom_1x_over;
                this._1xZoomButton.OffImage = Properties.Resources.zoom_1x_off;
                this._1xZoomButton.SelectedImage = Properties.Resources.zoom_1x_on;
            }
            
            this._1xZoomButton.Location = new System.Drawing.Point(5, 70);
            this._1xZoomButton.Size = new System.Drawing.Size(70, 60);
            //
            // 2xZoomButton
            //
            if (SESkin.GetStyle() == SESkin.Style.WHITE || SESkin.GetStyle() == SESkin.Style.MAC)
            {
                this._2xZoomButton.OnImage = Properties.Resources.zoom_2x_over_mac;
                this._2xZoomButton.OffImage = Properties.Resources.zoom_2x_off_mac;
                this._2xZoomButton.SelectedImage = Properties.Resources.zoom_2x_on_mac;
            }
            else
            {
                this._2xZoomButton.OnImage = Properties.Resources.zoom_2x_over;
                this._2xZoomButton.OffImage = Properties.Resources.zoom_2x_off;
                this._2xZoomButton.SelectedImage = Properties.Resources.zoom_2x_on;
            }
            
            this._2xZoomButton.Location = new System.Drawing.Point(5, 135);
            this._2xZoomButton.Size = new System.Drawing.Size(70, 60);
            //
            // 4xZoomButton
            //
            if (SESkin.GetStyle() == SESkin.Style.WHITE || SESkin.GetStyle() == SESkin.Style.MAC)
            {
                this._4xZoomButton.OnImage = Properties.Resources.zoom_4x_over_mac;
                this._4xZoomButton.OffImage = Properties.Resources.zoom_4x_off_mac;
                this._4xZoomButton.SelectedImage = Properties.Resources.zoom_4x_on_mac;
            }
            else
            {
                this._4xZoomButton.OnImage = Properties.Resources.zoom_4x_over;
                this._4xZoomButton.OffImage = Properties.Resources.zoom_4x_off;
                this._4xZoomButton.SelectedImage = Properties.Resources.zoom_4x_on;
            }
            
            this._4xZoomButton.Location = new System.Drawing.Point(5, 200);
            this._4xZoomButton.Size = new System.Drawing.Size(70, 60);
			GalleNia.Tools.Log.WriteInFile("SESlideViewContainer.InitializeComponent()(22)");
            //
            // zoomPanel
            //
            this._zoomPanel.Add(this._autoZoomButton);
            this._zoomPanel.Add(this._1xZoomButton);
            this._zoomPanel.Add(this._2xZoomButton);
            this._zoomPanel.Add(this._4xZoomButton);
 
            this.Resize+= new System.EventHandler(SESlideViewContainer_Resize);
            // 
            // SESlideViewContainer
            // 
            this.Add(this._propertiesPanel);
            this.Add(this._viewPanel);
            this.Add(this._zoomPanel);
        }

        /// <summary>
        /// Sets the notes area's visibility from GeneralTool.ShowNotes, then re-runs the Resize
        /// handler directly; that handler ignores its arguments, so nulls are passed.
        /// </summary>
        public void UpdateNotesLayout()
        {
            bool showNotes = GeneralTool.ShowNotes();
            if (showNotes)
            {
                this._noteText.Visible = true;
            }
            else
            {
                this._noteText.Visible = false;
            }

            SESlideViewContainer_Resize(null, null);
        }

        /// <summary>
        /// The slide canvas: the inner view of _viewPanel, the source of the listener events above
        /// and the target of most forwarded calls.
        /// </summary>
        private SESlideView _seSlideView;

        private SEButton _deleteButton;

        private SEPictureBox _bottomLabel;
        private SETextArea _noteText;

        private SEPropertyControl _properties;

        /// <summary>
        /// True while the object combo is being changed by code, so its Clicked handler returns
        /// without selecting.
        /// </summary>
        bool _selectedObjectComboOnListener = false;
        
        private SEPanel _propertiesPanel;
        
        
        /// <summary>
        /// This group box contains all elements of a slide (except its name)
        /// </summary>
        private SEGroupBox _groupBox1;

        /// <summary>
        /// This group box contains all elements of an object
        /// </summary>
        private SEGroupBox _groupBox2;

        private SELabel _labelObject;        

        /// <summary>
        /// Scrolling container for the canvas; its size sets the canvas size in auto zoom.
        /// </summary>
        private SEScrollControl _viewPanel;

        SELabel _labelSlide;
        SELabel _labelTime;
        SENumericUpDown _numericTime;
        SECheckBox _checkBoxTime;
        SECheckBox _checkBoxClick;

        private SEComboBox _selectedObjectCombo;
    }
}
