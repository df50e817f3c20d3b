/*
 * Drives charger firmware writing end to end, either from a HEX file picked in the open dialog or
 * through the web update, which compares the charger's version with the server's. Each test starts
 * Devices with a firmware version argument and opens the App. It answers the confirmation question
 * and waits until ProgrammingThread exists and has finished. AssertWritten then compares the
 * charger image from Devices with the same file decoded by Functions.HexToBin.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ChargerStudio.Tests
{
	/// <summary>J12 charger firmware from a file, J13 from the update server.</summary>
	public class FirmwareTests
	{
		static readonly string ServerHex = Path.Combine(Devices.Root, "stubs/web/updates/CDB106_1.06.hex");

		/// <summary>The charger's image holds the file's bytes, page by page, erased pages left out.</summary>
		static void AssertWritten(Devices devices, string hex)
		{
			var bin = Functions.HexToBin(hex);
			byte[] image = devices.Image("charger.bin");
			// The image is a whole number of 256-byte pages: for n = 1000 decoded bytes, (1000 +
			// 255) / 256 * 256 = 1024.
			Assert.Equal((bin.n + 255) / 256 * 256, image.Length);
			// The tail of the last page, past n, is compared with the decoded buffer beyond n, so
			// it must match that too.
			Assert.Equal(bin.buff.Take(image.Length), image);
			Assert.Equal(new double[] { 4 }, devices.Numbers("charger.json", "mode"));
		}

		static List<string> Progress(App app)
		{
			var texts = new List<string>();
			// The handler is attached on the UI thread and fills the list there, while the test
			// reads it from its own thread, so every access locks the list. Subscribing before the
			// write click keeps the early progress texts.
			app.Ui(() => app.Get<ToolStripStatusLabel>("StatusLabel2").TextChanged += (s, e) => { lock (texts) texts.Add(((ToolStripItem)s).Text); });
			return texts;
		}

		[Fact]
		public void FirmwareFromFileIsWrittenInPages()
		{
			using (var devices = new Devices("--fw 1.06"))
			using (var app = new App())
			{
				app.WaitDetected();
				app.Click("OpenFileButton");
				App.Dialog(ServerHex);
				App.WaitFor(() => app.Text("FlashFileBox") == ServerHex);
				var texts = Progress(app);
				app.Click("WriteFirmwareButton");
				App.Answer("Otázka", DialogResult.Yes);
				// The thread field stays null until writing starts, so both conditions are needed
				// before IsAlive can mark the end.
				App.WaitFor(() => app.Get<Thread>("ProgrammingThread") != null && !app.Get<Thread>("ProgrammingThread").IsAlive);
				AssertWritten(devices, ServerHex);
				lock (texts) Assert.Contains("Zapisujem FLASH 80%", texts);
			}
		}

		[Fact]
		public void WebUpdateComparesVersionsDownloadsAndWrites()
		{
			using (var devices = new Devices("--fw 1.06", web: true))
			using (var app = new App())
			{
				app.WaitDetected();
				Assert.Equal("Firmvér v nabíjačke je aktuálny", app.Text("StatusLabel2"));
				// With charger and server both at 1.06, button9 repeats the check and reports it
				// in a box. Switching the web server off turns the same click into an error.
				app.Click("button9");
				Assert.Equal("Firmvér v nabíjačke je aktuálny", App.Answer("Oznam"));
				devices.WebServer(false);
				app.Click("button9");
				Assert.Equal("Server alebo súbor nedostupný", App.Answer("Chyba"));
			}
			using (var devices = new Devices("--fw 1.05", web: true))
			using (var app = new App())
			{
				// the silent check after detection asks too
				Assert.Equal("Verzia firmvéru v nabíjačke je 1.05, dostupná je verzia 1.06. Chcete zapísať nový firmvér?", App.Answer("Otázka", DialogResult.No));
				app.WaitDetected();
				app.Click("button9");
				App.Answer("Otázka", DialogResult.Yes);
				App.WaitFor(() => app.Get<Thread>("ProgrammingThread") != null && !app.Get<Thread>("ProgrammingThread").IsAlive);
				// The downloaded file lands in the program's start folder under the server's file
				// name, and that path is the one written.
				Assert.Equal(Path.Combine(Application.StartupPath, "CDB106_1.06.hex"), app.Text("FlashFileBox"));
				AssertWritten(devices, ServerHex);
			}
		}
	}
}
