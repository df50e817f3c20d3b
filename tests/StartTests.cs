using System.Windows.Forms;
using Xunit;

namespace ChargerStudio.Tests
{
	public class StartTests
	{
		[Fact]
		public void StartShowsWindowAndFindsCharger()
		{
			using (var devices = new Devices())
			using (var app = new App())
			{
				Assert.Equal("Dorbetor Charger Studio v1.06", app.Ui(() => app.Form.Text));
				App.WaitFor(() => app.Text("StatusLabel1") == "Charger: CDB106-A 9600bit/s");
			}
			using (var app = new App())
			{
				App.WaitFor(() => app.Text("StatusLabel1") == "No Charger Detected!");
			}
		}
	}
}
