using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GalleNia;
using GalleNia.DataHandling;
using GalleNia.Properties;
using GalleNia.SelraFen.ExportWizard;
using Xunit;

namespace SelraFen.Tests
{
	/// <summary>
	/// File > Export: the banner wizard walked page by page as a user does, to a local folder and to
	/// a real FTP server (pyftpdlib on 127.0.0.1).
	/// </summary>
	public class ExportTests
	{
		/// <summary>
		/// A pyftpdlib server on a free port of 127.0.0.1, user "bob" with password "secret" and
		/// write access to a folder of its own; stopped on Dispose.
		/// </summary>
		sealed class FtpServer : IDisposable
		{
			public readonly string Root = TestApp.TempDir();
			public readonly int Port;
			readonly Process _process;

			public FtpServer()
			{
				TcpListener free = new TcpListener(IPAddress.Loopback, 0);
				free.Start();
				Port = ((IPEndPoint)free.LocalEndpoint).Port;
				free.Stop();
				ProcessStartInfo psi = new ProcessStartInfo("/usr/bin/python3",
					"-m pyftpdlib -i 127.0.0.1 -p " + Port + " -w -u bob -P secret -d \"" + Root + "\"");
				psi.UseShellExecute = false;
				_process = Process.Start(psi);
				for (int i = 0; i < 100; i++)
				{
					try
					{
						using (new TcpClient("127.0.0.1", Port))
							return;
					}
					catch (SocketException)
					{
						Thread.Sleep(100);
					}
				}
				Dispose();
				throw new InvalidOperationException("The FTP server did not start");
			}

			public void Dispose()
			{
				if (!_process.HasExited)
					_process.Kill();
				_process.WaitForExit(5000);
			}
		}

		/// <summary>
		/// A new 468 x 60 banner (File > New) with a text on its first slide and a second slide.
		/// </summary>
		static MainForm TwoSlideBanner()
		{
			MainForm form = TestApp.Start(Path.Combine(TestApp.TempDir(), "export.bef"));
			TestApp.Answering(() => form.OnToolbarClick("NEW"), f => Press(f, Resources.BannerNewBanner));
			form.OnToolbarClick("ADD_TEXT");
			form.OnToolbarClick("ADD");
			Assert.Equal(2, form.getCurrentDoc().Slides.Count);
			return form;
		}

		/// <summary>
		/// The visible controls of one kind on the wizard's current page, top to bottom.
		/// </summary>
		static List<T> Shown<T>(Form f) where T : Control
		{
			return TestApp.All(f).OfType<T>().Where(c => c.Visible).OrderBy(c => c.Top).ToList();
		}

		static void Fill(Form f, params string[] texts)
		{
			List<TextBox> boxes = Shown<TextBox>(f);
			for (int i = 0; i < texts.Length; i++)
				boxes[i].Text = texts[i];
		}

		/// <summary>
		/// The shown control with this text. The toolkit's push buttons are check boxes drawn as
		/// buttons, so an enabled one is clicked through OnClick.
		/// </summary>
		static Control Find(Form f, string text)
		{
			return TestApp.All(f).First(c => c.Visible && c.Text == text);
		}

		static void Press(Form f, string text)
		{
			Control c = Find(f, text);
			Assert.True(c.Enabled, text);
			TestApp.Press(c);
		}

		/// <summary>
		/// Opens the wizard from the File menu's handler; walk gets it once it is up, after the
		/// format (HTML5 only), size, destination and name pages, on the page that follows them.
		/// Any other window that opens meanwhile (an error) is closed and fails the test.
		/// </summary>
		static void Export(MainForm form, string destination, string[] names, Action<Form> walk)
		{
			MethodInfo onExport = typeof(MainForm).GetMethod("OnExport", BindingFlags.NonPublic | BindingFlags.Instance);
			List<string> others = new List<string>();
			System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer();
			closer.Interval = 200;
			closer.Tick += delegate
			{
				foreach (Form o in Application.OpenForms.Cast<Form>().ToList())
				{
					if (o.Modal && o.Visible && o.Text != Resources.BannerWizard_title)
					{
						others.Add(string.Join(" ", TestApp.All(o).Select(c => c.Text)));
						o.Close();
					}
				}
			};
			closer.Start();
			try
			{
				TestApp.Answering(() => onExport.Invoke(form, new object[] { null, null }), f =>
				{
					((CheckBox)Find(f, Resources.BannerWizardFormat_flash1)).Checked = false;
					((CheckBox)Find(f, Resources.BannerWizardFormat_html51)).Checked = true;
					Press(f, Resources.ExportButtonNext);
					Press(f, Resources.ExportButtonNext);
					Shown<RadioButton>(f).First(r => r.Text == destination).PerformClick();
					Press(f, Resources.ExportButtonNext);
					Fill(f, names);
					Press(f, Resources.ExportButtonNext);
					walk(f);
				});
			}
			finally
			{
				closer.Dispose();
			}
			Assert.Empty(others);
		}

