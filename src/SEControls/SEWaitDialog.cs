/*
 * Modal progress dialog with a status line and a progress bar. Work is handed in through
 * SEShowModal as a parameterless delegate and runs when the form's Shown event fires. Progress and
 * status can be pushed straight to the controls with UpdateDisplay. They can also be stored in
 * fields that a 250 ms timer copies to the controls. The same timer closes and disposes the dialog
 * once CloseMe has set _toClose.
 */
using System;
using System.Drawing;
using SEForms.Forms;
using GalleNia.Tools;

namespace GalleNia.SEControls
{
  public class SEWaitDialog : SEForm
  {
    #region Private Fields

    private int          _progress;
    private string       _status = string.Empty;
    /// <summary>
    /// Set only by CloseMe and polled on each timer tick, so the close happens on the next tick
    /// rather than immediately.
    /// </summary>
    private bool         _toClose;

    private SELabel      _statusLabel;
    private SEProgressBar _progressBar;
    private SETimer      _timer;
    private SEWaitWorkMethod _method;

    #endregion      

    #region Constructors

    /// <summary>
    /// The flag only picks the import or export title; the status line starts empty.
    /// </summary>
    public SEWaitDialog(bool ppimport) : base(500, 105, false, false, MainForm.Instance())
    {
      _toClose  = false;
      _progress = 0;
      _status   = string.Empty;

      InitializeComponent();

      if (ppimport)
      {
        Text = GalleNia.Properties.Resources.PPTitleImport;
      }
      else
      {
        Text = GalleNia.Properties.Resources.PPTitleExport;
      }
      ForceShow = true;
    }

    /// <summary>
    /// Unlike the other constructor, this one also puts the title into _status, so the first timer
    /// tick shows it in the status label.
    /// </summary>
    public SEWaitDialog(string title) : base(500, 105, false, false, MainForm.Instance())
    {
      Log.WriteInFile("SEWaitDialog::Constructor - Start");
      _toClose = false;
      _progress = 0;

      Log.WriteInFile("SEWaitDialog::Constructor - Set title");
      _status = title;

      Log.WriteInFile("SEWaitDialog::Constructor - About to launch InitializeComponent");
      InitializeComponent();
      Log.WriteInFile("SEWaitDialog::Constructor - InitializeComponent ok");

      Text = title;
      ForceShow = true;

      Log.WriteInFile("SEWaitDialog::Constructor - Leave");
    }

    #endregion

    #region Public Methods

    public delegate void SEWaitWorkMethod();

    /// <summary>
    /// The work method is stored here and runs from the Shown handler; the wait cursor is cleared
    /// once ShowModalDontWait returns.
    /// </summary>
    public void SEShowModal(SEForm owner, SEWaitWorkMethod m)
    {
      WaitCursor = true;
      _method = m;

      ShowModalDontWait(owner);
      WaitCursor = false;
    }

    public void CloseMe()
    {
      _toClose = true;
    }

    #endregion

    #region Public Properties

    public string Status
    {
      get
      {
        return _status;
      }
      set
      {
        _status = value;
      }
    }

    public int Progress
    {
      set
      {
        _progress = value;
        // Clamps to 0–100, so 150 stores 100 and -5 stores 0; the bar picks it up on the next
        // timer tick.
        if (_progress < 0)
        {
          _progress = 0;
        }
        if (_progress > 100)
        {
          _progress = 100;
        }
      }
    }
    #endregion


    #region Methods

    public void UpdateDisplay(int progress)
    {
      UpdateDisplay(progress, null);
    }


    public void UpdateDisplay(int progress, string status)
    {
      // A null status leaves the current text unchanged, which is how the single-argument overload
      // updates only the bar.
      if (status != null)
      {
        _status =status;
        _statusLabel.Text = status;
      }
      _progress = progress;
      _progressBar.Value = progress;
      // Lets the form process pending events so the new values are painted between steps of the
      // caller's work.
      SEApplication.DoEvents();
    }

    /// <summary>
    /// Runs every 250 ms, refreshing the controls from the fields before checking the close flag.
    /// </summary>
    private void _timer_Tick(object sender, EventArgs e)
    {
      _progressBar.Value = _progress;
      _statusLabel.Text = _status;

      if (_toClose)
      {
        _timer.Enabled = false;
        DialogClosedWithOk = true;
        Close();
        Dispose();
      }
    }

    /// <summary>
    /// The delegate runs synchronously inside the Shown event, and the timer is switched off once
    /// it returns.
    /// </summary>
    private void SEWaitDialog_Shown(object sender, EventArgs e)
    {
      if (_method != null)
      {
        _method();
        _timer.Enabled = false;
      }
    }

    /// <summary>
    /// An exception while building the controls is logged with its message and stack trace and not
    /// rethrown, so construction carries on.
    /// </summary>
    private void InitializeComponent()
    {
      try
      {
        Log.WriteInFile("SEWaitDialog::Initialize Component - Start");
        this._statusLabel   = new SEForms.Forms.SELabel();
        Log.WriteInFile("SEWaitDialog::Initialize Component - SELabel created");
        this._progressBar   = new SEForms.Forms.SEProgressBar();
        Log.WriteInFile("SEWaitDialog::Initialize Component - SEProgressBar created");
        this._timer         = new SEForms.Forms.SETimer();
        Log.WriteInFile("SEWaitDialog::Initialize Component - SETimer created");

        //
        // statusLabel
        //
        this._statusLabel.Location  = new System.Drawing.Point(12, 19);
        Log.WriteInFile("SEWaitDialog::Initialize Component - status label location");
        this._statusLabel.Size      = new System.Drawing.Size(476, 18);
        Log.WriteInFile("SEWaitDialog::Initialize Component - status label size");
        this._statusLabel.Alignment = SEForms.Forms.SELabel.Align.CENTER;
        Log.WriteInFile("SEWaitDialog::Initialize Component - status label alignment");

        //
        // progressBar
        //
        this._progressBar.Location = new System.Drawing.Point(12, 56);
        Log.WriteInFile("SEWaitDialog::Initialize Component - progress bar location");
        this._progressBar.Size = new System.Drawing.Size(476, 23);
        Log.WriteInFile("SEWaitDialog::Initialize Component - progress bar size");

        this._timer.Interval = 250;
        Log.WriteInFile("SEWaitDialog::Initialize Component - timer interval");
        this._timer.Tick += new EventHandler(_timer_Tick);
        Log.WriteInFile("SEWaitDialog::Initialize Component - timer tick");
        this._timer.Enabled = true;
        Log.WriteInFile("SEWaitDialog::Initialize Component - timer enabled");

        this.Controls.Add(this._progressBar);
        Log.WriteInFile("SEWaitDialog::Initialize Component - progress bar added");
        this.Controls.Add(this._statusLabel);
        Log.WriteInFile("SEWaitDialog::Initialize Component - status label added");

        this.Shown += new EventHandler(SEWaitDialog_Shown);
        Log.WriteInFile("SEWaitDialog::Initialize Component - shown");

        DialogClosedWithOk = false;

        Log.WriteInFile("SEWaitDialog::Initialize Component - Leaving");
      }
      catch (Exception ex)
      {
        Log.WriteInFile("SEWaitDialog::Initialize Component - Exception:");
        Log.WriteInFile("Message:" + ex.Message);
        Log.WriteInFile(ex.StackTrace);
      }
    }
    #endregion
  }
}
