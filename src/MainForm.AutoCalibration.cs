/*
 * Runs an automatic calibration pass over the channels ticked on the form and then offers to send
 * the resulting coefficients to the charger. Voltage channels only take two multi-samples. The
 * charge and discharge current channels sweep target currents taken from rows 7 and 8 of
 * DataGrid5, nudging a PWM value one count at a time until the reading typed in XValueBox falls
 * within 5% of the target. Every m_Charger call made here, in the stop handler and in coefficient
 * writing is wrapped in a busy-wait on the shared Locker flag. UI changes go through this.Invoke
 * with delegates, and the stop handler aborts AutoKalibThread.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using ZedGraph;

namespace ChargerStudio
{
	public partial class MainForm:Form
	{
		/// <summary>
		/// Both current sweeps run in turn when both boxes are ticked; AutokalibChannel is 1 during
		/// the charge sweep, 2 during discharge and 0 on exit.
		/// </summary>
		private void MainForm_AutoKalib()
		{
			int counter = 0;
			float value = 0;
			float start = 0;
			float end = 0;
			int steps = 0;
			float increment = 0;
			bool go;
			float xval = 0;
			int PWM = 0;
			int delay = 0;
			// For voltage channels there is no sweep: after the prompt and a 3 s pause, the
			// multi-sample delegate is invoked twice.
			if(VbatCheck.Checked || Vcell1Check.Checked || Vcell2Check.Checked || Vcell3Check.Checked
			   || Vcell4Check.Checked || Vcell5Check.Checked || Vcell6Check.Checked)

			{
				MessageBox.Show("Poloha prepínača -> NAPATIE","Upozornenie",MessageBoxButtons.OK,MessageBoxIcon.Information);
				Thread.Sleep(3000);
				this.Invoke(m_DelegateMultiSample);
				this.Invoke(m_DelegateMultiSample);
			}
			if(IchCheck.Checked || IdisCheck.Checked)
			{
				MessageBox.Show("Poloha prepínača -> PRUD","Upozornenie",MessageBoxButtons.OK,MessageBoxIcon.Information);
				if(IchCheck.Checked)
				{
					AutokalibChannel=1;
					steps=Convert.ToInt32(DataGrid5.Rows[7].Cells[1].Value);
					start=(float)Convert.ToDouble(DataGrid5.Rows[7].Cells[2].Value);
					end=(float)Convert.ToDouble(DataGrid5.Rows[7].Cells[3].Value);
					// Math.Max keeps a zero step count from dividing by zero; with steps 0 the
					// loop runs once, at value equal to start.
					increment=(end-start)/Math.Max(steps,1);
					// PWM starts at zero for each sweep but is kept between targets, so each new
					// target is approached from the previous setting.
					PWM=0;
					counter=0;
					// The loop runs steps+1 times because it includes both endpoints. For example,
					// with start 0, end 2 and steps 4, the increment is 0.5 and the targets are 0,
					// 0.5, 1, 1.5 and 2.
					while (counter<=steps)
					{
						value=start+counter*increment;
						go=false;
						// The sleep starts at 10 ms for every target and grows by 10 ms on each
						// PWM decrease, so overshooting slows the loop; after three decreases it
						// is 40 ms.
						delay=10;
						while(go==false)
						{
							// Empty text sets xval to 20000, which drives PWM down for any smaller
							// target; text that fails to parse keeps the last value.
							if(XValueBox.Text!="")
							{
								try
								{
								 xval=(float)Convert.ToDouble(XValueBox.Text);
								}
								catch
								{

								}
							}
							else
								xval=20000;
							// The band is 5% either side of the target: for 2 A, readings from 1.9
							// to 2.1 are accepted; for a target of 0 only an exact 0 matches.
							if((xval>=value*0.95)&&(xval<=value*1.05))
							{
								this.Invoke(m_DelegateUI, new object[]{counter,steps,"Hodnota nastavená","Čakám na stabilizáciu 5s", true});
								Thread.Sleep(5000);
								this.Invoke(m_DelegateSample);
								go=true;
							}
							else
							{
								// Charge PWM is capped at 2048 (1<<11) and changes by one count
								// per pass.
								if((xval<value)&&(PWM<(1<<11)))
								{
									PWM++;
									// Locker is taken only for the single charger call and
									// released at once, so the stop handler can get in between
									// passes.
									do {} while(Locker);
									Locker=true;
									m_Charger.CHG_ChargePwm(PWM);
									Locker=false;
									this.Invoke(m_DelegateSliders, new object[]{PWM,0});
								}
								if((xval>value)&&(PWM>0))
								{
									PWM--;
									do {} while(Locker);
									Locker=true;
									m_Charger.CHG_ChargePwm(PWM);
									Locker=false;
									this.Invoke(m_DelegateSliders, new object[]{PWM,0});
									delay+=10;
								}

							}
							this.Invoke(m_DelegateUI, new object[]{counter,steps,"Charge PWM: "+Convert.ToString(PWM),"Pozadujem prud: "+Convert.ToString(value)+"A", true});

							Thread.Sleep(delay);
						}
						counter++;
					}
					// Row index 7 is the same grid row the charge sweep read its settings from.
					this.Invoke(m_DelegateResetKalib, new object[]{7});

					// The charge PWM is returned to 0 once all targets are done.
					do {} while(Locker);
					Locker=true;
					m_Charger.CHG_ChargePwm(0);
					Locker=false;
					this.Invoke(m_DelegateSliders, new object[]{0,0});
				}//CHECK I CH
				if(IdisCheck.Checked)
				{
					AutokalibChannel=2;
					steps=Convert.ToInt32(DataGrid5.Rows[8].Cells[1].Value);
					start=(float)Convert.ToDouble(DataGrid5.Rows[8].Cells[2].Value);
					end=(float)Convert.ToDouble(DataGrid5.Rows[8].Cells[3].Value);
					increment=(end-start)/Math.Max(steps,1);
					PWM=0;
					counter=0;
					while (counter<=steps)
					{
						value=start+counter*increment;
						go=false;
						// Unlike the charge sweep, this loop sleeps a fixed 100 ms per pass.
						while(go==false)
						{
							// As in the charge loop, text that cannot be parsed leaves xval at its
							// previous value.
							if(XValueBox.Text!="")
							{
								try
								{
								 xval=(float)Convert.ToDouble(XValueBox.Text);
								}
								catch
								{

								}
							}
							else
								xval=20000;
							if((xval>=value*0.95)&&(xval<=value*1.05))
							{
								this.Invoke(m_DelegateUI, new object[]{counter,steps,"Hodnota nastavená","Čakám na stabilizáciu 5s", true});
								Thread.Sleep(5000);
								this.Invoke(m_DelegateSample);
								go=true;
							}
							else
							{
								// Discharge PWM is capped lower, at 1024 (1<<10).
								if((xval<value)&&(PWM<(1<<10)))
								{
									PWM++;
									do {} while(Locker);
									Locker=true;
									m_Charger.CHG_DischargePwm(PWM);
									Locker=false;
									this.Invoke(m_DelegateSliders, new object[]{0,PWM});
								}
								if((xval>value)&&(PWM>0))
								{
									PWM--;
									do {} while(Locker);
									Locker=true;
									m_Charger.CHG_DischargePwm(PWM);
									Locker=false;
									this.Invoke(m_DelegateSliders, new object[]{0,PWM});
								}
							}
							this.Invoke(m_DelegateUI, new object[]{counter,steps,"Discharge PWM: "+Convert.ToString(PWM),"Pozadujem prud: "+Convert.ToString(value)+"A", true});
							Thread.Sleep(100);
						}
						counter++;
					}
					this.Invoke(m_DelegateResetKalib, new object[]{8});

					do {} while(Locker);
					Locker=true;
					m_Charger.CHG_DischargePwm(0);
					Locker=false;
					this.Invoke(m_DelegateSliders, new object[]{0,0});
				}//CHECK IDIS
			}//CHECK PRUD
			// Any ticked channel leads here; answering OK sends coefficients through
			// MainForm_WriteKoef before the final status line.
			if(VbatCheck.Checked || Vcell1Check.Checked || Vcell2Check.Checked || Vcell3Check.Checked || Vcell4Check.Checked || Vcell5Check.Checked || Vcell6Check.Checked || IchCheck.Checked
			   || IdisCheck.Checked)
			{
				DialogResult res=MessageBox.Show("Kalibrácia ukončená, zapísať koeficienty?","Otázka",MessageBoxButtons.OKCancel,MessageBoxIcon.Question);
				if(res==DialogResult.OK)
					MainForm_WriteKoef();
				this.Invoke(m_DelegateUI, new object[]{0,1,"Automatická kalibrácia ukončená","", true});
			}
			else
			{
				MessageBox.Show("Nie sú vybrané žiadne kanály!","Upozornenie",MessageBoxButtons.OK,MessageBoxIcon.Stop);
			}
			AutokalibChannel=0;
		}

		void StopAutoKalibButtonClick(object sender, EventArgs e)
		{
			// This takes Locker before aborting, so the calibration thread is not killed while
			// it holds the flag. If it were, Locker would stay true and every later wait would
			// spin forever.
			do {} while(Locker);
			Locker=true;
			if(AutoKalibThread != null) AutoKalibThread.Abort();
			Locker=false;
			this.Invoke(m_DelegateUI, new object[]{0,1,"Automatická kalibrácia prerušená","", true});

			// Both PWM outputs are zeroed after the abort, including when AutoKalibThread is null.
			do {} while(Locker);
			Locker=true;
			m_Charger.CHG_ChargePwm(0);
			m_Charger.CHG_DischargePwm(0);
			Locker=false;
			this.Invoke(m_DelegateSliders, new object[]{0,0});
		}
		void WriteAutoKalibButtonClick(object sender, EventArgs e)
		{
			MainForm_WriteKoef();
		}

		/// <summary>
		/// Channel codes sent are 4 for Vbat, 5 to 10 for cells 1 to 6, 1 for charge and 2 for
		/// discharge current, each with the two numbers from columns 4 and 5 of its grid row.
		/// Locker is held for the whole batch; a cell that fails to convert stops the batch,
		/// leaving channels before it already sent, and the catch still releases Locker.
		/// </summary>
		private void MainForm_WriteKoef()
		{
			try
			{
				do {} while(Locker);
				Locker=true;
				if(VbatCheck.Checked)
					m_Charger.CHG_SendCalib(4,(float)Convert.ToDouble(DataGrid5.Rows[0].Cells[4].Value),(float)Convert.ToDouble(DataGrid5.Rows[0].Cells[5].Value));
				if(Vcell1Check.Checked)
					m_Charger.CHG_SendCalib(5,(float)Convert.ToDouble(DataGrid5.Rows[1].Cells[4].Value),(float)Convert.ToDouble(DataGrid5.Rows[1].Cells[5].Value));
				if(Vcell2Check.Checked)
					m_Charger.CHG_SendCalib(6,(float)Convert.ToDouble(DataGrid5.Rows[2].Cells[4].Value),(float)Convert.ToDouble(DataGrid5.Rows[2].Cells[5].Value));
				if(Vcell3Check.Checked)
					m_Charger.CHG_SendCalib(7,(float)Convert.ToDouble(DataGrid5.Rows[3].Cells[4].Value),(float)Convert.ToDouble(DataGrid5.Rows[3].Cells[5].Value));
				if(Vcell4Check.Checked)
					m_Charger.CHG_SendCalib(8,(float)Convert.ToDouble(DataGrid5.Rows[4].Cells[4].Value),(float)Convert.ToDouble(DataGrid5.Rows[4].Cells[5].Value));
				if(Vcell5Check.Checked)
					m_Charger.CHG_SendCalib(9,(float)Convert.ToDouble(DataGrid5.Rows[5].Cells[4].Value),(float)Convert.ToDouble(DataGrid5.Rows[5].Cells[5].Value));
				if(Vcell6Check.Checked)
					m_Charger.CHG_SendCalib(10,(float)Convert.ToDouble(DataGrid5.Rows[6].Cells[4].Value),(float)Convert.ToDouble(DataGrid5.Rows[6].Cells[5].Value));
				if(IchCheck.Checked)
					m_Charger.CHG_SendCalib(1,(float)Convert.ToDouble(DataGrid5.Rows[7].Cells[4].Value),(float)Convert.ToDouble(DataGrid5.Rows[7].Cells[5].Value));
				if(IdisCheck.Checked)
					m_Charger.CHG_SendCalib(2,(float)Convert.ToDouble(DataGrid5.Rows[8].Cells[4].Value),(float)Convert.ToDouble(DataGrid5.Rows[8].Cells[5].Value));
				Locker=false;
			}
			catch
			{
				Locker=false;
				MessageBox.Show("Chybný formát koeficientov!","Chyba",MessageBoxButtons.OK,MessageBoxIcon.Stop);
			}
		}

		/// <summary>
		/// The first value goes to the charge trackbar and box, the second to discharge; the sweeps
		/// pass their PWM in the matching slot and 0 in the other. TrackBar.Value throws if a value
		/// lies outside the trackbar's range.
		/// </summary>
		private void MainForm_Sliders(int val1, int val2)
		{
			ChgTrackBar.Value=val1;
			ChgValueBox.Text=Convert.ToString(val1);
			DisTrackBar.Value=val2;
			DisValueBox.Text=Convert.ToString(val2);
		}

		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	}
}
