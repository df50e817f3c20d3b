/*
 * Handles the measurement and calibration side of the main window. It lays out the calibration
 * grids, polls the charger in a background loop, and on each timer tick shows the latest Values
 * and AdValues, writes them into the live rows of the grids and plots them. Values and AdValues
 * share one index layout: 0 Vinp, 1 Ich, 2 Idis, 3 temperature, 4 Vbat, and 5 to 10 Vcell1 to
 * Vcell6. The last row of DataGrid2 and DataGrid3 is a live row that each tick rewrites, and the
 * sample buttons copy it into a stored row; for DataGrid2 the K and Q fit is then redone over all
 * stored rows. The Locker flag is shared by the polling loop and shutdown, and shutdown waits for
 * it to clear before aborting worker threads and closing the devices.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading;
using System.Timers;
using ZedGraph;

namespace ChargerStudio
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Rebuilds headers and labels of the calibration grids and loads the reference voltages.
		/// Several rows are written one past the last Rows.Add: Rows[1] of DataGrid1 and DataGrid4,
		/// Rows[8] of DataGrid5 and Rows[6] of DataGrid6. Rows[0] is also deselected right after
		/// Clear. Each grid must therefore keep a trailing row of its own beyond the added ones.
		/// With Preset false, DataGrid5 is left as it is, keeping parameters already entered.
		/// </summary>
		private void MainForm_InitCalib(Boolean Preset)
		{
			// Priprava tabuliek

			String[] Row = new String[9];

			DataGrid1.Rows.Clear(); // Koeficienty
			DataGrid1.ColumnCount = 2;
			DataGrid1.Columns[0].Name = "Kalibrovaná hodnota";
			DataGrid1.Columns[0].Width = 200;
			DataGrid1.Columns[1].Name = "Hodnota Y";
			DataGrid1.Rows.Add(Row);
			DataGrid1.Rows[0].Cells[0].Value = "Koeficient K";
			DataGrid1.Rows[1].Cells[0].Value = "Koeficient Q";

			DataGrid2.Rows.Clear(); // Meranie
			DataGrid2.ColumnCount = 3;
			DataGrid2.Columns[0].Name = "Čas";
			DataGrid2.Columns[1].Name = "Hodnota X";
			DataGrid2.Columns[2].Name = "Hodnota Y";
			DataGrid2.Rows[0].Selected = false;

			DataGrid4.Rows.Clear(); // Koeficenty paralelne
			DataGrid4.ColumnCount = 8;
			DataGrid4.Columns[0].Name = "Koeficient";
			DataGrid4.Columns[0].Width = 100;

			// Columns 1 to 7 are the seven measured channels; only the label column keeps a wider
			// width.
			for (Int32 index=1; index < 8; index++)
				DataGrid4.Columns[index].Width = 82;

			DataGrid4.Columns[1].Name = "Vbat";
			DataGrid4.Columns[2].Name = "Vcell1";
			DataGrid4.Columns[3].Name = "Vcell2";
			DataGrid4.Columns[4].Name = "Vcell3";
			DataGrid4.Columns[5].Name = "Vcell4";
			DataGrid4.Columns[6].Name = "Vcell5";
			DataGrid4.Columns[7].Name = "Vcell6";
			DataGrid4.Rows.Add(Row);
			DataGrid4.Rows[0].Cells[0].Value = "Koeficient K";
			DataGrid4.Rows[1].Cells[0].Value = "Koeficient Q";

			DataGrid3.Rows.Clear(); // Meranie paralelne
			DataGrid3.ColumnCount = 8;
			DataGrid3.Columns[0].Name = "Čas";
			DataGrid3.Columns[0].Width = 100;

			for (Int32 index=1; index < 8; index++)
				DataGrid3.Columns[index].Width = 82;

			DataGrid3.Columns[1].Name = "Vbat";
			DataGrid3.Columns[2].Name = "Vcell1";
			DataGrid3.Columns[3].Name = "Vcell2";
			DataGrid3.Columns[4].Name = "Vcell3";
			DataGrid3.Columns[5].Name = "Vcell4";
			DataGrid3.Columns[6].Name = "Vcell5";
			DataGrid3.Columns[7].Name = "Vcell6";
			DataGrid3.Rows[0].Selected = false;

			// Parametre automatickej kalibracie

			if (Preset == true)
			{
				DataGrid5.Rows.Clear();
				DataGrid5.ColumnCount = 7;
				DataGrid5.Columns[0].Width = 78;
				DataGrid5.Columns[0].Name = "Vstup";
				DataGrid5.Columns[1].Name = "Počet krokov";
				DataGrid5.Columns[2].Name = "Min. Hodnota";
				DataGrid5.Columns[3].Name = "Max. Hodnota";
				DataGrid5.Columns[4].Name = "Koef. K";
				DataGrid5.Columns[5].Name = "Koef. Q";
				DataGrid5.Columns[6].Name = "Chyba";
				DataGrid5.Rows[0].Selected = false;

				DataGrid5.Rows.Add(Row);
				DataGrid5.Rows[0].Cells[0].Value = "Vbat";
				DataGrid5.Rows[0].Cells[1].Value = "2";
				DataGrid5.Rows[0].Cells[2].Value = "0";
				DataGrid5.Rows[0].Cells[3].Value = "30";

				DataGrid5.Rows.Add(Row);
				DataGrid5.Rows[1].Cells[0].Value = "Vcell1";
				DataGrid5.Rows[1].Cells[1].Value = "2";
				DataGrid5.Rows[1].Cells[2].Value = "0";
				DataGrid5.Rows[1].Cells[3].Value = "4,5";

				DataGrid5.Rows.Add(Row);
				DataGrid5.Rows[2].Cells[0].Value = "Vcell2";
				DataGrid5.Rows[2].Cells[1].Value = "2";
				DataGrid5.Rows[2].Cells[2].Value = "0";
				DataGrid5.Rows[2].Cells[3].Value = "4,5";

				DataGrid5.Rows.Add(Row);
				DataGrid5.Rows[3].Cells[0].Value = "Vcell3";
				DataGrid5.Rows[3].Cells[1].Value = "2";
				DataGrid5.Rows[3].Cells[2].Value = "0";
				DataGrid5.Rows[3].Cells[3].Value = "4,5";

				DataGrid5.Rows.Add(Row);
				DataGrid5.Rows[4].Cells[0].Value = "Vcell4";
				DataGrid5.Rows[4].Cells[1].Value = "2";
				DataGrid5.Rows[4].Cells[2].Value = "0";
				DataGrid5.Rows[4].Cells[3].Value = "4,5";

				DataGrid5.Rows.Add(Row);
				DataGrid5.Rows[5].Cells[0].Value = "Vcell5";
				DataGrid5.Rows[5].Cells[1].Value = "2";
				DataGrid5.Rows[5].Cells[2].Value = "0";
				DataGrid5.Rows[5].Cells[3].Value = "4,5";

				DataGrid5.Rows.Add(Row);
				DataGrid5.Rows[6].Cells[0].Value = "Vcell6";
				DataGrid5.Rows[6].Cells[1].Value = "2";
				DataGrid5.Rows[6].Cells[2].Value = "0";
				DataGrid5.Rows[6].Cells[3].Value = "4,5";

				DataGrid5.Rows.Add(Row);
				DataGrid5.Rows[7].Cells[0].Value = "Ich";
				DataGrid5.Rows[7].Cells[1].Value = "20";
				DataGrid5.Rows[7].Cells[2].Value = "0";
				DataGrid5.Rows[7].Cells[3].Value = "10";

				DataGrid5.Rows[8].Cells[0].Value = "Idis";
				DataGrid5.Rows[8].Cells[1].Value = "20";
				DataGrid5.Rows[8].Cells[2].Value = "0";
				DataGrid5.Rows[8].Cells[3].Value = "3";
			}

			// Kontrola napatia z referencie

			DataGrid6.Rows.Clear();
			DataGrid6.ColumnCount = 3;
			DataGrid6.Columns[0].Name = "Referencia";
			DataGrid6.Columns[1].Name = "Napätie";
			DataGrid6.Columns[2].Name = "Kontrola";
			DataGrid6.Rows[0].Selected = false;

			DataGrid6.Rows.Add(Row);
			DataGrid6.Rows[0].Cells[0].Value = "Vbat";
			DataGrid6.Rows.Add(Row);
			DataGrid6.Rows[1].Cells[0].Value = "Vcell1";
			DataGrid6.Rows.Add(Row);
			DataGrid6.Rows[2].Cells[0].Value = "Vcell2";
			DataGrid6.Rows.Add(Row);
			DataGrid6.Rows[3].Cells[0].Value = "Vcell3";
			DataGrid6.Rows.Add(Row);
			DataGrid6.Rows[4].Cells[0].Value = "Vcell4";
			DataGrid6.Rows.Add(Row);
			DataGrid6.Rows[5].Cells[0].Value = "Vcell5";
			DataGrid6.Rows[6].Cells[0].Value = "Vcell6";

			// Reference voltages come from the kalib section of ChargerStudio.ini in the startup
			// folder, one key per channel; m_IniFile is replaced on every call.
			m_IniFile = new IniFile(System.Windows.Forms.Application.StartupPath + "/ChargerStudio.ini");

			DataGrid6.Rows[0].Cells[1].Value = m_IniFile.IniReadValue("kalib", "vbat");
			DataGrid6.Rows[1].Cells[1].Value = m_IniFile.IniReadValue("kalib", "vcell1");
			DataGrid6.Rows[2].Cells[1].Value = m_IniFile.IniReadValue("kalib", "vcell2");
			DataGrid6.Rows[3].Cells[1].Value = m_IniFile.IniReadValue("kalib", "vcell3");
			DataGrid6.Rows[4].Cells[1].Value = m_IniFile.IniReadValue("kalib", "vcell4");
			DataGrid6.Rows[5].Cells[1].Value = m_IniFile.IniReadValue("kalib", "vcell5");
			DataGrid6.Rows[6].Cells[1].Value = m_IniFile.IniReadValue("kalib", "vcell6");

			// Called directly so the check column is filled at start-up; the handler reads neither
			// argument, so null event data is accepted.
			DataGrid6CellEndEdit(this, null);
		}

		/// <summary>
		/// Sums the reference cells into the Vbat row, at initialisation and whenever a
		/// reference cell is edited.
		/// </summary>
		private void DataGrid6CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			Single Sum = 0.0f;

			// Rows 1 to 6 are the six cell references. The Vbat reference in row 0 is left out, so
			// its own value and this sum sit side by side for comparison. Example: six cells at
			// 4.2 give 25.2 in the check column.
			for (Int32 index = 1; index < 7; index++)
			{
				// An empty or unreadable reference adds nothing to the sum.
				try
				{
					Sum +=  (Single) System.Convert.ToDouble(DataGrid6.Rows[index].Cells[1].Value);
				}
				catch
				{
				}
			}

			DataGrid6.Rows[0].Cells[2].Value = System.Convert.ToString(Sum);
		}

		private void DetectButtonClick(object sender, EventArgs e)
		{
			// A new thread starts on every click, and DetectThread keeps only the latest, which is
			// the one MainForm_Close aborts.
			DetectThread = new Thread(MainForm_FindCharger);
			DetectThread.Start();
		}

		private void MainForm_UI(Int32 val, Int32 max, String text, String status, Boolean buttons)
		{
			StatusLabel1.Text = status;
			StatusLabel2.Text = text;

			// Maximum is set before Value because ProgressBar throws when Value lies outside
			// Minimum to Maximum. With the other order, going from a maximum of 10 to value 50 of
			// maximum 100 would fail.
			ProgressBar.Maximum = max;
			ProgressBar.Value = val;
		}

		/// <summary>
		/// Background polling loop that never returns on its own. Once a charger is detected it
		/// reads values and status about once a second, taking the shared Locker flag around the
		/// two reads.
		/// </summary>
		private void MainForm_ValuesRead()
		{
			while (true)
			{
				if (Detected == true)
				{
					while (Locker);

					// Spins until Locker is clear, then sets it. MainForm_Close waits on the same
					// flag, so it holds off while a read has it set.
					Locker = true;

					m_Charger.CHG_ReadValues();
					m_Charger.CHG_ReadStatus();

					Locker = false;
				}

				// The sleep also runs while nothing is detected, so a new detection is picked up
				// within about a second.
				Thread.Sleep(1000);
			}
		}

		private void ExitButtonClick(object sender, EventArgs e)
		{
			MainForm_Close();
		}

		private void MainFormFormClosing(object sender, FormClosingEventArgs e)
		{
			// Application.Exit in MainForm_Close raises this event again; that call must not recurse.
			if (e.CloseReason != CloseReason.ApplicationExitCall) MainForm_Close();
		}

		/// <summary>
		/// Shuts down in a fixed order: wait for Locker, abort the worker threads, close the three
		/// devices, then exit. Threads are stopped before the devices close so no worker keeps
		/// using them afterwards.
		/// </summary>
		private void MainForm_Close()
		{
			while (Locker);

			// Each thread field is null when that job was never started, hence the checks.
			if (ValuesThread != null)
				ValuesThread.Abort();

			if (UnitThread != null)
				UnitThread.Abort();

			if (DetectThread != null)
				DetectThread.Abort();

			if (ProgrammingThread != null)
				ProgrammingThread.Abort();

			m_Charger.CHG_Close();
			m_Uni_t.UNT_Close();
			m_AvrProgrammer.PRG_Close();

			Application.Exit();
		}

		private void Timer1Tick(object sender, EventArgs e)
		{
			// UpdateData runs first because it fills CellVoltages, which MainForm_RefreshGraph
			// then plots. RefreshGraph also zeroes tiny currents after UpdateData has shown them,
			// and each tick adds exactly one graph point.
			MainForm_UpdateData();
			MainForm_RefreshGraph();
		}

		/// <summary>
		/// Runs on the UI timer. It computes the error of each checked channel against the typed
		/// reference, shows all readings, writes the live rows of DataGrid2 and DataGrid3, and sets
		/// the status text.
		/// </summary>
		private void MainForm_UpdateData()
		{
			Single Error = 0.0f, Ideal = 0.0f, Value = 0.0f, Range = 0.0f;

			// Vypocet odchylky merania
			
			// Text that is not (yet) a number, such as a lone minus sign, counts as 0.
			if (XValueBox.Text != "")
				Single.TryParse(XValueBox.Text, out Ideal);

			if (VbatCheck.Checked == true)
			{
				Value = Values[4];
				Range = (Single) System.Convert.ToDouble(DataGrid5.Rows[0].Cells[3].Value);

				Error = (Ideal - Value) / Range * 100.0f;

				if (Error < 0.0f)
					Error *= -1.0f;

				if (Error > 0.1)
					DataGrid5.Rows[0].Cells[6].Style.ForeColor = System.Drawing.Color.Red;
				else
					DataGrid5.Rows[0].Cells[6].Style.ForeColor = System.Drawing.Color.Green;

				DataGrid5.Rows[0].Cells[6].Value = System.Convert.ToString(Error)+"%";
			}
			else
				DataGrid5.Rows[0].Cells[6].Value = "";

			if (IchCheck.Checked == true)
			{
				Value = Values[1];
				Range = (Single) System.Convert.ToDouble(DataGrid5.Rows[7].Cells[3].Value);

				Error = (Ideal - Value) / Range * 100.0f;

				if (Error < 0.0f)
					Error *= -1.0f;

				// Currents use a looser 0.5 % limit; Ich is measured against the maximum in row 7
				// and Idis against row 8.
				if (Error > 0.5f)
					DataGrid5.Rows[7].Cells[6].Style.ForeColor = System.Drawing.Color.Red;
				else
					DataGrid5.Rows[7].Cells[6].Style.ForeColor = System.Drawing.Color.Green;

				DataGrid5.Rows[7].Cells[6].Value = System.Convert.ToString(Error)+"%";
			}
			else
				DataGrid5.Rows[7].Cells[6].Value = "";

			if (IdisCheck.Checked == true)
			{
				Value = Values[2];
				Range = (Single) System.Convert.ToDouble(DataGrid5.Rows[8].Cells[3].Value);

				Error = (Ideal - Value) / Range * 100.0f;

				if (Error < 0.0f)
					Error *= -1.0f;

				if (Error > 0.5f)
					DataGrid5.Rows[8].Cells[6].Style.ForeColor = System.Drawing.Color.Red;
				else
					DataGrid5.Rows[8].Cells[6].Style.ForeColor = System.Drawing.Color.Green;

				DataGrid5.Rows[8].Cells[6].Value = System.Convert.ToString(Error)+"%";
			}
			else
				DataGrid5.Rows[8].Cells[6].Value = "";

			// Aktualizacia GUI

			TempBox.Text = System.Convert.ToString(Values[3])+" °C";
			TempAdBox.Text = System.Convert.ToString(AdValues[3]);

			VbatBox.Text = System.Convert.ToString(Values[4])+" V";
			VbatAdBox.Text = System.Convert.ToString(AdValues[4]);

			IchBox.Text = System.Convert.ToString(Values[1])+" A";
			IchAdBox.Text = System.Convert.ToString(AdValues[1]);

			IdisBox.Text = System.Convert.ToString(Values[2])+" A";
			IdisAdBox.Text = System.Convert.ToString(AdValues[2]);

			VinpBox.Text = System.Convert.ToString(Values[0])+" V";
			VinpAdBox.Text = System.Convert.ToString(AdValues[0]);

			Vcell1Box.Text = System.Convert.ToString(Values[5])+" V";
			Vcell1AdBox.Text = System.Convert.ToString(AdValues[5]);

			Vcell2Box.Text = System.Convert.ToString(Values[6])+" V";
			Vcell2AdBox.Text = System.Convert.ToString(AdValues[6]);

			Vcell3Box.Text = System.Convert.ToString(Values[7])+" V";
			Vcell3AdBox.Text = System.Convert.ToString(AdValues[7]);

			Vcell4Box.Text = System.Convert.ToString(Values[8])+" V";
			Vcell4AdBox.Text = System.Convert.ToString(AdValues[8]);

			Vcell5Box.Text = System.Convert.ToString(Values[9])+" V";
			Vcell5AdBox.Text = System.Convert.ToString(AdValues[9]);

			Vcell6Box.Text = System.Convert.ToString(Values[10])+" V";
			Vcell6AdBox.Text = System.Convert.ToString(AdValues[10]);

			// CellVoltages is the array that MainForm_RefreshGraph draws as bars.
			CellVoltages[0] = Values[5];
			CellVoltages[1] = Values[6];
			CellVoltages[2] = Values[7];
			CellVoltages[3] = Values[8];
			CellVoltages[4] = Values[9];
			CellVoltages[5] = Values[10];

			// Do pamate sa vzdy necha hodnota

			DataGrid2.Rows[DataGrid2.Rows.Count-1].Cells[0].Value = Functions.GetTime();

			// The live row's time is written every tick, and with AutokalibChannel 0 its Y cell
			// takes the AD reading of the checked channel. When several boxes are checked, the
			// later test wins, so Vcell6 overrides all before it. Channels 1 and 2 force the Ich
			// and Idis readings whatever is checked.
			if (AutokalibChannel == 0)
			{
				if (VbatCheck.Checked == true)
					DataGrid2.Rows[DataGrid2.Rows.Count-1].Cells[2].Value = System.Convert.ToString(AdValues[4]);

				if (IchCheck.Checked == true)
					DataGrid2.Rows[DataGrid2.Rows.Count-1].Cells[2].Value = System.Convert.ToString(AdValues[1]);

				if (IdisCheck.Checked == true)
					DataGrid2.Rows[DataGrid2.Rows.Count-1].Cells[2].Value = System.Convert.ToString(AdValues[2]);

				if (VinpCheck.Checked == true)
					DataGrid2.Rows[DataGrid2.Rows.Count-1].Cells[2].Value = System.Convert.ToString(AdValues[0]);
				
				if (Vcell1Check.Checked == true)
					DataGrid2.Rows[DataGrid2.Rows.Count-1].Cells[2].Value = System.Convert.ToString(AdValues[5]);

				if (Vcell2Check.Checked == true)
					DataGrid2.Rows[DataGrid2.Rows.Count-1].Cells[2].Value = System.Convert.ToString(AdValues[6]);

				if (Vcell3Check.Checked == true)
					DataGrid2.Rows[DataGrid2.Rows.Count-1].Cells[2].Value = System.Convert.ToString(AdValues[7]);

				if (Vcell4Check.Checked == true)
					DataGrid2.Rows[DataGrid2.Rows.Count-1].Cells[2].Value = System.Convert.ToString(AdValues[8]);

				if (Vcell5Check.Checked == true)
					DataGrid2.Rows[DataGrid2.Rows.Count-1].Cells[2].Value = System.Convert.ToString(AdValues[9]);

				if (Vcell6Check.Checked == true)
					DataGrid2.Rows[DataGrid2.Rows.Count-1].Cells[2].Value = System.Convert.ToString(AdValues[10]);
			}

			if (AutokalibChannel == 1)
			{
				DataGrid2.Rows[DataGrid2.Rows.Count-1].Cells[2].Value = System.Convert.ToString(AdValues[1]);
			}

			if (AutokalibChannel == 2)
			{
				DataGrid2.Rows[DataGrid2.Rows.Count-1].Cells[2].Value = System.Convert.ToString(AdValues[2]);
			}

			// Paralelne meranie

			DataGrid3.Rows[DataGrid3.Rows.Count-1].Cells[0].Value = Functions.GetTime();
			// The live row of DataGrid3 always takes the AD readings of Vbat and the six cells, in
			// column order.
			DataGrid3.Rows[DataGrid3.Rows.Count-1].Cells[1].Value = System.Convert.ToString(AdValues[4]);
			DataGrid3.Rows[DataGrid3.Rows.Count-1].Cells[2].Value = System.Convert.ToString(AdValues[5]);
			DataGrid3.Rows[DataGrid3.Rows.Count-1].Cells[3].Value = System.Convert.ToString(AdValues[6]);
			DataGrid3.Rows[DataGrid3.Rows.Count-1].Cells[4].Value = System.Convert.ToString(AdValues[7]);
			DataGrid3.Rows[DataGrid3.Rows.Count-1].Cells[5].Value = System.Convert.ToString(AdValues[8]);
			DataGrid3.Rows[DataGrid3.Rows.Count-1].Cells[6].Value = System.Convert.ToString(AdValues[9]);
			DataGrid3.Rows[DataGrid3.Rows.Count-1].Cells[7].Value = System.Convert.ToString(AdValues[10]);

			try
			{
				// Each value is cut to five characters; a shorter one is shown whole. Values at or
				// below 0.001 show a fixed text.
				if (Values[3] > 0.001)
					TempBoxx.Text = System.Convert.ToString(Values[3]).PadRight(5).Substring(0, 5).TrimEnd()+" °C";
				else
					TempBoxx.Text = "0.0 °C";

				// Example: 12.3456 becomes "12.34 V", and 4.2 is padded to five characters and
				// trimmed back to "4.2 V". Negative readings also fall to the zero text.
				if (Values[4] > 0.001)
					VbatBoxx.Text = System.Convert.ToString(Values[4]).PadRight(5).Substring(0, 5).TrimEnd()+" V";
				else
					VbatBoxx.Text = "0.0 V ";

				if (Values[1] > 0.001)
					IchBoxx.Text = System.Convert.ToString(Values[1]).PadRight(5).Substring(0, 5).TrimEnd()+" A";
				else
					IchBoxx.Text = "0.0 A";

				if (Values[2] > 0.001)
					IdisBoxx.Text = System.Convert.ToString(Values[2]).PadRight(5).Substring(0, 5).TrimEnd()+" A";
				else
					IdisBoxx.Text = "0.0 A";

				if (Values[0] > 0.001)
					VinpBoxx.Text = System.Convert.ToString(Values[0]).PadRight(5).Substring(0, 5).TrimEnd()+" V";
				else
					VinpBoxx.Text = "0.0 V";

				if (Values[5] > 0.001)
					Vcell1Boxx.Text = System.Convert.ToString(Values[5]).PadRight(5).Substring(0, 5).TrimEnd()+" V";
				else
					Vcell1Boxx.Text = "0.0 V";

				if (Values[6] > 0.001)
					Vcell2Boxx.Text = System.Convert.ToString(Values[6]).PadRight(5).Substring(0, 5).TrimEnd()+" V";
				else
					Vcell2Boxx.Text = "0.0 V";

				if (Values[7] > 0.001)
					Vcell3Boxx.Text = System.Convert.ToString(Values[7]).PadRight(5).Substring(0, 5).TrimEnd()+" V";
				else
					Vcell3Boxx.Text = "0.0 V";

				if (Values[8] > 0.001)
					Vcell4Boxx.Text = System.Convert.ToString(Values[8]).PadRight(5).Substring(0, 5).TrimEnd()+" V";
				else
					Vcell4Boxx.Text = "0.0 V";

				if (Values[9] > 0.001)
					Vcell5Boxx.Text = System.Convert.ToString(Values[9]).PadRight(5).Substring(0, 5).TrimEnd()+" V";
				else
					Vcell5Boxx.Text = "0.0 V";

				if (Values[10] > 0.001)
					Vcell6Boxx.Text = System.Convert.ToString(Values[10]).PadRight(5).Substring(0, 5).TrimEnd()+" V";
				else
					Vcell6Boxx.Text = "0.0 V";
			}
			catch
			{
			}

			// During a process, the graph title and status show Job and BattType. Otherwise the
			// idle text is set only while no auto-calibration thread exists, leaving that thread's
			// status text in place.
			if (Running != 0)
			{
				Graph1.GraphPane.Title.Text = "Priebeh procesu "+Job+" "+BattType;
				StatusLabel2.Text = "Prebieha proces: "+Job+" "+BattType;
			}
			else
			{
				if (AutoKalibThread == null)
					StatusLabel2.Text = "Neprebieha žiadny proces";
			}

			// Convert.ToInt32 rounds to the nearest integer with ties to even, so 1234.6 shows as
			// 1235 mAh.
			CapacityBoxx.Text = System.Convert.ToString(System.Convert.ToInt32(Capacity))+" mAh";
		}
 
		private void GetSampleButtonClick(object sender, EventArgs e)
		{
			MainForm_GetSample();
		}

		/// <summary>
		/// Stores one calibration sample and refits K and Q. The code relies on the added row
		/// landing before the live last row, so Count-1 stays the live row and Count-2 is the new
		/// one. The typed reference goes into the live row's X cell, then its time, X and AD are
		/// copied into the new row, which later ticks leave alone. Any exception, including a
		/// non-numeric cell met by the fit, is swallowed.
		/// </summary>
		private void MainForm_GetSample()
		{
			try
			{
				String[] Row = new String[10];
				DataGrid2.Rows.Add(Row);
				DataGrid2.Rows[DataGrid2.Rows.Count-1].Cells[1].Value = XValueBox.Text;

				for (Int32 index = 0; index < 3; index++)
					DataGrid2.Rows[DataGrid2.Rows.Count-2].Cells[index].Value = DataGrid2.Rows[DataGrid2.Rows.Count-1].Cells[index].Value;

				// Stored rows are deselected; the live last row is left as it is.
				for (Int32 index = 0; index < DataGrid2.Rows.Count-1; index++)
				   DataGrid2.Rows[index].Selected = false;


				MainForm_RunCalib(0);
			}
			catch
			{
			}
		}

		private void GetSample1ButtonClick(object sender, EventArgs e)
		{
			MainForm_GetMultiSample();
		}

		/// <summary>
		/// Same copy step for the eight columns of DataGrid3, after which MainForm_RunMultiCalib
		/// runs; exceptions are swallowed here too.
		/// </summary>
		private void MainForm_GetMultiSample()
		{
			try
			{
				String[] Row = new String[10];
				DataGrid3.Rows.Add(Row);

				for (Int32 index = 0; index < 8; index++)
					DataGrid3.Rows[DataGrid3.Rows.Count-2].Cells[index].Value = DataGrid3.Rows[DataGrid3.Rows.Count-1].Cells[index].Value;

				for (Int32 index = 0; index < DataGrid3.Rows.Count-1; index++)
				   DataGrid3.Rows[index].Selected = false;

				MainForm_RunMultiCalib();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Sets up both graphs. Graph1 shows battery voltage on the red left axis and current on
		/// the blue right Y2 axis, plus capacity on the green yAxis3 when ShowCapacity is set.
		/// Graph2 shows CellVoltages as bars.
		/// </summary>
		private void MainForm_InitGraph()
		{
			// Red pane

			Graph1.GraphPane.Title.Text = "Priebeh procesu";

			Graph1.GraphPane.XAxis.Title.Text = "Čas [s]";

			Graph1.GraphPane.YAxis.Title.Text = "Napätie [V]";
			Graph1.GraphPane.Y2Axis.Title.Text = "Prúd [A]";

			Graph1.GraphPane.XAxis.MajorGrid.IsVisible = true;

			// Nastavenie lava

			Graph1.GraphPane.YAxis.Scale.FontSpec.FontColor = Color.Red;
			Graph1.GraphPane.YAxis.Title.FontSpec.FontColor = Color.Red;
			
			Graph1.GraphPane.YAxis.MajorTic.IsOpposite = false;
			Graph1.GraphPane.YAxis.MinorTic.IsOpposite = false;

			Graph1.GraphPane.YAxis.Scale.Align = AlignP.Inside;

			// Nastavenie prava

			Graph1.GraphPane.Y2Axis.IsVisible = true;
            
			Graph1.GraphPane.Y2Axis.Scale.FontSpec.FontColor = Color.Blue;
			Graph1.GraphPane.Y2Axis.Title.FontSpec.FontColor = Color.Blue;

			Graph1.GraphPane.Y2Axis.MajorTic.IsOpposite = false;
			Graph1.GraphPane.Y2Axis.MinorTic.IsOpposite = false;

			Graph1.GraphPane.Y2Axis.MajorGrid.IsVisible = true;

			Graph1.GraphPane.Y2Axis.Scale.Align = AlignP.Inside;

			// Vratane osy

			if (ShowCapacity == true)
			{
				// With the pane's own Y axis at index 0, yAxis3 gets index 1 in YAxisList, which
				// MainForm_RefreshGraph uses for the capacity curve.
				Graph1.GraphPane.YAxisList.Add(yAxis3);

				yAxis3.Scale.FontSpec.FontColor = Color.Green;
				yAxis3.Title.FontSpec.FontColor = Color.Green;
				
				yAxis3.Color = Color.Green;

				yAxis3.MajorTic.IsInside = false;
				yAxis3.MinorTic.IsInside = false;
				
				yAxis3.MajorTic.IsOpposite = false;
				yAxis3.MinorTic.IsOpposite = false;

				yAxis3.Scale.Align = AlignP.Inside;
			}
			else
			{
				Graph1.GraphPane.YAxisList.Remove(yAxis3);
			}

			// Farebnost graph

			Graph1.GraphPane.Chart.Fill = new Fill(Color.White, Color.LightGoldenrodYellow, 45.0f);

			// Zrusenie legendy

			Graph1.GraphPane.Legend.IsVisible = false;

			// Green pane

			Graph2.GraphPane.Title.Text = "Napätie článkov";

			Graph2.GraphPane.XAxis.Title.Text = "Vstup balancera";

			Graph2.GraphPane.YAxis.Title.Text = "Napätie [V]";

			// Graph2 starts from the current CellVoltages; MainForm_RefreshGraph replaces this bar
			// on every tick.
			BarItem MyCurve = Graph2.GraphPane.AddBar("Článok 1", null, CellVoltages, Color.Blue);
			MyCurve.Bar.Fill = new Fill(Color.Blue, Color.White, Color.Blue);

			// Nastav automaticku skaly

			Graph2.AxisChange();

			// Zrusenie legendy

			Graph2.GraphPane.Legend.IsVisible = false;
		}

		/// <summary>
		/// Called once per tick. It appends one point at x = Graphx to list1 (Vbat), list2
		/// (current) and list3 (capacity), then rebuilds every curve from those lists, so the plot
		/// shows all points gathered so far.
		/// </summary>
		private void MainForm_RefreshGraph()
		{
			// GraphPane1 - Charge Graph

			Graph1.GraphPane.CurveList.Clear();

			Graph1.Invalidate();

			// Readings below 0.001, negative ones included, are zeroed in Values itself and stay
			// zero until the next read replaces them.
			if (Values[1] < 0.001f)
				Values[1] = 0.0f;

			if (Values[2] < 0.001f)
				Values[2] = 0.0f;

			if (Capacity < 1.0f)
				Capacity = 0.0f;

			list1.Add(Graphx, Values[4]);

			// Exactly one current point is added per tick: the larger of Ich and Idis, with ties
			// going to Ich. Example: Ich 0 and Idis 1.2 add 1.2.
			if (Values[1] >= Values[2])
				list2.Add(Graphx, Values[1]);

			if (Values[2] > Values[1])
				list2.Add(Graphx, Values[2]);

			list3.Add(Graphx, Capacity);

			// All three lists share Graphx, so their points stay aligned at one per tick.
			Graphx++;

			LineItem Curve1 = Graph1.GraphPane.AddCurve("Vbat", list1, Color.Red, SymbolType.None);
			Curve1.Line.Width = 2.0f;

			LineItem Curve2 = Graph1.GraphPane.AddCurve("Ich/Idis", list2, Color.Blue, SymbolType.None);
			Curve2.Line.Width = 2.0f;
			Curve2.IsY2Axis = true;
			
			if (ShowCapacity == true)
			{
				LineItem Curve3 = Graph1.GraphPane.AddCurve("Nrg", list3, Color.Green, SymbolType.None);
				Curve3.Line.Width = 2.0f;
				// Index 1 is yAxis3, as added to YAxisList in MainForm_InitGraph.
				Curve3.YAxisIndex = 1;
			}

			// AxisChange rescales the axes to the grown data; the Invalidate above makes the
			// control repaint later with the rebuilt curves.
			Graph1.AxisChange();

			// GraphPane2 - Cell Voltage Graph

			Graph2.GraphPane.CurveList.Clear();

			Graph2.Invalidate();

			BarItem MyCurve = Graph2.GraphPane.AddBar("Článok 1", null, CellVoltages, Color.Blue);
			MyCurve.Bar.Fill = new Fill(Color.Blue, Color.White, Color.Blue);

			Graph2.AxisChange();
		}

		/// <summary>
		/// Only mode 0 does anything. It fits DataGrid1's K and Q from every DataGrid2 row except
		/// the live last one, taking y from the X column (the typed reference) and x from the Y
		/// column (the AD reading).
		/// </summary>
		private void MainForm_RunCalib(Int32 mode)
		{
			switch (mode)
			{
				case 0:
					Int32 index1;

					CalIndex = 0;

					for (index1 = 0; index1 < DataGrid2.Rows.Count-1; index1++)
					{
						// The x and y arrays must hold at least one entry per stored row.
						// Convert.ToSingle gives 0 for a null cell and throws for text that is not
						// a number, which stops the fit before DataGrid1 changes.
						y[index1] = System.Convert.ToSingle(DataGrid2.Rows[index1].Cells[1].Value);
						x[index1] = System.Convert.ToSingle(DataGrid2.Rows[index1].Cells[2].Value);

						CalIndex++;
					}

					Single SumXY = 0.0f;

					for (index1 = 0; index1 < CalIndex; index1++)
						SumXY += x[index1]*y[index1];

					SumXY *= CalIndex;

					Single SumX = 0.0f;
					Single SumY = 0.0f;

					for (index1 = 0; index1 < CalIndex; index1++)
					{
						SumX += x[index1];
						SumY += y[index1];
					}

					Single SumXX = 0.0f;

					for (index1 = 0; index1 < CalIndex; index1++)
						SumXX += x[index1]*x[index1];

					SumXX *= CalIndex;

					// Least-squares fit of y = K·x + Q, with x the AD reading and y the reference
					// value. SumXY and SumXX are pre-multiplied by n, so K = (nΣxy − ΣxΣy)/(nΣx² −
					// (Σx)²). For example, samples (100, 1) and (200, 2) give SumXY = 1000, SumX =
					// 300, SumY = 3 and SumXX = 100000, so K = 100/10000 = 0.01 and Q = 0. With one
					// sample, or with all x equal, the denominator is zero. Single division then
					// yields Infinity or NaN instead of throwing.
					Single K = (SumXY-SumX*SumY)/(SumXX-SumX*SumX);
					// Q is the mean of y minus K times the mean of x.
					Single Q = (SumY-K*SumX)/CalIndex;

					DataGrid1.Rows[0].Cells[1].Value = System.Convert.ToString(K);
					DataGrid1.Rows[1].Cells[1].Value = System.Convert.ToString(Q);

					break;

				default:
					break;
			}
		}
	}
}
