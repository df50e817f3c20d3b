using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using ZedGraph;

namespace ChargerStudio.Tests
{
	/// <summary>J3 live readings, J4 graph tools, J5 profiles, J6 and J7 calibration, J11 PWM.</summary>
	public class ChargerTests
	{
		static double Number(string text)
		{
			// Parses with the current culture, the same one the form formats its cells with, so
			// comma decimals such as "2,5" read back as 2.5.
			return Convert.ToDouble(text);
		}

		[Fact]
		public void LiveReadingsFillBoxesGraphsAndStop()
		{
			using (var devices = new Devices("--process \"CHG LiPo\""))
			using (var app = new App())
			{
				app.WaitDetected();
				app.Play();
				Thread first = app.Get<Thread>("ValuesThread");
				app.Click("PlayButton");
				// A second click on Play starts a new updating thread; waiting for a different
				// thread object shows the restart happened.
				App.WaitFor(() => app.Get<Thread>("ValuesThread") != first);
				App.WaitFor(() => app.Text("StatusLabel2") == "Prebieha proces: CHG LiPo");
				App.WaitFor(() => app.Ui(() => app.Get<PointPairList>("list1").Count) >= 2);
				double[] calib = devices.Numbers("charger.json", "calib");
				// Each of the 11 channels except index 2 must equal its calibration pair applied
				// to the raw reading: Values[i] = calib[2i] * AdValues[i] + calib[2i+1], within
				// 0.001.
				App.WaitFor(() => app.Ui(() => Enumerable.Range(0, 11).All(i => i == 2 || Math.Abs(calib[2 * i] * app.Get<int[]>("AdValues")[i] + calib[2 * i + 1] - app.Get<float[]>("Values")[i]) < 0.001)));
				Assert.Equal(2.0, app.Ui(() => app.Get<float[]>("Values")[1]), 1);
				Assert.Equal("CHG", app.Get<string>("Job"));
				Assert.Equal("LiPo", app.Get<string>("BattType"));
				App.WaitFor(() => app.Get<float>("Capacity") > 0);
				App.WaitFor(() => app.Ui(() => app.Text("VbatAdBox") == Convert.ToString(app.Get<int[]>("AdValues")[4])
					&& app.Text("Vcell1Boxx").StartsWith(Convert.ToString(app.Get<float[]>("Values")[5]).Substring(0, 5))
					&& Math.Abs(app.Get<double[]>("CellVoltages")[0] - app.Get<float[]>("Values")[5]) < 0.001));
				Assert.EndsWith(" mAh", app.Text("CapacityBoxx"));
				Assert.Equal("Priebeh procesu CHG LiPo", app.Ui(() => app.Get<ZedGraphControl>("Graph1").GraphPane.Title.Text));
				Assert.Equal(3, app.Ui(() => app.Get<ZedGraphControl>("Graph1").GraphPane.CurveList.Count));
				app.Click("StopButton");
				// Stop has taken effect only when both updating threads have ended and the refresh
				// timer is off.
				App.WaitFor(() => !first.IsAlive && !app.Get<Thread>("ValuesThread").IsAlive && !app.Ui(() => app.Get<System.Windows.Forms.Timer>("timer1").Enabled));
			}
		}

		[Fact]
		public void GraphToolsClearSaveAndToggleCapacity()
		{
			string png = Path.Combine(Path.GetTempPath(), "graph-" + Guid.NewGuid().ToString("N") + ".png");
			using (new Devices())
			using (var app = new App())
			{
				app.WaitDetected();
				app.Play();
				App.WaitFor(() => app.Ui(() => app.Get<PointPairList>("list1").Count) >= 3);
				app.Click("ClearChartButton");
				// Points keep arriving after the clear, so the x position is only required to have
				// fallen back to at most 2.
				App.WaitFor(() => app.Ui(() => app.Get<double>("Graphx")) <= 2);
				app.Click("SaveImageButton");
				App.Dialog(png);
				App.WaitFor(() => File.Exists(png) && new FileInfo(png).Length > 0);
				// These four bytes are the PNG file signature.
				Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, File.ReadAllBytes(png).Take(4).ToArray());
				app.Click("toolStripLabel12");
				// With the capacity view off the graph has one Y axis and two curves; turned back
				// on, the second axis returns.
				App.WaitFor(() => !app.Get<bool>("ShowCapacity"));
				Assert.Equal(1, app.Ui(() => app.Get<ZedGraphControl>("Graph1").GraphPane.YAxisList.Count));
				App.WaitFor(() => app.Ui(() => app.Get<ZedGraphControl>("Graph1").GraphPane.CurveList.Count) == 2);
				app.Click("toolStripLabel12");
				App.WaitFor(() => app.Get<bool>("ShowCapacity"));
				Assert.Equal(2, app.Ui(() => app.Get<ZedGraphControl>("Graph1").GraphPane.YAxisList.Count));
			}
			File.Delete(png);
		}

