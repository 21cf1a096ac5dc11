using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CrossConvert;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CrossConvert.Tests
{
	/// <summary>
	/// Runs the program's code beside the test: its registry in a folder of its own, xdg-open
	/// replaced by a script that notes what it was asked to open, and its modal message boxes
	/// answered as they come.
	/// </summary>
	public static class Harness
	{
		public static readonly string Home = Path.Combine(Path.GetTempPath(), "crossconvert-tests-" + Guid.NewGuid().ToString("N"));
		public static readonly string Opened = Path.Combine(Home, "opened.txt");

		static Harness()
		{
			Directory.CreateDirectory(Home);
			Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Home, "registry"));
			string opener = Path.Combine(Home, "xdg-open");
			File.WriteAllText(opener, "#!/bin/sh\necho \"$1\" >> \"" + Opened + "\"\n");
			System.Diagnostics.Process.Start("chmod", "+x \"" + opener + "\"").WaitForExit();
			Environment.SetEnvironmentVariable("PATH", Home + ":" + Environment.GetEnvironmentVariable("PATH"));
		}

		/// <summary>A clean start: no registry keys, no saved languages, nothing opened.</summary>
		public static void Reset()
		{
			Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree("HKEY_LOCAL_MACHINE", false);
			File.Delete(Config.xmlLangFName);
			File.Delete(Opened);
		}

		public static void AcceptLicence()
		{
			Microsoft.Win32.Registry.LocalMachine.CreateSubKey("HKEY_LOCAL_MACHINE\\SOFTWARE\\ZENNODOR\\ShoppingFeverEULA");
		}

		/// <summary>
		/// Runs action while a timer on this thread answers each message box in turn (OK, or the
		/// next of answers) and hands every other open form to onForm at each tick; returns the
		/// messages shown. A step of onForm that opens a modal window must be posted (BeginInvoke),
		/// as the timer does not tick inside its own tick.
		/// </summary>
		public static List<string> Run(Action action, Action<Form> onForm = null, params DialogResult[] answers)
		{
			List<string> messages = new List<string>();
			DateTime deadline = DateTime.Now.AddSeconds(30);
			Timer timer = new Timer();
			timer.Interval = 50;
			Exception failure = null;
			timer.Tick += delegate
			{
				try
				{
					if (DateTime.Now > deadline)
						Application.ExitThread();
					foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
					{
						if (DateTime.Now > deadline || failure != null)
							f.Close();
						else if (f.GetType().Name == "MessageBoxForm")
						{
							if (!f.Visible || f.DialogResult != DialogResult.None)
								continue;
							messages.Add((string)Field(f, "msgbox_text"));
							f.DialogResult = messages.Count <= answers.Length ? answers[messages.Count - 1] : DialogResult.OK;
						}
						else if (onForm != null)
							onForm(f);
					}
				}
				catch (Exception e)
				{
					// A failing check ends the run instead of stopping the timer.
					failure = failure ?? e;
				}
			};
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				timer.Dispose();
			}
			if (failure != null)
				throw new Exception("A check during the run failed", failure);
			Assert.True(DateTime.Now <= deadline, "timed out");
			return messages;
		}

		/// <summary>Runs a test on a new main window, answering message boxes as Run does.</summary>
		public static List<string> Use(Action<Program> test, params DialogResult[] answers)
		{
			return Run(() =>
			{
				using (Program p = new Program())
					test(p);
			}, null, answers);
		}

		/// <summary>Runs the program's own start, MainForm.Main, until a form closes it.</summary>
		public static List<string> Start(Action<Form> onForm, params DialogResult[] answers)
		{
			MethodInfo main = typeof(MainForm).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
			HashSet<MainForm> started = new HashSet<MainForm>();
			List<string> messages = Run(() => main.Invoke(null, null), f =>
			{
				if (f is MainForm)
					started.Add((MainForm)f);
				onForm(f);
			}, answers);
			// The registration timer outlives its window; it must not tick into the next test.
			foreach (MainForm f in started)
				Field<Timer>(f, "regTimer").Dispose();
			return messages;
		}

		/// <summary>
		/// The main window has loaded and its registration check has run: closing it sooner
		/// would leave that check's message box to swallow the window's quit.
		/// </summary>
		public static bool Ready(Form f)
		{
			return f is MainForm && ((MainForm)f).loaded && !Field<Timer>(f, "regTimer").Enabled && !Application.OpenForms.Cast<Form>().Any(x => x.Modal);
		}

		public static object Field(object o, string name)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
				if (f != null)
					return f.GetValue(o);
			}
			throw new MissingFieldException(o.GetType().Name, name);
		}

		public static T Field<T>(object o, string name)
		{
			return (T)Field(o, name);
		}

		/// <summary>Calls a control's protected On... method, as a tap, a key or a click would.</summary>
		public static void Raise(Control c, string method, EventArgs e)
		{
			typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });
		}

		public static void Click(Control c)
		{
			Raise(c, "OnClick", EventArgs.Empty);
		}

		public static void Tap(Control c, int x, int y)
		{
			Raise(c, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
		}

		public static void Key(Form f, Keys key)
		{
			Raise(f, "OnKeyDown", new KeyEventArgs(key));
		}

		/// <summary>Waits, pumping messages, until the condition holds.</summary>
		public static void WaitFor(Func<bool> condition)
		{
			DateTime deadline = DateTime.Now.AddSeconds(10);
			while (!condition())
			{
				Assert.True(DateTime.Now < deadline, "condition not met in time");
				Application.DoEvents();
				System.Threading.Thread.Sleep(20);
			}
		}
	}
}
