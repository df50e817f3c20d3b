/*
 * The main window of a charger utility. The constructor builds the controls and creates the
 * Charger, AvrProgrammer and Uni_t helpers, passing each this form. It then stores five form
 * methods in public delegate fields, prepares the calibration, graph and configuration views, and
 * starts a thread that looks for the charger. Data moves between the helpers and the window
 * through public fields such as Config, Values and AdValues. Eight configuration grids take their
 * item names from an ini file; ReadConfigButtonClick fills in the values read from the charger,
 * and MainForm_ResetKalib saves the current calibration coefficients and then clears the
 * calibration grids.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Threading;
using System.IO.Ports;
using ZedGraph;
using System.Drawing.Drawing2D;
using Label = System.Windows.Forms.Label;

namespace ChargerStudio
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Each helper is created in the constructor with this form passed in, which gives it a
		/// reference to the form's public fields and delegates.
		/// </summary>
		private Charger m_Charger = null;
		private Uni_t m_Uni_t = null;
		private IniFile m_IniFile = null;
		private AvrProgrammer m_AvrProgrammer = null;

		private byte[] Signature= new byte[3];

		/// <summary>
		/// These stay zero until something assigns them; FlashSize and EepromSize are public, so
		/// objects that hold the form can set or read them.
		/// </summary>
		private int FlashPageBytes = 0;
		private int EepromPageBytes = 0;
		public int FlashSize = 0;
		public int EepromSize = 0;
		private int FuseBitsCount = 0;

		/// <summary>
		/// Each delegate wraps a form method. They are public so that the objects that received
		/// this form can call back into the window.
		/// </summary>
		public MainForm.DelegateUI m_DelegateUI = null;
		public MainForm.DelegateResetKalib m_DelegateResetKalib = null;
		public MainForm.DelegateSample m_DelegateSample = null;
		public MainForm.DelegateMultiSample m_DelegateMultiSample = null;
		public MainForm.DelegateSliders m_DelegateSliders = null;

		public int[] AdValues = new int[11];
		public float[] Values = new float[11];
		public byte Running = 0;
		public float Capacity = 0;
		public float Ri = 0;
		public string Job = "";
		public string BattType = "";
		public string UnitValue = "";
		public bool Detected = false;
		public int AutokalibChannel = 0;
		/// <summary>
		/// ReadConfigButtonClick reads the first k entries right after CHG_ReadCfg returns, so
		/// those entries must hold the profile's values by then; k above 30 would index past the
		/// end.
		/// </summary>
		public UInt32[] Config=new UInt32[30];

		/// <summary>
		/// The constructor creates and starts only DetectThread; the other thread fields stay null
		/// here.
		/// </summary>
		public Thread DetectThread;
		public Thread ValuesThread;
		public Thread ProgrammingThread;
		public Thread AutoKalibThread;
		public Thread UnitThread;

		private float[] x = new float[100];
		private float[] y = new float[100];
		private int CalIndex = 0;
		private float[] range = new float[8];

		/// <summary>
		/// Point lists and an extra Y axis for the ZedGraph charts; the axis title marks it as the
		/// capacity scale in mAh.
		/// </summary>
		PointPairList list1=new PointPairList();
		PointPairList list2=new PointPairList();
		PointPairList list3=new PointPairList();
		YAxis yAxis3=new YAxis("Kapacita [mAh]");
		bool ShowCapacity=true; //switch

		/// <summary>
		/// Marked volatile so every thread reads the latest written value and not a cached copy.
		/// </summary>
		private volatile bool Locker = false; //Lock

		private double Graphx = 0;
		/// <summary>
		/// Six entries, one for each of the six cell voltage boxes and checkboxes.
		/// </summary>
		private double[] CellVoltages = new double[6];

		private IContainer components = null;

		private Label label12;
		private TextBox LoaderFlashBox;
		private Label label14;
		private TextBox XValueBox2;
		private Button StopAutoKalibButton;
		private OpenFileDialog OpenFuseDialog;
		private OpenFileDialog OpenEepromDialog;
		private Button PortButton1;
		private Label label17;
		private TextBox DeviceIdBox;
		private GroupBox groupBox4;
		private Button WriteAllButton;
		private Button SignatureButton;
		private Label label20;
		private TextBox EepromFileBox;
		private Button EepromOpenButton;
		private GroupBox groupBox9;
		private Label label19;
		private TextBox FuseFileBox;
		private Button FuseOpenButton;
		private GroupBox groupBox8;
		private Button FlashOpenButton;
		private GroupBox groupBox7;
		private CheckedListBox FuseBitsBox;
		private GroupBox groupBox10;
		private ComboBox comboBox1;
		private TabPage tabPage6;
		private Button ClearButton3;
		private Button WriteAutoKalibButton;
		private Button SafeKalibButton;
		private DataGridView DataGrid6;
		private TabPage tabPage5;
		private DataGridView DataGrid5;
		private Button AutoKalibButton;
		private System.Windows.Forms.Timer timer2;
		private ComboBox PortCombo;
		private Button PortButton;
		private TabPage tabPage4;
		private Button button9;
		private Button DisButton;
		private ZedGraphControl Graph2;
		private TabPage tabPage3;
		private TabPage tabPage2;
		private TabControl tabControl3;
		private DataGridView GLOBALconfigGrid;
		private DataGridView RAMconfigGrid;
		private DataGridView PBconfigGrid;
		private DataGridView LIFEconfigGrid;
		private DataGridView LIIOconfigGrid;
		private DataGridView LIPOconfigGrid;
		private TabPage CfgTab2;
		private TabPage CfgTab1;
		private TabPage CfgTab3;
		private TabPage CfgTab5;
		private TabPage CfgTab4;
		private TabPage CfgTab7;
		private TabPage CfgTab6;
		private TabPage CfgTab8;
		private DataGridView NICDconfigGrid;
		private ToolStripSeparator toolStripSeparator6;
		private ToolStripButton ReadConfigButton;
		private DataGridView NIMHconfigGrid;
		private TabPage MainTabPage1;
		private TabPage MainTabPage3;
		private TabPage MainTabPage2;
		private TabPage MainTabPage4;
		private ToolStripButton PlayButton;
		private ToolStripButton StopButton;
		private OpenFileDialog OpenFlashDialog;
		private Label label13;
		private TextBox FlashFileBox;
		private Button OpenFileButton;
		private Button WriteFirmwareButton;
		private DataGridView DataGrid4;
		private Button GetSample1Button;
		private Button WriteMultiCalibButton;
		private Button ClearButton2;
		private DataGridView DataGrid3;
		private TabPage tabPage12;
		private TabPage tabPage1;
		private TabControl tabControl2;
		private TrackBar ChgTrackBar;
		private TextBox ChgValueBox;
		private Button ChgButton;
		private GroupBox groupBox5;
		private TrackBar DisTrackBar;
		private TextBox DisValueBox;
		private GroupBox groupBox6;
		private ToolStripStatusLabel Pause;
		private ToolStripTextBox CapacityBoxx;
		private ToolStripLabel toolStripLabel12;
		private ToolStripButton SaveImageButton;
		private TabControl Kalibrácia;
		private Button WriteCalibButton;
		private ToolStripButton ClearChartButton;
		private ZedGraphControl Graph1;
		private Label label11;
		private TextBox XValueBox;
		private Button ClearButton;
		private Button GetSampleButton;
		private CheckBox Vcell6Check;
		private CheckBox Vcell5Check;
		private CheckBox Vcell4Check;
		private CheckBox Vcell3Check;
		private CheckBox Vcell2Check;
		private CheckBox Vcell1Check;
		private CheckBox VinpCheck;
		private CheckBox IdisCheck;
		private CheckBox IchCheck;
		private CheckBox VbatCheck;
		private DataGridView DataGrid2;
		private DataGridView DataGrid1;
		private TabControl tabControl1;
		private ToolStripSeparator toolStripSeparator5;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripSeparator toolStripSeparator1;
		private ZedGraphControl zedGraphControl1;
		private ToolStripTextBox Vcell6Boxx;
		private ToolStripTextBox Vcell5Boxx;
		private ToolStripTextBox Vcell4Boxx;
		private ToolStripTextBox Vcell3Boxx;
		private ToolStripTextBox Vcell2Boxx;
		private ToolStripTextBox Vcell1Boxx;
		private ToolStripLabel toolStripLabel6;
		private ToolStripLabel toolStripLabel10;
		private ToolStripLabel toolStripLabel11;
		private ToolStripLabel toolStripLabel7;
		private ToolStripLabel toolStripLabel8;
		private ToolStripLabel toolStripLabel9;
		private ToolStrip toolStrip1;
		private ToolStripTextBox TempBoxx;
		private ToolStripLabel toolStripLabel5;
		private ToolStripTextBox VinpBoxx;
		private ToolStripLabel toolStripLabel4;
		private ToolStripTextBox IdisBoxx;
		private ToolStripLabel toolStripLabel3;
		private ToolStripTextBox IchBoxx;
		private ToolStripLabel toolStripLabel2;
		private ToolStripTextBox VbatBoxx;
		private ToolStripLabel toolStripLabel1;
		private ToolStrip MainStrip;
		private Label VbatLabel;
		private Label label1;
		private Label label2;
		private Label label3;
		private Label label4;
		private Label label5;
		private Label label6;
		private Label label7;
		private Label label8;
		private Label label9;
		private Label label10;
		private TextBox Vcell1AdBox;
		private TextBox Vcell1Box;
		private TextBox Vcell2AdBox;
		private TextBox Vcell2Box;
		private TextBox Vcell3AdBox;
		private TextBox Vcell3Box;
		private TextBox Vcell4AdBox;
		private TextBox Vcell4Box;
		private TextBox Vcell5AdBox;
		private TextBox Vcell5Box;
		private TextBox Vcell6AdBox;
		private TextBox Vcell6Box;
		private GroupBox groupBox3;
		private TextBox IchBox;
		private TextBox IdisBox;
		private TextBox IchAdBox;
		private TextBox IdisAdBox;
		private TextBox VinpAdBox;
		private TextBox VinpBox;
		private GroupBox groupBox2;
		private TextBox VbatAdBox;
		private TextBox TempAdBox;
		private TextBox TempBox;
		private TextBox VbatBox;
		private GroupBox groupBox1;
		private System.Windows.Forms.Timer timer1;
		private ToolStripButton ExitButton;
		private ToolStripProgressBar ProgressBar;
		private ToolStripStatusLabel StatusLabel2;
		private ToolStripStatusLabel StatusLabel1;
		private ToolStripButton DetectButton;
		private ToolStrip ToolStrip;
		private StatusStrip StatusStrip;

		/// <summary>
		/// Windows Forms and the common dialogs such as OpenFileDialog need a single-threaded
		/// apartment on the UI thread.
		/// </summary>
		[STAThread]
		public static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new MainForm());
		}

		/// <summary>
		/// The order matters: the controls come from InitializeComponent, and every later step uses
		/// them. The helpers and delegates exist before any thread starts.
		/// </summary>
		public MainForm()
		{
			//
			// Required for Windows Form Designer support
			//

			InitializeComponent();
			// The form passes itself to each helper so the helper can reach its public state and
			// delegates.
			m_Charger = new Charger(this);
			m_AvrProgrammer = new AvrProgrammer(this);
			m_Uni_t = new Uni_t(this);
			m_DelegateUI = new MainForm.DelegateUI(this.MainForm_UI);
			m_DelegateResetKalib = new MainForm.DelegateResetKalib(this.MainForm_ResetKalib);
			m_DelegateSample = new MainForm.DelegateSample(this.MainForm_GetSample);
			m_DelegateMultiSample = new MainForm.DelegateMultiSample(this.MainForm_GetMultiSample);
			m_DelegateSliders = new MainForm.DelegateSliders(this.MainForm_Sliders);

			// These run after InitializeComponent because they fill grids and the graph that it
			// creates.
			this.MainForm_InitCalib(true);
			this.MainForm_InitGraph();
			this.MainForm_InitConfig();

			// Each open dialog accepts one file extension: .hex for flash, .eep for EEPROM and
			// .fsb for fuses. The matching path boxes start empty.
			OpenFlashDialog.Filter="(*.hex)|*.hex";
			FlashFileBox.Text="";
			OpenEepromDialog.Filter="(*.eep)|*.eep";
			EepromFileBox.Text="";
			OpenFuseDialog.Filter="(*.fsb)|*.fsb";
			FuseFileBox.Text="";
			
			// Detection starts last, after m_Charger exists. It runs off the UI thread, so serial
			// probing does not hold up the window while it appears.
			DetectThread= new Thread(new ThreadStart(MainForm_FindCharger));
			DetectThread.Start();

			// The page is disabled, hidden and removed from tabControl2, so it never shows. The
			// object still exists and could be added back.
			MainTabPage2.Enabled=false;
			MainTabPage2.Visible=false;
			tabControl2.TabPages.Remove(MainTabPage2);

			this.Text="Dorbetor Charger Studio v1.06";

		}

		/// <summary>
		/// Runs on DetectThread. Only a CHG_SerialInit result of 1 leads to
		/// MainForm_FirmwareUpdate(0); any other result just lets the thread end.
		/// </summary>
		private void MainForm_FindCharger() //Najde nabíjačku
		{
			if( m_Charger.CHG_SerialInit()==1) MainForm_FirmwareUpdate(0);
		}

		/// <summary>
		/// Builds the eight configuration grids one after another. Each grid gets a name column and
		/// a value column, and the names come from the ini section that matches the grid.
		/// </summary>
		private void MainForm_InitConfig() //Inicializácia UI pre načítanie konfigurácií
		{
			int i=0; 
			string[] LineValue= new string[2];

			// The ini file is looked up next to the executable and not in the current directory.
			m_IniFile=new IniFile(Application.StartupPath + "/ChargerStudio.ini");
			
			NICDconfigGrid.Rows.Clear();
			NICDconfigGrid.ColumnCount=2;
			NICDconfigGrid.Columns[0].Name="Názov položky";
			NICDconfigGrid.Columns[0].Width=500;
			NICDconfigGrid.Columns[1].Name="Hodnota položky";
			NICDconfigGrid.Columns[1].Width=200;
			// The "items" count is read again and parsed on every pass. Key i holds the name of
			// item i. Rows are added only for indexes up to items−2; for example, with items=3,
			// rows 0 and 1 are added and index 2 writes into the row already at that position.
			for( i=0;i<Convert.ToInt16(m_IniFile.IniReadValue("nicd","items"));i++)			
			{
				// The value column (cell 1) is left empty here; ReadConfigButtonClick fills it.
				if(i<Convert.ToInt16(m_IniFile.IniReadValue("nicd","items"))-1) NICDconfigGrid.Rows.Add(LineValue);
				NICDconfigGrid.Rows[i].Cells[0].Value=m_IniFile.IniReadValue("nicd",Convert.ToString(i));
			}

			NIMHconfigGrid.Rows.Clear();
			NIMHconfigGrid.ColumnCount=2;
			NIMHconfigGrid.Columns[0].Name="Názov položky";
			NIMHconfigGrid.Columns[0].Width=500;
			NIMHconfigGrid.Columns[1].Name="Hodnota položky";
			NIMHconfigGrid.Columns[1].Width=200;
			for( i=0;i<Convert.ToInt16(m_IniFile.IniReadValue("nimh","items"));i++)			
			{
				if(i<Convert.ToInt16(m_IniFile.IniReadValue("nimh","items"))-1) NIMHconfigGrid.Rows.Add(LineValue);
				NIMHconfigGrid.Rows[i].Cells[0].Value=m_IniFile.IniReadValue("nimh",Convert.ToString(i));
			}

			LIPOconfigGrid.Rows.Clear();
			LIPOconfigGrid.ColumnCount=2;
			LIPOconfigGrid.Columns[0].Name="Názov položky";
			LIPOconfigGrid.Columns[0].Width=500;
			LIPOconfigGrid.Columns[1].Name="Hodnota položky";
			LIPOconfigGrid.Columns[1].Width=200;
			for( i=0;i<Convert.ToInt16(m_IniFile.IniReadValue("lipo","items"));i++)			
			{
				if(i<Convert.ToInt16(m_IniFile.IniReadValue("lipo","items"))-1) LIPOconfigGrid.Rows.Add(LineValue);
				LIPOconfigGrid.Rows[i].Cells[0].Value=m_IniFile.IniReadValue("lipo",Convert.ToString(i));
			}

			LIIOconfigGrid.Rows.Clear();
			LIIOconfigGrid.ColumnCount=2;
			LIIOconfigGrid.Columns[0].Name="Názov položky";
			LIIOconfigGrid.Columns[0].Width=500;
			LIIOconfigGrid.Columns[1].Name="Hodnota položky";
			LIIOconfigGrid.Columns[1].Width=200;
			for( i=0;i<Convert.ToInt16(m_IniFile.IniReadValue("liio","items"));i++)			
			{
				if(i<Convert.ToInt16(m_IniFile.IniReadValue("liio","items"))-1) LIIOconfigGrid.Rows.Add(LineValue);
				LIIOconfigGrid.Rows[i].Cells[0].Value=m_IniFile.IniReadValue("liio",Convert.ToString(i));
			}

			LIFEconfigGrid.Rows.Clear();
			LIFEconfigGrid.ColumnCount=2;
			LIFEconfigGrid.Columns[0].Name="Názov položky";
			LIFEconfigGrid.Columns[0].Width=500;
			LIFEconfigGrid.Columns[1].Name="Hodnota položky";
			LIFEconfigGrid.Columns[1].Width=200;
			for( i=0;i<Convert.ToInt16(m_IniFile.IniReadValue("life","items"));i++)			
			{
				if(i<Convert.ToInt16(m_IniFile.IniReadValue("life","items"))-1) LIFEconfigGrid.Rows.Add(LineValue);
				LIFEconfigGrid.Rows[i].Cells[0].Value=m_IniFile.IniReadValue("life",Convert.ToString(i));
			}

			PBconfigGrid.Rows.Clear();
			PBconfigGrid.ColumnCount=2;
			PBconfigGrid.Columns[0].Name="Názov položky";
			PBconfigGrid.Columns[0].Width=500;
			PBconfigGrid.Columns[1].Name="Hodnota položky";
			PBconfigGrid.Columns[1].Width=200;
			for( i=0;i<Convert.ToInt16(m_IniFile.IniReadValue("pb","items"));i++)			
			{
				if(i<Convert.ToInt16(m_IniFile.IniReadValue("pb","items"))-1) PBconfigGrid.Rows.Add(LineValue);
				PBconfigGrid.Rows[i].Cells[0].Value=m_IniFile.IniReadValue("pb",Convert.ToString(i));
			}

			RAMconfigGrid.Rows.Clear();
			RAMconfigGrid.ColumnCount=2;
			RAMconfigGrid.Columns[0].Name="Názov položky";
			RAMconfigGrid.Columns[0].Width=500;
			RAMconfigGrid.Columns[1].Name="Hodnota položky";
			RAMconfigGrid.Columns[1].Width=200;
			for( i=0;i<Convert.ToInt16(m_IniFile.IniReadValue("ram","items"));i++)			
			{
				if(i<Convert.ToInt16(m_IniFile.IniReadValue("ram","items"))-1) RAMconfigGrid.Rows.Add(LineValue);
				RAMconfigGrid.Rows[i].Cells[0].Value=m_IniFile.IniReadValue("ram",Convert.ToString(i));
			}

			GLOBALconfigGrid.Rows.Clear();
			GLOBALconfigGrid.ColumnCount=2;
			GLOBALconfigGrid.Columns[0].Name="Názov položky";
			GLOBALconfigGrid.Columns[0].Width=500;
			GLOBALconfigGrid.Columns[1].Name="Hodnota položky";
			GLOBALconfigGrid.Columns[1].Width=200;
			for( i=0;i<Convert.ToInt16(m_IniFile.IniReadValue("global","items"));i++)			
			{
				if(i<Convert.ToInt16(m_IniFile.IniReadValue("global","items"))-1) GLOBALconfigGrid.Rows.Add(LineValue);
				GLOBALconfigGrid.Rows[i].Cells[0].Value=m_IniFile.IniReadValue("global",Convert.ToString(i));
			}
		}

		/// <summary>
		/// Reads the profile of the selected tab from the charger and shows the values in the
		/// matching grid's value column.
		/// </summary>
		private void ReadConfigButtonClick(object sender, EventArgs e) //načítanie hodnôt nabíjacieho profilu
		{
			// The tab index is both the profile number sent to the charger and the switch key
			// below: 0 NiCd, 1 NiMH, 2 LiPo, 3 Li-ion, 4 LiFe, 5 Pb, 6 RAM, 7 global. The tab
			// order and this switch must stay in step.
			int k=m_Charger.CHG_ReadCfg(tabControl1.SelectedIndex);

			// A zero result means nothing was read, so the grid stays as it was. A negative result
			// also skips the loop, since the condition i<k is false at once.
			if(k!=0) //+OK
			{
				// k must not exceed the row count of the target grid, which comes from that
				// section's "items" in the ini file, or Rows[i] goes out of range.
				for(int i=0;i<k;i++)
				{
					switch (tabControl1.SelectedIndex)
					{
						case 0:
							// Values read from the charger are shown in red and centred, which
							// sets them apart from the default style of the cells.
							NICDconfigGrid.Rows[i].Cells[1].Value=Convert.ToString(Config[i]);
							NICDconfigGrid.Rows[i].Cells[1].Style.ForeColor=Color.Red;
							NICDconfigGrid.Rows[i].Cells[1].Style.Alignment=DataGridViewContentAlignment.MiddleCenter;
							break;
						case 1:
							NIMHconfigGrid.Rows[i].Cells[1].Value=Convert.ToString(Config[i]);
							NIMHconfigGrid.Rows[i].Cells[1].Style.ForeColor=Color.Red;
							NIMHconfigGrid.Rows[i].Cells[1].Style.Alignment=DataGridViewContentAlignment.MiddleCenter;
							break;
						case 2:
							LIPOconfigGrid.Rows[i].Cells[1].Value=Convert.ToString(Config[i]);
							LIPOconfigGrid.Rows[i].Cells[1].Style.ForeColor=Color.Red;
							LIPOconfigGrid.Rows[i].Cells[1].Style.Alignment=DataGridViewContentAlignment.MiddleCenter;
							break;
						case 3:
							LIIOconfigGrid.Rows[i].Cells[1].Value=Convert.ToString(Config[i]);
							LIIOconfigGrid.Rows[i].Cells[1].Style.ForeColor=Color.Red;
							LIIOconfigGrid.Rows[i].Cells[1].Style.Alignment=DataGridViewContentAlignment.MiddleCenter;
							break;
						case 4:
							LIFEconfigGrid.Rows[i].Cells[1].Value=Convert.ToString(Config[i]);
							LIFEconfigGrid.Rows[i].Cells[1].Style.ForeColor=Color.Red;
							LIFEconfigGrid.Rows[i].Cells[1].Style.Alignment=DataGridViewContentAlignment.MiddleCenter;
							break;
						case 5:
							PBconfigGrid.Rows[i].Cells[1].Value=Convert.ToString(Config[i]);
							PBconfigGrid.Rows[i].Cells[1].Style.ForeColor=Color.Red;
							PBconfigGrid.Rows[i].Cells[1].Style.Alignment=DataGridViewContentAlignment.MiddleCenter;
							break;
						case 6:
							RAMconfigGrid.Rows[i].Cells[1].Value=Convert.ToString(Config[i]);
							RAMconfigGrid.Rows[i].Cells[1].Style.ForeColor=Color.Red;
							RAMconfigGrid.Rows[i].Cells[1].Style.Alignment=DataGridViewContentAlignment.MiddleCenter;
							break;
						case 7:
							GLOBALconfigGrid.Rows[i].Cells[1].Value=Convert.ToString(Config[i]);
							GLOBALconfigGrid.Rows[i].Cells[1].Style.ForeColor=Color.Red;
							GLOBALconfigGrid.Rows[i].Cells[1].Style.Alignment=DataGridViewContentAlignment.MiddleCenter;
							break;
					}
				}
			}
		}

		/// <summary>
		/// Saves the current calibration result into row copy of DataGrid5, then resets DataGrid1
		/// to empty K and Q rows and DataGrid2 to an empty sample table.
		/// </summary>
		private void MainForm_ResetKalib(int copy) //vymazanie kalibracii
		{
			// The K and Q values are copied before the Clear below, which would otherwise discard
			// them. DataGrid5 must already have a row at index copy, with columns 4 and 5.
			DataGrid5.Rows[copy].Cells[4].Value=DataGrid1.Rows[0].Cells[1].Value;
			DataGrid5.Rows[copy].Cells[5].Value=DataGrid1.Rows[1].Cells[1].Value;
			string[] Row= new string[9];

			// DataGrid1 is rebuilt with two columns and rows labelled "Koeficient K" and
			// "Koeficient Q". The coefficients written later go into column 1, which is the column
			// copied above on the next reset.
			DataGrid1.Rows.Clear();
			DataGrid1.ColumnCount=2;
			DataGrid1.Columns[0].Name="Kalibrovaná hodnota";
			DataGrid1.Columns[0].Width=200;
			DataGrid1.Columns[1].Name="Hodnota Y";
			DataGrid1.Rows.Add(Row);
			DataGrid1.Rows[0].Cells[0].Value="Koeficient K";
			DataGrid1.Rows[1].Cells[0].Value="Koeficient Q";

			// DataGrid2 is cleared and rebuilt with time, X and Y columns.
			DataGrid2.Rows.Clear();
			DataGrid2.ColumnCount=3;
			DataGrid2.Columns[0].Name="Čas";
			DataGrid2.Columns[1].Name="Hodnota X";
			DataGrid2.Columns[2].Name="Hodnota Y";
			// Row 0 is deselected after the rebuild, so no row is shown as selected.
			DataGrid2.Rows[0].Selected=false;
		}

	}
}
