using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ChargerStudio.Tests
{
	/// <summary>
	/// The stand-ins of stubs/ for one test: bench.py (charger, multimeter, AVR programmer) and,
	/// when asked, the update server; their state folder is read back through State().
	/// </summary>
	public sealed class Devices : IDisposable
	{
		public static readonly string Root = Path.GetFullPath(Path.Combine(App.Output, "../../../.."));
		public readonly string StateDir = Path.Combine(Path.GetTempPath(), "chargerstudio-" + Guid.NewGuid().ToString("N"));
		Process bench, web;

		public Devices(string args = "", bool web = false)
		{
			Directory.CreateDirectory(StateDir);
			bench = Start(Path.Combine(Root, "stubs/bench.py") + " --state " + StateDir + " " + args);
			if (bench.StandardOutput.ReadLine() != "ready") throw new InvalidOperationException("bench.py did not start");
			if (web) WebServer(true);
		}

		/// <summary>A path in the tests' own temporary folder.</summary>
		public static string TempFile(string name)
		{
			string folder = Path.Combine(Path.GetTempPath(), "chargerstudio-files");
			Directory.CreateDirectory(folder);
			return Path.Combine(folder, name);
		}

		static Process Start(string args)
		{
			var info = new ProcessStartInfo("python3", args) { UseShellExecute = false, RedirectStandardOutput = true };
			return Process.Start(info);
		}

		public void WebServer(bool on)
		{
			if (on && web == null)
			{
				web = Start("-m http.server 80 --bind 127.0.0.1 --directory " + Path.Combine(Root, "stubs/web"));
				Thread.Sleep(1000);
			}
			if (!on && web != null)
			{
				web.Kill();
				web.WaitForExit();
				web = null;
			}
		}

		public string State(string name)
		{
			return File.ReadAllText(Path.Combine(StateDir, name));
		}

		/// <summary>The numbers of one entry of a stand-in's JSON state, in order.</summary>
		public double[] Numbers(string file, string key)
		{
			string json = State(file);
			int at = json.IndexOf("\"" + key + "\":");
			string value = Regex.Match(json.Substring(at + key.Length + 3), @"^\s*(\[[^\]]*(\]\s*,\s*\[[^\]]*)*\]|[-0-9.e]+)").Value;
			return Regex.Matches(value, @"-?[0-9.]+(e-?[0-9]+)?").Cast<Match>().Select(m => double.Parse(m.Value, CultureInfo.InvariantCulture)).ToArray();
		}

		public byte[] Image(string name)
		{
			return File.ReadAllBytes(Path.Combine(StateDir, name));
		}

		public void Dispose()
		{
			WebServer(false);
			bench.Kill();
			bench.WaitForExit();
			Directory.Delete(StateDir, true);
		}
	}

	/// <summary>
	/// The program's MainForm on its own UI thread, as Main runs it, with the program's data files
	/// beside the running executable (under dotnet test that is the test host, so they are linked
	/// there from the build output for the test's time).
	/// </summary>
	public sealed class App : IDisposable
	{
		public static readonly string Output = Path.GetDirectoryName(typeof(App).Assembly.Location) + "/";
		static readonly string[] DataFiles = { "ChargerStudio.ini", "avrprog.dat" };
		static readonly string[] Written = { "verinfo.ini", "binarka.bin", "CDB106_1.06.hex" };
		public MainForm Form;
		readonly Thread ui;

		public App()
		{
			foreach (var name in DataFiles)
			{
				if (Path.GetFullPath(Application.StartupPath + "/") != Output)
					Process.Start("ln", "-sf " + Path.Combine(Output, name) + " " + Path.Combine(Application.StartupPath, name)).WaitForExit();
			}
			var shown = new ManualResetEvent(false);
			Exception error = null;
			ui = new Thread(() =>
			{
				try
				{
					Form = new MainForm();
					Form.Shown += (s, e) => shown.Set();
					Application.Run(Form);
				}
				catch (Exception e) { error = e; shown.Set(); }
			});
			ui.SetApartmentState(ApartmentState.STA);
			ui.Start();
			Assert.True(shown.WaitOne(30000), "the main window did not show");
			if (error != null) throw error;
		}

		public bool Running
		{
			get { return ui.IsAlive; }
		}

		public T Get<T>(string name)
		{
			return (T)typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Form);
		}

		public void Set(string name, object value)
		{
			typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(Form, value);
		}

		public T Ui<T>(Func<T> f)
		{
			return (T)Form.Invoke(f);
		}

		public void Ui(Action f)
		{
			Form.Invoke(f);
		}

		public string Text(string name)
		{
			return Ui(() => Get<object>(name) is ToolStripItem ? Get<ToolStripItem>(name).Text : Get<Control>(name).Text);
		}

		/// <summary>Clicks a button or tool strip button, as the user does.</summary>
		public void Click(string name)
		{
			Form.BeginInvoke((Action)(() =>
			{
				object c = Get<object>(name);
				if (c is ToolStripItem) ((ToolStripItem)c).PerformClick();
				else
				{
					Show((Control)c);
					((Button)c).PerformClick();
				}
			}));
		}

		public string Cell(string grid, int row, int column)
		{
			return Ui(() => Convert.ToString(Get<DataGridView>(grid).Rows[row].Cells[column].Value));
		}

		public void Check(string name, bool on = true)
		{
			Ui(() => Get<CheckBox>(name).Checked = on);
		}

		/// <summary>Raises a control's own event the way the user's action does (DropDown, Scroll).</summary>
		public void Raise(string name, string method)
		{
			Ui(() => Get<Control>(name).GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Get<Control>(name), new object[] { EventArgs.Empty }));
		}

		public void WaitDetected()
		{
			WaitFor(() => Text("StatusLabel1").StartsWith("Charger:"));
			WaitFor(() => !Get<Thread>("DetectThread").IsAlive);
		}

		public void Play()
		{
			Click("PlayButton");
			WaitFor(() => Ui(() => Get<float[]>("Values")[4]) > 1);
		}

		/// <summary>Answers the open or save dialog with this path.</summary>
		public static void Dialog(string path)
		{
			Form dialog = null;
			WaitFor(() => (dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm")) != null);
			dialog.Invoke((Action)(() =>
			{
				dialog.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
				dialog.Controls.OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
			}));
		}

		/// <summary>Brings up the tab pages a control sits on, as the user does before using it.</summary>
		static void Show(Control c)
		{
			for (; c != null; c = c.Parent)
				if (c is TabPage) ((TabControl)c.Parent).SelectedTab = (TabPage)c;
		}

		public static void WaitFor(Func<bool> done, int seconds = 20, [CallerFilePath] string file = "", [CallerLineNumber] int line = 0)
		{
			var until = DateTime.Now.AddSeconds(seconds);
			while (!done())
			{
				Assert.True(DateTime.Now < until, "timed out at " + Path.GetFileName(file) + ":" + line);
				Thread.Sleep(100);
			}
		}

		/// <summary>Waits for the message box with this caption, answers it and gives its text.</summary>
		public static string Answer(string caption, DialogResult answer = DialogResult.OK, int seconds = 20)
		{
			Form box = null;
			WaitFor(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Text == caption)) != null, seconds);
			string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
			Action click = () => box.Controls.OfType<Button>().First(b => b.Text == answer.ToString()).PerformClick();
			try { box.Invoke(click); }
			catch (InvalidOperationException)
			{
				// Mono: closing, a box of a worker thread enables the main window from that thread,
				// which can collide with the main window's own painting; the box may then stay open.
				try { box.Invoke(click); }
				catch (Exception) { }
			}
			return text;
		}

		public void Dispose()
		{
			if (ui.IsAlive) Form.BeginInvoke((Action)(() => Form.Close()));
			ui.Join(20000);
			if (Path.GetFullPath(Application.StartupPath + "/") != Output)
				foreach (var name in DataFiles.Concat(Written)) File.Delete(Path.Combine(Application.StartupPath, name));
		}
	}
}
