using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using GalleNia;
using Xunit;

// The program has one main window (MainForm.Instance()) and one settings store: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SelraFen.Tests
{
	/// <summary>
	/// Starts the program's main window the way SEApplication.DisplaySE does, and lets a test answer
	/// the modal dialogs that a job opens.
	/// </summary>
	internal static class TestApp
	{
		static MainForm _form;

		/// <summary>
		/// As Main does before anything draws: fontconfig reads the program's fonts.conf (it names
		/// Liberation Sans Arial, the default text font), once per process, so this runs when the
		/// test assembly loads. Without it a copied text finds no Arial and shows an error.
		/// </summary>
		[System.Runtime.CompilerServices.ModuleInitializer]
		internal static void UseProgramFonts()
		{
			Environment.SetEnvironmentVariable("FONTCONFIG_PATH", GeneralTool.GetAppDir());
		}

		/// <summary>
		/// The file goes to MainForm.CommandLineFilename and to the constructor, then the window is
		/// shown, which runs MainForm_Shown (it opens the file, or the sample when file is null).
		/// As in a started program, the image cache is empty: it keeps a bitmap under its file's
		/// name, and a background preview made for an earlier window's banner size has the name
		/// of this one's.
		/// </summary>
		public static MainForm Start(string file)
		{
			Stop();
			GalleNia.Tools.SEResourceManager.Clean();
			MainForm.CommandLineFilename = file;
			_form = new MainForm(file);
			Window(_form).Show();
			Pump();
			return _form;
		}

		public static void Stop()
		{
			if (_form != null)
			{
				Form w = Window(_form);
				w.Hide();
				w.Dispose();
				_form = null;
			}
		}

		public static Form Window(SEForms.Forms.SEForm form)
		{
			return (Form)form.InnerControl;
		}

		public static void Pump()
		{
			for (int i = 0; i < 20; i++)
			{
				Application.DoEvents();
			}
		}

		/// <summary>
		/// Runs the action; each modal window it opens is handed to answer (which clicks or closes
		/// it) once it is up. Returns the titles of the windows answered.
		/// </summary>
		public static List<string> Answering(Action action, Action<Form> answer)
		{
			List<string> seen = new List<string>();
			HashSet<Form> before = new HashSet<Form>();
			foreach (Form f in Application.OpenForms)
			{
				before.Add(f);
			}
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms)
				{
					if (!before.Contains(f) && f.Visible && f.Modal)
					{
						before.Add(f);
						seen.Add(f.Text);
						answer(f);
						break;
					}
				}
			};
			timer.Start();
			try
			{
				action();
				Pump();
			}
			finally
			{
				timer.Stop();
				timer.Dispose();
			}
			return seen;
		}

		/// <summary>
		/// Clicks the first button of the window whose text is one of the given texts.
		/// </summary>
		public static void Click(Form f, params string[] texts)
		{
			foreach (Control c in All(f))
			{
				if (c is ButtonBase && Array.IndexOf(texts, c.Text) >= 0)
				{
					Press(c);
					return;
				}
			}
			throw new InvalidOperationException("No button " + string.Join("/", texts) + " in " + f.Text);
		}

		/// <summary>
		/// A click of the user on a control; the toolkit's buttons are toggle-style check boxes,
		/// which have no PerformClick.
		/// </summary>
		public static void Press(Control c)
		{
			typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });
		}

		/// <summary>
		/// A field of the object or of one of its base classes; a Type gives its static fields.
		/// </summary>
		public static object Field(object o, string name)
		{
			Type t = o as Type ?? o.GetType();
			FieldInfo f = null;
			for (; f == null && t != null; t = t.BaseType)
			{
				f = t.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
			}
			return f.GetValue(o is Type ? null : o);
		}

		/// <summary>
		/// Calls a method of the object, public or not, as the program's own events do.
		/// </summary>
		public static object Call(object o, string name, params object[] args)
		{
			return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);
		}

		public static IEnumerable<Control> All(Control parent)
		{
			foreach (Control c in parent.Controls)
			{
				yield return c;
				foreach (Control d in All(c))
				{
					yield return d;
				}
			}
		}

		public static string TempDir()
		{
			string dir = Path.Combine(Path.GetTempPath(), "selrafen-tests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}
	}
}

namespace System.Runtime.CompilerServices
{
	/// <summary>
	/// The compiler's marker for a module initializer, which .NET Framework 4.8 does not define.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method, Inherited = false)]
	internal sealed class ModuleInitializerAttribute : Attribute
	{
	}
}
