/*
 * Runs the main window of a banner editor. It lays out a slide list on the left and, on the right,
 * a tab control holding the main editing page and the per-slide property panels, all under a
 * toolbar and menus. One SEFile document is shared by every panel. Menu and toolbar handlers
 * change that document, then call the Update* methods (title, slide list, toolbar and menu state,
 * panel properties, thumbnails) to bring the view back in step. The slide panel's selected index
 * decides which slide the panels show. Long jobs such as opening, saving and thumbnail rendering
 * run inside a modal SEWaitDialog that reports progress.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using SEForms;
using SEForms.Forms;
using MonoMac.AppKit;

using GalleNia;
using GalleNia.tabs.main;
using GalleNia.Tools;
using GalleNia.PrintSupport;
using GalleNia.SEControls;
using GalleNia.Transitions;
using GalleNia.DataHandling;
using GalleNia.tabs.audio;
using GalleNia.DataHandling.Objects;
using GalleNia.tabs.transitions;
using GalleNia.EasyCountdown;
using GalleNia.tabs.border;
using GalleNia.SelraFen;

using System.Xml.Serialization;
using System.Threading;
using System.Security.AccessControl;

namespace GalleNia
{
	/// <summary>
	/// The window stores itself in _mainForm so that static helpers can reach it through
	/// Instance(). As an SEToolbarListener it receives toolbar clicks by button id in
	/// OnToolbarClick.
	/// </summary>
	public class MainForm : SEForm, SEToolbarListener
	{
		/// <summary>
		/// Set in the constructor and returned by Instance(). DisplayError and DisplayMessage use
		/// it as the owner of their message boxes, so it is null until the form has been
		/// constructed.
		/// </summary>
		private static MainForm _mainForm;
		private SEMenuItem _menuFileMenu;
		private SEMenuItem _menuNewItem;
		private SEMenuItem _menuOpenItem;
		private SEMenuItem _menuMergeItem;
		private SEMenuItem _menuSaveItem;
		private SEMenuItem _menuSaveAsItem;
		private SEMenuItem _menuPrintItem;
		private SEMenuItem _menuExitItem;
		private SEMenuItem _menuExportItem;
		private SEMenuItem _menuExportGifItem;
		private SEMenuItem _menuPPExportItem;
		private SEMenuItem _menuPPImportItem;
		private SEMenuItem _menuBatchImportItem;
		private SEMenuItem _menuEditEdit;
		private SEMenuItem _menuEditRedo;
		private SEMenuItem _menuEditUndo;
		private SEMenuItem _menuProjectMenu;
		private SEMenuItem _menuPlayOneItem;
		private SEMenuItem _menuPlayOneFSItem;
		private SEMenuItem _menuTalkOverItem;
		private SEMenuItem _menuMusicSyncItem;
		private SEMenuItem _menuPlayAllItem;
		private SEMenuItem _menuSettingsItem;
		private SEMenuItem _menuTools;
		private SEMenuItem _menuOptions;
		private SEMenuItem _menuNotes;
		private SEMenuItem _menuShuffleTransitions;
		private SEMenuItem _menuHelpMenu;
		private SEMenuItem _menuHelpItem;
		private SEMenuItem _menuAboutItem;
		private SEMenuItem _menuWebItem;
		private SEMenuItem _menuSubscriptionItem;
		private SEMenuItem _menuWebBgItem;
		private SEMenuItem _menuBuyItem;
		private SEMenuItem _menuUpgradeProItem;
		private SEMenuItem _menuMacAppMenu;
		/// <summary>
		/// Created by the first HTML preview and reused after that. Its size is taken from the
		/// banner width and height at the moment it is created.
		/// </summary>
		private PreviewDlg _previewBanner;
		
		private SEToolbar _toolbar;
		private SlidePanel _slidePanelCtrl;
		/// <summary>
		/// Recent-files list. Entries are added after a successful open or save and moved to the
		/// front when reopened from the list. An entry is removed when reopening it fails. The list
		/// is saved when the window is allowed to close.
		/// </summary>
		private SEMruMenu _menuMRU;
		
		private SETabControl _tabCtrl;
		private Tab        _tabMainPage;
		/// <summary>
		/// These panels all share _currentFile and follow the selected slide. The start-transition
		/// panel appears as a tab only while slide 0 is selected; see UpdateProperties.
		/// </summary>
		private BannerBackgroundSelectionPanel _backPropertiesPanel;
        private tabs.border.BorderSelectionPanel _borderPanel;
		private AudioSelectionPanel _audioPropertiesPanel;
		private StandardTransitionSelectionPanel _transitionPropertiesPanel;
		private InitialTransitionSelectionPanel _initialTransitionPropertiesPanel;

		/// <summary>
		/// Set through CommandLineFilename before the window is shown. MainForm_Shown opens this
		/// file, or replaces a null or empty value with the sample project.
		/// </summary>
		static string _commandLineFilename;

		/// <summary>
		/// TMP_FILE_PATH and TMP_EXPORT_FILE_PATH are fragments appended to
		/// GeneralTool.GetTmpPath(). TmpPath and TmpExportPath create the combined directory each
		/// time they are read.
		/// </summary>
		private const string TMP_FILE_PATH = "/tmp/";
		private const string TMP_FILE_NAME = "tmp.set";
		
		private const string FONT_PATH = "/Data/Fonts/";

		private const string TMP_EXPORT_FILE_PATH = "/tmp_exp/";
		
		/// <summary>
		/// The one open document, created once in the constructor. New and opened projects reuse
		/// this object through NewDocument and OpenArchive instead of replacing it, so the panels
		/// keep a valid reference.
		/// </summary>
		private SEFile _currentFile;
		
		/// <summary>
		/// The external player started for previews and GIF export. Before a new one starts, any
		/// earlier process still running is killed and disposed, so at most one process is tracked
		/// at a time.
		/// </summary>
		private SEProcess _processPlayOne;
		
		/// <summary>
		/// Raised by OnExit before it closes the window. Afterwards it stays true only if the
		/// window really closed.
		/// </summary>
		private bool _isExiting;
		
		// Toolbar constants
		private const string TOOLBAR_NEW = "NEW";
		/// <summary>
		/// Button ids shared by CreateToolbar, UpdateToolbarMenu and OnToolbarClick. The toolbar
		/// reports clicks by these strings, so a changed value must match in all three places.
		/// </summary>
		private const string TOOLBAR_OPEN = "OPEN";
		private const string TOOLBAR_SAVE = "SAVE";
		private const string TOOLBAR_ADD = "ADD";
		private const string TOOLBAR_REMOVE = "REMOVE";
		private const string TOOLBAR_UP = "UP";
		private const string TOOLBAR_DOWN = "DOWN";
		private const string TOOLBAR_PLAYONE = "PLAYONE";
		private const string TOOLBAR_PLAY = "PLAY";
		private const string TOOLBAR_HELP = "HELP";
		private const string TOOLBAR_BUY = "BUY";
		private const string TOOLBAR_AUDIO = "AUDIO";
		private const string TOOLBAR_ADD_TEXT = "ADD_TEXT";
		private const string TOOLBAR_ADD_IMAGE = "ADD_IMAGE";
        private const string TOOLBAR_ADD_BUTTON = "ADD_BUTTON";

		/// <summary>
		/// Initalizes the applicatoin
		/// </summary>
		public MainForm(string filename) : base(1224, 768, true, false, null)
        {
            // The steps run in dependency order. InitializeComponent reads SESkin.Skin, so the
            // skin is initialised before it. The toolbar and menus must exist before
            // UpdateToolbarMenu and UpdateUndoRedo touch their items. The document is created
            // after the panels so it can be handed to each one.
            Log.WriteInFile("Starting Main form");
			_mainForm = this;

            Log.WriteInFile("Create Dir: " + GeneralTool.GetTmpPath() + TmpPath);
			Directory.CreateDirectory(GeneralTool.GetTmpPath() + TmpPath);

            Log.WriteInFile("Create Graphics");
            Graphics graph = base.CreateGraphics();

            Log.WriteInFile("Get Screen DPI");
			GeneralTool.GetScreenDPI(graph);

            Log.WriteInFile("Init general tool");
			GeneralTool.Init();
            
            Log.WriteInFile("Skin Init");
            SESkin.Init();

            Log.WriteInFile("Initialize component");
		    InitializeComponent();

            Log.WriteInFile("Create toolbar");
            CreateToolbar();

            Log.WriteInFile("Create menu");
            CreateMenu();
	        
	        // The slide panel gets this form as its MainForm before the first UpdateSlideCtrl
	        // fills it.
	        _slidePanelCtrl.MainForm = this;
			
            Log.WriteInFile("Creating SE file");
            // NewDocument gives the shared SEFile an empty project, so the refresh calls below
            // have a document to read.
            _currentFile = new SEFile(this);
            _currentFile.NewDocument();
			
			_backPropertiesPanel.CurrentFile     = _currentFile;
			_audioPropertiesPanel.CurrentFile    = _currentFile;
			_transitionPropertiesPanel.CurrentFile = _currentFile;
			_initialTransitionPropertiesPanel.CurrentFile = _currentFile;
			_borderPanel.CurrentFile = _currentFile;
			
            Log.WriteInFile("Update title");
            UpdateTitle();
            Log.WriteInFile("Update toolbar");
            UpdateToolbarMenu();
            Log.WriteInFile("Update slide ctrl");
            UpdateSlideCtrl(true, true);
			
            Log.WriteInFile("Load form dimension and location");

            Log.WriteInFile("Check filename");
			if (filename != null && filename != string.Empty)
			{
				filename = Path.GetFullPath(filename);
			}
			
			// Opening the startup project waits for the Shown event, so the window is already on
			// screen behind the wait dialog.
			Shown += MainForm_Shown;
			
            Log.WriteInFile("Update undo redo");
			KeyPreview = true;
			
			// Every 1000 ms the selected slide's thumbnail is rendered again from the main page;
			// see thumbnailTimer_Tick.
			SETimer thumbnailTimer = new SETimer();
			thumbnailTimer.Interval = 1000;
			thumbnailTimer.Tick += new System.EventHandler(thumbnailTimer_Tick);
			thumbnailTimer.Enabled = true;
			
			UpdateUndoRedo();
			
			// Called once by hand to place the slide panel and tab control below the toolbar,
			// which exists only after CreateToolbar.
			MainForm_SizeChanged(null, null);
		}
		
		public static string CommandLineFilename
		{
			set 
            { 
                _commandLineFilename = value;
			}
        }
		
		public void SetEditTrajectoryMode(bool value, int effect, bool spline, bool angleFollow)
		{
			_tabMainPage.SetEditTrajectoryMode(value, effect, spline, angleFollow);
		}
		
		public string TmpFilename
		{
			get{ return TMP_FILE_NAME; }
		}
		
		/// <summary>
		/// Returns only the relative fragment; callers put GeneralTool.GetTmpPath() in front of it.
		/// Creating the directory on every read means the path exists even if it was removed
		/// between calls.
		/// </summary>
		public string TmpPath
		{
			get
			{ 
				Directory.CreateDirectory(GeneralTool.GetTmpPath() + TMP_FILE_PATH);
				return TMP_FILE_PATH; 
			}
		}
		
		public string TmpExportPath
		{
			get
			{ 
				Directory.CreateDirectory(GeneralTool.GetTmpPath()  + TMP_EXPORT_FILE_PATH);
				return TMP_EXPORT_FILE_PATH; 
			}
		}
		
		/// <summary>
		/// AppPath ends with GeneralTool.Slash. The *FullPath properties append the relative Data
		/// folders to it.
		/// </summary>
		public static string AppPath
		{
			get{ return GeneralTool.GetAppDir() + GeneralTool.Slash; }
		}
		
		public string TexturePath
		{
			get { return GeneralTool.Slash + "Data" + GeneralTool.Slash + "textures" + GeneralTool.Slash; }
		}
		
		public string TextureFullPath
		{
			get { return AppPath + TexturePath; }
		}
		
		public static string BackgroundPath
		{
			get 
			{
				return GeneralTool.Slash + "Data" + GeneralTool.Slash + "BEbackgrounds" + GeneralTool.Slash; 
			}
		}
		
		public static string BorderPath
		{
			get
			{
				return GeneralTool.Slash + "Data" + GeneralTool.Slash + "borders" + GeneralTool.Slash;
			}
		}

		public static string BackgroundFullPath
		{
			get
			{
				return AppPath + BackgroundPath;
			}
		}

		public static string BorderFullPath
		{
			get
			{
				return AppPath + BorderPath;
			}
		}

		
		/// <summary>
		/// Unlike the other Data paths, this one uses the fixed separators in FONT_PATH rather than
		/// GeneralTool.Slash.
		/// </summary>
		public string Font2DPath
		{
			get
			{ return GeneralTool.GetAppDir() + FONT_PATH; }
		}
		
		/// <summary>
		/// Does nothing while no slide is selected (-1). Otherwise the main page renders a
		/// thumbnail of what it shows, which is stored under the slide's name and pushed to the
		/// slide panel. Any exception is logged and swallowed, so a failed render does not escape
		/// the timer tick.
		/// </summary>
		void thumbnailTimer_Tick(object sender, EventArgs e)
		{
			try
			{
				if (_slidePanelCtrl.SelectedSlide == -1)
				{
					return;
				}
				
				Bitmap thumb = _tabMainPage.GetThumbnail();
				SESlide slide = getCurrentDoc().Slides[_slidePanelCtrl.SelectedSlide];
				ThumbnailManager.Refresh(slide.Name, thumb);
				_slidePanelCtrl.UpdateSelectedSlide();
			}
			catch(Exception exp)
			{
                Log.WriteInFile("Exception when updating thumbnail:" + exp.Message);
			}
		}
		
		/// <summary>
		/// Runs the thumbnail pass inside a modal wait dialog over the full 0 to 100 progress
		/// range, without forcing a render. The wait cursor is restored once the dialog returns.
		/// </summary>
		private void UpdateAllThumbnails()
		{
			WaitCursor = true;
			SEWaitDialog waitDlg = new SEWaitDialog(Properties.Resources.RefreshingThumbnails);
			
			SEWaitDialog.SEWaitWorkMethod method = delegate()
			{
				UpdateAllThumbnails(waitDlg, 0, 100, false);
			};
			
			waitDlg.SEShowModal(this, method);
			
			WaitCursor = false;
		}

		/// <summary>
		/// Gets a thumbnail for every slide. To render one, the slide is selected, the main page
		/// and panels load it through OnSlideSelection, and the main page is captured. Unless
		/// updateAll is set, slides with a cached thumbnail are taken from the cache instead. The
		/// selection that was active before the pass is restored at the end, and progress is mapped
		/// into the dialog's min to max range.
		/// </summary>
		private void UpdateAllThumbnails(SEWaitDialog dlg, int min, int max, bool force)
		{
			int  currentSel = _slidePanelCtrl.SelectedSlide;
			string waitStatus = dlg.Status;
			string currentMachine = Environment.MachineName;
			bool updateAll = false;

			// Cached thumbnails are ignored when the document was last handled on another machine
			// (its LastMachineName differs from this one) or when the caller forces a render, as
			// OnSettings does after a size change.
			if (currentMachine != getCurrentDoc().LastMachineName)
			{
				updateAll = true;
			}

			if (force)
			{
				updateAll = true;
			}
			
			// Progress is min + i * (max - min) / count in integer arithmetic, multiplied before
			// dividing. With min 80, max 100 and 10 slides, slide 5 reports 80 + 100 / 10 = 90 and
			// the status ends in "(5/10)". With no slides the loop body never runs, so there is no
			// division by zero.
			for (int i = 0; i < getCurrentDoc().Slides.Count; i++)
			{
                // Pending window messages are processed between slides, so the display keeps
                // updating during a long pass.
                Application.DoEvents();

				SESlide slide = getCurrentDoc().Slides[i];
				
				if (updateAll)
				{
					_slidePanelCtrl.SelectedSlide = i;
	                OnSlideSelection(i);
	                SEResourceManager.CleanDisposed();
					Bitmap thumb = _tabMainPage.GetThumbnail();
					ThumbnailManager.Refresh(getCurrentDoc().Slides[_slidePanelCtrl.SelectedSlide].Name, thumb);
					_slidePanelCtrl.UpdateSelectedSlide();
				}
				else
				{
					// LoadCache reports whether a cached thumbnail exists for this slide name. On
					// a miss the slide is rendered just as in the updateAll branch.
					if (ThumbnailManager.LoadCache(slide.Name))
					{
						_slidePanelCtrl.UpdateSlideThumbnail(i);
					}
					else
					{
						_slidePanelCtrl.SelectedSlide = i;
                        OnSlideSelection(i);
		                SEResourceManager.CleanDisposed();
						Bitmap thumb = _tabMainPage.GetThumbnail();
						ThumbnailManager.Refresh(getCurrentDoc().Slides[_slidePanelCtrl.SelectedSlide].Name, thumb);
						_slidePanelCtrl.UpdateSelectedSlide();
					}
				}
				
				// Update display method
				dlg.UpdateDisplay(min + (i * (max -min) / getCurrentDoc().Slides.Count), waitStatus + " (" + i + "/" + getCurrentDoc().Slides.Count + ")");
			}
			
			// Restores the earlier selection and reloads the toolbar and panels for it.
			_slidePanelCtrl.SelectedSlide = currentSel;
			OnSlideSelection(currentSel);
		}

		/// <summary>
		/// PageUp and PageDown move the selection on any tab and stop at the first and last slide.
		/// Delete removes the selected object only while the main page tab (index 0) is active and
		/// the main page is not taking key events itself.
		/// </summary>
		protected override void OnKeyDown(TKeys k)
		{
			if (k == TKeys.PAGEUP)
			{
				int currentSlideSel = _slidePanelCtrl.SelectedSlide;
				if (currentSlideSel > 0)
				{
					_slidePanelCtrl.SelectedSlide = currentSlideSel - 1;
					OnSlideSelection(_slidePanelCtrl.SelectedSlide);
				}
			}

			if (k == TKeys.PAGEDOWN)
			{
				int currentSlideSel = _slidePanelCtrl.SelectedSlide;
				if (currentSlideSel < (getCurrentDoc().Slides.Count - 1))
				{
					_slidePanelCtrl.SelectedSlide++;
					OnSlideSelection(_slidePanelCtrl.SelectedSlide);
				}
			}

			if (_tabCtrl.SelectedIndex > 0)
			{
				return;
			}
			if (_tabMainPage.NeedKeyEvents)
			{
				return;
			}
			// Delete key pressed
			if (k == TKeys.DELETE)
			{
				_tabMainPage.RemoveSelectedObject();
			}
		}
		
		public SEFile getCurrentDoc()
		{
			return _currentFile;
		}

		/// <summary>
		/// Initialize Component
		/// </summary>
		private void InitializeComponent()
		{
            Log.WriteInFile("Initialize Component (1)");
			_slidePanelCtrl = new SlidePanel();

			if (SESkin.Skin == SESkin.Style.BLACK || SESkin.Skin == SESkin.Style.BLUE)
			{
				_tabCtrl = new SEForms.Forms.SETabControl(true);
			}
			else
			{
				_tabCtrl = new SETabControl(false);
			}
            Log.WriteInFile("Initialize Component (6)");
			_tabMainPage = new Tab();
            Log.WriteInFile("Initialize Component (7)");
			_backPropertiesPanel = new BannerBackgroundSelectionPanel();
			_borderPanel = new tabs.border.BorderSelectionPanel();
            Log.WriteInFile("Initialize Component (8)");
			_audioPropertiesPanel   = new AudioSelectionPanel();
            Log.WriteInFile("Initialize Component (9)");
			_transitionPropertiesPanel = new StandardTransitionSelectionPanel();
			_initialTransitionPropertiesPanel = new InitialTransitionSelectionPanel();
            Log.WriteInFile("Initialize Component (10)");
			Controls.Add(_slidePanelCtrl);
			Controls.Add(_tabCtrl);

			_tabCtrl.AddTab(Properties.Resources.TabMain, _tabMainPage, Properties.Resources.kpersonalizer);

			// Open the other tabs
			_tabCtrl.AddTab(Properties.Resources.TabBack, _backPropertiesPanel, Properties.Resources.background_24);
			_tabCtrl.AddTab(Properties.Resources.TabBorder, _borderPanel, Properties.Resources.borders24);
			_tabCtrl.AddTab(Properties.Resources.TabEndTransition, _transitionPropertiesPanel, Properties.Resources.icon_transition_24);

			Text = "SelraFen - v " +VERSION;
            Log.WriteInFile("Initialize Component (18)");
            Log.WriteInFile("Initialize Component (19)");

            SizeChanged += MainForm_SizeChanged;
		}

		/// <summary>
		/// MainForm_SizeChanged
		/// </summary>
		private void MainForm_SizeChanged(object sender, EventArgs e)
		{
			// The slide list takes a fixed 150-pixel column on the left and the tab control gets
			// the rest. Both start just under the toolbar, overlapping its last 2 pixels. Example:
			// a toolbar at y 50 that is 40 pixels high, on a 1224 by 768 client area. Both
			// controls start at y 88. The list is 150 by 680, and the tab control is 1074 by 680
			// at x 150.
			Size sz = ClientSize;
			
			int leftPanelWidth = 150;
			
			int toolbarBottomY = _toolbar.Location.Y + _toolbar.Size.Height - 2;
			_slidePanelCtrl.Location = new Point(0, toolbarBottomY);
			_slidePanelCtrl.Size    = new Size(leftPanelWidth, sz.Height - toolbarBottomY);
			
			_tabCtrl.Location = new Point(leftPanelWidth, toolbarBottomY);
			_tabCtrl.Size =  new Size(sz.Width - leftPanelWidth, sz.Height - toolbarBottomY);
		}
		
		/// <summary>
		/// After ShuffleTransitions has changed the transitions, the panels are reloaded so the
		/// transition tabs show the new values.
		/// </summary>
		private void OnShuffleTransitions(object sender, EventArgs e)
		{
			ShuffleTransitions.Shuffle();
			UpdateProperties();
		}

		/// <summary>
		/// Applicatoin entry point
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			// A first argument of DEBUG turns on the log file and is not taken as a project path.
			// Any other first argument is passed to SEApplication.DisplaySE as the file to open.
			// The exception handlers are attached before the rest of startup. The visual-style and
			// language settings are applied before the splash screen and the main window are
			// created.
			if (args.Length > 0 && args[0] == "DEBUG")
			{
                Log.EnableLogFile();
			}

            Log.WriteInFile("Starting BE/SE");
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
			string str = GeneralTool.GetAppDir();
			Log.WriteInFile("Get App dir done");
			// FONTCONFIG_PATH is set to the application directory before Windows Forms starts:
			// fontconfig reads it once, when first used, and EnableVisualStyles already uses it.
			System.Environment.SetEnvironmentVariable("FONTCONFIG_PATH", str);
			Log.WriteInFile("Set env variable done");
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            
            Log.WriteInFile("About to set language!");
            GeneralTool.SetThreadLanguage();
            Log.WriteInFile("Language set");

            SESubscription.IsSubscriptionOK();
            
            SplashScreen.ShowSplash();
            Log.WriteInFile("ShowSplash done");

            MacTools.DisplayInitWaitIfNeeded();
            MacTools.CloseInitWaitIfNeeded();

            Log.WriteInFile("Check arguments");
			string file = null;
			if ((args.Length > 0) && (args[0] != "DEBUG"))
			{
				file = args[0];
			}
			SEApplication.DisplaySE(file);
		}

		private static void ORI_Main(string[] args)
		{
			if (args.Length > 0 && args[0] == "DEBUG")
			{
                Log.EnableLogFile();
			}

            Log.WriteInFile("Starting BE/SE");
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Log.WriteInFile("About to set language!");
            GeneralTool.SetThreadLanguage();
            Log.WriteInFile("Language set");

			bool launchAllowed = true;
			if (!System.Security.SecurityManager.SecurityEnabled)
			{
				launchAllowed = false;
			}
			if (System.Diagnostics.Debugger.IsAttached)
			{
				launchAllowed = false;
			}
			if (!launchAllowed)
			{
				DisplayError("An error occured launching Orbit Studio (Error 126)", "Please contact Orbit Studio for more information");
			}

            Log.WriteInFile("Check arguments");
			string file = null;
			if ((args.Length > 0) && (args[0] != "DEBUG"))
			{
				file = args[0];
			}
            SplashScreen.ShowSplash();
			SEApplication.DisplaySE(file);
		}

		private bool CheckRegistration()
		{
			return true;
		}

		/// <summary>
		/// Shows an unhandled exception from any thread in an ExceptionDlg, together with VERSION.
		/// </summary>
		static void CurrentDomain_UnhandledException (object sender, UnhandledExceptionEventArgs e)
		{
			ExceptionDlg dlg = new ExceptionDlg
			(
				(Exception)e.ExceptionObject, VERSION
			);
			dlg.ShowModal();
		}

		/// <summary>
		/// Shows exceptions raised on the Windows Forms thread in the same dialog, through
		/// Application.ThreadException.
		/// </summary>
		public static void Application_ThreadException (object sender, ThreadExceptionEventArgs e)
		{
			ExceptionDlg dlg = new ExceptionDlg
			(
				e.Exception, VERSION
			);
			dlg.ShowModal();
		}
		
		/// <summary>
		/// Returns the form stored by the constructor; it is null before one exists.
		/// </summary>
		public static MainForm Instance()
		{
			return _mainForm;
		}
		
		/// <summary>
		/// Runs once the window is on screen. With no command-line file, the bundled sample project
		/// is used: the French one when the language is FR. It is copied under the common documents
		/// directory only if no copy is there yet, so an existing copy is kept, and the copy is
		/// opened. Opening uses progress 0 to 80 for the archive and 80 to 100 for thumbnails.
		/// Errors while opening are only logged. The version check and the notes layout come last.
		/// </summary>
		void MainForm_Shown(object sender, EventArgs e)
		{
			if (!CheckRegistration())
			{
				Close();
                SEApplication.Exit();
                return;
			}

            Log.WriteInFile("MainForm Shown");
			GalleNia.DataHandling.Objects.SETextImageObject.InitFonts();

			if (_commandLineFilename == null || _commandLineFilename == string.Empty)
			{
				string sampleFile = "sample.bef";
				if (GeneralTool.GetLanguage() == "FR")
				{
					sampleFile = "sample_fr.bef";
				}
				string sourceFile = GeneralTool.GetAppDir() + GeneralTool.Slash + sampleFile;
				string destFile = (GeneralTool.GetCommonDocDir() + "/Documents/SelraFen/" + sampleFile);

				if (!File.Exists(destFile))
				{
					if (!Directory.Exists(GeneralTool.GetCommonDocDir() + "/Documents/SelraFen/"))
					{
						Directory.CreateDirectory(GeneralTool.GetCommonDocDir() + "/Documents/SelraFen/");
					}
					File.Copy(sourceFile, destFile, true);
				}

				_commandLineFilename = destFile;
			}
			if (_commandLineFilename != null)
			{
				WaitCursor = true;
				Log.WriteInFile("About to create wait dialog");
				SEWaitDialog waitDlg = new SEWaitDialog(Properties.Resources.SEFLoading);
				Log.WriteInFile("Wait dialog created");

				SEWaitDialog.SEWaitWorkMethod method = delegate()
				{
					try
					{
		                Log.WriteInFile("Opening:" + _commandLineFilename);
						_currentFile.OpenArchive(_commandLineFilename, waitDlg, 80);
						_slidePanelCtrl.SelectedSlide = 0;
						UpdateTitle();
	    	            UpdateSlideCtrl(true, true);
		        	    UpdateToolbarMenu();
		            	UpdateAllThumbnails(waitDlg, 80, 100, false);
		        	    // UpdateProperties runs between EnableSaveState(false) and
		        	    // EnableSaveState(true) while it pushes the opened values into the panels.
		        	    // OpenProject, OnSaveAs-free refreshes after a merge, and the previews and
		        	    // exports use the same pairing.
		        	    _currentFile.EnableSaveState(false);
		                UpdateProperties();
		                _currentFile.EnableSaveState(true);
		        	    
		           		_menuMRU.AddFile(_commandLineFilename);
		            }
		            catch(Exception exp)
		            {
		                Log.WriteInFile("Opening error:" + exp.Message);
		            }
				};
				waitDlg.SEShowModal(this, method);
				_currentFile.DisplayOpenStatus();
				
                UpdateToolbarMenu();
				WaitCursor = false;
			}

			Log.WriteInFile("Version Check");
			Log.Write("Version Check (1)");
			// The update message appears only when a newer version exists and the
			// do-not-display-anymore option is not ticked.
			if (!SECheckVersion.IsLatestVersion())
			{
				Log.Write("Version Check (2)");
				if (!SECheckVersion.IsDoNotDisplayAnymoreChecked())
				{
					Log.Write("Version Check (3)");
					SECheckVersion.DisplayMessage();
				}
			}
			Log.Write("Version Check done");
			Log.WriteInFile("Version Check done");
			_tabMainPage.UpdateNotesLayout();
		}

		/// <summary>
		/// Clean temporary directory to save data
		/// </summary>
		private void CleanTmp()
		{
			// Empties the temporary working directory by deleting it with its contents and
			// creating it again. A failed delete, such as for a missing directory, is ignored, and
			// CreateDirectory still runs.
			string dir = GeneralTool.GetTmpPath() + TmpPath;
            try
            {
			    Directory.Delete(dir, true);
            }
            catch(Exception)
            {
            }
			Directory.CreateDirectory(dir);
		}
		
		/// <summary>
		/// OnMruFile
		/// </summary>
		private void OnMruFile(int number, string filename)
		{
			// Before a recent file replaces the current project, a modified project gets a
			// Yes/No/Cancel question. Yes saves, then goes on only if the document is no longer
			// marked modified, since OnSave can end in a dismissed Save As dialog. No discards the
			// changes, and Cancel keeps the current project. number is the entry's position in the
			// recent list; OpenProject uses it to move or drop that entry.
			Focus();
			bool fileClosed = true;
			if (_currentFile.Modified)
			{
				SEMessageBox.TDialogResult res = SEMessageBox.ShowQuestion(
            		        	GalleNia.Properties.Resources.AreYouSureYouWantToQuitTitle,
                				GalleNia.Properties.Resources.ExitConfirmation,
                				MainForm.Instance());
	            if ((res == SEMessageBox.TDialogResult.YES))
    	        {
					OnSave(null, null);
                	fileClosed = true;
					if (_currentFile.Modified)
					{
						fileClosed = false;
					}
	            }
				else if (res == SEMessageBox.TDialogResult.CANCEL)
				{
					fileClosed = false;
				}
    	    }
        
	        if ((!fileClosed))
    	    {
        	    return;
	        }
			
			OpenProject(filename, true, number);
		}
		
		/// <summary>
		/// OnOpen
		/// </summary>
		private void OnOpen(object sender, EventArgs e)
		{
			// Asks the same save question as OnMruFile. A file dialog filtered to project
			// documents then picks the file, and dismissing it leaves the current project in
			// place.
			Focus();
			bool fileClosed = true;
			if (_currentFile.Modified)
			{
				SEMessageBox.TDialogResult res = SEMessageBox.ShowQuestion(
            		        	GalleNia.Properties.Resources.AreYouSureYouWantToQuitTitle,
                				GalleNia.Properties.Resources.ExitConfirmation,
                				MainForm.Instance());
	            if ((res == SEMessageBox.TDialogResult.YES))
    	        {
					OnSave(null, null);
                	fileClosed = true;
					if (_currentFile.Modified)
					{
						fileClosed = false;
					}
	            }
				else if (res == SEMessageBox.TDialogResult.CANCEL)
				{
					fileClosed = false;
				}
    	    }
        
	        if ((!fileClosed))
    	    {
        	    return;
	        }
			
            
			SEOpenDialog ofDlg = new SEOpenDialog();
			ofDlg.SetFilter(GalleNia.Properties.Resources.FilterBefDocuments);
			if (ofDlg.Show())
			{
				OpenProject(ofDlg.Filename, false, 0);
			}
		}
		
		/// <summary>
		/// OpenProject
		/// </summary>
		public void OpenProject(string filename, bool fromMRU, int mruNumber)
		{
			// Inside the wait dialog, the resource and thumbnail caches are cleared and the
			// document is reset to a new empty one before loading, so the previous project is gone
			// even if loading fails. Loading reports progress up to 80, and thumbnails use 80 to
			// 100. On success, the list and every panel point at slide 0 when there are slides.
			// The recent list then either moves entry mruNumber to the front or adds filename. A
			// failed open from the recent list removes that entry.
			WaitCursor = true;
			SEWaitDialog waitDlg = new SEWaitDialog(GalleNia.Properties.Resources.SEFLoading);
			SEWaitDialog.SEWaitWorkMethod method = delegate()
			{
				SEResourceManager.Clean();
				SETextResourceManager.Clean();
				ThumbnailManager.Clear();
				GeneralTool.CleanGC();

            	_currentFile.NewDocument();
		        UpdateTitle();
        		UpdateSlideCtrl(true, false);
		        UpdateToolbarMenu();
        		UpdateProperties();
				
	            if (_currentFile.OpenArchive(filename, waitDlg, 80))
	            {
		            if (_currentFile.Slides.Count > 0)
		            {
		                _initialTransitionPropertiesPanel.CurrentSlide = 0;
		            	_backPropertiesPanel.CurrentSlide     = 0;
		            	_transitionPropertiesPanel.CurrentSlide = 0;
		            	_audioPropertiesPanel.CurrentSlide    = 0;
						_borderPanel.CurrentSlide = 0;
		            	_slidePanelCtrl.SelectedSlide         = 0;
		            }
		
		            if (fromMRU)
		            {
		            	_menuMRU.SetFirstFile(mruNumber);
		            }
		            else
		            {
		           		_menuMRU.AddFile(filename);
		            }
	            }
	            else
	            {
	            	if (fromMRU)
	            		_menuMRU.RemoveFile(mruNumber);
	            }
			
				UpdateTitle();
		        UpdateSlideCtrl(true, true);
				UpdateToolbarMenu();
		        UpdateAllThumbnails(waitDlg, 80, 100, false);
	            
	            _currentFile.EnableSaveState(false);
            	UpdateProperties();
            	_currentFile.EnableSaveState(true);
			};
			waitDlg.SEShowModal(this, method);
			_currentFile.DisplayOpenStatus();
			UpdateToolbarMenu();
			
			WaitCursor = false;
		}
		
		/// <summary>
		/// Rebuilds the title, the slide list (keeping its scroll position), the toolbar and the
		/// panels from the document's current state.
		/// </summary>
		public void UpdateAfterUndo()
		{
			UpdateTitle();
            UpdateSlideCtrl(false, false);
            UpdateToolbarMenu();
            UpdateProperties();
		}
		
		/// <summary>
		/// Display error dialog
		/// </summary>
		public void DisplayError(string error, SEForm dlg)
		{
			DisplayError(error, string.Empty, dlg);
		}
		
		public void DisplayError(string error)
		{
			DisplayError(error, string.Empty, null);
		}
		
		public static void DisplayError(string error, string error2)
		{
			DisplayError(error, error2, null);
		}
		
		public static void DisplayError(string error, string error2, SEForm dlg)
		{
            // Every DisplayError overload ends here. The two texts are written to the console and
            // the log, then shown in one error box separated by a blank line; with an empty error2
            // the box just ends in two line breaks. A null owner falls back to the main form.
            Console.WriteLine("Display Error: " + error + " - " + error2);
            Log.WriteInFile("Display Error: " + error + " - " + error2);

			if (dlg == null)
			{
				dlg = Instance();
			}
			SEMessageBox.ShowError (GalleNia.Properties.Resources.ErrorTitle_Banner, error + Environment.NewLine + Environment.NewLine + error2,
			                              dlg);
		}

		/// <summary>
		/// Uses the same two-part layout as DisplayError, but as an information box always owned by
		/// the main form, and without logging.
		/// </summary>
		public static void DisplayMessage(string error)
		{
			DisplayMessage(error, string.Empty);
		}
		
		public static void DisplayMessage(string error, string error2)
		{
			SEMessageBox.ShowMessage(GalleNia.Properties.Resources.MessageTitle_Banner, error + Environment.NewLine + Environment.NewLine + error2, MainForm.Instance());
		}
		
		public static void DisplayMessageBuy()
		{
			BuyReminderForm.ShowForm();
		}
		

		/// <summary>
		/// OnSlideUp
		/// </summary>
		public void OnSlideUp(object sender, EventArgs e)
		{
			// Swaps the selected slide with the one before it and keeps it selected at its new
			// index; slide 0 has nowhere to go. The toolbar refresh then recomputes the Up and
			// Down buttons for the new position.
			Focus();
			int slideIndex = _slidePanelCtrl.SelectedSlide;
			if (slideIndex == 0)
			{
				return;
			}
			InvertSlide(slideIndex - 1, slideIndex);
			UpdateSlideCtrl(false, false);
			_slidePanelCtrl.SelectedSlide = slideIndex - 1;
			UpdateProperties();
			UpdateToolbarMenu();
		}
		
		/// <summary>
		/// OnSlideDown
		/// </summary>
		public void OnSlideDown(object sender, EventArgs e)
		{
			// Mirror of OnSlideUp. The last slide cannot move down; any other slide swaps with the
			// next one, and the selection follows it.
			Focus();
			int slideIndex = _slidePanelCtrl.SelectedSlide;
			if (slideIndex == (_currentFile.Slides.Count - 1))
			{
				return;
			}
			InvertSlide(slideIndex, slideIndex + 1);
			UpdateSlideCtrl(false, false);
			_slidePanelCtrl.SelectedSlide = slideIndex + 1;
			UpdateProperties();
			UpdateToolbarMenu();
		}
		
		/// <summary>
		/// InvertSlide
		/// </summary>
		private void InvertSlide(int index1, int index2)
		{
			// Saves an undo state, swaps two neighbouring slides (index1 being the lower index),
			// then reassigns start transition ids by position. Trace with slides A, B, C, D,
			// index1 1 and index2 2: the order becomes A, C, B, D. C takes B's old start id, B
			// takes D's old start id, and D takes C's old start id.
			SEFile.SaveUndoState();
			
			SESlide slide1 = _currentFile.Slides[index1];
			SESlide slide2 = _currentFile.Slides[index2];
			SESlide slide3 = null;
			if (index2 + 1 < _currentFile.Slides.Count)
			{
				slide3 = _currentFile.Slides[index2+1];
			}
			
			int slide1StartTransition = slide1.StartTransitionID;
			
			int slide2EndTransition = slide2.EndTransitionID;
			int slide2StartTransition = slide2.StartTransitionID;
			
			int slide3StartTransition = -1;
			
			if (slide3 != null)
			{
				slide3StartTransition = slide3.StartTransitionID;
			}
			
			_currentFile.Slides[index1] = slide2;
			_currentFile.Slides[index2] = slide1;
			
			_currentFile.Slides[index1].StartTransitionID = slide1StartTransition;
			
			if (slide3 != null)
			{
				_currentFile.Slides[index2].StartTransitionID = slide3StartTransition;
				_currentFile.Slides[index2 + 1].StartTransitionID = slide2StartTransition;
			}
			else
			{
				// When index2 was the last slide there is no following slide. The slide now last
				// takes the other slide's old start id, and that transition is overwritten with
				// the type, parameters and version of the former last slide's end transition, plus
				// the duration GetDuration gives for that type.
				_currentFile.Slides[index2].StartTransitionID = slide2StartTransition;
				_currentFile.getTransition(slide2StartTransition).Duration = BaseTransition.GetDuration(_currentFile.getTransition(slide2EndTransition).TypeID, true);
				_currentFile.getTransition(slide2StartTransition).TypeID   = _currentFile.getTransition(slide2EndTransition).TypeID;
				_currentFile.getTransition(slide2StartTransition).Parameters = _currentFile.getTransition(slide2EndTransition).Parameters;
				_currentFile.getTransition(slide2StartTransition).Version = _currentFile.getTransition(slide2EndTransition).Version;
			}
		}

		/// <summary>
		/// OnSave
		/// </summary>
		private void OnSave(object sender, EventArgs e)
		{
            // checkFileIsCorrect runs before anything else. A project still carrying the
            // new-document title, or whose path is the sample file inside the application
            // directory, goes to OnSaveAs so a real file name gets chosen. Any other project is
            // written to its current file inside the wait dialog and added to the recent list.
            Log.WriteInFile("Entering MainForm::OnSave");
			_currentFile.checkFileIsCorrect();
            Log.WriteInFile("MainForm::OnSave - after check file is correct");
			Focus();
            Log.WriteInFile("MainForm::OnSave after focus");
			GeneralTool.CleanGC();
            Log.WriteInFile("MainForm::OnSave after clean gc");
			if ((_currentFile.Filename == GalleNia.Properties.Resources.NewDocumentBanner) ||
				(_currentFile.Filename == GeneralTool.GetAppDir() + GeneralTool.Slash + "sample.bef"))
			{
                Log.WriteInFile("MainForm::OnSave calling on save as");
				OnSaveAs(sender, e);
			}
			else
			{
                Log.WriteInFile("MainForm::OnSave about to display wait dlg");
                Log.WriteInFile("MainForm::OnSave _cf.filename: " + _currentFile.Filename);

				WaitCursor = true;
				SEWaitDialog wait = new SEWaitDialog(Properties.Resources.FileSaving);

				SEWaitDialog.SEWaitWorkMethod method = delegate()
				{
                    Log.WriteInFile("MainForm::OnSave before save archive");
					_currentFile.SaveArchive(wait);
                    Log.WriteInFile("MainForm::OnSave after save archive");
				};

                Log.WriteInFile("MainForm::OnSave about to display wait dlg modal");
				wait.SEShowModal(this, method);
                Log.WriteInFile("MainForm::OnSave wait dlg closed");
				WaitCursor = false;
				
                Log.WriteInFile("MainForm::OnSave mru call 2");
				_menuMRU.AddFile(_currentFile.Filename);
			}
            Log.WriteInFile("Leaving MainForm::OnSave");
		}

		/// <summary>
		/// Create new document
		/// </summary>
		private void OnNew(object sender, EventArgs e)
		{
			// Asks the same Yes/No/Cancel save question as OnOpen. The caches are then cleared,
			// the shared document reset and the view refreshed. The banner size dialog sets the
			// document's width and height, and OnAddSlide gives the new project its first slide.
			Focus();
			bool continueQuestion = true;
			if (_currentFile.Modified)
			{
				SEMessageBox.TDialogResult res = SEMessageBox.ShowQuestion(
			                        	GalleNia.Properties.Resources.AreYouSureYouWantToQuitTitle,
            			    	    GalleNia.Properties.Resources.ExitConfirmation,
        		        	   		this);
		        if ((res == SEMessageBox.TDialogResult.YES))
		        {
		            OnSave(null, null);
					continueQuestion = true;
					if (_currentFile.Modified)
					{
						continueQuestion = false;
					}

		        }
				else if (res == SEMessageBox.TDialogResult.CANCEL)
				{
					continueQuestion = false;
				}
	        }
	        if (continueQuestion)
	        {
        	    SEResourceManager.Clean();
              	SETextResourceManager.Clean();
              	ThumbnailManager.Clear();
              	GeneralTool.CleanGC();
            	_currentFile.NewDocument();
            	GeneralTool.CleanGC();

            	UpdateTitle();
            	UpdateSlideCtrl(true, false);
            	UpdateToolbarMenu();
            	UpdateProperties();
            	
				BannerSizeDlg dlg = new BannerSizeDlg();
				dlg.ShowModal();
				_currentFile.Width = dlg.BannerSize.Width;
		        _currentFile.Height = dlg.BannerSize.Height;

				OnAddSlide(null, null);
	        } 
		}

		/// <summary>
		/// OnSaveAs
		/// </summary>
		private void OnSaveAs(object sender, EventArgs e)
		{
            // The chosen name is stored in the document before SaveArchive runs, so the archive is
            // written under it; dismissing the dialog changes nothing. Afterwards the title, list,
            // toolbar and panels are refreshed, and the new name is added to the recent list.
            Log.WriteInFile("Entering MainForm::OnSaveAs");
			Focus();
			SESaveDialog saveDlg = new SESaveDialog();
			saveDlg.SetFilter(GalleNia.Properties.Resources.FilterBefDocuments);
            Log.WriteInFile("MainForm::OnSaveAs - About to show file dialog");
			if (saveDlg.Show())
			{
                Log.WriteInFile("MainForm::OnSaveAs - dialog showed");
                Log.WriteInFile("MainForm::OnSaveAs - Filename: " + saveDlg.Filename);

				GeneralTool.CleanGC();
				_currentFile.Filename = saveDlg.Filename;
				WaitCursor = true;
				SEWaitDialog wait = new SEWaitDialog(Properties.Resources.FileSaving);

				SEWaitDialog.SEWaitWorkMethod method = delegate()
				{
                    Log.WriteInFile("MainForm::OnSaveAs - about to save archive");
					_currentFile.SaveArchive(wait);
                    Log.WriteInFile("MainForm::OnSaveAs - archive saved");
				};

                Log.WriteInFile("MainForm::OnSaveAs - about to view wait dialog");
				wait.SEShowModal(this, method);
                Log.WriteInFile("MainForm::OnSaveAs - wait dialog closed");

				WaitCursor = false;
				
                Log.WriteInFile("MainForm::OnSaveAs - update title");
				UpdateTitle();
                Log.WriteInFile("MainForm::OnSaveAs - update slide ctrl");
				UpdateSlideCtrl(false, true);
                Log.WriteInFile("MainForm::OnSaveAs - update toolbar");
				UpdateToolbarMenu();

                Log.WriteInFile("MainForm::OnSaveAs - update prop");
				UpdateProperties();

                Log.WriteInFile("MainForm::OnSaveAs - mru");
				_menuMRU.AddFile(saveDlg.Filename);
			}
            Log.WriteInFile("MainForm::OnSaveAs - leaving");
		}

		public bool IsExiting
		{
			get { return _isExiting; }
		}

		/// <summary>
		/// OnExit
		/// </summary>
		private void OnExit(object sender, EventArgs e)
		{
			// _isExiting is raised before Close, so code reached during the close can tell a quit
			// apart through IsExiting.
			_isExiting = true;
			Focus();
			Console.WriteLine("MainFrame.OnExit");
			Close();
			// A refused close (Cancel) keeps the program running.
			_isExiting = !Visible;
            SEApplication.Exit();
		}
		
		/// <summary>
		/// Decides whether the window may close: true closes it, false keeps it open. An unmodified
		/// project closes at once. For a modified one, Yes saves and refuses to close if the
		/// document is still modified afterwards; No closes without saving; Cancel refuses. The
		/// recent-files list is saved only on the paths that return true.
		/// </summary>
		public override bool DisplayExitConfirmation()
		{
			if (_currentFile.Modified)
			{
				SEMessageBox.TDialogResult res = SEMessageBox.ShowQuestion(Properties.Resources.MessageTitle_Banner,
			                        							Properties.Resources.ExitConfirmation_Banner,
		                                						this);
		        if ((res == SEMessageBox.TDialogResult.YES))
		        {
		            OnSave(null, null);
		            if (_currentFile.Modified)
		            {
		            	return false;
		            }
		        }
		        if (res != SEMessageBox.TDialogResult.CANCEL)
		        {
		        	if (_menuMRU != null)
						_menuMRU.Save();
		        	return true;
		        }
		        else
		        {
		        	return false;
		        }
			}
			else
			{
				if (_menuMRU != null)
					_menuMRU.Save();
				return true;
			}
		}

		/// <summary>
		/// OnPrint
		/// </summary>
		private void OnPrint(object sender, EventArgs e)
		{
			PrintDlg printd = new PrintDlg();
			printd.ShowDialog();
		}

		/// <summary>
		/// OnHelp
		/// </summary>
		private void OnHelp(object sender, EventArgs e)
		{
			SEApplication.OpenHelp();
		}
		
		/// <summary>
		/// OnAbout
		/// </summary>
		private void OnAbout(object sender, EventArgs e)
		{
			AboutSelraFen ab = new AboutSelraFen(this);
			ab.ShowModal();
		}
		
		/// <summary>
		/// OnWeb
		/// </summary>
		private void OnWeb(object sender, EventArgs e)
		{
			string webSite = "http://www.adstudio.example";
			GeneralTool.OpenURL(webSite);
		}

		private void OnWebBg(object sender, EventArgs e)
		{
			string webSite = "http://www.orbitstudio.example/backgrounds?utm_source=application&utm_medium=background&utm_campaign=se";
			GeneralTool.OpenURL(webSite);
		}
		
		private void OnBuy(object sender, EventArgs e)
		{
			string webSite = "http://www.adstudio.example/buy?utm_source=application&utm_medium=button&utm_campaign=be";
			GeneralTool.OpenURL(webSite);
		}
		
		private void OnUpgradePro(object sender, EventArgs e)
		{
			UpgradeProForm upro = new UpgradeProForm(this);
			upro.ShowModal();
		}

		/// <summary>
		/// OnUndo
		/// </summary>
		private void OnUndo(object sender, EventArgs e)
		{
			// Undo and redo act on the shared document. The null check skips them before the
			// document exists.
			if (_currentFile != null)
			{
				_currentFile.Undo();
				Focus();
			}
		}

		/// <summary>
		/// OnRedo
		/// </summary>
		private void OnRedo(object sender, EventArgs e)
		{
			if (_currentFile != null)
			{
				_currentFile.Redo();
			}
		}

		/// <summary>
		/// OnExportGif
		/// </summary>
		private void OnExportGif(object sender, EventArgs e)
		{
			// The dialog starts with the document's background colour, and cancelling returns
			// before anything changes. On OK the chosen colour is written back to the document
			// before the export, so it changes the project as well. The export runs with save
			// state off. Then tmp_banner.swf under TmpPath is opened in the external player
			// bundled in the application directory.
			GifExportDlg gifd = new GifExportDlg();
			gifd.BGColor = getCurrentDoc().BackgroundColor;
			if (!gifd.ShowModal())
			{
				return;
			}
			getCurrentDoc().BackgroundColor = gifd.BGColor;
			float fps = gifd.FPS;

			Focus();
			GeneralTool.CleanGC();
			_currentFile.EnableSaveState(false);
			
			BannerExporter.ExportGIF(fps);			
			string command = GeneralTool.GetTmpPath() + Instance().TmpPath + "tmp_banner.swf";

	       	// Any earlier player process is killed if still running, then disposed, so the new
	       	// launch replaces it. Both preview methods repeat the same steps.
	       	if (_processPlayOne != null)
	        {
	        	if (!_processPlayOne.HasExited)
        			_processPlayOne.Kill();

	        	_processPlayOne.Dispose();
	        	_processPlayOne = null;
	        }
	        	_processPlayOne = new SEProcess();
				
			_processPlayOne.StartInfo(GeneralTool.GetAppDir() + "/Flash Player.app/Contents/MacOS/Flash Player", command);
			_processPlayOne.WorkingDirectory = GeneralTool.GetAppDir();
			_processPlayOne.OpenFile();
			
			_currentFile.EnableSaveState(true);
		}

		/// <summary>
		/// OnExport
		/// </summary>
		private void OnExport(object sender, EventArgs e)
		{
			// The export wizard runs modally with save state off. It receives this form and works
			// on the shared document.
			GeneralTool.CleanGC();
			Focus();
			_currentFile.EnableSaveState(false);
            SelraFen.ExportWizard.BannerExportWizard ed = new SelraFen.ExportWizard.BannerExportWizard(this);

            ed.ShowModal();
			_currentFile.EnableSaveState(true);
		}
		
		/// <summary>
		/// OnBatchImport
		/// </summary>
		private void OnBatchImport(object sender, EventArgs e)
		{
			// When the import dialog reports success, the list, toolbar and panels are refreshed
			// and thumbnails are gathered for every slide, reusing cached ones. Nothing is
			// refreshed when the dialog returns false.
			BatchPictureImportDlg dlg = new BatchPictureImportDlg();
			if (dlg.ShowModal())
			{
				UpdateSlideCtrl(false, false);
				UpdateToolbarMenu();
				UpdateProperties();
				UpdateAllThumbnails();
			}
		}

		/// <summary>
		/// OnPPImport
		/// </summary>
		private void OnPPImport(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// OnPPExport
		/// </summary>
		private void OnPPExport(object sender, EventArgs e)
		{
			Focus();
		}

		/// <summary>
		/// OnSlideSelection
		/// </summary>
		public void OnSlideSelection(int index)
		{
			// index itself is not read: both updates take the selection from the slide panel.
			// Callers therefore set _slidePanelCtrl.SelectedSlide first, as every caller in this
			// class does.
			UpdateToolbarMenu();
			UpdateProperties();
		}

		/// <summary>
		/// updateProperties
		/// </summary>
		private void UpdateProperties()
		{
			// Points the main page and every panel at the selected slide (-1 when none), then
			// rebuilds the transition tabs. Both transition tabs are removed and re-added, so the
			// start-transition tab appears only for slide 0 and always comes before the
			// end-transition tab. Selecting slide 0 shows both tabs; selecting slide 3 shows only
			// the end one.
			int index = _slidePanelCtrl.SelectedSlide;

			_tabMainPage.CurrentSlide = index;
			_backPropertiesPanel.CurrentSlide     = index;
			_audioPropertiesPanel.CurrentSlide    = index;
			_transitionPropertiesPanel.CurrentSlide = index;
			_initialTransitionPropertiesPanel.CurrentSlide = index;
			_borderPanel.CurrentSlide = index;

			_tabCtrl.RemoveTab(_initialTransitionPropertiesPanel);
			_tabCtrl.RemoveTab(_transitionPropertiesPanel);
			
			if (index == 0)
			{
				_tabCtrl.AddTab(Properties.Resources.TabStartTransition,_initialTransitionPropertiesPanel, Properties.Resources.icon_transition_24);
            	_initialTransitionPropertiesPanel.Size = _transitionPropertiesPanel.Size;
			}
			
            _tabCtrl.AddTab(Properties.Resources.TabEndTransition, _transitionPropertiesPanel, Properties.Resources.icon_transition_24);
		}
 
		/// <summary>
		/// updateToolbarMenu
		/// </summary>
		private void UpdateToolbarMenu()
		{
			// With no selection (-1), every slide, preview, add, save, export and settings command
			// is disabled. Otherwise Up is off on the first slide and Down is off on the last.
			int index = _slidePanelCtrl.SelectedSlide;

			if (index == -1)
			{
				_toolbar.EnableButton(TOOLBAR_DOWN, false);
				_toolbar.EnableButton(TOOLBAR_UP, false);
				_toolbar.EnableButton(TOOLBAR_REMOVE, false);
				_toolbar.EnableButton(TOOLBAR_PLAY, false);
				_toolbar.EnableButton(TOOLBAR_PLAYONE, false);
				_menuPlayAllItem.Enabled = false;
				_menuPlayOneItem.Enabled = false;
				_menuPlayOneFSItem.Enabled = false;
				_menuTalkOverItem.Enabled = false;
				_menuMusicSyncItem.Enabled = false;
				_menuBatchImportItem.Enabled = false;
				_menuPrintItem.Enabled = false;
				_toolbar.EnableButton(TOOLBAR_ADD, false);
				_toolbar.EnableButton(TOOLBAR_SAVE, false);
				_toolbar.EnableButton(TOOLBAR_ADD_TEXT, false);
				_toolbar.EnableButton(TOOLBAR_ADD_IMAGE, false);
				_toolbar.EnableButton(TOOLBAR_ADD_BUTTON, false);
				_menuSaveAsItem.Enabled = false;
				_menuSaveItem.Enabled = false;
				_menuExportItem.Enabled = false;
				_menuExportGifItem.Enabled = false;
				_menuSettingsItem.Enabled = false;
			}
			else
			{
				if (index == 0)
				{
					_toolbar.EnableButton(TOOLBAR_UP, false);
				}
				else
				{
					_toolbar.EnableButton(TOOLBAR_UP, true);
				}
				
				if (index == (_currentFile.Slides.Count - 1))
				{
					_toolbar.EnableButton(TOOLBAR_DOWN, false);
				}
				else
				{
					_toolbar.EnableButton(TOOLBAR_DOWN, true);
				}
	
				if (_currentFile.Slides.Count == 0)
				{
					_toolbar.EnableButton(TOOLBAR_REMOVE, false);
				}
				else
				{
					_toolbar.EnableButton(TOOLBAR_REMOVE, true);
				}
				_toolbar.EnableButton(TOOLBAR_PLAYONE, true);
				_toolbar.EnableButton(TOOLBAR_PLAY, true);
				_menuPlayAllItem.Enabled = true;
				_menuTalkOverItem.Enabled = true;
				_menuMusicSyncItem.Enabled = true;
				_menuPlayOneItem.Enabled = true;
				_menuPlayOneFSItem.Enabled = true;
				_menuBatchImportItem.Enabled = true;
				_menuPrintItem.Enabled = true;

				_toolbar.EnableButton(TOOLBAR_ADD_TEXT, true);
				_toolbar.EnableButton(TOOLBAR_ADD_IMAGE, true);
				_toolbar.EnableButton(TOOLBAR_ADD_BUTTON, true);
				_toolbar.EnableButton(TOOLBAR_ADD, true);
				// This later check decides Remove, whatever the earlier count check set: off with
				// exactly 1 slide, on with 2 or more. So the toolbar cannot remove the only slide.
				if (_currentFile.Slides.Count == 1)
				{
					_toolbar.EnableButton(TOOLBAR_REMOVE, false);
				}
				else
				{
					_toolbar.EnableButton(TOOLBAR_REMOVE, true);
				}
		        _toolbar.EnableButton(TOOLBAR_SAVE, true);

				_menuSaveAsItem.Enabled = true;
				_menuSaveItem.Enabled = true;
				_menuExportGifItem.Enabled = true;
				_menuExportItem.Enabled = true;
				_menuSettingsItem.Enabled = true;
			}

			// Print follows printer availability last, overriding the slide-based setting above in
			// both branches.
			if (PrintDlg.IsPrinterAvailable())
			{
				_menuPrintItem.Enabled = true;
			}
			else
			{
				_menuPrintItem.Enabled = false;
			}
			
			// The notes menu tick is reset from the stored show-notes setting on every refresh.
			_menuNotes.Checked = GeneralTool.ShowNotes();
		}

		/// <summary>
		/// updateTitle
		/// </summary>
		public void UpdateTitle()
		{
            // The title is the application title resource, then the document's file name, then a
            // trailing * while the document is modified. In Pro mode every "-" in the resource
            // becomes "Professional -"; for example, "Editor - " becomes "Editor Professional - ".
            if (Utils.SESerial.isPro())
            {
                string TitleWithPro = GalleNia.Properties.Resources.AppTitle_banner;
                TitleWithPro = TitleWithPro.Replace("-", "Professional -");
                Text = TitleWithPro + _currentFile.Filename;
            }
            else
            {
                Text = GalleNia.Properties.Resources.AppTitle_banner + _currentFile.Filename;
            }
			if (_currentFile.Modified)
			{
				Text += "*";
			}
		}

		/// <summary>
		/// refreshSEList
		/// </summary>
		private void UpdateSlideCtrl(bool reinitScrollValue, bool updateSlide)
		{
			// Rebuilds the slide list from the document. The scroll position is stored, every
			// entry is removed and one entry is added per slide. The scroll is then reinitialised
			// when reinitScrollValue is set, or restored otherwise.
			updateSlide = true;
			int currentSlide = _slidePanelCtrl.SelectedSlide;
			_slidePanelCtrl.StoreScrollValue();
			_slidePanelCtrl.RemoveAllSlides();
			for (int i = 0; i < _currentFile.Slides.Count; i++)
			{
				_slidePanelCtrl.AddSlide(_currentFile.Slides[i], i);
			}
			
			if (reinitScrollValue)
			{
				_slidePanelCtrl.ReInitScrollValue();
			}
			else 
			{
				_slidePanelCtrl.RestoreScrollValue();
			}
			
			if (updateSlide)
			{
				// A selection past the end, as after removing the last slide, is clamped. With 4
				// slides left and index 4 selected, it becomes 3; with no slides it becomes -1.
				// The clamped index goes to the list and four of the panels. The main page and the
				// start-transition panel get it from UpdateProperties instead.
				if (currentSlide >= _currentFile.Slides.Count)
				{
					if (_currentFile.Slides.Count > 0)
					{
						currentSlide = _currentFile.Slides.Count - 1;
					}
					else
					{
						currentSlide = -1;
					}
				}
				_slidePanelCtrl.SelectedSlide = currentSlide;
				_backPropertiesPanel.CurrentSlide     = currentSlide;
				_audioPropertiesPanel.CurrentSlide    = currentSlide;
				_transitionPropertiesPanel.CurrentSlide = currentSlide;
				_borderPanel.CurrentSlide = currentSlide;
			}
			// The main page receives the document's ratio and banner size on every call. This is
			// how a new size from settings or a newly opened project reaches it.
			_tabMainPage.Ratio = _currentFile.Ratio;
			_tabMainPage.BannerWidth = _currentFile.Width;
			_tabMainPage.BannerHeight = _currentFile.Height;
		}
		
		/// <summary>
		/// Preview the selected slide
		/// </summary>
		private void OnPlayCurrentSlide(object sender, EventArgs e)
		{
			OnPlayCurrentSlide(false, true);
		}

		private void OnPlayCurrentSlideFS(object sender, EventArgs e)
		{
			OnPlayCurrentSlide(true, false);
		}

		/// <summary>
		/// Previews starting at the selected slide. With preview mode 0 (the default when the
		/// registry value is missing) and HTML5 preview enabled, a single PreviewDlg is used. It is
		/// created on first use 50 pixels right of and below the main window, then shown on top and
		/// refreshed. Otherwise BannerExporter.ComputeSize builds tmp_banner.swf for the selected
		/// slide, and the file is opened in the external player, replacing any earlier one. Save
		/// state is off for the whole method.
		/// </summary>
		private void OnPlayCurrentSlide(bool fs, bool onlyOne)
		{
			Focus();
        	GeneralTool.CleanGC();
        	_currentFile.EnableSaveState(false);
			
			if (Tools.Registry.GetInt("BannerPreviewMode", 0) == 0 && GeneralTool.HTML5PreviewEnabled())
			{
				if (_previewBanner == null)
				{
					_previewBanner = new PreviewDlg(this, _currentFile.Width, _currentFile.Height, Location.X+50, Location.Y+50);
				}
				
				_previewBanner.StartSlideIndex = _slidePanelCtrl.SelectedSlide;
				_previewBanner.Show();
				_previewBanner.ToTop();
				_previewBanner.Refresh();
			}
			else
			{
				BannerExporter.ComputeSize(10, 10, _slidePanelCtrl.SelectedSlide);
			
				string command = GeneralTool.GetTmpPath() + Instance().TmpPath + "tmp_banner.swf";
			
		       	if (_processPlayOne != null)
		        {
		        	if (!_processPlayOne.HasExited)
        				_processPlayOne.Kill();

		        	_processPlayOne.Dispose();
		        	_processPlayOne = null;
		        }
		
		        	_processPlayOne = new SEProcess();
				
				_processPlayOne.StartInfo(GeneralTool.GetAppDir() + "/Flash Player.app/Contents/MacOS/Flash Player", command);
	            _processPlayOne.WorkingDirectory = GeneralTool.GetAppDir();
				_processPlayOne.OpenFile();
			}
			
			_currentFile.EnableSaveState(true);
		}

		/// <summary>
		/// OnTestPreview
		/// </summary>
		private void OnPlay(object sender, EventArgs e)
		{
			// Works like OnPlayCurrentSlide, except the HTML preview starts at slide 0 and
			// ComputeSize is called without a slide index.
			Focus();
        	GeneralTool.CleanGC();
        	
        	_currentFile.EnableSaveState(false);
        	
			WebBrowser wb = new WebBrowser();
			
			string browserVersion = wb.Version.ToString();
			
			if (Tools.Registry.GetInt("BannerPreviewMode", 0) == 0 && GeneralTool.HTML5PreviewEnabled())
			{
				if (_previewBanner == null)
				{
					_previewBanner = new PreviewDlg(this, _currentFile.Width, _currentFile.Height, Location.X+50, Location.Y+50);
				}
				
				_previewBanner.StartSlideIndex = 0;
				_previewBanner.Show();
				_previewBanner.ToTop();
				_previewBanner.Refresh();
			}
			else
			{
				BannerExporter.ComputeSize(10, 10);
				string command = GeneralTool.GetTmpPath() + Instance().TmpPath + "tmp_banner.swf";

		       	if (_processPlayOne != null)
		        {
		        	if (!_processPlayOne.HasExited)
        				_processPlayOne.Kill();

		        	_processPlayOne.Dispose();
		        	_processPlayOne = null;
		        }
		        	_processPlayOne = new SEProcess();
				
				_processPlayOne.StartInfo(GeneralTool.GetAppDir() + "/Flash Player.app/Contents/MacOS/Flash Player", command);
				_processPlayOne.WorkingDirectory = GeneralTool.GetAppDir();
				_processPlayOne.OpenFile();
			}
			_currentFile.EnableSaveState(true);
		}

		/// <summary>
		/// OnRecordTalkOver
		/// </summary>
		private void OnRecordTalkOver(object sender, EventArgs e)
		{
			// After the talk-over dialog closes, the title, slide list, toolbar and panels are
			// rebuilt from whatever it changed in the document.
			TalkOverDlg trd = new TalkOverDlg();
			trd.ShowDialog();
			
			UpdateTitle();
            UpdateSlideCtrl(false, false);
            UpdateToolbarMenu();
            UpdateProperties();
		}
		
		/// <summary>
		/// Rebuilds the view the same way after the music sync dialog closes.
		/// </summary>
		private void OnRecordMusicSync(object sender, EventArgs e)
		{
			MusicSyncDlg syncd = new MusicSyncDlg();
			syncd.ShowDialog();
			
			UpdateTitle();
            UpdateSlideCtrl(false, false);
            UpdateToolbarMenu();
            UpdateProperties();
		}

		/// <summary>
		/// Add slide
		/// </summary>
		private void OnAddSlide (object sender, EventArgs e)
		{
			// addBlankSlide reports whether a slide was added; if none was, the view is left as it
			// is.
			Focus();

			AddSlideForm addSlide = new AddSlideForm(this);
			bool added = addSlide.addBlankSlide();
			addSlide.Dispose();
			if (!added)
			{
				return;
			}
			
			int  currentSlide = _slidePanelCtrl.SelectedSlide;
			
			UpdateSlideCtrl(false, false);

			
			// The new selection is the slide after the previous one, clamped to the list. With 3
			// slides and slide 1 selected, the list now has 4 and slide 2 is selected. With
			// nothing selected (-1), slide 0 is selected. A lone slide is always selected as 0.
			if (_slidePanelCtrl.GetSlideNumber() == 1)
			{
				_slidePanelCtrl.SelectedSlide = 0;
			}
			else
			{
				int slideNumber = _slidePanelCtrl.GetSlideNumber();
				int newSelectedSlide = currentSlide + 1;
				
				if (newSelectedSlide >= slideNumber)
				{
					if (slideNumber > 0)
					{
						newSelectedSlide = slideNumber - 1;
					}
					else
					{
						newSelectedSlide = 0;
					}
				}
				_slidePanelCtrl.SelectedSlide = newSelectedSlide;
			}
			
			UpdateProperties();
			UpdateToolbarMenu();
		}
		
		/// <summary>
		/// Duplique la slide actuelle 
		/// </summary>
		public void OnSlideDuplicate()
		{
			// Does nothing when the document has no slides. Otherwise an undo state is saved
			// before DuplicateSlide runs, and undo saving stays frozen until the unfreeze below,
			// whether or not the copy was made.
			int currentSlide = _slidePanelCtrl.SelectedSlide;
			
			if (_currentFile.Slides.Count > 0)
			{
				SEFile.SaveUndoState();
				SEFile.FreezeUndoState();
	            
		        if (_currentFile.DuplicateSlide(currentSlide))
		        {
		        	// The copy sits at currentSlide and the original at currentSlide + 1. A clone
		        	// of the original's thumbnail is registered under the copy's name, so the two
		        	// cache entries do not share one Bitmap. A slide added less than a second ago
		        	// has no thumbnail yet (thumbnailTimer), and its copy then gets none either.
		        	Image thumb = ThumbnailManager.GetThumbnail(getCurrentDoc().Slides[+currentSlide+1].Name) as Image;
		        	if (thumb != null)
		        	{
		        		ThumbnailManager.Refresh(getCurrentDoc().Slides[currentSlide].Name, thumb.Clone() as Bitmap);
		        	}
		        	// Moving to currentSlide + 1 keeps the original slide selected, now that the
		        	// copy has been inserted in front of it.
		        	_slidePanelCtrl.SelectedSlide = currentSlide + 1;
					UpdateSlideCtrl(false, false);
					UpdateToolbarMenu();
		            UpdateProperties();
		        }
		        // Also after a refusal, or later edits would save no undo state.
		        SEFile.UnfreezeUndoState();
	        }
		}
		
		public void OnSlideDelete()
		{
			// Goes through the same removal path as the toolbar Remove button.
			Focus();
			OnRemoveSlide(null, null);
		}

		/// <summary>
		/// Remove a slide
		/// Note: removing the only one existing slide must be disabled
		/// </summary>
		private void OnRemoveSlide (object sender, EventArgs e)
		{
			// Removal runs between SaveUndoState/FreezeUndoState and UnfreezeUndoState. The
			// slide's cached thumbnail is dropped first, while its name can still be read.
			Focus();
			int currentSlide = _slidePanelCtrl.SelectedSlide;
			if (_currentFile.Slides.Count > 0)
			{
				SEFile.SaveUndoState();
				SEFile.FreezeUndoState();
				
				ThumbnailManager.Remove(_currentFile.Slides[currentSlide].Name);

				// When the removed slide sits between two others, the next slide's start
				// transition takes the type, parameters and version of the previous slide's end
				// transition, plus GetDuration's value for that type.
				if (currentSlide > 0 && currentSlide < (_currentFile.Slides.Count-1))
				{
					int transitionIndex = _currentFile.Slides[+currentSlide+1].StartTransitionID;
					int prevTransitionId = _currentFile.Slides[currentSlide-1].EndTransitionID;

					_currentFile.getTransition(transitionIndex).Duration = BaseTransition.GetDuration(_currentFile.getTransition(prevTransitionId).TypeID, true);
					_currentFile.getTransition(transitionIndex).TypeID   = _currentFile.getTransition(prevTransitionId).TypeID;
					_currentFile.getTransition(transitionIndex).Parameters = _currentFile.getTransition(prevTransitionId).Parameters;
					_currentFile.getTransition(transitionIndex).Version  = _currentFile.getTransition(prevTransitionId).Version;
				}

				_currentFile.RemoveSlide(currentSlide);
				_tabMainPage.CleanResources();
				// UpdateSlideCtrl clamps the selection if the removed slide was the last one.
				UpdateSlideCtrl(false, true);
				UpdateToolbarMenu();
				UpdateProperties();
				SEFile.UnfreezeUndoState();
        	}
        }

		/// <summary>
		/// OnSettings
		/// </summary>
		private void OnSettings(object sender, EventArgs e)
		{
			// The settings form is filled from the document, and its values are copied back only
			// on OK. When the banner width or height changed, every thumbnail is rendered again
			// with force set, so cached ones are not reused. The slide list is rebuilt in either
			// case.
			GeneralTool.CleanGC();
			
			SettingsForm settingsForm = new SettingsForm(this);
			settingsForm.LoopSlideShow = _currentFile.Loop;
			settingsForm.WaitSpaceStart = _currentFile.WaitSpaceAtStart;
			settingsForm.Ratio = _currentFile.Ratio;
			settingsForm.BannerWidth = _currentFile.Width;
			settingsForm.BannerHeight = _currentFile.Height;
			settingsForm.BannerFPS = _currentFile.FPS;
			settingsForm.BannerClickUrl = _currentFile.ClickUrl;
			settingsForm.BannerTarget = _currentFile.ClickTarget;
			settingsForm.BackgroundColor = _currentFile.BackgroundColor;

			if (settingsForm.ShowModal())
			{
				_currentFile.Loop = settingsForm.LoopSlideShow;
				_currentFile.WaitSpaceAtStart = settingsForm.WaitSpaceStart;
				bool updateSlide = (_currentFile.Ratio != settingsForm.Ratio);
				updateSlide = (_currentFile.Width != settingsForm.BannerWidth || _currentFile.Height != settingsForm.BannerHeight);
				_currentFile.Ratio = settingsForm.Ratio;
				_currentFile.FPS = settingsForm.BannerFPS;
				_currentFile.Width = settingsForm.BannerWidth;
				_currentFile.Height = settingsForm.BannerHeight;
				_currentFile.ClickUrl = settingsForm.BannerClickUrl;
				_currentFile.ClickTarget = settingsForm.BannerTarget;
				_currentFile.BackgroundColor = settingsForm.BackgroundColor;
				_tabMainPage.Ratio = _currentFile.Ratio;
				if (updateSlide)
				{
					SEWaitDialog waitDlg = new SEWaitDialog(Properties.Resources.RefreshingThumbnails);

					SEWaitDialog.SEWaitWorkMethod method = delegate()
					{
						UpdateAllThumbnails(waitDlg, 0, 100, true);
					};
					waitDlg.SEShowModal(this, method);
				}
				
				UpdateSlideCtrl(false, true);
			}
		}
		
		/// <summary>
		/// Retourne le numéro du slide actuellement sélectionné
		/// </summary>
		public int GetSelectedSlide()
		{
			// Returns -1 when no slide is selected.
			return _slidePanelCtrl.SelectedSlide;
		}
		
		/// <summary>
		/// Set the slide index selected
		/// Index is the slide index
		/// </summary>
		public void SetSelectedSlide(int index)
		{
			// Unlike setting the panel's SelectedSlide directly, this also refreshes the toolbar
			// and panels for the new index.
			_slidePanelCtrl.SelectedSlide = index;
			OnSlideSelection(index);
		}

		/*
		 * @brief Save a border
		 */
		public void setBorderImage(Image border, Image alpha)
		{
			_tabMainPage.setBorderImage(border, alpha);
		}

		public void setBackColor(Color c , string img , int w , int h , int mode )
			
		{
			// The shorter setBackColor overloads forward to the main page with null and zeros for
			// the foreground image, its width, height and mode.
			_tabMainPage.setBackColor(c, img, w, h, mode, null, 0, 0, 0);
		}

		public void setBackColor(Color c , string img , int w , int h , int mode, 
			              string fgimg, int fgw, int fgh,
			              int fgmode)
		{
			_tabMainPage.setBackColor(c, img, w, h, mode, fgimg, fgw, fgh, fgmode);
		}

		public void setBackColor(Color c , Image img, string fgimg, int fgw, int fgh,
			              int fgmode)
		{
			_tabMainPage.setBackColor(c, img, fgimg, fgw, fgh, fgmode);
		}
		
		public void setBackColor(Color c , Image img, int bmode, string fgimg, int fgw, int fgh,
			              int fgmode)
		{
			_tabMainPage.setBackColor(c, img, bmode, fgimg, fgw, fgh, fgmode);
		}
		
		public void setBackColor(Color c)
		{
			setBackColor(c, (string)null, 0, 0, 0, null, 0, 0, 0);
		}
		
		public void OnOptions(object sender, EventArgs e)
		{
				OptionsForm enf = new OptionsForm(this);
				if (enf.ShowModal())
				{
				}
		}
		
		public Bitmap GetBackground()
		{
			return _tabMainPage.GetBackground();
		}
		
		public Bitmap GetPreview()
		{
			return _tabMainPage.GetPreview();
		}

		public void UpdateUndoRedo()
		{
			// Enables Undo and Redo according to the document's history. The constructor calls
			// this once the menu items exist.
			_menuEditRedo.Enabled = _currentFile.canRedo();
			_menuEditUndo.Enabled = _currentFile.canUndo();
		}
		
		#region Menu and ToolBar Management
		
		/// <summary>
		/// Builds each menu item and wires its handler, then adds the application, File, Edit,
		/// Project and Help menus in that order. Recent-file entries come from SEMruMenu and go at
		/// the end of the File menu. A click on any of them passes its index and path to OnMruFile.
		/// </summary>
		private void CreateMenu()
		{
			//Menu
			_menuMRU = new SEMruMenu();
			_menuMRU.Clicked += delegate
			{
				OnMruFile(_menuMRU.GetLastClickedIndex(), _menuMRU.GetLastClicked());
			};
			
			_menuTools                       = new SEMenuItem(Properties.Resources.MenuTools);
			_menuOptions             		 = new SEMenuItem(Properties.Resources.MenuOptions);
			_menuOptions.Clicked        	+= OnOptions;
			
			_menuNotes                       = new SEMenuItem(Properties.Resources.Notes);
			_menuNotes.Clicked				+= _menuNotes_Clicked;
			
			_menuShuffleTransitions          = new SEMenuItem(Properties.Resources.MenuShuffleTransitions);
			_menuShuffleTransitions.Clicked += OnShuffleTransitions;
			
			_menuHelpMenu                    = new SEMenuItem(Properties.Resources.MenuHelpMenu);
			_menuHelpItem              		 = new SEMenuItem(Properties.Resources.MenuHelpItem);
			_menuHelpItem.SetImage(Properties.Resources.help16);
			_menuHelpItem.SetFunctionKeyShortcut("1");
			_menuHelpItem.Clicked           += OnHelp;
			_menuAboutItem             		 = new SEMenuItem(Properties.Resources.MenuAboutItem);
			_menuAboutItem.Clicked          += OnAbout;
			_menuSubscriptionItem			 = new SEMenuItem(Properties.Resources.SubscriptionMenu);
			_menuSubscriptionItem.Clicked 	+= _menuSubscriptionItem_Clicked;
			
			_menuWebItem   =           new SEMenuItem(Properties.Resources.MenuWebItemFullBanner);
			_menuWebItem.Clicked += OnWeb;
			
			_menuWebBgItem   =           new SEMenuItem(Properties.Resources.MenuWebItemBgFull);
			
				_menuBuyItem =           new SEMenuItem(Properties.Resources.MenuWebItemDemo);
				_menuBuyItem.SetImage(Properties.Resources.password16);
				_menuBuyItem.Clicked += OnBuy;
			
				_menuUpgradeProItem    = new SEMenuItem(Properties.Resources.MenuUpgradePro);
				_menuUpgradeProItem.SetImage(Properties.Resources.pro);
				_menuUpgradeProItem.Clicked += OnUpgradePro;

			_menuFileMenu                    = new SEMenuItem(Properties.Resources.MenuFile);
			_menuNewItem                     = new SEMenuItem(Properties.Resources.MenuFileNew);
			_menuNewItem.SetImage(Properties.Resources.menuNewItem);
			_menuNewItem.SetLetterShortcut("N");
			_menuNewItem.Clicked 						+= OnNew;
			
			_menuOpenItem                    = new SEMenuItem(Properties.Resources.MenuFileOpen);
			_menuOpenItem.SetImage(Properties.Resources.menuOpenItem);
			_menuOpenItem.SetLetterShortcut("O");
			_menuOpenItem.Clicked          += OnOpen;
			
			_menuMergeItem                    = new SEMenuItem(Properties.Resources.MenuFileMerge);
			_menuMergeItem.Clicked          += OnMerge;
			
			_menuSaveItem                    = new SEMenuItem(Properties.Resources.MenuFileSave);
			_menuSaveItem.SetImage(Properties.Resources.menuSaveItem);
			_menuSaveItem.SetLetterShortcut("S");
			_menuSaveItem.Clicked          += OnSave;
			
			_menuSaveAsItem                  = new SEMenuItem(Properties.Resources.MenuFileSaveAs);
			_menuSaveAsItem.Clicked        += OnSaveAs;

			_menuPrintItem           		 = new SEMenuItem(Properties.Resources.PrintMenu);
			_menuPrintItem.Clicked      	+= OnPrint;
			_menuPrintItem.SetImage(Properties.Resources.printer16);

			_menuExitItem                    = new SEMenuItem(Properties.Resources.MenuFileExit);
			_menuExitItem.SetImage(Properties.Resources.exit);
			_menuExitItem.SetLetterShortcut("Q");
			_menuExitItem.Clicked          	+= OnExit;

			_menuExportItem                  = new SEMenuItem(Properties.Resources.MenuItemFileExportBanner);
			_menuExportGifItem               = new SEMenuItem(Properties.Resources.MenuItemFileExportGif);
			_menuExportItem.SetImage(Properties.Resources.export);
			_menuExportItem.Clicked        	+= OnExport;
			_menuExportGifItem.Clicked     	+= OnExportGif;
			
			_menuPPExportItem                = new SEMenuItem(Properties.Resources.MenuFilePPExport);
			_menuPPExportItem.Clicked       += OnPPExport;
			_menuPPImportItem                = new SEMenuItem(Properties.Resources.MenuFilePPImport);
			_menuPPImportItem.Clicked       += OnPPImport;
			
			_menuBatchImportItem             = new SEMenuItem(Properties.Resources.BatchPictures_Menu);
			_menuBatchImportItem.Clicked    += OnBatchImport;
			
			// The application menu holds About, Options and Exit, and is added before the other
			// menus.
			_menuMacAppMenu          = new SEMenuItem(Properties.Resources.MenuFile);
			_menuMacAppMenu.AddItem(_menuAboutItem);
			_menuMacAppMenu.AddSeparator();
			_menuMacAppMenu.AddItem(_menuOptions);
			_menuMacAppMenu.AddSeparator();
			_menuMacAppMenu.AddItem(_menuExitItem);

			// The Pro and standard File menus differ only in the GIF export item.
			if (Utils.SESerial.isPro())
			{
				_menuFileMenu.AddItem(_menuNewItem);
				_menuFileMenu.AddItem(_menuOpenItem);
				_menuFileMenu.AddSeparator();
				_menuFileMenu.AddItem(_menuSaveItem);
				_menuFileMenu.AddItem(_menuSaveAsItem);
				_menuFileMenu.AddItem(_menuExportItem);
				_menuFileMenu.AddItem(_menuExportGifItem);
				_menuFileMenu.AddSeparator();
				SEMenuItem[] mruItems = _menuMRU.GetMenuItems();
				for (int i = 0; i < mruItems.Length; i++)
				{
					_menuFileMenu.AddItem(mruItems[i]);
				}
			}
			else
			{
				_menuFileMenu.AddItem(_menuNewItem);
				_menuFileMenu.AddItem(_menuOpenItem);
				_menuFileMenu.AddSeparator();
				_menuFileMenu.AddItem(_menuSaveItem);
				_menuFileMenu.AddItem(_menuSaveAsItem);
				_menuFileMenu.AddItem(_menuExportItem);
				_menuFileMenu.AddSeparator();
				SEMenuItem[] mruItems = _menuMRU.GetMenuItems();
				for (int i = 0; i < mruItems.Length; i++)
				{
					_menuFileMenu.AddItem(mruItems[i]);
				}
			}

			_menuEditEdit                    = new SEMenuItem(Properties.Resources.MenuEditEdit);

			_menuEditRedo                    = new SEMenuItem(Properties.Resources.MenuEditRedo);
			_menuEditRedo.SetLetterShortcut("Y");
			_menuEditRedo.SetImage(Properties.Resources.redo);
			_menuEditRedo.Clicked          	+= OnRedo;
			
			_menuEditUndo                    = new SEMenuItem(Properties.Resources.MenuEditUndo);
			_menuEditUndo.SetLetterShortcut("Z");
			_menuEditUndo.SetImage(Properties.Resources.undo);
			_menuEditUndo.Clicked          	+= OnUndo;

			_menuEditEdit.AddItem(_menuEditUndo);
			_menuEditEdit.AddItem(_menuEditRedo);

			_menuProjectMenu                    = new SEMenuItem(Properties.Resources.MenuProject);

			_menuPlayOneItem       	= new SEMenuItem(Properties.Resources.PreviewOneLabel);
			_menuPlayOneItem.SetFunctionKeyShortcut("5");
			_menuPlayOneItem.Clicked          	+= OnPlayCurrentSlide;
			_menuPlayOneItem.SetImage(Properties.Resources.player_one16);
			
			_menuPlayOneFSItem       	= new SEMenuItem(Properties.Resources.ToolbarPlayOneTextFS);
			_menuPlayOneFSItem.SetFunctionKeyShortcut("4");
			_menuPlayOneFSItem.Clicked          	+= OnPlayCurrentSlideFS;
			_menuPlayOneFSItem.SetImage(Properties.Resources.player_one16);
			
			_menuTalkOverItem   	= new SEMenuItem(Properties.Resources.Menu_TalkOverMode);
			_menuTalkOverItem.Clicked          	+= OnRecordTalkOver;
			
			_menuMusicSyncItem   	= new SEMenuItem(Properties.Resources.Menu_MusicSyncMode);
			_menuMusicSyncItem.Clicked          	+= OnRecordMusicSync;
			
			_menuPlayAllItem            = new SEMenuItem(Properties.Resources.previewLabel);
			_menuPlayAllItem.SetFunctionKeyShortcut("6");
			_menuPlayAllItem.Clicked          	+= OnPlay;
			_menuPlayAllItem.SetImage(Properties.Resources.player_play16);

			_menuSettingsItem            = new SEMenuItem(Properties.Resources.MenuProjectSettings);
			_menuSettingsItem.SetFunctionKeyShortcut("10");
			_menuSettingsItem.Clicked   += OnSettings;

			_menuProjectMenu.AddItem(_menuPlayAllItem);
			_menuProjectMenu.AddItem(_menuPlayOneItem);
			_menuProjectMenu.AddSeparator();
			_menuProjectMenu.AddItem(_menuSettingsItem);

			if (Utils.SESerial.isPro())
			{
				_menuHelpMenu.AddItem(_menuHelpItem);
				_menuHelpMenu.AddItem(_menuBuyItem);
				_menuHelpMenu.AddItem(_menuWebItem);
			}
			else
			{
				_menuHelpMenu.AddItem(_menuHelpItem);
				_menuHelpMenu.AddItem(_menuBuyItem);
				_menuHelpMenu.AddItem(_menuWebItem);
			}

			AddMenuItem(_menuMacAppMenu);
			AddMenuItem(_menuFileMenu);
			AddMenuItem(_menuEditEdit);
			AddMenuItem(_menuProjectMenu);
			AddMenuItem(_menuHelpMenu);
		}
		
		void _menuSubscriptionItem_Clicked(object sender, EventArgs e)
		{
			GeneralTool.OpenURL(SESubscription.AccountURL);
		}

		/// <summary>
		/// Toggles the tick, stores the new value in the registry under SE_ShowNotes, and lays out
		/// the notes on the main page again.
		/// </summary>
		void _menuNotes_Clicked(object sender, EventArgs e)
		{
			_menuNotes.Checked = !_menuNotes.Checked;
			Registry.SetBool("SE_ShowNotes", _menuNotes.Checked);
			_tabMainPage.UpdateNotesLayout();
		}
		

		/// <summary>
		/// Adds the buttons in display order under the TOOLBAR_* ids, with separators between
		/// groups. This form is registered as listener, so clicks arrive at OnToolbarClick. The
		/// toolbar is placed at y 50, and MainForm_SizeChanged lays out the panels from its bottom
		/// edge.
		/// </summary>
		private void CreateToolbar()
		{
            //Toolbar
            _toolbar = new SEToolbar();
            _toolbar.AddListener(this);
            _toolbar.AddButton(TOOLBAR_NEW, Properties.Resources.ToolbarNewText_Banner, Properties.Resources.ToolbarNewTooltip_Banner, SESkin.GetToolbarIcon(TOOLBAR_NEW));
            _toolbar.AddButton(TOOLBAR_OPEN, Properties.Resources.ToolbarOpenText_Banner, Properties.Resources.ToolbarOpenTooltip_Banner, SESkin.GetToolbarIcon(TOOLBAR_OPEN));
            _toolbar.AddButton(TOOLBAR_SAVE, Properties.Resources.ToolbarSaveText_Banner, Properties.Resources.ToolbarSaveTooltip_Banner, SESkin.GetToolbarIcon(TOOLBAR_SAVE));
            _toolbar.AddSeparator();
            _toolbar.AddButton(TOOLBAR_ADD, Properties.Resources.ToolbarAddSlideText, Properties.Resources.ToolbarAddSlideTooltip, SESkin.GetToolbarIcon(TOOLBAR_ADD));
            _toolbar.AddButton(TOOLBAR_REMOVE, Properties.Resources.ToolbarRemoveSlideText, Properties.Resources.ToolbarRemoveSlideTooltip, SESkin.GetToolbarIcon(TOOLBAR_REMOVE));
            _toolbar.AddButton(TOOLBAR_UP, Properties.Resources.ToolbarUpSlideText, Properties.Resources.ToolbarUpSlideTooltip, SESkin.GetToolbarIcon(TOOLBAR_UP));
            _toolbar.AddButton(TOOLBAR_DOWN, Properties.Resources.ToolbarDownSlideText, Properties.Resources.ToolbarDownSlideTooltip, SESkin.GetToolbarIcon(TOOLBAR_DOWN));
            _toolbar.AddSeparator();
            _toolbar.AddButton(TOOLBAR_ADD_TEXT, Properties.Resources.ToolbarAddTextObject, Properties.Resources.ToolbarAddTextObject	, SESkin.GetToolbarIcon(TOOLBAR_ADD_TEXT));
            _toolbar.AddButton(TOOLBAR_ADD_IMAGE, Properties.Resources.ToolbarAddImageObject, Properties.Resources.ToolbarAddImageObject, SESkin.GetToolbarIcon(TOOLBAR_ADD_IMAGE));
            _toolbar.AddButton(TOOLBAR_ADD_BUTTON, Properties.Resources.ToolbarAddButtonObject, Properties.Resources.ToolbarAddButtonObject, SESkin.GetToolbarIcon(TOOLBAR_ADD_BUTTON));
            _toolbar.AddSeparator();
            _toolbar.AddButton(TOOLBAR_PLAY, Properties.Resources.previewLabel, Properties.Resources.previewLabel, SESkin.GetToolbarIcon(TOOLBAR_PLAY));
            _toolbar.AddButton(TOOLBAR_PLAYONE, Properties.Resources.PreviewOneLabel, Properties.Resources.PreviewOneLabel, SESkin.GetToolbarIcon(TOOLBAR_PLAYONE));
            _toolbar.AddSeparator();
            _toolbar.AddButton(TOOLBAR_HELP, Properties.Resources.ToolbarHelpText, Properties.Resources.ToolbarHelpTooltip, SESkin.GetToolbarIcon(TOOLBAR_HELP));
            _toolbar.AddSeparator();
            _toolbar.AddLargeButton(TOOLBAR_BUY, Properties.Resources.ToolbarBuyText, Properties.Resources.ToolbarBuyTooltip, SESkin.GetToolbarIcon(TOOLBAR_BUY));
            _toolbar.Location = new Point(0, 50);
            Toolbar = _toolbar;
		}
		
		#endregion
		
		#region IMainWindow methods
		
		/// <summary>
		/// Exécute une action en fonction de l'id du toolbar button
		/// </summary>
		public void OnToolbarClick (string id)
		{
			// Maps a button id to its handler, with this form as sender and no event args. Null
			// and unknown ids are ignored.
			if (id != null)
			{
	            switch (id)
	            {
	                case TOOLBAR_NEW: OnNew(this, null); break;
	                case TOOLBAR_OPEN: OnOpen(this, null); break;
	                case TOOLBAR_SAVE: OnSave(this, null); break;
	                case TOOLBAR_ADD: OnAddSlide(this, null); break;
	                case TOOLBAR_REMOVE: OnRemoveSlide(this, null); break;
	                case TOOLBAR_UP: OnSlideUp(this, null); break;
	                case TOOLBAR_DOWN: OnSlideDown(this, null); break;
	                case TOOLBAR_PLAYONE: OnPlayCurrentSlide(this, null); break;
	                case TOOLBAR_PLAY: OnPlay(this, null); break;
	                case TOOLBAR_HELP: OnHelp(this, null); break;
	                case TOOLBAR_BUY: OnBuy(this, null); break;
	                case TOOLBAR_AUDIO: OnAudio(this, null); break;
					case TOOLBAR_ADD_TEXT: OnAddText(this, null); break;
					case TOOLBAR_ADD_IMAGE: OnAddImage(this, null); break;
                    case TOOLBAR_ADD_BUTTON: OnAddButton(this, null); break;
	            }
			}
		}
		
		private void OnAddText(object sender, EventArgs e)
		{
		    // Calls OnAddObject with code 3 at the banner centre, using integer halves. A 300 by
		    // 250 banner puts the object at 150, 125, and an odd width such as 301 also gives 150.
		    _tabMainPage.OnAddObject(3, _currentFile.Width/2, _currentFile.Height/2, null);
		}
		
		private void OnAddImage(object sender, EventArgs e)
		{
		    // Uses the same centring as OnAddText, with code 1.
		    _tabMainPage.OnAddObject(1, _currentFile.Width/2, _currentFile.Height/2, null);
		}

        private void OnAddButton(object sender, EventArgs e)
        {
            // Uses the same centring as OnAddText, with code 8.
            _tabMainPage.OnAddObject(8, _currentFile.Width / 2, _currentFile.Height / 2, null);
        }

		/// <summary>
		/// Merges another project file into the current one inside a wait dialog, passing the
		/// selected slide index to Merge. It then refreshes the list and toolbar and fills
		/// thumbnails over progress 50 to 100. Dismissing the file dialog does nothing.
		/// </summary>
		private void OnMerge(object sender, EventArgs e)
		{
			SEOpenDialog ofDlg = new SEOpenDialog();
			ofDlg.SetFilter(GalleNia.Properties.Resources.FilterSefDocuments);
			if (ofDlg.Show())
			{
				SEWaitDialog waitDlg = new SEWaitDialog(Properties.Resources.MergingPresentations);

				SEWaitDialog.SEWaitWorkMethod method = delegate()
				{
					WaitCursor = true;
					_currentFile.Merge(ofDlg.Filename, _slidePanelCtrl.SelectedSlide, waitDlg);
					UpdateSlideCtrl(false, false);
					UpdateToolbarMenu();
					UpdateAllThumbnails(waitDlg, 50, 100, false);
					_currentFile.EnableSaveState(false);
					UpdateProperties();
					_currentFile.EnableSaveState(true);
				};
				waitDlg.SEShowModal(this, method);
				_currentFile.DisplayOpenStatus();
				
				WaitCursor = false;
			}
		}
		#endregion
		
		public static void TestCaca()
		{
			SEWaitDialog dlg = new SEWaitDialog(Properties.Resources.SEFLoading);
		}
		
		/// <summary>
		/// Only the first entry in Musics is edited. The dialog is filled from it, with loop on
		/// when Mode is 1, or starts disabled when there is no entry. On OK with audio enabled, a
		/// missing entry is created with the next free music ID, bound to the first slide's ID and
		/// added; this needs at least one slide. Mode then becomes 1 for loop or 0 otherwise, and
		/// the file name is stored. On OK with audio disabled, every music entry is removed.
		/// Cancelling changes nothing.
		/// </summary>
		private void OnAudio(object sender, EventArgs e)
		{
			AudioSettingsDlg audio = new AudioSettingsDlg(this);
			SEMusic currentRegisteredObject = null;
			if (_currentFile.Musics.Count > 0)
			{
				currentRegisteredObject = _currentFile.Musics[0] as SEMusic;
			}
			if (currentRegisteredObject == null)
			{
				audio.AudioEnabled = false;
				audio.AudioLoop = false;
				audio.Filename = string.Empty;
			}
			else
			{
				audio.AudioEnabled = true;
				audio.AudioLoop = (currentRegisteredObject.Mode == 1 ? true : false);
				audio.Filename = currentRegisteredObject.Filename;
			}
			
			
			if (audio.ShowModal())
			{
				if (audio.AudioEnabled)
				{
	                if (currentRegisteredObject == null)
	                {
	                    currentRegisteredObject = new SEMusic(_currentFile.GetNextFreeMusicID());
	                    currentRegisteredObject.SlideId = _currentFile.Slides[0].ID;
	                    _currentFile.Musics.Add(currentRegisteredObject);
	                }
					if (audio.AudioLoop)
					{
						currentRegisteredObject.Mode = 1;
					}
					else
					{
						currentRegisteredObject.Mode = 0;
					}
	                currentRegisteredObject.Filename = audio.Filename;
				}
				else
				{
					if (_currentFile.Musics.Count > 0)
					{
						_currentFile.Musics.Clear();
					}
				}
			}
		}

		/// <summary>
		/// Passed to the exception dialogs, and also built into the window title when the
		/// components are created.
		/// </summary>
		public static string VERSION = "1.4.3";
	}

}
