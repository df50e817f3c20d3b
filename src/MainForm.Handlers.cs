using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;
using System.Net;
using System.Drawing;
using ZedGraph;

namespace ChargerStudio
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Fits a straight line y = m·x + b for each of seven channels by least squares and writes
		/// the slope and offset to two grids. Each pass takes its x values from column index+1 of
		/// DataGrid3 and its reference y from row index of DataGrid6. Example with CalIndex 2, x =
		/// {0, 500}, y = {0, 12.6}: n·Σxy = 12600, Σx·Σy = 6300, n·Σx² = 500000, (Σx)² = 250000, so
		/// m = 6300/250000 = 0.0252 and b = (12.6 − 0.0252·500)/2 = 0.
		/// </summary>
		private void MainForm_RunMultiCalib()
		{
			// index selects the channel: DataGrid3 column index+1, DataGrid6 row index, DataGrid4
			// column index+1 and DataGrid5 row index all follow it.
			for (int index = 0; index < 7; index++)
			{
				// CalIndex counts the points used in the sums below, so it restarts at zero for
				// every channel.
				CalIndex = 0;

				// Every DataGrid3 row except the last becomes one x point, so CalIndex ends at
				// DataGrid3.Rows.Count − 1.
				for (int i = 0; i<DataGrid3.Rows.Count - 1; i++)
				{
					// Only y[0] and y[1] are set here: the first point is pinned to 0 and the
					// second takes the channel's reference value from DataGrid6. A cell that
					// cannot be converted throws, and nothing here catches it.
					switch(index)
					{
						case 0:
							y[0] = 0;
							y[1] = (float)Convert.ToDouble(DataGrid6.Rows[0].Cells[1].Value);
							break;
						case 1:
							y[0] = 0;
							y[1] = (float)Convert.ToDouble(DataGrid6.Rows[1].Cells[1].Value);
							break;
						case 2:
							y[0] = 0;
							y[1] = (float)Convert.ToDouble(DataGrid6.Rows[2].Cells[1].Value);
							break;
						case 3:
							y[0] = 0;
							y[1] = (float)Convert.ToDouble(DataGrid6.Rows[3].Cells[1].Value);
							break;
						case 4:
							y[0] = 0;
							y[1] = (float)Convert.ToDouble(DataGrid6.Rows[4].Cells[1].Value);
							break;
						case 5:
							y[0] = 0;
							y[1] = (float)Convert.ToDouble(DataGrid6.Rows[5].Cells[1].Value);
							break;
						case 6:
							y[0] = 0;
							y[1] = (float)Convert.ToDouble(DataGrid6.Rows[6].Cells[1].Value);
							break;
						default:
							break;
					}
					// The column is offset by one because column 0 of DataGrid3 is not read as a
					// channel.
					x[i] = Convert.ToSingle(DataGrid3.Rows[i].Cells[index + 1].Value);
					// The first x is forced to 0 after it is read, so the point (x[0], y[0]) is
					// always the origin.
					x[0] = 0;
					CalIndex++;
				}

			 // n·Σxy is the first term of the least-squares slope numerator.
			 float Sumx1y1 = 0;
			 for(int i = 0; i < CalIndex; i++)
			 {
				 Sumx1y1 = Sumx1y1 + (x[i] * y[i]);
			 }
			 // The product is scaled by the point count n here, not in the slope formula.
			 Sumx1y1 = Sumx1y1 * CalIndex;
			 
			 float Sumx1 = 0;
			 float Sumy1 = 0;
			 for(int i = 0; i < CalIndex; i++)
			 {
				Sumx1 = Sumx1 + x[i];
				Sumy1 = Sumy1 + y[i];
			 }
			 
			 // n·Σx² together with (Σx)² forms the slope denominator. When all x values are equal
			 // the denominator is zero, and the float division gives infinity or NaN instead of
			 // throwing.
			 float Sumx1x1 = 0;
			 for(int i = 0; i < CalIndex; i++)
			 {
				 Sumx1x1 = Sumx1x1 + (x[i] * x[i]);
			 }
			 Sumx1x1 = Sumx1x1 * CalIndex;
			 
			 // m = (n·Σxy − Σx·Σy) / (n·Σx² − (Σx)²).
			 float m = (Sumx1y1 - (Sumx1*Sumy1)) / (Sumx1x1 - (Sumx1 * Sumx1));
			 // b = (Σy − m·Σx) / n, which places the fitted line through the mean point.
			 float b = (Sumy1 - (m*Sumx1)) / CalIndex;
			 
			 // DataGrid4 columns 1–7 hold slope (row 0) and offset (row 1) per channel;
			 // WriteMultiCalibButtonClick reads exactly these cells.
			 DataGrid4.Rows[0].Cells[index + 1].Value = Convert.ToString(m);
			 DataGrid4.Rows[1].Cells[index + 1].Value = Convert.ToString(b);
			 
			 // The same pair is mirrored into columns 4 and 5 of the channel's row in DataGrid5.
			 DataGrid5.Rows[index].Cells[4].Value = Convert.ToString(m);
			 DataGrid5.Rows[index].Cells[5].Value = Convert.ToString(b);
			}
		}
		
		void ClearButtonClick(object sender, EventArgs e)
		{
			MainForm_InitCalib(false);
		}
		
		void ClearButton2Click(object sender, EventArgs e)
		{
			MainForm_InitCalib(false);
		}
		
		/// <summary>
		/// The first two clear buttons pass false to MainForm_InitCalib, and this one passes true.
		/// </summary>
		void ClearButton3Click(object sender, EventArgs e)
		{
			MainForm_InitCalib(true);
		}
		
		void ClearChartButtonClick(object sender, EventArgs e)
		{
			list1.Clear();
			list2.Clear();
			list3.Clear();
			// Graphx is reset along with the three point lists, so a redraw after clearing starts
			// from zero.
			Graphx = 0;
			
			MainForm_RefreshGraph();
		}
		
		/// <summary>
		/// Sends the single slope/offset pair in DataGrid1 (row 0 and row 1, column 1) to every
		/// channel whose check box is ticked, one CHG_SendCalib per channel, each with its own
		/// code. If several boxes are ticked, they all receive the same pair.
		/// </summary>
		void WriteCalibButtonClick(object sender, EventArgs e)
		{
		  try
			{
				// Spins until Locker is false and then claims it, so these sends run while no
				// other code holding the same flag is using m_Charger.
				while(Locker) {;}
				Locker = true;

				// The cells are converted again for each send. If a value is malformed, the first
				// conversion throws and the catch runs, and channels earlier in the list have
				// already been sent.
				if(VbatCheck.Checked == true) m_Charger.CHG_SendCalib(0x04, (float)Convert.ToDouble(DataGrid1.Rows[0].Cells[1].Value), (float)Convert.ToDouble(DataGrid1.Rows[1].Cells[1].Value));
				if(IchCheck.Checked == true) m_Charger.CHG_SendCalib(0x01, (float)Convert.ToDouble(DataGrid1.Rows[0].Cells[1].Value), (float)Convert.ToDouble(DataGrid1.Rows[1].Cells[1].Value));
				if(IdisCheck.Checked == true) m_Charger.CHG_SendCalib(0x02, (float)Convert.ToDouble(DataGrid1.Rows[0].Cells[1].Value), (float)Convert.ToDouble(DataGrid1.Rows[1].Cells[1].Value));
				if(VinpCheck.Checked == true) m_Charger.CHG_SendCalib(0x00, (float)Convert.ToDouble(DataGrid1.Rows[0].Cells[1].Value), (float)Convert.ToDouble(DataGrid1.Rows[1].Cells[1].Value));
				if(Vcell1Check.Checked == true) m_Charger.CHG_SendCalib(0x05, (float)Convert.ToDouble(DataGrid1.Rows[0].Cells[1].Value), (float)Convert.ToDouble(DataGrid1.Rows[1].Cells[1].Value));
				if(Vcell2Check.Checked == true) m_Charger.CHG_SendCalib(0x06, (float)Convert.ToDouble(DataGrid1.Rows[0].Cells[1].Value), (float)Convert.ToDouble(DataGrid1.Rows[1].Cells[1].Value));
				if(Vcell3Check.Checked == true) m_Charger.CHG_SendCalib(0x07, (float)Convert.ToDouble(DataGrid1.Rows[0].Cells[1].Value), (float)Convert.ToDouble(DataGrid1.Rows[1].Cells[1].Value));
				if(Vcell4Check.Checked == true) m_Charger.CHG_SendCalib(0x08, (float)Convert.ToDouble(DataGrid1.Rows[0].Cells[1].Value), (float)Convert.ToDouble(DataGrid1.Rows[1].Cells[1].Value));
				if(Vcell5Check.Checked == true) m_Charger.CHG_SendCalib(0x09, (float)Convert.ToDouble(DataGrid1.Rows[0].Cells[1].Value), (float)Convert.ToDouble(DataGrid1.Rows[1].Cells[1].Value));
				if(Vcell6Check.Checked == true) m_Charger.CHG_SendCalib(0x0A, (float)Convert.ToDouble(DataGrid1.Rows[0].Cells[1].Value), (float)Convert.ToDouble(DataGrid1.Rows[1].Cells[1].Value));
			
				Locker = false;
			}
			catch
			{
				// Locker is released before the message box, so other handlers waiting on the flag
				// are not held while the dialog is open.
				Locker = false;
				MessageBox.Show("Chybný formát koeficientov!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		
		void WriteMultiCalibButtonClick(object sender, EventArgs e)
		{
		  try
			{
				while(Locker) {;}
				Locker = true;
				
				// Codes 0x04 to 0x0A go out in order with DataGrid4 columns 1 to 7, the columns
				// MainForm_RunMultiCalib fills. A bad cell stops the sequence, and the pairs
				// before it have already been written.
				m_Charger.CHG_SendCalib(0x04, (float)Convert.ToDouble(DataGrid4.Rows[0].Cells[1].Value), (float)Convert.ToDouble(DataGrid4.Rows[1].Cells[1].Value));
				m_Charger.CHG_SendCalib(0x05, (float)Convert.ToDouble(DataGrid4.Rows[0].Cells[2].Value), (float)Convert.ToDouble(DataGrid4.Rows[1].Cells[2].Value));
				m_Charger.CHG_SendCalib(0x06, (float)Convert.ToDouble(DataGrid4.Rows[0].Cells[3].Value), (float)Convert.ToDouble(DataGrid4.Rows[1].Cells[3].Value));
				m_Charger.CHG_SendCalib(0x07, (float)Convert.ToDouble(DataGrid4.Rows[0].Cells[4].Value), (float)Convert.ToDouble(DataGrid4.Rows[1].Cells[4].Value));
				m_Charger.CHG_SendCalib(0x08, (float)Convert.ToDouble(DataGrid4.Rows[0].Cells[5].Value), (float)Convert.ToDouble(DataGrid4.Rows[1].Cells[5].Value));
				m_Charger.CHG_SendCalib(0x09, (float)Convert.ToDouble(DataGrid4.Rows[0].Cells[6].Value), (float)Convert.ToDouble(DataGrid4.Rows[1].Cells[6].Value));
				m_Charger.CHG_SendCalib(0x0A, (float)Convert.ToDouble(DataGrid4.Rows[0].Cells[7].Value), (float)Convert.ToDouble(DataGrid4.Rows[1].Cells[7].Value));
			
				Locker = false;
			}
			catch
			{
				Locker = false;
				MessageBox.Show("Chybný formát koeficientov!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		
		void SaveImageButtonClick(object sender, EventArgs e)
		{
			Graph1.SaveAsBitmap();
		}
		
		void ToolStripLabel12Click(object sender, EventArgs e)
		{
			// Flips ShowCapacity and rebuilds the graph with MainForm_InitGraph so the change
			// takes effect.
			if(ShowCapacity == false)ShowCapacity = true;
			else ShowCapacity = false;
			
			MainForm_InitGraph();
		}
		
		/// <summary>
		/// Only mirrors the slider into the text box. ChgButtonClick sends whatever the box holds,
		/// so a typed value overrides the slider.
		/// </summary>
		void ChgTrackBarScroll(object sender, EventArgs e)
		{
			ChgValueBox.Text = Convert.ToString(ChgTrackBar.Value);
		}
		
		void DisTrackBarScroll(object sender, EventArgs e)
		{
			DisValueBox.Text = Convert.ToString(DisTrackBar.Value);
		}
		
		void ChgButtonClick(object sender, EventArgs e)
		{
			while(Locker) {;}
			Locker = true;
			
			// An empty box becomes "0" so Convert.ToInt32 gets a number. Any other non-numeric
			// text throws and shows the PWM error.
			if(ChgValueBox.Text == "") ChgValueBox.Text = "0";
			try
			{
				m_Charger.CHG_ChargePwm(Convert.ToInt32(ChgValueBox.Text));
			}
			catch
			{
				// Locker is cleared here and then again after the try/catch. Both paths end with
				// it false.
				Locker = false;
				MessageBox.Show("Chybný formát PWM!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			
			Locker = false;
		}
		
		void Button1Click(object sender, EventArgs e)
		{
			while(Locker) {;}
			Locker = true;
			
			if(DisValueBox.Text == "") DisValueBox.Text = "0";
			try
			{
				m_Charger.CHG_DischargePwm(Convert.ToInt32(DisValueBox.Text));
			}
			catch
			{
				Locker = false;
				MessageBox.Show("Chybný formát PWM!", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			
			Locker = false;
		}

		/// <summary>
		/// Runs on ProgrammingThread. If CHG_ReadMode reports a mode other than 0, it switches to
		/// mode 0 and waits a second. It then programs the file named in FlashFileBox with 256-byte
		/// pages and, only on success, waits again and switches to mode 4.
		/// </summary>
		private void WriteFlash()
		{
			//
			// ak som v user app. prepnem do bootloader mode
			//
			if(m_Charger.CHG_ReadMode() != 0)
			{
				m_Charger.CHG_SwitchMode(0);
				
				Thread.Sleep(1000);
			}
				
			// On failure the method returns without the final mode switch, so the device is left
			// in the mode it was switched to above.
			if(!m_Charger.CHG_ProgramFlash((FlashFileBox.Text), 256)) return;
			
			Thread.Sleep(1000);
			m_Charger.CHG_SwitchMode(4);
		}
		
		void OpenFileButtonClick(object sender, EventArgs e)
		{
			OpenFlashDialog.ShowDialog();
			FlashFileBox.Text = OpenFlashDialog.FileName;
		}
		
		/// <summary>
		/// Asks for confirmation and then starts WriteFlash on a new thread.
		/// </summary>
		void WriteFirmwareButtonClick(object sender, EventArgs e)
		{
			DialogResult Result = MessageBox.Show("Naozaj chcete zapísať nový firmvér?", "Otázka", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if(Result == DialogResult.Yes)
			{
				// Join blocks the UI thread until an earlier programming run ends, so only one
				// programming thread runs at a time.
				if(ProgrammingThread != null) ProgrammingThread.Join();
				ProgrammingThread = new Thread(new ThreadStart(WriteFlash));
				ProgrammingThread.Start();
			}
		}

		/// <summary>
		/// Downloads a version INI next to the executable and reads key fwversion from section
		/// CDB106. It compares that string with the version the charger reports and, if the user
		/// agrees, downloads the matching .hex file and flashes it through WriteFlash. ShowMessage
		/// set to 0 suppresses the dialogs and leaves only the status label.
		/// </summary>
		void MainForm_FirmwareUpdate(int ShowMessage)
		{
			WebClient webClient = new WebClient();
			
			string versioninfo = String.Empty;
			string fwversion = String.Empty;
			string firmware = String.Empty;
			
			//
			// vytiahne info o najnovsej verzii firmware a zisti, ci je zariadenie pripojene...
			//
			try
			{
				webClient.DownloadFile("http://www.dorbetor.example/updates/verinfo.ini", Application.StartupPath + "/verinfo.ini");

				m_IniFile = new IniFile(Application.StartupPath + "/verinfo.ini");
				versioninfo = m_IniFile.IniReadValue("CDB106", "fwversion");
			
				fwversion = m_Charger.CHG_ReadVerinfo();
				
				// The comparison is plain string inequality, so any difference prompts, whether
				// the device version is older or newer.
				if(fwversion != versioninfo)
				{
					DialogResult Result = MessageBox.Show("Verzia firmvéru v nabíjačke je " + fwversion + ", dostupná je verzia " + versioninfo + ". Chcete zapísať nový firmvér?", "Otázka", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if(Result == DialogResult.Yes)
					{
						// Example: versioninfo "1.2" gives "CDB106_1.2.hex". Path.GetFileName
						// keeps only the file-name part, so the local copy always lands in the
						// startup folder.
						firmware = "CDB106_" + versioninfo + ".hex";
						
						string saved = Application.StartupPath + "/" + System.IO.Path.GetFileName(firmware);
						
						webClient.DownloadFile("http://www.dorbetor.example/updates/" + firmware, saved);
						
						FlashFileBox.Text = saved;
						
						// The programming thread starts the same way as from the Write Firmware
						// button, including the Join on a previous run.
						if(ProgrammingThread != null) ProgrammingThread.Join();
						ProgrammingThread = new Thread(new ThreadStart(WriteFlash));
						ProgrammingThread.Start();
					}
				}
				else
				{
					StatusLabel2.Text = "Firmvér v nabíjačke je aktuálny";
					
					if(ShowMessage != 0)
					{
						MessageBox.Show("Firmvér v nabíjačke je aktuálny", "Oznam", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
			}
			catch
			{
				// Any exception in the block ends here: download, INI read or device query. The
				// status label is set whether or not a dialog follows.
				StatusLabel2.Text = "Neúspešný pokus o webupdate";
				
				if(ShowMessage != 0)
				{
					MessageBox.Show("Server alebo súbor nedostupný", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}
		
		void PlayButtonClick(object sender, EventArgs e)
		{
			// Stopping first aborts any running reader, so each Play starts exactly one
			// ValuesThread.
			StopButtonClick(sender, e);
			ValuesThread = new Thread(new ThreadStart(MainForm_ValuesRead));
			ValuesThread.Start();
			
			timer1.Enabled = true;
		}
		
		void StopButtonClick(object sender, EventArgs e)
		{
			// Waits for and holds Locker while aborting ValuesThread. timer1 is disabled after the
			// flag is released.
			while(Locker) {;}
			Locker = true;
			if(ValuesThread != null) ValuesThread.Abort();
			Locker = false;
			timer1.Enabled = false;
		}
		
		void Button9Click(object sender, EventArgs e)
		{
			MainForm_FirmwareUpdate(1);
		}
		
		void PortComboDropDown(object sender, EventArgs e)
		{
			PortCombo.Items.Clear();
			PortCombo.Items.AddRange (SerialPort.GetPortNames());
		}
		
		/// <summary>
		/// Toggles the meter port at 2400 baud. When UNT_SerialCheck(false) returns true, it calls
		/// UNT_SerialInit with false and, on success, stops the reader thread and timer2. Otherwise
		/// it calls UNT_SerialInit with true and, on success, starts both. The combo colour is
		/// white in the first case and lime in the second.
		/// </summary>
		void PortButtonClick(object sender, EventArgs e)
		{
			if(m_Uni_t.UNT_SerialCheck(false))
			{
				if(m_Uni_t.UNT_SerialInit(PortCombo.Text, 2400, false))
				{
					PortCombo.BackColor = Color.White;
					
					if(UnitThread != null) UnitThread.Abort();
					timer2.Enabled = false;
				}
			}
			else
			{
				if(m_Uni_t.UNT_SerialInit(PortCombo.Text, 2400, true))
				{
					PortCombo.BackColor = Color.Lime;
					
					UnitThread = new Thread(new ThreadStart(MainForm_ReadUnit));
					UnitThread.Start();
					
					timer2.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Polls the meter once a second, forever. The loop ends only through the Abort in
		/// PortButtonClick.
		/// </summary>
		private void MainForm_ReadUnit()
		{
			string lastvalue = String.Empty;
			
			while(true)
			{
				lastvalue = m_Uni_t.UNT_ReadValue();
				// An empty reading leaves UnitValue unchanged, so the boxes keep showing the last
				// good value.
				if(lastvalue != String.Empty) UnitValue = lastvalue;
				
				Thread.Sleep(1000);
			}
		}
		
		/// <summary>
		/// Runs on the UI thread and copies the value the reader thread stored. The worker itself
		/// never touches the controls.
		/// </summary>
		void Timer2Tick(object sender, EventArgs e)
		{
			XValueBox.Text = UnitValue;
			XValueBox2.Text = UnitValue;
		}
		
		/// <summary>
		/// Stores the seven reference values in section "kalib" of ChargerStudio.ini. They are the
		/// same DataGrid6 rows that MainForm_RunMultiCalib uses as y[1], in order vbat, vcell1 …
		/// vcell6.
		/// </summary>
		void SafeKalibButtonClick(object sender, EventArgs e)
		{
			m_IniFile = new IniFile(Application.StartupPath + "/ChargerStudio.ini");
			
			m_IniFile.IniWriteValue("kalib", "vbat", (string)DataGrid6.Rows[0].Cells[1].Value);
			m_IniFile.IniWriteValue("kalib", "vcell1", (string)DataGrid6.Rows[1].Cells[1].Value);
			m_IniFile.IniWriteValue("kalib", "vcell2", (string)DataGrid6.Rows[2].Cells[1].Value);
			m_IniFile.IniWriteValue("kalib", "vcell3", (string)DataGrid6.Rows[3].Cells[1].Value);
			m_IniFile.IniWriteValue("kalib", "vcell4", (string)DataGrid6.Rows[4].Cells[1].Value);
			m_IniFile.IniWriteValue("kalib", "vcell5", (string)DataGrid6.Rows[5].Cells[1].Value);
			m_IniFile.IniWriteValue("kalib", "vcell6", (string)DataGrid6.Rows[6].Cells[1].Value);
		}
		
		void ComboBox1DropDown(object sender, EventArgs e)
		{
			comboBox1.Items.Clear();
			comboBox1.Items.AddRange (SerialPort.GetPortNames());
		}
		
		/// <summary>
		/// Toggles the programmer port at 115200 baud, using the port's IsOpen state to choose
		/// between closing (false) and opening (true).
		/// </summary>
		void PortButton1Click(object sender, EventArgs e)
		{
			if(m_AvrProgrammer.ProgrammerPort.IsOpen == true)
			{
				if(m_AvrProgrammer.PRG_SerialInit(comboBox1.Text, 115200, false))
				{
					comboBox1.BackColor = Color.White;
				}
			}
			else
			{
				if(m_AvrProgrammer.PRG_SerialInit(comboBox1.Text, 115200, true))
				{
					comboBox1.BackColor = Color.Lime;
				}
			}
		}
		
		/// <summary>
		/// Reads the chip signature between two PRG_SpiEnable calls, one passing 1 and one passing
		/// 0. It then sets page and memory sizes from Signature[1] and looks up the device name in
		/// avrprog.dat. That name then selects the fuse section in MainForm_InitFuses.
		/// </summary>
		void SignatureButtonClick(object sender, EventArgs e)
		{
			if(!m_AvrProgrammer.PRG_SpiEnable(1)) return;

			Signature = m_AvrProgrammer.PRG_ReadChipSignature();
			
			if(!m_AvrProgrammer.PRG_SpiEnable(0)) return;
			
			m_IniFile = new IniFile(Application.StartupPath + "/avrprog.dat");
			
			// Signature[1] picks a size class. Example: 0x95 gives 128-byte flash pages, 32768
			// bytes of flash and 1024 bytes of EEPROM. Signature[2], as decimal text, is the key
			// inside the "32kB_devices" section.
			switch (Signature[1])
			{
					case 0x90 :
						DeviceIdBox.Text = m_IniFile.IniReadValue("1kB_devices", Convert.ToString(Signature[2]));
						FlashPageBytes = 32;
						EepromPageBytes = 4;
						FlashSize = 1024;
						EepromSize = 64;
						break;
						
					case 0x91 :
						DeviceIdBox.Text = m_IniFile.IniReadValue("2kB_devices", Convert.ToString(Signature[2]));
						FlashPageBytes = 32;
						EepromPageBytes = 4;
						FlashSize = 2048;
						EepromSize = 128;
						break;
						
					case 0x92 :
						DeviceIdBox.Text = m_IniFile.IniReadValue("4kB_devices", Convert.ToString(Signature[2]));
						FlashPageBytes = 64;
						EepromPageBytes = 4;
						FlashSize = 4096;
						EepromSize = 256;
						break;
						
					case 0x93 :
						DeviceIdBox.Text = m_IniFile.IniReadValue("8kB_devices", Convert.ToString(Signature[2]));
						FlashPageBytes = 64;
						EepromPageBytes = 4;
						FlashSize = 8192;
						EepromSize = 512;
						break;
						
					case 0x94 :
						DeviceIdBox.Text = m_IniFile.IniReadValue("16kB_devices", Convert.ToString(Signature[2]));
						FlashPageBytes = 128;
						EepromPageBytes = 4;
						FlashSize = 16384;
						EepromSize = 512;
						break;
						
					case 0x95 :
						DeviceIdBox.Text = m_IniFile.IniReadValue("32kB_devices", Convert.ToString(Signature[2]));
						FlashPageBytes = 128;
						EepromPageBytes = 4;
						FlashSize = 32768;
						EepromSize = 1024;
						break;
						
					case 0x96 :
						DeviceIdBox.Text = m_IniFile.IniReadValue("64kB_devices", Convert.ToString(Signature[2]));
						FlashPageBytes = 256;
						EepromPageBytes = 4;
						FlashSize = 65536;
						EepromSize = 2048;
						break;
						
					case 0x97 :
						DeviceIdBox.Text = m_IniFile.IniReadValue("128kB_devices", Convert.ToString(Signature[2]));
						FlashPageBytes = 256;
						EepromPageBytes = 4;
						FlashSize = 131072;
						EepromSize = 4096;
						break;
						
					case 0x98 :
						DeviceIdBox.Text = m_IniFile.IniReadValue("256kB_devices", Convert.ToString(Signature[2]));
						FlashPageBytes = 256;
						EepromPageBytes = 4;
						FlashSize = 262144;
						EepromSize = 4096;
						break;
						
					// For 0xFF and for unknown IDs, only the page sizes are zeroed, and FlashSize
					// and EepromSize keep their previous values. The text shown still reaches
					// MainForm_InitFuses as a section name.
					case 0xFF :
						DeviceIdBox.Text = "Nezapojené";
						FlashPageBytes = 0;
						EepromPageBytes = 0;
						break;
						
					default :
						DeviceIdBox.Text = "Neznáme ID";
						FlashPageBytes = 0;
						EepromPageBytes = 0;
						break;
			}
		
			MainForm_InitFuses(DeviceIdBox.Text);
		}
		
		/// <summary>
		/// Rebuilds the fuse check list from section device of avrprog.dat, takes an optional
		/// EEPROM page size from the same section, and then applies the tick states from the file
		/// in FuseFileBox.
		/// </summary>
		void MainForm_InitFuses(string device)
		{
			string temp = " ";
			int i = 1;
			
			FuseBitsBox.Items.Clear();
			
			m_IniFile = new IniFile(Application.StartupPath + "/avrprog.dat");
			
			temp = m_IniFile.IniReadValue(device, "0");
			if(temp != "")
			{
				// Reads keys "0", "1", … until one is empty. Example: keys 0–15 present, so after
				// adding item 15 it reads key "16" (empty) with i at 17, and FuseBitsCount becomes
				// 16.
				while (temp != "")
				{
					FuseBitsBox.Items.Add(temp, false);
					temp = m_IniFile.IniReadValue(device, Convert.ToString(i));
					i++;
				}
				FuseBitsCount = i - 1;
			}
			else
			{
				// Without a device section, 24 generic items are listed, the most
				// MainForm_WriteAvrFuse can pack into its three bytes.
				for(int a = 0; a < 24; a++)
				{
					FuseBitsBox.Items.Add("Fuse bit " + Convert.ToString(a), false);
				}
				FuseBitsCount = 24;
			}
			
			// EEPPAGE, when present, overrides the EEPROM page size set by SignatureButtonClick.
			if(m_IniFile.IniReadValue(device, "EEPPAGE") != "")
			{
				EepromPageBytes = Convert.ToInt32(m_IniFile.IniReadValue(device, "EEPPAGE"));
			}
			
			m_IniFile = new IniFile(FuseFileBox.Text);
			i = 0;
			
			// Reads fuse0, fuse1, … from section FuseBits. "0" ticks the item and "1" clears it.
			// The first missing or other value ends the method, and later items keep their state.
			while(true)
			{
				switch(m_IniFile.IniReadValue("FuseBits", "fuse" + Convert.ToString(i)))
				{
					case "0":
						FuseBitsBox.SetItemChecked(i, true);
						break;
					case "1":
						FuseBitsBox.SetItemChecked(i, false);
						break;
					default:
						return; 
				}
				i++;
			}
		}
		
		/// <summary>
		/// As for firmware, the UI thread waits for an earlier programming run, and then the
		/// sequence runs on a new thread.
		/// </summary>
		void WriteAllButtonClick(object sender, EventArgs e)
		{
			if(ProgrammingThread != null) ProgrammingThread.Join();
			ProgrammingThread = new Thread(new ThreadStart(MainForm_WriteAll));
			ProgrammingThread.Start();
		}
		
		/// <summary>
		/// Fuses, flash and EEPROM are written in that order. Each step handles its own failure and
		/// returns nothing, so a failed step does not stop the next.
		/// </summary>
		private void MainForm_WriteAll()
		{
			MainForm_WriteAvrFuse();
			MainForm_WriteAvrFlash();
			MainForm_WriteAvrEeprom();
		}
		
		/// <summary>
		/// Erases the chip and then writes and verifies the flash file using FlashPageBytes from
		/// the signature read. Every exit path, success or failure, ends with PRG_SpiEnable(0).
		/// </summary>
		private void MainForm_WriteAvrFlash()
		{
			if(!m_AvrProgrammer.PRG_SpiEnable(1))
			{
				m_AvrProgrammer.PRG_SpiEnable(0);
				return;
			}
			
			if(!m_AvrProgrammer.PRG_EraseChip(0xFF))
			{
				m_AvrProgrammer.PRG_SpiEnable(0);
				return;
			}
			
			if(!m_AvrProgrammer.PRG_SpiEnable(1))
			{
				m_AvrProgrammer.PRG_SpiEnable(0);
				return;
			}
			
			if(!m_AvrProgrammer.PRG_ProgramFlash(LoaderFlashBox.Text, FlashPageBytes))
			{
				m_AvrProgrammer.PRG_SpiEnable(0);
				return;
			}
			
			if(!m_AvrProgrammer.PRG_VerifyFlash(LoaderFlashBox.Text, FlashPageBytes))
			{
				m_AvrProgrammer.PRG_SpiEnable(0);
				return;
			}
			
			m_AvrProgrammer.PRG_SpiEnable(0);
		}
		
		private void MainForm_WriteAvrEeprom()
		{	
			string file = string.Empty;
			
			if(!m_AvrProgrammer.PRG_SpiEnable(1))
			{
				m_AvrProgrammer.PRG_SpiEnable(0);
				return;
			}
			
			file = EepromFileBox.Text;
			
			if(!m_AvrProgrammer.PRG_ProgramEeprom(file, EepromPageBytes))
			{
				m_AvrProgrammer.PRG_SpiEnable(0);
				return;
			}
			
			if(!m_AvrProgrammer.PRG_VerifyEeprom(file, EepromPageBytes))
			{
				m_AvrProgrammer.PRG_SpiEnable(0);
				return;
			}
			
			m_AvrProgrammer.PRG_SpiEnable(0);
		}
		
		/// <summary>
		/// Packs the ticked fuse items into low, high and extended bytes, up to 8 items each in
		/// list order. A ticked item clears its bit, and an unticked or missing item stays 1.
		/// </summary>
		private void MainForm_WriteAvrFuse()
		{
			byte b_low = 0xFF;
			byte b_high = 0xFF;
			byte b_ext = 0xFF;
			byte fuse_low = 0;
			byte fuse_high = 0;
			byte fuse_ext = 0;
			
			// Example: FuseBitsCount 19 gives fuse_low 8, fuse_high 8 and fuse_ext 3, so only bits
			// 0–2 of the extended byte can change.
			if (FuseBitsCount > 7)
			{
				fuse_low = 8;
				if (FuseBitsCount > 15)
				{
					fuse_high = 8;
					if (FuseBitsCount >23)
					{
						fuse_ext = 8;
					}
					else
					{
						fuse_ext = (byte)(FuseBitsCount - 16);
					}
				}
				else
				{
					fuse_high = (byte)(FuseBitsCount - 8);
				}
			}
			else
			{
				fuse_low = (byte)FuseBitsCount;
			}
			
			for (int i = 0; i < fuse_low; i++)
			{
				if (FuseBitsBox.GetItemChecked(i) == true)
				{
					// Subtracting works as clearing the bit because each bit is subtracted at most
					// once from a byte that starts at 0xFF. Example: items 0 and 3 ticked give
					// 0xFF − 1 − 8 = 0xF6.
					b_low -= (byte)(1 << i);
				}
			}
			
			for (int i = 0; i < fuse_high; i++)
			{
				if (FuseBitsBox.GetItemChecked(8 + i) == true)
				{
					b_high -= (byte)(1 << i);
				}
			}
			
			for (int i = 0; i < fuse_ext; i++)
			{
				if (FuseBitsBox.GetItemChecked(16 + i) == true)
				{
					b_ext -= (byte)(1 << i);
				}
			}
			
			if(!m_AvrProgrammer.PRG_SpiEnable(0xFF))
			{
				m_AvrProgrammer.PRG_SpiEnable(0);
				return;
			}
			
			if(!m_AvrProgrammer.PRG_WriteFuseBits(b_low, b_high, b_ext))
			{
				m_AvrProgrammer.PRG_SpiEnable(0);
				return;
			}

			if(!m_AvrProgrammer.PRG_VerifyFuseBits(b_low, b_high, b_ext))
			{
				m_AvrProgrammer.PRG_SpiEnable(0);
				return;
			}

			m_AvrProgrammer.PRG_SpiEnable(0);
		}
		
		void FlashOpenButtonClick(object sender, EventArgs e)
		{
			OpenFlashDialog.ShowDialog();
			LoaderFlashBox.Text = OpenFlashDialog.FileName;
		}
		
		void EepromOpenButtonClick(object sender, EventArgs e)
		{
			OpenEepromDialog.ShowDialog();
			EepromFileBox.Text = OpenEepromDialog.FileName;
		}
		
		void FuseOpenButtonClick(object sender, EventArgs e)
		{
			OpenFuseDialog.ShowDialog();
			FuseFileBox.Text = OpenFuseDialog.FileName;
			
			MainForm_RefreshFuse();
		}
		
		/// <summary>
		/// Applies the FuseBits section of the chosen fuse file to the check list by the same rules
		/// as the end of MainForm_InitFuses. Keys are read from fuse0 upward until the first value
		/// that is neither "0" nor "1".
		/// </summary>
		void MainForm_RefreshFuse()
		{
			m_IniFile = new IniFile(FuseFileBox.Text);
			int i = 0;
			
			while(true)
			{
				switch(m_IniFile.IniReadValue("FuseBits", "fuse" + Convert.ToString(i)))
				{
					case "0":
						FuseBitsBox.SetItemChecked(i, true);
						break;
					case "1":
						FuseBitsBox.SetItemChecked(i, false);
						break;
					default:
						return; 
				}
				i++;
			}
		}
		
		/// <summary>
		/// Resets the calibration view with MainForm_InitCalib(false) before starting
		/// MainForm_AutoKalib on its own thread.
		/// </summary>
		void AutoKalibButtonClick(object sender, EventArgs e)
		{
			MainForm_InitCalib(false);
			
			AutoKalibThread = new Thread(new ThreadStart(MainForm_AutoKalib));
    	AutoKalibThread.Start();
		}
		
	}
}
