using System;
using System.Drawing;
using System.Windows.Forms;

namespace GalleNia
{
    /// <summary>
    /// The logo shown while the program starts.
    /// </summary>
    public static class SplashScreen
    {
        /// <summary>
        /// Shows a small borderless window with the logo and the version and returns at once; the
        /// window closes itself 2 seconds after the message loop has started.
        /// </summary>
        public static void ShowSplash()
        {
            Form f = new Form();
            f.FormBorderStyle = FormBorderStyle.None;
            f.StartPosition = FormStartPosition.CenterScreen;
            f.ShowInTaskbar = false;
            f.BackColor = Color.White;
            f.ClientSize = new Size(400, 220);

            PictureBox logo = new PictureBox();
            logo.Image = Properties.Resources.logo_be;
            logo.SizeMode = PictureBoxSizeMode.Zoom;
            logo.SetBounds(20, 20, 360, 150);
            f.Controls.Add(logo);

            Label version = new Label();
            version.Text = "SelraFen " + MainForm.VERSION;
            version.TextAlign = ContentAlignment.MiddleCenter;
            version.SetBounds(20, 180, 360, 24);
            f.Controls.Add(version);

            Timer timer = new Timer();
            timer.Interval = 2000;
            timer.Tick += delegate
            {
                timer.Dispose();
                f.Close();
                f.Dispose();
            };
            timer.Start();

            f.Show();
            // Under Mono the window's controls are painted only when its events are handled.
            Application.DoEvents();
        }
    }
}
