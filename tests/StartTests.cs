/*
 * Checks the program's start and end. After start it checks the window title, tab pages, grid
 * captions, defaults and graph titles. It checks charger detection with and without a charger, and
 * the reference voltage grid whose row 0 sum follows the cell references and is kept in
 * ChargerStudio.ini. It also checks shutdown by the exit button and by closing the window.
 */
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using ZedGraph;

namespace ChargerStudio.Tests
{
	/// <summary>J1 start, J2 finding the charger, J8 reference voltages, J17 exit.</summary>
	public class StartTests
	{
		[Fact]
		public void StartLaysOutWindowGridsAndGraphs()
		{
			using (new Devices())
			using (var app = new App())
			{
				Assert.Equal("Dorbetor Charger Studio v1.06", app.Ui(() => app.Form.Text));
				Assert.Equal(new[] { "NiCd", "NiMH", "LiPo", "Li-ion", "LiFe", "Pb", "RAM", "Global" },
					app.Ui(() => app.Get<TabControl>("tabControl1").TabPages.Cast<TabPage>().Select(p => p.Text).ToArray()));
				Assert.Equal("Koeficient Q", app.Cell("DataGrid1", 1, 0));
				Assert.Equal("Koeficient Q", app.Cell("DataGrid4", 1, 0));
				Assert.Equal("Idis", app.Cell("DataGrid5", 8, 0));
				Assert.Equal("20", app.Cell("DataGrid5", 8, 1));
				Assert.Equal("4,5", app.Cell("DataGrid5", 6, 3));
				Assert.Equal("4,096", app.Cell("DataGrid6", 6, 1));
				// The default sum 24,576 is six cell references of 4,096.
				Assert.Equal("24,576", app.Cell("DataGrid6", 0, 2));
				Assert.Equal("Počet cyklov", app.Cell("NICDconfigGrid", 7, 0));
				Assert.Equal("Adresa na zbernici", app.Cell("GLOBALconfigGrid", 7, 0));
				Assert.Equal("Priebeh procesu", app.Ui(() => app.Get<ZedGraphControl>("Graph1").GraphPane.Title.Text));
				Assert.Equal("Napätie článkov", app.Ui(() => app.Get<ZedGraphControl>("Graph2").GraphPane.Title.Text));
			}
		}

		[Fact]
		public void DetectionFindsChargerAndReportsItsAbsence()
		{
			// Devices is kept out of a using block so it can be disposed mid-test, after which a
			// new detection reports no charger.
			var devices = new Devices();
			using (var app = new App())
			{
				App.WaitFor(() => app.Text("StatusLabel1") == "Charger: CDB106-A 9600bit/s");
				devices.Dispose();
				app.Click("DetectButton");
				App.WaitFor(() => app.Text("StatusLabel1") == "No Charger Detected!");
			}
		}

		static void EditReference(App app, int row, string text)
		{
			// Selecting the tabs and focusing the grid before BeginEdit lets the value go through
			// the editing control, as typed input does.
			app.Ui(() =>
			{
				app.Get<TabControl>("tabControl2").SelectedTab = app.Get<TabPage>("MainTabPage4");
				app.Get<TabControl>("Kalibrácia").SelectedTab = app.Get<TabPage>("tabPage12");
				var grid = app.Get<DataGridView>("DataGrid6");
				grid.Focus();
				grid.CurrentCell = grid.Rows[row].Cells[1];
				grid.BeginEdit(true);
				grid.EditingControl.Text = text;
				grid.EndEdit();
			});
		}

		[Fact]
		public void ReferenceVoltagesSumFollowsAndSaveKeepsThem()
		{
			// The ini file is changed here, so its text is saved first and put back in finally.
			string ini = Path.Combine(App.Output, "ChargerStudio.ini");
			string original = File.ReadAllText(ini);
			try
			{
				using (new Devices())
				{
					using (var app = new App())
					{
						EditReference(app, 2, "4,2");
						// Changing row 2 from 4,096 to 4,2 gives 24,576 - 4,096 + 4,2 = 24,68.
						Assert.Equal("24,68", app.Cell("DataGrid6", 0, 2));
						app.Click("SafeKalibButton");
						App.WaitFor(() => File.ReadAllText(ini).Contains("vcell2=4,2"));
						EditReference(app, 3, "x");
						// An unreadable 'x' in row 3 drops its 4,096 from the sum: 24,68 - 4,096 =
						// 20,584.
						Assert.Equal("20,584", app.Cell("DataGrid6", 0, 2));
					}
					using (var app = new App())
					{
						// The 'x' was typed after saving, so a new App reads back 4,2 and 24,68
						// from the file.
						Assert.Equal("4,2", app.Cell("DataGrid6", 2, 1));
						Assert.Equal("24,68", app.Cell("DataGrid6", 0, 2));
					}
					// a reference missing from the file adds nothing
					File.WriteAllLines(ini, File.ReadAllLines(ini).Where(line => !line.StartsWith("vcell3=")));
					using (var app = new App())
						Assert.Equal("20,584", app.Cell("DataGrid6", 0, 2));
				}
			}
			finally
			{
				File.WriteAllText(ini, original);
			}
		}

		[Fact]
		public void ExitStopsThreadsClosesPortsAndEnds()
		{
			using (new Devices())
			using (var app = new App())
			{
				app.WaitDetected();
				app.Play();
				// The thread and the charger are taken before the exit click so they can still be
				// checked after the program ends.
				Thread values = app.Get<Thread>("ValuesThread");
				var charger = app.Get<Charger>("m_Charger");
				app.Click("ExitButton");
				App.WaitFor(() => !app.Running);
				Assert.False(values.IsAlive);
				Assert.False(charger.ChargerPort.IsOpen);
			}
		}

		[Fact]
		public void ClosingTheWindowEndsTheProgram()
		{
			using (new Devices())
			using (var app = new App())
			{
				app.Ui(() => app.Form.Close());
				App.WaitFor(() => !app.Running);
			}
		}
	}
}