		[Fact]
		public void ReadConfigFillsEachProfileTab()
		{
			string[] grids = { "NICDconfigGrid", "NIMHconfigGrid", "LIPOconfigGrid", "LIIOconfigGrid", "LIFEconfigGrid", "PBconfigGrid", "RAMconfigGrid", "GLOBALconfigGrid" };
			string[] first = { "1000", "1000", "2000", "1500", "1000", "800", "500", "11000" };
			string[] last = { "1", "1", "2200", "1800", "1100", "7000", "1500", "1" };
			using (new Devices())
			using (var app = new App())
			{
				app.WaitDetected();
				// Selecting the tab chooses which profile grid Read fills; the test waits for row
				// 7 to arrive, then checks row 0 and its red text.
				for (int tab = 0; tab < 8; tab++)
				{
					app.Ui(() => app.Get<TabControl>("tabControl1").SelectedIndex = tab);
					app.Click("ReadConfigButton");
					App.WaitFor(() => app.Cell(grids[tab], 7, 1) == last[tab]);
					Assert.Equal(first[tab], app.Cell(grids[tab], 0, 1));
					Assert.Equal(System.Drawing.Color.Red, app.Ui(() => app.Get<DataGridView>(grids[tab]).Rows[0].Cells[1].Style.ForeColor));
				}
			}
		}

		[Fact]
		public void ManualCalibrationFitsSamplesAndWritesThem()
		{
			using (var devices = new Devices())
			using (var app = new App())
			{
				app.WaitDetected();
				app.Play();
				app.Check("IchCheck");
				// a reference still being typed leaves the updates running
				app.Ui(() => app.Get<TextBox>("XValueBox").Text = "-");
				Thread.Sleep(1500);
				Assert.True(app.Running);
				foreach (var step in new[] { new { Pwm = "512", X = "2,5", Ad = "853" }, new { Pwm = "1536", X = "7,5", Ad = "2560" } })
				{
					app.Ui(() => app.Get<TextBox>("ChgValueBox").Text = step.Pwm);
					app.Click("ChgButton");
					app.Ui(() => app.Get<TextBox>("XValueBox").Text = step.X);
					App.WaitFor(() => app.Ui(() => { var g = app.Get<DataGridView>("DataGrid2"); return Convert.ToString(g.Rows[g.Rows.Count - 1].Cells[2].Value); }) == step.Ad);
					app.Click("GetSampleButton");
				}
				// Two samples plus the grid's last row make three rows.
				App.WaitFor(() => app.Ui(() => app.Get<DataGridView>("DataGrid2").Rows.Count) == 3);
				Assert.Equal("7,5", app.Cell("DataGrid2", 1, 1));
				// The line through (853, 2.5) and (2560, 7.5): k = 5 / 1707 ≈ 0.0029291, q = 2.5 −
				// 853k ≈ 0.0014646.
				double k = 5.0 / (2560 - 853), q = 2.5 - k * 853;
				Assert.Equal(k, Number(app.Cell("DataGrid1", 0, 1)), 6);
				Assert.Equal(q, Number(app.Cell("DataGrid1", 1, 1)), 4);
				app.Click("WriteCalibButton");
				App.WaitFor(() => Math.Abs(devices.Numbers("charger.json", "calib")[2] - k) < 1e-6);
				Assert.Equal(q, devices.Numbers("charger.json", "calib")[3], 4);

				// A coefficient that does not parse must stop the write with the error box instead
				// of sending.
				app.Ui(() => app.Get<DataGridView>("DataGrid1").Rows[0].Cells[1].Value = "K?");
				app.Click("WriteCalibButton");
				Assert.Equal("Chybný formát koeficientov!", App.Answer("Chyba"));
				app.Click("ClearButton");
				App.WaitFor(() => app.Cell("DataGrid1", 1, 1) == "");
				Assert.Equal(1, app.Ui(() => app.Get<DataGridView>("DataGrid2").Rows.Count));
			}
		}

