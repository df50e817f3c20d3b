/*
 * Exercises the multimeter link and the automatic calibration through the running App. OpenMeter
 * picks a port from the refreshed PortCombo list and takes a lime background as an open port,
 * after which meter readings show in XValueBox. The calibration tests tick channels, start
 * AutoKalibThread with AutoKalibButton and answer its prompts in order. They then compare the
 * DataGrid5 coefficients with the calib and pwm values Devices reports in charger.json. Stopping
 * must end the thread and leave both pwm values at zero.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ChargerStudio.Tests
{
	/// <summary>J9 the multimeter link and J10 the automatic calibration.</summary>
	public class MeterTests
	{
		static void Near(double expected, double actual)
		{
			// Accepts a value within 0.1% either side of the expected one, enough for coefficients
			// measured through the meter.
			Assert.InRange(actual, expected * 0.999, expected * 1.001);
		}

		static void OpenMeter(App app)
		{
			// Raising the drop-down fills the port list, so it must come before the port is looked
			// for.
			app.Raise("PortCombo", "OnDropDown");
			Assert.Contains("/dev/ttyUSB1", app.Ui(() => app.Get<ComboBox>("PortCombo").Items.Cast<string>().ToArray()));
			app.Ui(() => app.Get<ComboBox>("PortCombo").Text = "/dev/ttyUSB1");
			app.Click("PortButton");
			App.WaitFor(() => app.Ui(() => app.Get<ComboBox>("PortCombo").BackColor) == Color.Lime);
		}

		[Fact]
		public void MeterLinkShowsReadingsAndCloses()
		{
			using (new Devices())
			using (var app = new App())
			{
				app.WaitDetected();
				app.Ui(() => app.Get<TextBox>("ChgValueBox").Text = "512");
				app.Click("ChgButton");
				OpenMeter(app);
				App.WaitFor(() => app.Text("XValueBox") == "2,500" && app.Text("XValueBox2") == "2,500");
				app.Click("PortButton");
				// A white background marks the closed port, and the meter's serial port object is
				// checked as well.
				App.WaitFor(() => app.Ui(() => app.Get<ComboBox>("PortCombo").BackColor) == Color.White);
				Assert.False(app.Get<Uni_t>("m_Uni_t").UnitPort.IsOpen);
				app.Ui(() => app.Get<ComboBox>("PortCombo").Text = "/dev/ttyUSB7");
				app.Click("PortButton");
				// A port name missing from the list makes the open click show an error box naming
				// that port.
				Assert.Equal("Chyba pri otváraní portu /dev/ttyUSB7!", App.Answer("Chyba!"));
			}
		}

		[Fact]
		public void ReadingRuleTakesFiveDigitsBeforeNineteen()
		{
			using (new Devices())
			using (var app = new App())
			{
				app.WaitDetected();
				var charger = app.Get<Charger>("m_Charger");
				var meter = app.Get<Uni_t>("m_Uni_t");
				Assert.True(meter.UNT_SerialInit("/dev/ttyUSB1", 2400, true));
				charger.CHG_ChargePwm(1229);
				// The wait lets a fresh reading arrive after each PWM change before UNT_ReadValue
				// is called.
				Thread.Sleep(1500);
				Assert.Equal("6,001", meter.UNT_ReadValue());
				// 1,191 A: its digits hold "19" before index five too
				charger.CHG_ChargePwm(244);
				Thread.Sleep(1500);
				Assert.Equal("1,191", meter.UNT_ReadValue());
				// right after a read the buffer is empty; the meter sends every half second
				Assert.Equal("", meter.UNT_ReadValue());
			}
		}

		[Fact]
		public void AutomaticCalibrationStepsCurrentsAndWrites()
		{
			using (var devices = new Devices())
			using (var app = new App())
			{
				app.WaitDetected();
				app.Click("AutoKalibButton");
				Assert.Equal("Nie sú vybrané žiadne kanály!", App.Answer("Upozornenie"));
				// With nothing ticked, the click only warns. Once channels are ticked, the run
				// asks first for the voltage switch position and then for the current position.
				foreach (var check in new[] { "VbatCheck", "Vcell3Check", "IchCheck", "IdisCheck" }) app.Check(check);
				app.Ui(() =>
				{
					// Rows 7 and 8 are Ich and Idis; their column 1 is lowered from the default 20
					// to 1, and ClearButton3 restores it at the end.
					app.Get<DataGridView>("DataGrid5").Rows[7].Cells[1].Value = "1";
					app.Get<DataGridView>("DataGrid5").Rows[8].Cells[1].Value = "1";
				});
				OpenMeter(app);
				app.Play();
				App.WaitFor(() => app.Text("XValueBox") == "0,000");
				app.Click("AutoKalibButton");
				Assert.Equal("Poloha prepínača -> NAPATIE", App.Answer("Upozornenie"));
				Assert.Equal("Poloha prepínača -> PRUD", App.Answer("Upozornenie"));
				// The AD array is cloned on the UI thread so later updates cannot change the
				// values compared.
				int[] ad = app.Ui(() => (int[])app.Get<int[]>("AdValues").Clone());
				// A voltage coefficient is the reference divided by the AD reading: Vbat in row 0
				// uses 24,576 V over AdValues[4], and Vcell3 in row 3 uses 4,096 V over
				// AdValues[7].
				Assert.Equal(24.576 / ad[4], Convert.ToDouble(app.Cell("DataGrid5", 0, 4)), 6);
				Assert.Equal(4.096 / ad[7], Convert.ToDouble(app.Cell("DataGrid5", 3, 4)), 6);
				Assert.Equal("Kalibrácia ukončená, zapísať koeficienty?", App.Answer("Otázka", DialogResult.OK, 300));
				// Ich: 0 A and 10 A, Idis: 0 A and 3 A, each against the stand-in's AD step.
				double kCharge = 12.0 / 4096, kDischarge = 4.0 / 4096;
				// 12 / 4096 ≈ 0.00293 per AD step, and the charge offset in column 5 is expected
				// to be 0.
				Near(kCharge, Convert.ToDouble(app.Cell("DataGrid5", 7, 4)));
				Assert.Equal(0, Convert.ToDouble(app.Cell("DataGrid5", 7, 5)), 4);
				Near(kDischarge, Convert.ToDouble(app.Cell("DataGrid5", 8, 4)));
				// The coefficients reach the charger only after the OK answer, so the test waits
				// for calib[4] (discharge) before reading calib[2] (charge), calib[8] (Vbat) and
				// calib[14] (Vcell3).
				App.WaitFor(() => Math.Abs(devices.Numbers("charger.json", "calib")[4] - kDischarge) < kDischarge * 0.001);
				double[] calib = devices.Numbers("charger.json", "calib");
				Near(kCharge, calib[2]);
				Assert.Equal(24.576 / ad[4], calib[8], 6);
				Assert.Equal(4.096 / ad[7], calib[14], 6);
				Assert.Equal(new double[] { 0, 0 }, devices.Numbers("charger.json", "pwm"));
				app.Click("ClearButton3");
				App.WaitFor(() => app.Cell("DataGrid5", 7, 4) == "" && app.Cell("DataGrid5", 7, 1) == "20");
			}
		}

		[Fact]
		public void UnreadableReferenceKeepsTheDischargeStepsGoing()
		{
			using (var devices = new Devices())
			using (var app = new App())
			{
				app.WaitDetected();
				app.Check("IdisCheck");
				// No meter is opened, and an unparsable reference reading must not stall the
				// discharge steps: pwm[1] still rises.
				app.Ui(() => app.Get<TextBox>("XValueBox").Text = "x");
				app.Click("AutoKalibButton");
				App.Answer("Upozornenie");
				App.WaitFor(() => devices.Numbers("charger.json", "pwm")[1] > 0);
				app.Click("StopAutoKalibButton");
				App.WaitFor(() => !app.Get<Thread>("AutoKalibThread").IsAlive);
				App.WaitFor(() => devices.Numbers("charger.json", "pwm").SequenceEqual(new double[] { 0, 0 }));
			}
		}

		[Fact]
		public void StopAbortsAutomaticCalibrationAndZeroesPwm()
		{
			using (var devices = new Devices())
			using (var app = new App())
			{
				app.WaitDetected();
				// Stop pressed with no calibration running still reports the interruption.
				app.Click("StopAutoKalibButton");
				App.WaitFor(() => app.Text("StatusLabel2") == "Automatická kalibrácia prerušená");
				app.Check("IchCheck");
				OpenMeter(app);
				app.Play();
				app.Click("AutoKalibButton");
				App.Answer("Upozornenie");
				App.WaitFor(() => devices.Numbers("charger.json", "pwm")[0] > 100, 30);
				app.Click("StopAutoKalibButton");
				App.WaitFor(() => !app.Get<Thread>("AutoKalibThread").IsAlive);
				App.WaitFor(() => devices.Numbers("charger.json", "pwm").SequenceEqual(new double[] { 0, 0 }));
				// Checking again after 1.5 s shows that no later step turns a PWM output back on.
				Thread.Sleep(1500);
				Assert.Equal(new double[] { 0, 0 }, devices.Numbers("charger.json", "pwm"));
			}
		}
	}
}
