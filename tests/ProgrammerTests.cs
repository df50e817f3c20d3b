/*
 * Drives the AVR programmer both through its buttons and by calling AvrProgrammer methods
 * directly. OpenProgrammer waits for charger detection, opens the programmer port from the
 * refreshed comboBox1 list and reads the signature. That fills DeviceIdBox, FlashSize,
 * FlashPageBytes and the fuse bit list. WriteAllButton then programs fuses, flash and EEPROM from
 * the chosen files on ProgrammingThread. The results are checked against the images and fuse
 * values from Devices, and against HEX files read back from the chip.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace ChargerStudio.Tests
{
	/// <summary>J14 to J16 the AVR programmer's buttons, J18 its calls without a button.</summary>
	public class ProgrammerTests
	{
		/// <summary>An Intel HEX file of count made-up bytes.</summary>
		static string HexFile(string name, int count, int seed)
		{
			// Byte i is i * seed + 1 cut to eight bits, so seed 7 gives 1, 8, 15, 22 and so on.
			var data = new Globals.Binardata { buff = Enumerable.Range(0, count).Select(i => (byte)(i * seed + 1)).ToArray(), n = count };
			string path = Devices.TempFile(name);
			Functions.BinToHex(data, path);
			return path;
		}

		static void OpenProgrammer(App app)
		{
			app.WaitDetected();
			app.Raise("comboBox1", "OnDropDown");
			Assert.Contains("/dev/ttyUSB2", app.Ui(() => app.Get<ComboBox>("comboBox1").Items.Cast<string>().ToArray()));
			app.Ui(() => app.Get<ComboBox>("comboBox1").Text = "/dev/ttyUSB2");
			app.Click("PortButton1");
			App.WaitFor(() => app.Ui(() => app.Get<ComboBox>("comboBox1").BackColor) == System.Drawing.Color.Lime);
			app.Click("SignatureButton");
		}

		[Fact]
		public void SignatureNamesTheChipAndItsFuses()
		{
			using (new Devices())
			using (var app = new App())
			{
				OpenProgrammer(app);
				App.WaitFor(() => app.Text("DeviceIdBox") == "ATmega328P");
				Assert.Equal(32768, app.Get<int>("FlashSize"));
				Assert.Equal(128, app.Get<int>("FlashPageBytes"));
				// An ATmega328P lists 19 named fuse bits ending with BODLEVEL2; no chip, or an
				// unknown ID, gives 24 generic entries up to Fuse bit 23.
				Assert.Equal(19, app.Ui(() => app.Get<CheckedListBox>("FuseBitsBox").Items.Count));
				Assert.Equal("BODLEVEL2", app.Ui(() => app.Get<CheckedListBox>("FuseBitsBox").Items[18]));
			}
			foreach (var chip in new[] { new { Arg = "none", Name = "Nezapojené" }, new { Arg = "1E9977", Name = "Neznáme ID" } })
				using (new Devices("--chip " + chip.Arg))
				using (var app = new App())
				{
					OpenProgrammer(app);
					App.WaitFor(() => app.Text("DeviceIdBox") == chip.Name);
					Assert.Equal(24, app.Ui(() => app.Get<CheckedListBox>("FuseBitsBox").Items.Count));
					Assert.Equal("Fuse bit 23", app.Ui(() => app.Get<CheckedListBox>("FuseBitsBox").Items[23]));
				}
		}

		[Fact]
		public void WriteAllProgramsFusesFlashAndEepromFromTheChosenFiles()
		{
			string flash = HexFile("program.hex", 1000, 7), eeprom = HexFile("data.eep", 37, 3);
			string fuses = Devices.TempFile("fuses.fsb");
			File.WriteAllText(fuses, "[FuseBits]\r\nfuse0=0\r\nfuse1=1\r\nfuse9=0\r\n");
			using (var devices = new Devices())
			using (var app = new App())
			{
				OpenProgrammer(app);
				App.WaitFor(() => app.Text("DeviceIdBox") == "ATmega328P");
				app.Click("FlashOpenButton");
				App.Dialog(flash);
				App.WaitFor(() => app.Text("LoaderFlashBox") == flash);
				app.Click("EepromOpenButton");
				App.Dialog(eeprom);
				App.WaitFor(() => app.Text("EepromFileBox") == eeprom);
				app.Click("FuseOpenButton");
				App.Dialog(fuses);
				App.WaitFor(() => app.Text("FuseFileBox") == fuses);
				// Loading the fuse file ticks only item 0, and item 16 is then ticked by hand.
				Assert.Equal(new[] { 0 }, app.Ui(() => app.Get<CheckedListBox>("FuseBitsBox").CheckedIndices.Cast<int>().ToArray()));
				app.Ui(() => app.Get<CheckedListBox>("FuseBitsBox").SetItemChecked(16, true));

				app.Click("WriteAllButton");
				App.WaitFor(() => app.Get<Thread>("ProgrammingThread") != null);
				// The thread field is set only when writing starts, so the test waits for it
				// before the longer wait for it to end.
				App.WaitFor(() => !app.Get<Thread>("ProgrammingThread").IsAlive, 60);
				Assert.Equal("Verifikácia pamäte EEPROM v poriadku", app.Text("StatusLabel2"));
				// fuse0 and fuse16 ticked: low bit 0 and extended bit 0 programmed (0).
				Assert.Equal(new double[] { 0xFE, 0xFF, 0xFE }, devices.Numbers("avr.json", "fuses"));
				Assert.Equal(Functions.HexToBin(flash).buff.Take(1000), devices.Image("avr-flash.bin").Take(1000));
				// Past the file's 1000 bytes, the 32768-byte flash image stays 0xFF.
				Assert.True(devices.Image("avr-flash.bin").Skip(1000).All(b => b == 0xFF));
				Assert.Equal(Functions.HexToBin(eeprom).buff.Take(37), devices.Image("avr-eeprom.bin").Take(37));

				// J18: the calls without a button read the chip back into HEX files.
				var programmer = app.Get<AvrProgrammer>("m_AvrProgrammer");
				string back = Devices.TempFile("back.hex");
				// Reads take the page size, then the total size: 128-byte pages over 32768 bytes
				// of flash and 4-byte pages over 1024 bytes of EEPROM. Each is saved as HEX and
				// decoded again for comparison.
				Assert.True(programmer.PRG_ReadFlash(back, 128, 32768));
				Assert.Equal(devices.Image("avr-flash.bin"), Functions.HexToBin(back).buff.Take(32768));
				Assert.True(programmer.PRG_ReadEeprom(back, 4, 1024));
				Assert.Equal(devices.Image("avr-eeprom.bin").Take(1024), Functions.HexToBin(back).buff.Take(1024));
				programmer.PRG_SerialRts(true);
				Assert.True(programmer.ProgrammerPort.RtsEnable);
				// The flash still holds the program, so the erase check fails with an error box;
				// it runs on a task so the box can be answered. After PRG_EraseChip the same check
				// passes.
				var check = Task.Run(() => programmer.PRG_CheckErase(32768, 128));
				Assert.StartsWith("Chyba vymazania pamäte FLASH!", App.Answer("Chyba"));
				Assert.False(check.Result);
				Assert.True(programmer.PRG_EraseChip(0xFF));
				Assert.True(programmer.PRG_CheckErase(32768, 128));

				// with the port closed a read stops at its first page and writes no file
				app.Click("PortButton1");
				App.WaitFor(() => !programmer.ProgrammerPort.IsOpen);
				string lost = Devices.TempFile("lost.hex");
				File.Delete(lost);
				// With the port closed, each read raises two error boxes, returns false within 20
				// s and leaves no file. The status line keeps the EEPROM read error from the last
				// read.
				foreach (var read in new Func<bool>[] { () => programmer.PRG_ReadFlash(lost, 128, 32768), () => programmer.PRG_ReadEeprom(lost, 4, 1024) })
				{
					var reading = Task.Run(read);
					Assert.Equal("Nie je otvorený port!", App.Answer("Chyba!"));
					Assert.Equal("Nie je otvorený port!", App.Answer("Chyba!"));
					Assert.True(reading.Wait(20000));
					Assert.False(reading.Result);
				}
				Assert.False(File.Exists(lost));
				Assert.Equal("Chyba vyčítania pamäte EEPROM", app.Text("StatusLabel2"));
			}
		}

		[Fact]
		public void FlashThatDoesNotFitFailsItsVerification()
		{
			string flash = HexFile("big.hex", 2048, 5);
			using (new Devices("--chip 1E9007"))
			using (var app = new App())
			{
				OpenProgrammer(app);
				App.WaitFor(() => app.Text("DeviceIdBox") == "ATtiny13");
				// Setting the path straight into LoaderFlashBox skips the open dialog.
				app.Ui(() => app.Get<TextBox>("LoaderFlashBox").Text = flash);
				app.Click("WriteAllButton");
				// The 2048-byte file verifies up to address 1023 on the ATtiny13, and the first
				// mismatch is reported at 1024.
				Assert.StartsWith("Chyba verifikácie pamäte FLASH!\n\r    Addr: 1024", App.Answer("Chyba", DialogResult.OK, 60));
			}
		}
	}
}