		[Fact]
		public void ShortValueInTheTopStripAndTheBoxesAfterIt()
		{
			using (var devices = new Devices())
			using (var app = new App())
			{
				app.WaitDetected();
				app.Check("IchCheck");
				// Slope 0 and offset 5,04 make the charge current a constant 5.04 A whatever the
				// AD reading, so the box text is known exactly.
				app.Ui(() => { var g = app.Get<DataGridView>("DataGrid1"); g.Rows[0].Cells[1].Value = "0"; g.Rows[1].Cells[1].Value = "5,04"; });
				app.Click("WriteCalibButton");
				App.WaitFor(() => devices.Numbers("charger.json", "calib")[3] > 5);
				app.Play();
				App.WaitFor(() => app.Ui(() => app.Get<float[]>("Values")[1] == 5.04f && app.Text("IchBoxx") == "5,04 A"
					&& app.Text("Vcell6Boxx") == Convert.ToString(app.Get<float[]>("Values")[10]).Substring(0, 5) + " V"));
			}
		}

		[Fact]
		public void LeastSquaresOfTheSamples()
		{
			// No charger is started, so there is no detection to wait for; the fit is called
			// directly with argument 0 on three hand-added samples.
			using (new Devices("--charger none"))
			using (var app = new App())
			{
				app.Ui(() =>
				{
					var grid = app.Get<DataGridView>("DataGrid2");
					grid.Rows.Add(new object[] { "", "1", "100" });
					grid.Rows.Add(new object[] { "", "2", "200" });
					grid.Rows.Add(new object[] { "", "3,1", "300" });
					typeof(MainForm).GetMethod("MainForm_RunCalib", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(app.Form, new object[] { 0 });
				});
				// Least squares over AD 100, 200, 300 and references 1, 2, 3.1: means 200 and
				// 2.0333, Sxy = 210, Sxx = 20000, so k = 0.0105 and q = 2.0333 − 0.0105·200 =
				// −0.0666667.
				Assert.Equal(0.0105, Number(app.Cell("DataGrid1", 0, 1)), 6);
				Assert.Equal(-0.0666667, Number(app.Cell("DataGrid1", 1, 1)), 5);
			}
		}

		[Fact]
		public void ParallelCalibrationOfTheVoltagesAndWrite()
		{
			using (var devices = new Devices())
			using (var app = new App())
			{
				app.WaitDetected();
				app.Play();
				App.WaitFor(() => app.Cell("DataGrid3", 0, 1) != "");
				app.Click("GetSample1Button");
				app.Click("GetSample1Button");
				// Two sample clicks give two rows plus the last row.
				App.WaitFor(() => app.Ui(() => app.Get<DataGridView>("DataGrid3").Rows.Count) == 3);
				int[] ad = app.Ui(() => (int[])app.Get<int[]>("AdValues").Clone());
				for (int column = 1; column < 8; column++)
				{
					// Grid columns 1 to 7 map to AD channels 4 to 10; column 1 uses the 24.576
					// reference and the rest 4.096, each fitted with zero offset.
					double reference = column == 1 ? 24.576 : 4.096;
					double k = reference / ad[column + 3];
					Assert.Equal(k, Number(app.Cell("DataGrid4", 0, column)), 6);
					Assert.Equal(0, Number(app.Cell("DataGrid4", 1, column)), 4);
					Assert.Equal(k, Number(app.Cell("DataGrid5", column - 1, 4)), 6);
				}
				app.Click("WriteMultiCalibButton");
				// Channel 10 is the last coefficient pair written, so its slope at calib[20]
				// arriving signals the write is done; channel 4's slope sits at calib[8].
				App.WaitFor(() => Math.Abs(devices.Numbers("charger.json", "calib")[2 * 10] - 4.096 / ad[10]) < 1e-6);
				double[] calib = devices.Numbers("charger.json", "calib");
				Assert.Equal(24.576 / ad[4], calib[8], 6);
				// With offset zero and k = 24.576 / ad[4], the live value for channel 4 returns to
				// 24.576 while its reading stays unchanged.
				App.WaitFor(() => Math.Abs(app.Get<float[]>("Values")[4] - 24.576) < 0.001);
				app.Click("ClearButton2");
				App.WaitFor(() => app.Ui(() => app.Get<DataGridView>("DataGrid3").Rows.Count) == 1);
				Assert.Equal("", app.Cell("DataGrid4", 0, 1));
			}
		}

		[Fact]
		public void PwmByHandFollowsTheBarsAndSendsZeroForEmpty()
		{
			using (var devices = new Devices())
			using (var app = new App())
			{
				app.WaitDetected();
				app.Ui(() => app.Get<TrackBar>("ChgTrackBar").Value = 2048);
				// Setting Value alone raises no user event, so OnScroll is invoked to copy the
				// bar's value into the box as dragging would.
				app.Raise("ChgTrackBar", "OnScroll");
				Assert.Equal("2048", app.Text("ChgValueBox"));
				app.Click("ChgButton");
				App.WaitFor(() => devices.Numbers("charger.json", "pwm")[0] == 2048);
				app.Ui(() => app.Get<TrackBar>("DisTrackBar").Value = 1024);
				app.Raise("DisTrackBar", "OnScroll");
				Assert.Equal("1024", app.Text("DisValueBox"));
				app.Click("DisButton");
				App.WaitFor(() => devices.Numbers("charger.json", "pwm")[1] == 1024);
				app.Ui(() => app.Get<TextBox>("DisValueBox").Text = "");
				app.Click("DisButton");
				// An empty box is sent as 0 and the box is rewritten to "0".
				App.WaitFor(() => devices.Numbers("charger.json", "pwm")[1] == 0);
				Assert.Equal("0", app.Text("DisValueBox"));
				// Both boxes hold text that is not a whole number, and each button must answer
				// with the error box rather than sending.
				app.Ui(() => { app.Get<TextBox>("ChgValueBox").Text = "5x"; app.Get<TextBox>("DisValueBox").Text = "x"; });
				app.Click("ChgButton");
				Assert.Equal("Chybný formát PWM!", App.Answer("Chyba"));
				app.Click("DisButton");
				Assert.Equal("Chybný formát PWM!", App.Answer("Chyba"));
				app.Ui(() => app.Get<TextBox>("DisValueBox").Text = "512");
				app.Click("DisButton");
				// After the errors a valid value is still sent, showing the boxes and port were
				// left usable.
				App.WaitFor(() => devices.Numbers("charger.json", "pwm")[1] == 512);
			}
		}

		[Fact]
		public void ExchangeFailsWithoutReplyOrWithBadCrc()
		{
			using (new Devices())
			using (var app = new App())
			{
				app.WaitDetected();
				var charger = app.Get<Charger>("m_Charger");
				// The first request gets a reply starting with 0x78; the one differing in its
				// fourth byte gets 0 as first byte, the failure result.
				Assert.Equal(0x78, charger.CHG_SendPacket(new byte[] { 0x78, 0x03, 0x00, 0x02, 0x00, 0x01 }, 6)[0]);
				Assert.Equal(0, charger.CHG_SendPacket(new byte[] { 0x78, 0x03, 0x00, 0x55, 0x00, 0x01 }, 6)[0]);
				// a port that answers the version request with a wrong CRC
				var liar = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("python3", "-c \"import os,tty\nm,s=os.openpty();tty.setraw(s)\n" +
					"os.path.lexists('/dev/ttyUSB9') and os.remove('/dev/ttyUSB9');os.symlink(os.ttyname(s),'/dev/ttyUSB9');print('ready',flush=True)\n" +
					"while os.read(m,64):os.write(m,bytes([0x78,3,8])+b'CDB106-A'+bytes(2))\"") { UseShellExecute = false, RedirectStandardOutput = true });
				try
				{
					Assert.Equal("ready", liar.StandardOutput.ReadLine());
					// A second Charger opened on the fake port sees the reply but must reject it,
					// returning 0 as the first byte.
					var other = new Charger(app.Form);
					other.ChargerPort.PortName = "/dev/ttyUSB9";
					other.ChargerPort.Open();
					Assert.Equal(0, other.CHG_SendPacket(new byte[] { 0x78, 0x03, 0x00, 0x02, 0x00, 0x01 }, 6)[0]);
					other.CHG_Close();
				}
				finally
				{
					liar.Kill();
					// The port name is a symlink made by the fake port's script, so it is removed
					// here even if the test failed.
					File.Delete("/dev/ttyUSB9");
				}
			}
		}
	}
}