		[Fact]
		public void LocalHtml5ExportWritesTheFilesNamedAfterTheBannerAndKeepsTheChoicesInTheBef()
		{
			MainForm form = TwoSlideBanner();
			string outDir = TestApp.TempDir();
			string code = null;
			Export(form, Resources.BannerWizardDest_Locally, new[] { "ad", outDir }, f =>
			{
				code = Shown<TextBox>(f).Single().Text;
				Press(f, Resources.ExportButtonFinish);
			});

			string dir = Path.Combine(outDir, "ad");
			Assert.True(File.Exists(Path.Combine(dir, "ad.html")));
			Assert.False(File.Exists(Path.Combine(dir, "ad.swf")));
			string js = File.ReadAllText(Path.Combine(dir, "ad.js"));
			Assert.Contains("\"ad_data\"", js);
			Assert.DoesNotContain("@@@", js);
			Assert.True(File.Exists(Path.Combine(dir, "ad_data", "stamp.png")));
			Assert.Contains("src=\"ad.js\"", code);

			SEFile doc = form.getCurrentDoc();
			doc.Filename = Path.Combine(outDir, "saved.bef");
			doc.SaveArchive();
			PublicationSettings.Name = string.Empty;
			PublicationSettings.Flash = true;
			doc.OpenArchive(doc.Filename);
			Assert.Equal("ad", PublicationSettings.Name);
			Assert.Equal(outDir, PublicationSettings.OutDir);
			Assert.False(PublicationSettings.Flash);
		}

		[Fact]
		public void FtpExportUploadsTheFilesToTheServersFolder()
		{
			MainForm form = TwoSlideBanner();
			using (FtpServer server = new FtpServer())
			{
				string host = "127.0.0.1:" + server.Port;
				string status = null;
				Export(form, Resources.BannerWizardDest_Ftp, new[] { "ad" }, f =>
				{
					Fill(f, host, "banners", string.Empty, "bob", "secret");
					Press(f, Resources.ExportButtonNext);
					Control next = Find(f, Resources.ExportButtonNext);
					for (int i = 0; i < 300 && !next.Enabled; i++)
					{
						Application.DoEvents();
						Thread.Sleep(50);
					}
					status = string.Join("|", Shown<Label>(f).Select(l => l.Text));
					Press(f, Resources.ExportButtonCancel);
				});

				Assert.Contains("Upload complete", status);
				string dir = Path.Combine(server.Root, "banners");
				Assert.True(File.Exists(Path.Combine(dir, "ad.html")));
				Assert.Contains("\"http://" + host + "/banners/ad_data\"", File.ReadAllText(Path.Combine(dir, "ad.js")));
				Assert.True(File.Exists(Path.Combine(dir, "ad_data", "stamp.png")));
			}
		}

		[Fact]
		public void FtpTestWithAWrongPasswordShowsTheServersError()
		{
			MainForm form = TwoSlideBanner();
			using (FtpServer server = new FtpServer())
			{
				string result = null;
				Export(form, Resources.BannerWizardDest_Ftp, new[] { "ad" }, f =>
				{
					Fill(f, "127.0.0.1:" + server.Port, "banners", string.Empty, "bob", "wrong");
					Press(f, Resources.BannerWizardFtp_Test);
					result = Shown<Label>(f).Select(l => l.Text).First(t => t.StartsWith(Resources.BannerWizardFtp_TestError));
					Press(f, Resources.ExportButtonCancel);
				});

				Assert.Contains("530", result);
			}
		}
	}
}
