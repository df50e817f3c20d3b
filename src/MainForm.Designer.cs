namespace ChargerStudio
{
	partial class MainForm
	{
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.ToolStrip = new System.Windows.Forms.ToolStrip();
			this.DetectButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.PlayButton = new System.Windows.Forms.ToolStripButton();
			this.StopButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.ClearChartButton = new System.Windows.Forms.ToolStripButton();
			this.SaveImageButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.ReadConfigButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.ExitButton = new System.Windows.Forms.ToolStripButton();
			this.MainStrip = new System.Windows.Forms.ToolStrip();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.VbatBoxx = new System.Windows.Forms.ToolStripTextBox();
			this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
			this.IchBoxx = new System.Windows.Forms.ToolStripTextBox();
			this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
			this.IdisBoxx = new System.Windows.Forms.ToolStripTextBox();
			this.toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
			this.VinpBoxx = new System.Windows.Forms.ToolStripTextBox();
			this.toolStripLabel5 = new System.Windows.Forms.ToolStripLabel();
			this.TempBoxx = new System.Windows.Forms.ToolStripTextBox();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripLabel12 = new System.Windows.Forms.ToolStripLabel();
			this.CapacityBoxx = new System.Windows.Forms.ToolStripTextBox();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripLabel6 = new System.Windows.Forms.ToolStripLabel();
			this.Vcell1Boxx = new System.Windows.Forms.ToolStripTextBox();
			this.toolStripLabel7 = new System.Windows.Forms.ToolStripLabel();
			this.Vcell2Boxx = new System.Windows.Forms.ToolStripTextBox();
			this.toolStripLabel8 = new System.Windows.Forms.ToolStripLabel();
			this.Vcell3Boxx = new System.Windows.Forms.ToolStripTextBox();
			this.toolStripLabel9 = new System.Windows.Forms.ToolStripLabel();
			this.Vcell4Boxx = new System.Windows.Forms.ToolStripTextBox();
			this.toolStripLabel10 = new System.Windows.Forms.ToolStripLabel();
			this.Vcell5Boxx = new System.Windows.Forms.ToolStripTextBox();
			this.toolStripLabel11 = new System.Windows.Forms.ToolStripLabel();
			this.Vcell6Boxx = new System.Windows.Forms.ToolStripTextBox();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.StatusStrip = new System.Windows.Forms.StatusStrip();
			this.StatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.StatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
			this.ProgressBar = new System.Windows.Forms.ToolStripProgressBar();
			this.Pause = new System.Windows.Forms.ToolStripStatusLabel();
			this.tabControl2 = new System.Windows.Forms.TabControl();
			this.MainTabPage1 = new System.Windows.Forms.TabPage();
			this.MainTabPage2 = new System.Windows.Forms.TabPage();
			this.MainTabPage3 = new System.Windows.Forms.TabPage();
			this.MainTabPage4 = new System.Windows.Forms.TabPage();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.VbatLabel = new System.Windows.Forms.Label();
			this.VbatBox = new System.Windows.Forms.TextBox();
			this.VbatAdBox = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.TempBox = new System.Windows.Forms.TextBox();
			this.TempAdBox = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.IchBox = new System.Windows.Forms.TextBox();
			this.IchAdBox = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.IdisBox = new System.Windows.Forms.TextBox();
			this.IdisAdBox = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.VinpBox = new System.Windows.Forms.TextBox();
			this.VinpAdBox = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.Vcell1Box = new System.Windows.Forms.TextBox();
			this.Vcell1AdBox = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.Vcell2Box = new System.Windows.Forms.TextBox();
			this.Vcell2AdBox = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.Vcell3Box = new System.Windows.Forms.TextBox();
			this.Vcell3AdBox = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.Vcell4Box = new System.Windows.Forms.TextBox();
			this.Vcell4AdBox = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.Vcell5Box = new System.Windows.Forms.TextBox();
			this.Vcell5AdBox = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.Vcell6Box = new System.Windows.Forms.TextBox();
			this.Vcell6AdBox = new System.Windows.Forms.TextBox();
			this.Graph2 = new ZedGraph.ZedGraphControl();
			this.Graph1 = new ZedGraph.ZedGraphControl();
			this.zedGraphControl1 = new ZedGraph.ZedGraphControl();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.CfgTab1 = new System.Windows.Forms.TabPage();
			this.NICDconfigGrid = new ChargerStudio.NewRowGrid();
			this.CfgTab2 = new System.Windows.Forms.TabPage();
			this.NIMHconfigGrid = new ChargerStudio.NewRowGrid();
			this.CfgTab3 = new System.Windows.Forms.TabPage();
			this.LIPOconfigGrid = new ChargerStudio.NewRowGrid();
			this.CfgTab4 = new System.Windows.Forms.TabPage();
			this.LIIOconfigGrid = new ChargerStudio.NewRowGrid();
			this.CfgTab5 = new System.Windows.Forms.TabPage();
			this.LIFEconfigGrid = new ChargerStudio.NewRowGrid();
			this.CfgTab6 = new System.Windows.Forms.TabPage();
			this.PBconfigGrid = new ChargerStudio.NewRowGrid();
			this.CfgTab7 = new System.Windows.Forms.TabPage();
			this.RAMconfigGrid = new ChargerStudio.NewRowGrid();
			this.CfgTab8 = new System.Windows.Forms.TabPage();
			this.GLOBALconfigGrid = new ChargerStudio.NewRowGrid();
			this.VbatCheck = new System.Windows.Forms.CheckBox();
			this.IchCheck = new System.Windows.Forms.CheckBox();
			this.IdisCheck = new System.Windows.Forms.CheckBox();
			this.VinpCheck = new System.Windows.Forms.CheckBox();
			this.Vcell1Check = new System.Windows.Forms.CheckBox();
			this.Vcell2Check = new System.Windows.Forms.CheckBox();
			this.Vcell3Check = new System.Windows.Forms.CheckBox();
			this.Vcell4Check = new System.Windows.Forms.CheckBox();
			this.Vcell5Check = new System.Windows.Forms.CheckBox();
			this.Vcell6Check = new System.Windows.Forms.CheckBox();
			this.PortCombo = new System.Windows.Forms.ComboBox();
			this.PortButton = new System.Windows.Forms.Button();
			this.Kalibrácia = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.tabPage12 = new System.Windows.Forms.TabPage();
			this.tabPage5 = new System.Windows.Forms.TabPage();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.DataGrid1 = new ChargerStudio.NewRowGrid();
			this.DataGrid2 = new ChargerStudio.NewRowGrid();
			this.label11 = new System.Windows.Forms.Label();
			this.XValueBox = new System.Windows.Forms.TextBox();
			this.GetSampleButton = new System.Windows.Forms.Button();
			this.WriteCalibButton = new System.Windows.Forms.Button();
			this.ClearButton = new System.Windows.Forms.Button();
			this.DataGrid4 = new ChargerStudio.NewRowGrid();
			this.DataGrid3 = new ChargerStudio.NewRowGrid();
			this.GetSample1Button = new System.Windows.Forms.Button();
			this.WriteMultiCalibButton = new System.Windows.Forms.Button();
			this.ClearButton2 = new System.Windows.Forms.Button();
			this.DataGrid6 = new ChargerStudio.NewRowGrid();
			this.SafeKalibButton = new System.Windows.Forms.Button();
			this.DataGrid5 = new ChargerStudio.NewRowGrid();
			this.label14 = new System.Windows.Forms.Label();
			this.XValueBox2 = new System.Windows.Forms.TextBox();
			this.AutoKalibButton = new System.Windows.Forms.Button();
			this.StopAutoKalibButton = new System.Windows.Forms.Button();
			this.WriteAutoKalibButton = new System.Windows.Forms.Button();
			this.ClearButton3 = new System.Windows.Forms.Button();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.ChgTrackBar = new System.Windows.Forms.TrackBar();
			this.ChgValueBox = new System.Windows.Forms.TextBox();
			this.ChgButton = new System.Windows.Forms.Button();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.DisTrackBar = new System.Windows.Forms.TrackBar();
			this.DisValueBox = new System.Windows.Forms.TextBox();
			this.DisButton = new System.Windows.Forms.Button();
			this.tabControl3 = new System.Windows.Forms.TabControl();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.tabPage6 = new System.Windows.Forms.TabPage();
			this.label13 = new System.Windows.Forms.Label();
			this.FlashFileBox = new System.Windows.Forms.TextBox();
			this.OpenFileButton = new System.Windows.Forms.Button();
			this.WriteFirmwareButton = new System.Windows.Forms.Button();
			this.button9 = new System.Windows.Forms.Button();
			this.groupBox10 = new System.Windows.Forms.GroupBox();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.PortButton1 = new System.Windows.Forms.Button();
			this.label17 = new System.Windows.Forms.Label();
			this.DeviceIdBox = new System.Windows.Forms.TextBox();
			this.SignatureButton = new System.Windows.Forms.Button();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.label12 = new System.Windows.Forms.Label();
			this.LoaderFlashBox = new System.Windows.Forms.TextBox();
			this.FlashOpenButton = new System.Windows.Forms.Button();
			this.groupBox8 = new System.Windows.Forms.GroupBox();
			this.label20 = new System.Windows.Forms.Label();
			this.EepromFileBox = new System.Windows.Forms.TextBox();
			this.EepromOpenButton = new System.Windows.Forms.Button();
			this.groupBox9 = new System.Windows.Forms.GroupBox();
			this.label19 = new System.Windows.Forms.Label();
			this.FuseFileBox = new System.Windows.Forms.TextBox();
			this.FuseOpenButton = new System.Windows.Forms.Button();
			this.WriteAllButton = new System.Windows.Forms.Button();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.FuseBitsBox = new System.Windows.Forms.CheckedListBox();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.timer2 = new System.Windows.Forms.Timer(this.components);
			this.OpenFlashDialog = new System.Windows.Forms.OpenFileDialog();
			this.OpenEepromDialog = new System.Windows.Forms.OpenFileDialog();
			this.OpenFuseDialog = new System.Windows.Forms.OpenFileDialog();
			this.ToolStrip.SuspendLayout();
			this.MainStrip.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.StatusStrip.SuspendLayout();
			this.tabControl2.SuspendLayout();
			this.MainTabPage1.SuspendLayout();
			this.MainTabPage2.SuspendLayout();
			this.MainTabPage3.SuspendLayout();
			this.MainTabPage4.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.CfgTab1.SuspendLayout();
			this.CfgTab2.SuspendLayout();
			this.CfgTab3.SuspendLayout();
			this.CfgTab4.SuspendLayout();
			this.CfgTab5.SuspendLayout();
			this.CfgTab6.SuspendLayout();
			this.CfgTab7.SuspendLayout();
			this.CfgTab8.SuspendLayout();
			this.Kalibrácia.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage12.SuspendLayout();
			this.tabPage5.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.tabControl3.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.tabPage6.SuspendLayout();
			this.groupBox10.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.groupBox8.SuspendLayout();
			this.groupBox9.SuspendLayout();
			this.groupBox4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.NICDconfigGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.NIMHconfigGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LIPOconfigGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LIIOconfigGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LIFEconfigGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PBconfigGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RAMconfigGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.GLOBALconfigGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DataGrid1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DataGrid2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DataGrid4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DataGrid3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DataGrid6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DataGrid5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ChgTrackBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DisTrackBar)).BeginInit();
			this.SuspendLayout();
			// 
			// ToolStrip
			// 
			this.ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.DetectButton,
			this.toolStripSeparator1,
			this.PlayButton,
			this.StopButton,
			this.toolStripSeparator2,
			this.ClearChartButton,
			this.SaveImageButton,
			this.toolStripSeparator3,
			this.ReadConfigButton,
			this.toolStripSeparator4,
			this.ExitButton});
			this.ToolStrip.Location = new System.Drawing.Point(0, 0);
			this.ToolStrip.Name = "ToolStrip";
			this.ToolStrip.Size = new System.Drawing.Size(1264, 25);
			this.ToolStrip.TabIndex = 0;
			this.ToolStrip.Text = "ToolStrip";
			// 
			// DetectButton
			// 
			this.DetectButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.DetectButton.Name = "DetectButton";
			this.DetectButton.Text = "Detekcia";
			this.DetectButton.Click += new System.EventHandler(this.DetectButtonClick);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// PlayButton
			// 
			this.PlayButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.PlayButton.Name = "PlayButton";
			this.PlayButton.Text = "Spustiť meranie";
			this.PlayButton.Click += new System.EventHandler(this.PlayButtonClick);
			// 
			// StopButton
			// 
			this.StopButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.StopButton.Name = "StopButton";
			this.StopButton.Text = "Zastaviť meranie";
			this.StopButton.Click += new System.EventHandler(this.StopButtonClick);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// ClearChartButton
			// 
			this.ClearChartButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.ClearChartButton.Name = "ClearChartButton";
			this.ClearChartButton.Text = "Vymazať graf";
			this.ClearChartButton.Click += new System.EventHandler(this.ClearChartButtonClick);
			// 
			// SaveImageButton
			// 
			this.SaveImageButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.SaveImageButton.Name = "SaveImageButton";
			this.SaveImageButton.Text = "Uložiť obrázok";
			this.SaveImageButton.Click += new System.EventHandler(this.SaveImageButtonClick);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
			// 
			// ReadConfigButton
			// 
			this.ReadConfigButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.ReadConfigButton.Name = "ReadConfigButton";
			this.ReadConfigButton.Text = "Načítať profil";
			this.ReadConfigButton.Click += new System.EventHandler(this.ReadConfigButtonClick);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
			// 
			// ExitButton
			// 
			this.ExitButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.ExitButton.Name = "ExitButton";
			this.ExitButton.Text = "Koniec";
			this.ExitButton.Click += new System.EventHandler(this.ExitButtonClick);
			// 
			// MainStrip
			// 
			this.MainStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripLabel1,
			this.VbatBoxx,
			this.toolStripLabel2,
			this.IchBoxx,
			this.toolStripLabel3,
			this.IdisBoxx,
			this.toolStripLabel4,
			this.VinpBoxx,
			this.toolStripLabel5,
			this.TempBoxx,
			this.toolStripSeparator5,
			this.toolStripLabel12,
			this.CapacityBoxx});
			this.MainStrip.Location = new System.Drawing.Point(0, 25);
			this.MainStrip.Name = "MainStrip";
			this.MainStrip.Size = new System.Drawing.Size(1264, 25);
			this.MainStrip.TabIndex = 1;
			this.MainStrip.Text = "MainStrip";
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Text = "Vbat:";
			// 
			// VbatBoxx
			// 
			this.VbatBoxx.AutoSize = false;
			this.VbatBoxx.Name = "VbatBoxx";
			this.VbatBoxx.ReadOnly = true;
			this.VbatBoxx.Size = new System.Drawing.Size(70, 25);
			this.VbatBoxx.Text = "0.0 V";
			// 
			// toolStripLabel2
			// 
			this.toolStripLabel2.Name = "toolStripLabel2";
			this.toolStripLabel2.Text = "Ich:";
			// 
			// IchBoxx
			// 
			this.IchBoxx.AutoSize = false;
			this.IchBoxx.Name = "IchBoxx";
			this.IchBoxx.ReadOnly = true;
			this.IchBoxx.Size = new System.Drawing.Size(70, 25);
			this.IchBoxx.Text = "0.0 A";
			// 
			// toolStripLabel3
			// 
			this.toolStripLabel3.Name = "toolStripLabel3";
			this.toolStripLabel3.Text = "Idis:";
			// 
			// IdisBoxx
			// 
			this.IdisBoxx.AutoSize = false;
			this.IdisBoxx.Name = "IdisBoxx";
			this.IdisBoxx.ReadOnly = true;
			this.IdisBoxx.Size = new System.Drawing.Size(70, 25);
			this.IdisBoxx.Text = "0.0 A";
			// 
			// toolStripLabel4
			// 
			this.toolStripLabel4.Name = "toolStripLabel4";
			this.toolStripLabel4.Text = "Vinp:";
			// 
			// VinpBoxx
			// 
			this.VinpBoxx.AutoSize = false;
			this.VinpBoxx.Name = "VinpBoxx";
			this.VinpBoxx.ReadOnly = true;
			this.VinpBoxx.Size = new System.Drawing.Size(70, 25);
			this.VinpBoxx.Text = "0.0 V";
			// 
			// toolStripLabel5
			// 
			this.toolStripLabel5.Name = "toolStripLabel5";
			this.toolStripLabel5.Text = "Teplota:";
			// 
			// TempBoxx
			// 
			this.TempBoxx.AutoSize = false;
			this.TempBoxx.Name = "TempBoxx";
			this.TempBoxx.ReadOnly = true;
			this.TempBoxx.Size = new System.Drawing.Size(70, 25);
			this.TempBoxx.Text = "0.0 °C";
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripLabel12
			// 
			this.toolStripLabel12.IsLink = true;
			this.toolStripLabel12.Name = "toolStripLabel12";
			this.toolStripLabel12.Text = "Kapacita:";
			this.toolStripLabel12.ToolTipText = "Zobraziť alebo skryť kapacitu v grafe";
			this.toolStripLabel12.Click += new System.EventHandler(this.ToolStripLabel12Click);
			// 
			// CapacityBoxx
			// 
			this.CapacityBoxx.AutoSize = false;
			this.CapacityBoxx.Name = "CapacityBoxx";
			this.CapacityBoxx.ReadOnly = true;
			this.CapacityBoxx.Size = new System.Drawing.Size(80, 25);
			this.CapacityBoxx.Text = "0 mAh";
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripLabel6,
			this.Vcell1Boxx,
			this.toolStripLabel7,
			this.Vcell2Boxx,
			this.toolStripLabel8,
			this.Vcell3Boxx,
			this.toolStripLabel9,
			this.Vcell4Boxx,
			this.toolStripLabel10,
			this.Vcell5Boxx,
			this.toolStripLabel11,
			this.Vcell6Boxx,
			this.toolStripSeparator6});
			this.toolStrip1.Location = new System.Drawing.Point(0, 50);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(1264, 25);
			this.toolStrip1.TabIndex = 2;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// toolStripLabel6
			// 
			this.toolStripLabel6.Name = "toolStripLabel6";
			this.toolStripLabel6.Text = "Vcell1:";
			// 
			// Vcell1Boxx
			// 
			this.Vcell1Boxx.AutoSize = false;
			this.Vcell1Boxx.Name = "Vcell1Boxx";
			this.Vcell1Boxx.ReadOnly = true;
			this.Vcell1Boxx.Size = new System.Drawing.Size(70, 25);
			this.Vcell1Boxx.Text = "0.0 V";
			// 
			// toolStripLabel7
			// 
			this.toolStripLabel7.Name = "toolStripLabel7";
			this.toolStripLabel7.Text = "Vcell2:";
			// 
			// Vcell2Boxx
			// 
			this.Vcell2Boxx.AutoSize = false;
			this.Vcell2Boxx.Name = "Vcell2Boxx";
			this.Vcell2Boxx.ReadOnly = true;
			this.Vcell2Boxx.Size = new System.Drawing.Size(70, 25);
			this.Vcell2Boxx.Text = "0.0 V";
			// 
			// toolStripLabel8
			// 
			this.toolStripLabel8.Name = "toolStripLabel8";
			this.toolStripLabel8.Text = "Vcell3:";
			// 
			// Vcell3Boxx
			// 
			this.Vcell3Boxx.AutoSize = false;
			this.Vcell3Boxx.Name = "Vcell3Boxx";
			this.Vcell3Boxx.ReadOnly = true;
			this.Vcell3Boxx.Size = new System.Drawing.Size(70, 25);
			this.Vcell3Boxx.Text = "0.0 V";
			// 
			// toolStripLabel9
			// 
			this.toolStripLabel9.Name = "toolStripLabel9";
			this.toolStripLabel9.Text = "Vcell4:";
			// 
			// Vcell4Boxx
			// 
			this.Vcell4Boxx.AutoSize = false;
			this.Vcell4Boxx.Name = "Vcell4Boxx";
			this.Vcell4Boxx.ReadOnly = true;
			this.Vcell4Boxx.Size = new System.Drawing.Size(70, 25);
			this.Vcell4Boxx.Text = "0.0 V";
			// 
			// toolStripLabel10
			// 
			this.toolStripLabel10.Name = "toolStripLabel10";
			this.toolStripLabel10.Text = "Vcell5:";
			// 
			// Vcell5Boxx
			// 
			this.Vcell5Boxx.AutoSize = false;
			this.Vcell5Boxx.Name = "Vcell5Boxx";
			this.Vcell5Boxx.ReadOnly = true;
			this.Vcell5Boxx.Size = new System.Drawing.Size(70, 25);
			this.Vcell5Boxx.Text = "0.0 V";
			// 
			// toolStripLabel11
			// 
			this.toolStripLabel11.Name = "toolStripLabel11";
			this.toolStripLabel11.Text = "Vcell6:";
			// 
			// Vcell6Boxx
			// 
			this.Vcell6Boxx.AutoSize = false;
			this.Vcell6Boxx.Name = "Vcell6Boxx";
			this.Vcell6Boxx.ReadOnly = true;
			this.Vcell6Boxx.Size = new System.Drawing.Size(70, 25);
			this.Vcell6Boxx.Text = "0.0 V";
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
			// 
			// StatusStrip
			// 
			this.StatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.StatusLabel1,
			this.StatusLabel2,
			this.ProgressBar,
			this.Pause});
			this.StatusStrip.Location = new System.Drawing.Point(0, 940);
			this.StatusStrip.Name = "StatusStrip";
			this.StatusStrip.Size = new System.Drawing.Size(1264, 22);
			this.StatusStrip.TabIndex = 3;
			this.StatusStrip.Text = "StatusStrip";
			// 
			// StatusLabel1
			// 
			this.StatusLabel1.AutoSize = false;
			this.StatusLabel1.Name = "StatusLabel1";
			this.StatusLabel1.Size = new System.Drawing.Size(300, 17);
			this.StatusLabel1.Text = "";
			this.StatusLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// StatusLabel2
			// 
			this.StatusLabel2.Name = "StatusLabel2";
			this.StatusLabel2.Spring = true;
			this.StatusLabel2.Text = "";
			this.StatusLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ProgressBar
			// 
			this.ProgressBar.Name = "ProgressBar";
			this.ProgressBar.Size = new System.Drawing.Size(200, 16);
			// 
			// Pause
			// 
			this.Pause.Name = "Pause";
			this.Pause.Size = new System.Drawing.Size(10, 17);
			this.Pause.Text = " ";
			// 
			// tabControl2
			// 
			this.tabControl2.Controls.Add(this.MainTabPage1);
			this.tabControl2.Controls.Add(this.MainTabPage2);
			this.tabControl2.Controls.Add(this.MainTabPage3);
			this.tabControl2.Controls.Add(this.MainTabPage4);
			this.tabControl2.Controls.Add(this.tabPage2);
			this.tabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl2.Location = new System.Drawing.Point(0, 75);
			this.tabControl2.Name = "tabControl2";
			this.tabControl2.SelectedIndex = 0;
			this.tabControl2.Size = new System.Drawing.Size(1264, 865);
			this.tabControl2.TabIndex = 4;
			// 
			// MainTabPage1
			// 
			this.MainTabPage1.Controls.Add(this.Graph1);
			this.MainTabPage1.Controls.Add(this.Graph2);
			this.MainTabPage1.Controls.Add(this.groupBox3);
			this.MainTabPage1.Controls.Add(this.groupBox2);
			this.MainTabPage1.Controls.Add(this.groupBox1);
			this.MainTabPage1.Name = "MainTabPage1";
			this.MainTabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.MainTabPage1.TabIndex = 0;
			this.MainTabPage1.Text = "Meranie";
			this.MainTabPage1.UseVisualStyleBackColor = true;
			// 
			// MainTabPage2
			// 
			this.MainTabPage2.Controls.Add(this.zedGraphControl1);
			this.MainTabPage2.Name = "MainTabPage2";
			this.MainTabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.MainTabPage2.TabIndex = 1;
			this.MainTabPage2.Text = "Graf";
			this.MainTabPage2.UseVisualStyleBackColor = true;
			// 
			// MainTabPage3
			// 
			this.MainTabPage3.Controls.Add(this.tabControl1);
			this.MainTabPage3.Name = "MainTabPage3";
			this.MainTabPage3.Padding = new System.Windows.Forms.Padding(3);
			this.MainTabPage3.TabIndex = 2;
			this.MainTabPage3.Text = "Nabíjacie profily";
			this.MainTabPage3.UseVisualStyleBackColor = true;
			// 
			// MainTabPage4
			// 
			this.MainTabPage4.Controls.Add(this.Kalibrácia);
			this.MainTabPage4.Controls.Add(this.PortButton);
			this.MainTabPage4.Controls.Add(this.PortCombo);
			this.MainTabPage4.Controls.Add(this.Vcell6Check);
			this.MainTabPage4.Controls.Add(this.Vcell5Check);
			this.MainTabPage4.Controls.Add(this.Vcell4Check);
			this.MainTabPage4.Controls.Add(this.Vcell3Check);
			this.MainTabPage4.Controls.Add(this.Vcell2Check);
			this.MainTabPage4.Controls.Add(this.Vcell1Check);
			this.MainTabPage4.Controls.Add(this.VinpCheck);
			this.MainTabPage4.Controls.Add(this.IdisCheck);
			this.MainTabPage4.Controls.Add(this.IchCheck);
			this.MainTabPage4.Controls.Add(this.VbatCheck);
			this.MainTabPage4.Name = "MainTabPage4";
			this.MainTabPage4.Padding = new System.Windows.Forms.Padding(3);
			this.MainTabPage4.TabIndex = 3;
			this.MainTabPage4.Text = "Kalibrácia";
			this.MainTabPage4.UseVisualStyleBackColor = true;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.tabControl3);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.TabIndex = 4;
			this.tabPage2.Text = "Programovanie";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.TempAdBox);
			this.groupBox1.Controls.Add(this.TempBox);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.VbatAdBox);
			this.groupBox1.Controls.Add(this.VbatBox);
			this.groupBox1.Controls.Add(this.VbatLabel);
			this.groupBox1.Location = new System.Drawing.Point(6, 6);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(360, 80);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.Text = "Batéria";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.VinpAdBox);
			this.groupBox2.Controls.Add(this.VinpBox);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.IdisAdBox);
			this.groupBox2.Controls.Add(this.IdisBox);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.IchAdBox);
			this.groupBox2.Controls.Add(this.IchBox);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Location = new System.Drawing.Point(6, 92);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(360, 106);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.Text = "Prúdy a vstupné napätie";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.Vcell6AdBox);
			this.groupBox3.Controls.Add(this.Vcell6Box);
			this.groupBox3.Controls.Add(this.label10);
			this.groupBox3.Controls.Add(this.Vcell5AdBox);
			this.groupBox3.Controls.Add(this.Vcell5Box);
			this.groupBox3.Controls.Add(this.label9);
			this.groupBox3.Controls.Add(this.Vcell4AdBox);
			this.groupBox3.Controls.Add(this.Vcell4Box);
			this.groupBox3.Controls.Add(this.label8);
			this.groupBox3.Controls.Add(this.Vcell3AdBox);
			this.groupBox3.Controls.Add(this.Vcell3Box);
			this.groupBox3.Controls.Add(this.label7);
			this.groupBox3.Controls.Add(this.Vcell2AdBox);
			this.groupBox3.Controls.Add(this.Vcell2Box);
			this.groupBox3.Controls.Add(this.label6);
			this.groupBox3.Controls.Add(this.Vcell1AdBox);
			this.groupBox3.Controls.Add(this.Vcell1Box);
			this.groupBox3.Controls.Add(this.label5);
			this.groupBox3.Location = new System.Drawing.Point(6, 204);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(360, 184);
			this.groupBox3.TabIndex = 2;
			this.groupBox3.Text = "Napätie článkov";
			// 
			// VbatLabel
			// 
			this.VbatLabel.Location = new System.Drawing.Point(10, 22);
			this.VbatLabel.Name = "VbatLabel";
			this.VbatLabel.Size = new System.Drawing.Size(70, 20);
			this.VbatLabel.TabIndex = 0;
			this.VbatLabel.Text = "Vbat";
			this.VbatLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// VbatBox
			// 
			this.VbatBox.Location = new System.Drawing.Point(90, 22);
			this.VbatBox.Name = "VbatBox";
			this.VbatBox.ReadOnly = true;
			this.VbatBox.Size = new System.Drawing.Size(120, 20);
			this.VbatBox.TabIndex = 1;
			// 
			// VbatAdBox
			// 
			this.VbatAdBox.Location = new System.Drawing.Point(220, 22);
			this.VbatAdBox.Name = "VbatAdBox";
			this.VbatAdBox.ReadOnly = true;
			this.VbatAdBox.Size = new System.Drawing.Size(120, 20);
			this.VbatAdBox.TabIndex = 2;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(10, 48);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(70, 20);
			this.label1.TabIndex = 3;
			this.label1.Text = "Teplota";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TempBox
			// 
			this.TempBox.Location = new System.Drawing.Point(90, 48);
			this.TempBox.Name = "TempBox";
			this.TempBox.ReadOnly = true;
			this.TempBox.Size = new System.Drawing.Size(120, 20);
			this.TempBox.TabIndex = 4;
			// 
			// TempAdBox
			// 
			this.TempAdBox.Location = new System.Drawing.Point(220, 48);
			this.TempAdBox.Name = "TempAdBox";
			this.TempAdBox.ReadOnly = true;
			this.TempAdBox.Size = new System.Drawing.Size(120, 20);
			this.TempAdBox.TabIndex = 5;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(10, 22);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(70, 20);
			this.label2.TabIndex = 0;
			this.label2.Text = "Ich";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// IchBox
			// 
			this.IchBox.Location = new System.Drawing.Point(90, 22);
			this.IchBox.Name = "IchBox";
			this.IchBox.ReadOnly = true;
			this.IchBox.Size = new System.Drawing.Size(120, 20);
			this.IchBox.TabIndex = 1;
			// 
			// IchAdBox
			// 
			this.IchAdBox.Location = new System.Drawing.Point(220, 22);
			this.IchAdBox.Name = "IchAdBox";
			this.IchAdBox.ReadOnly = true;
			this.IchAdBox.Size = new System.Drawing.Size(120, 20);
			this.IchAdBox.TabIndex = 2;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(10, 48);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(70, 20);
			this.label3.TabIndex = 3;
			this.label3.Text = "Idis";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// IdisBox
			// 
			this.IdisBox.Location = new System.Drawing.Point(90, 48);
			this.IdisBox.Name = "IdisBox";
			this.IdisBox.ReadOnly = true;
			this.IdisBox.Size = new System.Drawing.Size(120, 20);
			this.IdisBox.TabIndex = 4;
			// 
			// IdisAdBox
			// 
			this.IdisAdBox.Location = new System.Drawing.Point(220, 48);
			this.IdisAdBox.Name = "IdisAdBox";
			this.IdisAdBox.ReadOnly = true;
			this.IdisAdBox.Size = new System.Drawing.Size(120, 20);
			this.IdisAdBox.TabIndex = 5;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(10, 74);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(70, 20);
			this.label4.TabIndex = 6;
			this.label4.Text = "Vinp";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// VinpBox
			// 
			this.VinpBox.Location = new System.Drawing.Point(90, 74);
			this.VinpBox.Name = "VinpBox";
			this.VinpBox.ReadOnly = true;
			this.VinpBox.Size = new System.Drawing.Size(120, 20);
			this.VinpBox.TabIndex = 7;
			// 
			// VinpAdBox
			// 
			this.VinpAdBox.Location = new System.Drawing.Point(220, 74);
			this.VinpAdBox.Name = "VinpAdBox";
			this.VinpAdBox.ReadOnly = true;
			this.VinpAdBox.Size = new System.Drawing.Size(120, 20);
			this.VinpAdBox.TabIndex = 8;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(10, 22);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(70, 20);
			this.label5.TabIndex = 0;
			this.label5.Text = "Vcell1";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Vcell1Box
			// 
			this.Vcell1Box.Location = new System.Drawing.Point(90, 22);
			this.Vcell1Box.Name = "Vcell1Box";
			this.Vcell1Box.ReadOnly = true;
			this.Vcell1Box.Size = new System.Drawing.Size(120, 20);
			this.Vcell1Box.TabIndex = 1;
			// 
			// Vcell1AdBox
			// 
			this.Vcell1AdBox.Location = new System.Drawing.Point(220, 22);
			this.Vcell1AdBox.Name = "Vcell1AdBox";
			this.Vcell1AdBox.ReadOnly = true;
			this.Vcell1AdBox.Size = new System.Drawing.Size(120, 20);
			this.Vcell1AdBox.TabIndex = 2;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(10, 48);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(70, 20);
			this.label6.TabIndex = 3;
			this.label6.Text = "Vcell2";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Vcell2Box
			// 
			this.Vcell2Box.Location = new System.Drawing.Point(90, 48);
			this.Vcell2Box.Name = "Vcell2Box";
			this.Vcell2Box.ReadOnly = true;
			this.Vcell2Box.Size = new System.Drawing.Size(120, 20);
			this.Vcell2Box.TabIndex = 4;
			// 
			// Vcell2AdBox
			// 
			this.Vcell2AdBox.Location = new System.Drawing.Point(220, 48);
			this.Vcell2AdBox.Name = "Vcell2AdBox";
			this.Vcell2AdBox.ReadOnly = true;
			this.Vcell2AdBox.Size = new System.Drawing.Size(120, 20);
			this.Vcell2AdBox.TabIndex = 5;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(10, 74);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(70, 20);
			this.label7.TabIndex = 6;
			this.label7.Text = "Vcell3";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Vcell3Box
			// 
			this.Vcell3Box.Location = new System.Drawing.Point(90, 74);
			this.Vcell3Box.Name = "Vcell3Box";
			this.Vcell3Box.ReadOnly = true;
			this.Vcell3Box.Size = new System.Drawing.Size(120, 20);
			this.Vcell3Box.TabIndex = 7;
			// 
			// Vcell3AdBox
			// 
			this.Vcell3AdBox.Location = new System.Drawing.Point(220, 74);
			this.Vcell3AdBox.Name = "Vcell3AdBox";
			this.Vcell3AdBox.ReadOnly = true;
			this.Vcell3AdBox.Size = new System.Drawing.Size(120, 20);
			this.Vcell3AdBox.TabIndex = 8;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(10, 100);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(70, 20);
			this.label8.TabIndex = 9;
			this.label8.Text = "Vcell4";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Vcell4Box
			// 
			this.Vcell4Box.Location = new System.Drawing.Point(90, 100);
			this.Vcell4Box.Name = "Vcell4Box";
			this.Vcell4Box.ReadOnly = true;
			this.Vcell4Box.Size = new System.Drawing.Size(120, 20);
			this.Vcell4Box.TabIndex = 10;
			// 
			// Vcell4AdBox
			// 
			this.Vcell4AdBox.Location = new System.Drawing.Point(220, 100);
			this.Vcell4AdBox.Name = "Vcell4AdBox";
			this.Vcell4AdBox.ReadOnly = true;
			this.Vcell4AdBox.Size = new System.Drawing.Size(120, 20);
			this.Vcell4AdBox.TabIndex = 11;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(10, 126);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(70, 20);
			this.label9.TabIndex = 12;
			this.label9.Text = "Vcell5";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Vcell5Box
			// 
			this.Vcell5Box.Location = new System.Drawing.Point(90, 126);
			this.Vcell5Box.Name = "Vcell5Box";
			this.Vcell5Box.ReadOnly = true;
			this.Vcell5Box.Size = new System.Drawing.Size(120, 20);
			this.Vcell5Box.TabIndex = 13;
			// 
			// Vcell5AdBox
			// 
			this.Vcell5AdBox.Location = new System.Drawing.Point(220, 126);
			this.Vcell5AdBox.Name = "Vcell5AdBox";
			this.Vcell5AdBox.ReadOnly = true;
			this.Vcell5AdBox.Size = new System.Drawing.Size(120, 20);
			this.Vcell5AdBox.TabIndex = 14;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(10, 152);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(70, 20);
			this.label10.TabIndex = 15;
			this.label10.Text = "Vcell6";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Vcell6Box
			// 
			this.Vcell6Box.Location = new System.Drawing.Point(90, 152);
			this.Vcell6Box.Name = "Vcell6Box";
			this.Vcell6Box.ReadOnly = true;
			this.Vcell6Box.Size = new System.Drawing.Size(120, 20);
			this.Vcell6Box.TabIndex = 16;
			// 
			// Vcell6AdBox
			// 
			this.Vcell6AdBox.Location = new System.Drawing.Point(220, 152);
			this.Vcell6AdBox.Name = "Vcell6AdBox";
			this.Vcell6AdBox.ReadOnly = true;
			this.Vcell6AdBox.Size = new System.Drawing.Size(120, 20);
			this.Vcell6AdBox.TabIndex = 17;
			// 
			// Graph2
			// 
			this.Graph2.Location = new System.Drawing.Point(6, 394);
			this.Graph2.Name = "Graph2";
			this.Graph2.Size = new System.Drawing.Size(360, 420);
			this.Graph2.TabIndex = 3;
			// 
			// Graph1
			// 
			this.Graph1.Location = new System.Drawing.Point(372, 6);
			this.Graph1.Name = "Graph1";
			this.Graph1.Size = new System.Drawing.Size(870, 808);
			this.Graph1.TabIndex = 4;
			// 
			// zedGraphControl1
			// 
			this.zedGraphControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.zedGraphControl1.Name = "zedGraphControl1";
			this.zedGraphControl1.TabIndex = 0;
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.CfgTab1);
			this.tabControl1.Controls.Add(this.CfgTab2);
			this.tabControl1.Controls.Add(this.CfgTab3);
			this.tabControl1.Controls.Add(this.CfgTab4);
			this.tabControl1.Controls.Add(this.CfgTab5);
			this.tabControl1.Controls.Add(this.CfgTab6);
			this.tabControl1.Controls.Add(this.CfgTab7);
			this.tabControl1.Controls.Add(this.CfgTab8);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.TabIndex = 0;
			// 
			// CfgTab1
			// 
			this.CfgTab1.Controls.Add(this.NICDconfigGrid);
			this.CfgTab1.Name = "CfgTab1";
			this.CfgTab1.Padding = new System.Windows.Forms.Padding(3);
			this.CfgTab1.TabIndex = 0;
			this.CfgTab1.Text = "NiCd";
			this.CfgTab1.UseVisualStyleBackColor = true;
			// 
			// NICDconfigGrid
			// 
			this.NICDconfigGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.NICDconfigGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.NICDconfigGrid.Name = "NICDconfigGrid";
			this.NICDconfigGrid.TabIndex = 0;
			// 
			// CfgTab2
			// 
			this.CfgTab2.Controls.Add(this.NIMHconfigGrid);
			this.CfgTab2.Name = "CfgTab2";
			this.CfgTab2.Padding = new System.Windows.Forms.Padding(3);
			this.CfgTab2.TabIndex = 1;
			this.CfgTab2.Text = "NiMH";
			this.CfgTab2.UseVisualStyleBackColor = true;
			// 
			// NIMHconfigGrid
			// 
			this.NIMHconfigGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.NIMHconfigGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.NIMHconfigGrid.Name = "NIMHconfigGrid";
			this.NIMHconfigGrid.TabIndex = 0;
			// 
			// CfgTab3
			// 
			this.CfgTab3.Controls.Add(this.LIPOconfigGrid);
			this.CfgTab3.Name = "CfgTab3";
			this.CfgTab3.Padding = new System.Windows.Forms.Padding(3);
			this.CfgTab3.TabIndex = 2;
			this.CfgTab3.Text = "LiPo";
			this.CfgTab3.UseVisualStyleBackColor = true;
			// 
			// LIPOconfigGrid
			// 
			this.LIPOconfigGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.LIPOconfigGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.LIPOconfigGrid.Name = "LIPOconfigGrid";
			this.LIPOconfigGrid.TabIndex = 0;
			// 
			// CfgTab4
			// 
			this.CfgTab4.Controls.Add(this.LIIOconfigGrid);
			this.CfgTab4.Name = "CfgTab4";
			this.CfgTab4.Padding = new System.Windows.Forms.Padding(3);
			this.CfgTab4.TabIndex = 3;
			this.CfgTab4.Text = "Li-ion";
			this.CfgTab4.UseVisualStyleBackColor = true;
			// 
			// LIIOconfigGrid
			// 
			this.LIIOconfigGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.LIIOconfigGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.LIIOconfigGrid.Name = "LIIOconfigGrid";
			this.LIIOconfigGrid.TabIndex = 0;
			// 
			// CfgTab5
			// 
			this.CfgTab5.Controls.Add(this.LIFEconfigGrid);
			this.CfgTab5.Name = "CfgTab5";
			this.CfgTab5.Padding = new System.Windows.Forms.Padding(3);
			this.CfgTab5.TabIndex = 4;
			this.CfgTab5.Text = "LiFe";
			this.CfgTab5.UseVisualStyleBackColor = true;
			// 
			// LIFEconfigGrid
			// 
			this.LIFEconfigGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.LIFEconfigGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.LIFEconfigGrid.Name = "LIFEconfigGrid";
			this.LIFEconfigGrid.TabIndex = 0;
			// 
			// CfgTab6
			// 
			this.CfgTab6.Controls.Add(this.PBconfigGrid);
			this.CfgTab6.Name = "CfgTab6";
			this.CfgTab6.Padding = new System.Windows.Forms.Padding(3);
			this.CfgTab6.TabIndex = 5;
			this.CfgTab6.Text = "Pb";
			this.CfgTab6.UseVisualStyleBackColor = true;
			// 
			// PBconfigGrid
			// 
			this.PBconfigGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.PBconfigGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PBconfigGrid.Name = "PBconfigGrid";
			this.PBconfigGrid.TabIndex = 0;
			// 
			// CfgTab7
			// 
			this.CfgTab7.Controls.Add(this.RAMconfigGrid);
			this.CfgTab7.Name = "CfgTab7";
			this.CfgTab7.Padding = new System.Windows.Forms.Padding(3);
			this.CfgTab7.TabIndex = 6;
			this.CfgTab7.Text = "RAM";
			this.CfgTab7.UseVisualStyleBackColor = true;
			// 
			// RAMconfigGrid
			// 
			this.RAMconfigGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.RAMconfigGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.RAMconfigGrid.Name = "RAMconfigGrid";
			this.RAMconfigGrid.TabIndex = 0;
			// 
			// CfgTab8
			// 
			this.CfgTab8.Controls.Add(this.GLOBALconfigGrid);
			this.CfgTab8.Name = "CfgTab8";
			this.CfgTab8.Padding = new System.Windows.Forms.Padding(3);
			this.CfgTab8.TabIndex = 7;
			this.CfgTab8.Text = "Global";
			this.CfgTab8.UseVisualStyleBackColor = true;
			// 
			// GLOBALconfigGrid
			// 
			this.GLOBALconfigGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.GLOBALconfigGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GLOBALconfigGrid.Name = "GLOBALconfigGrid";
			this.GLOBALconfigGrid.TabIndex = 0;
			// 
			// VbatCheck
			// 
			this.VbatCheck.Location = new System.Drawing.Point(10, 10);
			this.VbatCheck.Name = "VbatCheck";
			this.VbatCheck.Size = new System.Drawing.Size(110, 22);
			this.VbatCheck.TabIndex = 0;
			this.VbatCheck.Text = "Vbat";
			this.VbatCheck.UseVisualStyleBackColor = true;
			// 
			// IchCheck
			// 
			this.IchCheck.Location = new System.Drawing.Point(10, 36);
			this.IchCheck.Name = "IchCheck";
			this.IchCheck.Size = new System.Drawing.Size(110, 22);
			this.IchCheck.TabIndex = 1;
			this.IchCheck.Text = "Ich";
			this.IchCheck.UseVisualStyleBackColor = true;
			// 
			// IdisCheck
			// 
			this.IdisCheck.Location = new System.Drawing.Point(10, 62);
			this.IdisCheck.Name = "IdisCheck";
			this.IdisCheck.Size = new System.Drawing.Size(110, 22);
			this.IdisCheck.TabIndex = 2;
			this.IdisCheck.Text = "Idis";
			this.IdisCheck.UseVisualStyleBackColor = true;
			// 
			// VinpCheck
			// 
			this.VinpCheck.Location = new System.Drawing.Point(10, 88);
			this.VinpCheck.Name = "VinpCheck";
			this.VinpCheck.Size = new System.Drawing.Size(110, 22);
			this.VinpCheck.TabIndex = 3;
			this.VinpCheck.Text = "Vinp";
			this.VinpCheck.UseVisualStyleBackColor = true;
			// 
			// Vcell1Check
			// 
			this.Vcell1Check.Location = new System.Drawing.Point(10, 114);
			this.Vcell1Check.Name = "Vcell1Check";
			this.Vcell1Check.Size = new System.Drawing.Size(110, 22);
			this.Vcell1Check.TabIndex = 4;
			this.Vcell1Check.Text = "Vcell1";
			this.Vcell1Check.UseVisualStyleBackColor = true;
			// 
			// Vcell2Check
			// 
			this.Vcell2Check.Location = new System.Drawing.Point(10, 140);
			this.Vcell2Check.Name = "Vcell2Check";
			this.Vcell2Check.Size = new System.Drawing.Size(110, 22);
			this.Vcell2Check.TabIndex = 5;
			this.Vcell2Check.Text = "Vcell2";
			this.Vcell2Check.UseVisualStyleBackColor = true;
			// 
			// Vcell3Check
			// 
			this.Vcell3Check.Location = new System.Drawing.Point(10, 166);
			this.Vcell3Check.Name = "Vcell3Check";
			this.Vcell3Check.Size = new System.Drawing.Size(110, 22);
			this.Vcell3Check.TabIndex = 6;
			this.Vcell3Check.Text = "Vcell3";
			this.Vcell3Check.UseVisualStyleBackColor = true;
			// 
			// Vcell4Check
			// 
			this.Vcell4Check.Location = new System.Drawing.Point(10, 192);
			this.Vcell4Check.Name = "Vcell4Check";
			this.Vcell4Check.Size = new System.Drawing.Size(110, 22);
			this.Vcell4Check.TabIndex = 7;
			this.Vcell4Check.Text = "Vcell4";
			this.Vcell4Check.UseVisualStyleBackColor = true;
			// 
			// Vcell5Check
			// 
			this.Vcell5Check.Location = new System.Drawing.Point(10, 218);
			this.Vcell5Check.Name = "Vcell5Check";
			this.Vcell5Check.Size = new System.Drawing.Size(110, 22);
			this.Vcell5Check.TabIndex = 8;
			this.Vcell5Check.Text = "Vcell5";
			this.Vcell5Check.UseVisualStyleBackColor = true;
			// 
			// Vcell6Check
			// 
			this.Vcell6Check.Location = new System.Drawing.Point(10, 244);
			this.Vcell6Check.Name = "Vcell6Check";
			this.Vcell6Check.Size = new System.Drawing.Size(110, 22);
			this.Vcell6Check.TabIndex = 9;
			this.Vcell6Check.Text = "Vcell6";
			this.Vcell6Check.UseVisualStyleBackColor = true;
			// 
			// PortCombo
			// 
			this.PortCombo.FormattingEnabled = true;
			this.PortCombo.Location = new System.Drawing.Point(10, 290);
			this.PortCombo.Name = "PortCombo";
			this.PortCombo.Size = new System.Drawing.Size(110, 21);
			this.PortCombo.TabIndex = 10;
			this.PortCombo.DropDown += new System.EventHandler(this.PortComboDropDown);
			// 
			// PortButton
			// 
			this.PortButton.Location = new System.Drawing.Point(10, 316);
			this.PortButton.Name = "PortButton";
			this.PortButton.Size = new System.Drawing.Size(110, 36);
			this.PortButton.TabIndex = 11;
			this.PortButton.Text = "Port multimetra";
			this.PortButton.UseVisualStyleBackColor = true;
			this.PortButton.Click += new System.EventHandler(this.PortButtonClick);
			// 
			// Kalibrácia
			// 
			this.Kalibrácia.Controls.Add(this.tabPage1);
			this.Kalibrácia.Controls.Add(this.tabPage12);
			this.Kalibrácia.Controls.Add(this.tabPage5);
			this.Kalibrácia.Controls.Add(this.tabPage4);
			this.Kalibrácia.Location = new System.Drawing.Point(128, 0);
			this.Kalibrácia.Name = "Kalibrácia";
			this.Kalibrácia.SelectedIndex = 0;
			this.Kalibrácia.Size = new System.Drawing.Size(1120, 820);
			this.Kalibrácia.TabIndex = 12;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.ClearButton);
			this.tabPage1.Controls.Add(this.WriteCalibButton);
			this.tabPage1.Controls.Add(this.GetSampleButton);
			this.tabPage1.Controls.Add(this.XValueBox);
			this.tabPage1.Controls.Add(this.label11);
			this.tabPage1.Controls.Add(this.DataGrid2);
			this.tabPage1.Controls.Add(this.DataGrid1);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Ručná kalibrácia";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// tabPage12
			// 
			this.tabPage12.Controls.Add(this.SafeKalibButton);
			this.tabPage12.Controls.Add(this.DataGrid6);
			this.tabPage12.Controls.Add(this.ClearButton2);
			this.tabPage12.Controls.Add(this.WriteMultiCalibButton);
			this.tabPage12.Controls.Add(this.GetSample1Button);
			this.tabPage12.Controls.Add(this.DataGrid3);
			this.tabPage12.Controls.Add(this.DataGrid4);
			this.tabPage12.Name = "tabPage12";
			this.tabPage12.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage12.TabIndex = 1;
			this.tabPage12.Text = "Paralelná kalibrácia";
			this.tabPage12.UseVisualStyleBackColor = true;
			// 
			// tabPage5
			// 
			this.tabPage5.Controls.Add(this.ClearButton3);
			this.tabPage5.Controls.Add(this.WriteAutoKalibButton);
			this.tabPage5.Controls.Add(this.StopAutoKalibButton);
			this.tabPage5.Controls.Add(this.AutoKalibButton);
			this.tabPage5.Controls.Add(this.XValueBox2);
			this.tabPage5.Controls.Add(this.label14);
			this.tabPage5.Controls.Add(this.DataGrid5);
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage5.TabIndex = 2;
			this.tabPage5.Text = "Automatická kalibrácia";
			this.tabPage5.UseVisualStyleBackColor = true;
			// 
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.groupBox6);
			this.tabPage4.Controls.Add(this.groupBox5);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage4.TabIndex = 3;
			this.tabPage4.Text = "PWM";
			this.tabPage4.UseVisualStyleBackColor = true;
			// 
			// DataGrid1
			// 
			this.DataGrid1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.DataGrid1.Location = new System.Drawing.Point(10, 10);
			this.DataGrid1.Name = "DataGrid1";
			this.DataGrid1.Size = new System.Drawing.Size(360, 76);
			this.DataGrid1.TabIndex = 0;
			// 
			// DataGrid2
			// 
			this.DataGrid2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.DataGrid2.Location = new System.Drawing.Point(10, 96);
			this.DataGrid2.Name = "DataGrid2";
			this.DataGrid2.Size = new System.Drawing.Size(460, 690);
			this.DataGrid2.TabIndex = 1;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(490, 10);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(70, 20);
			this.label11.TabIndex = 2;
			this.label11.Text = "Hodnota X:";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// XValueBox
			// 
			this.XValueBox.Location = new System.Drawing.Point(570, 10);
			this.XValueBox.Name = "XValueBox";
			this.XValueBox.Size = new System.Drawing.Size(120, 20);
			this.XValueBox.TabIndex = 3;
			// 
			// GetSampleButton
			// 
			this.GetSampleButton.Location = new System.Drawing.Point(490, 40);
			this.GetSampleButton.Name = "GetSampleButton";
			this.GetSampleButton.Size = new System.Drawing.Size(200, 30);
			this.GetSampleButton.TabIndex = 4;
			this.GetSampleButton.Text = "Odobrať vzorku";
			this.GetSampleButton.UseVisualStyleBackColor = true;
			this.GetSampleButton.Click += new System.EventHandler(this.GetSampleButtonClick);
			// 
			// WriteCalibButton
			// 
			this.WriteCalibButton.Location = new System.Drawing.Point(490, 76);
			this.WriteCalibButton.Name = "WriteCalibButton";
			this.WriteCalibButton.Size = new System.Drawing.Size(200, 30);
			this.WriteCalibButton.TabIndex = 5;
			this.WriteCalibButton.Text = "Zapísať kalibráciu";
			this.WriteCalibButton.UseVisualStyleBackColor = true;
			this.WriteCalibButton.Click += new System.EventHandler(this.WriteCalibButtonClick);
			// 
			// ClearButton
			// 
			this.ClearButton.Location = new System.Drawing.Point(490, 112);
			this.ClearButton.Name = "ClearButton";
			this.ClearButton.Size = new System.Drawing.Size(200, 30);
			this.ClearButton.TabIndex = 6;
			this.ClearButton.Text = "Vymazať";
			this.ClearButton.UseVisualStyleBackColor = true;
			this.ClearButton.Click += new System.EventHandler(this.ClearButtonClick);
			// 
			// DataGrid4
			// 
			this.DataGrid4.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.DataGrid4.Location = new System.Drawing.Point(10, 10);
			this.DataGrid4.Name = "DataGrid4";
			this.DataGrid4.Size = new System.Drawing.Size(730, 76);
			this.DataGrid4.TabIndex = 0;
			// 
			// DataGrid3
			// 
			this.DataGrid3.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.DataGrid3.Location = new System.Drawing.Point(10, 96);
			this.DataGrid3.Name = "DataGrid3";
			this.DataGrid3.Size = new System.Drawing.Size(730, 690);
			this.DataGrid3.TabIndex = 1;
			// 
			// GetSample1Button
			// 
			this.GetSample1Button.Location = new System.Drawing.Point(750, 10);
			this.GetSample1Button.Name = "GetSample1Button";
			this.GetSample1Button.Size = new System.Drawing.Size(200, 30);
			this.GetSample1Button.TabIndex = 2;
			this.GetSample1Button.Text = "Odobrať vzorku (paralelne)";
			this.GetSample1Button.UseVisualStyleBackColor = true;
			this.GetSample1Button.Click += new System.EventHandler(this.GetSample1ButtonClick);
			// 
			// WriteMultiCalibButton
			// 
			this.WriteMultiCalibButton.Location = new System.Drawing.Point(750, 46);
			this.WriteMultiCalibButton.Name = "WriteMultiCalibButton";
			this.WriteMultiCalibButton.Size = new System.Drawing.Size(200, 30);
			this.WriteMultiCalibButton.TabIndex = 3;
			this.WriteMultiCalibButton.Text = "Zapísať kalibráciu";
			this.WriteMultiCalibButton.UseVisualStyleBackColor = true;
			this.WriteMultiCalibButton.Click += new System.EventHandler(this.WriteMultiCalibButtonClick);
			// 
			// ClearButton2
			// 
			this.ClearButton2.Location = new System.Drawing.Point(750, 82);
			this.ClearButton2.Name = "ClearButton2";
			this.ClearButton2.Size = new System.Drawing.Size(200, 30);
			this.ClearButton2.TabIndex = 4;
			this.ClearButton2.Text = "Vymazať";
			this.ClearButton2.UseVisualStyleBackColor = true;
			this.ClearButton2.Click += new System.EventHandler(this.ClearButton2Click);
			// 
			// DataGrid6
			// 
			this.DataGrid6.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.DataGrid6.Location = new System.Drawing.Point(750, 130);
			this.DataGrid6.Name = "DataGrid6";
			this.DataGrid6.Size = new System.Drawing.Size(350, 200);
			this.DataGrid6.TabIndex = 5;
			this.DataGrid6.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGrid6CellEndEdit);
			// 
			// SafeKalibButton
			// 
			this.SafeKalibButton.Location = new System.Drawing.Point(750, 336);
			this.SafeKalibButton.Name = "SafeKalibButton";
			this.SafeKalibButton.Size = new System.Drawing.Size(200, 30);
			this.SafeKalibButton.TabIndex = 6;
			this.SafeKalibButton.Text = "Uložiť referencie";
			this.SafeKalibButton.UseVisualStyleBackColor = true;
			this.SafeKalibButton.Click += new System.EventHandler(this.SafeKalibButtonClick);
			// 
			// DataGrid5
			// 
			this.DataGrid5.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.DataGrid5.Location = new System.Drawing.Point(10, 10);
			this.DataGrid5.Name = "DataGrid5";
			this.DataGrid5.Size = new System.Drawing.Size(730, 250);
			this.DataGrid5.TabIndex = 0;
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(10, 274);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(70, 20);
			this.label14.TabIndex = 1;
			this.label14.Text = "Hodnota X:";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// XValueBox2
			// 
			this.XValueBox2.Location = new System.Drawing.Point(90, 274);
			this.XValueBox2.Name = "XValueBox2";
			this.XValueBox2.ReadOnly = true;
			this.XValueBox2.Size = new System.Drawing.Size(120, 20);
			this.XValueBox2.TabIndex = 2;
			// 
			// AutoKalibButton
			// 
			this.AutoKalibButton.Location = new System.Drawing.Point(750, 10);
			this.AutoKalibButton.Name = "AutoKalibButton";
			this.AutoKalibButton.Size = new System.Drawing.Size(200, 30);
			this.AutoKalibButton.TabIndex = 3;
			this.AutoKalibButton.Text = "Automatická kalibrácia";
			this.AutoKalibButton.UseVisualStyleBackColor = true;
			this.AutoKalibButton.Click += new System.EventHandler(this.AutoKalibButtonClick);
			// 
			// StopAutoKalibButton
			// 
			this.StopAutoKalibButton.Location = new System.Drawing.Point(750, 46);
			this.StopAutoKalibButton.Name = "StopAutoKalibButton";
			this.StopAutoKalibButton.Size = new System.Drawing.Size(200, 30);
			this.StopAutoKalibButton.TabIndex = 4;
			this.StopAutoKalibButton.Text = "Zastaviť kalibráciu";
			this.StopAutoKalibButton.UseVisualStyleBackColor = true;
			this.StopAutoKalibButton.Click += new System.EventHandler(this.StopAutoKalibButtonClick);
			// 
			// WriteAutoKalibButton
			// 
			this.WriteAutoKalibButton.Location = new System.Drawing.Point(750, 82);
			this.WriteAutoKalibButton.Name = "WriteAutoKalibButton";
			this.WriteAutoKalibButton.Size = new System.Drawing.Size(200, 30);
			this.WriteAutoKalibButton.TabIndex = 5;
			this.WriteAutoKalibButton.Text = "Zapísať koeficienty";
			this.WriteAutoKalibButton.UseVisualStyleBackColor = true;
			this.WriteAutoKalibButton.Click += new System.EventHandler(this.WriteAutoKalibButtonClick);
			// 
			// ClearButton3
			// 
			this.ClearButton3.Location = new System.Drawing.Point(750, 118);
			this.ClearButton3.Name = "ClearButton3";
			this.ClearButton3.Size = new System.Drawing.Size(200, 30);
			this.ClearButton3.TabIndex = 6;
			this.ClearButton3.Text = "Vymazať";
			this.ClearButton3.UseVisualStyleBackColor = true;
			this.ClearButton3.Click += new System.EventHandler(this.ClearButton3Click);
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.ChgButton);
			this.groupBox5.Controls.Add(this.ChgValueBox);
			this.groupBox5.Controls.Add(this.ChgTrackBar);
			this.groupBox5.Location = new System.Drawing.Point(10, 10);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(700, 90);
			this.groupBox5.TabIndex = 0;
			this.groupBox5.Text = "Nabíjanie PWM";
			// 
			// ChgTrackBar
			// 
			this.ChgTrackBar.LargeChange = 16;
			this.ChgTrackBar.Location = new System.Drawing.Point(10, 22);
			this.ChgTrackBar.Maximum = 2048;
			this.ChgTrackBar.Name = "ChgTrackBar";
			this.ChgTrackBar.Size = new System.Drawing.Size(460, 45);
			this.ChgTrackBar.TabIndex = 0;
			this.ChgTrackBar.TickFrequency = 128;
			this.ChgTrackBar.Scroll += new System.EventHandler(this.ChgTrackBarScroll);
			// 
			// ChgValueBox
			// 
			this.ChgValueBox.Location = new System.Drawing.Point(480, 26);
			this.ChgValueBox.Name = "ChgValueBox";
			this.ChgValueBox.Size = new System.Drawing.Size(90, 20);
			this.ChgValueBox.TabIndex = 1;
			// 
			// ChgButton
			// 
			this.ChgButton.Location = new System.Drawing.Point(580, 22);
			this.ChgButton.Name = "ChgButton";
			this.ChgButton.Size = new System.Drawing.Size(110, 30);
			this.ChgButton.TabIndex = 2;
			this.ChgButton.Text = "Nastaviť";
			this.ChgButton.UseVisualStyleBackColor = true;
			this.ChgButton.Click += new System.EventHandler(this.ChgButtonClick);
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.DisButton);
			this.groupBox6.Controls.Add(this.DisValueBox);
			this.groupBox6.Controls.Add(this.DisTrackBar);
			this.groupBox6.Location = new System.Drawing.Point(10, 110);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(700, 90);
			this.groupBox6.TabIndex = 1;
			this.groupBox6.Text = "Vybíjanie PWM";
			// 
			// DisTrackBar
			// 
			this.DisTrackBar.LargeChange = 16;
			this.DisTrackBar.Location = new System.Drawing.Point(10, 22);
			this.DisTrackBar.Maximum = 1024;
			this.DisTrackBar.Name = "DisTrackBar";
			this.DisTrackBar.Size = new System.Drawing.Size(460, 45);
			this.DisTrackBar.TabIndex = 0;
			this.DisTrackBar.TickFrequency = 64;
			this.DisTrackBar.Scroll += new System.EventHandler(this.DisTrackBarScroll);
			// 
			// DisValueBox
			// 
			this.DisValueBox.Location = new System.Drawing.Point(480, 26);
			this.DisValueBox.Name = "DisValueBox";
			this.DisValueBox.Size = new System.Drawing.Size(90, 20);
			this.DisValueBox.TabIndex = 1;
			// 
			// DisButton
			// 
			this.DisButton.Location = new System.Drawing.Point(580, 22);
			this.DisButton.Name = "DisButton";
			this.DisButton.Size = new System.Drawing.Size(110, 30);
			this.DisButton.TabIndex = 2;
			this.DisButton.Text = "Nastaviť";
			this.DisButton.UseVisualStyleBackColor = true;
			this.DisButton.Click += new System.EventHandler(this.Button1Click);
			// 
			// tabControl3
			// 
			this.tabControl3.Controls.Add(this.tabPage3);
			this.tabControl3.Controls.Add(this.tabPage6);
			this.tabControl3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl3.Name = "tabControl3";
			this.tabControl3.SelectedIndex = 0;
			this.tabControl3.TabIndex = 0;
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.button9);
			this.tabPage3.Controls.Add(this.WriteFirmwareButton);
			this.tabPage3.Controls.Add(this.OpenFileButton);
			this.tabPage3.Controls.Add(this.FlashFileBox);
			this.tabPage3.Controls.Add(this.label13);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage3.TabIndex = 0;
			this.tabPage3.Text = "Firmvér nabíjačky";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// tabPage6
			// 
			this.tabPage6.Controls.Add(this.groupBox4);
			this.tabPage6.Controls.Add(this.WriteAllButton);
			this.tabPage6.Controls.Add(this.groupBox9);
			this.tabPage6.Controls.Add(this.groupBox8);
			this.tabPage6.Controls.Add(this.groupBox7);
			this.tabPage6.Controls.Add(this.SignatureButton);
			this.tabPage6.Controls.Add(this.DeviceIdBox);
			this.tabPage6.Controls.Add(this.label17);
			this.tabPage6.Controls.Add(this.groupBox10);
			this.tabPage6.Name = "tabPage6";
			this.tabPage6.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage6.TabIndex = 1;
			this.tabPage6.Text = "AVR programátor";
			this.tabPage6.UseVisualStyleBackColor = true;
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(10, 14);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(70, 20);
			this.label13.TabIndex = 0;
			this.label13.Text = "Firmvér:";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// FlashFileBox
			// 
			this.FlashFileBox.Location = new System.Drawing.Point(90, 14);
			this.FlashFileBox.Name = "FlashFileBox";
			this.FlashFileBox.Size = new System.Drawing.Size(600, 20);
			this.FlashFileBox.TabIndex = 1;
			// 
			// OpenFileButton
			// 
			this.OpenFileButton.Location = new System.Drawing.Point(700, 9);
			this.OpenFileButton.Name = "OpenFileButton";
			this.OpenFileButton.Size = new System.Drawing.Size(120, 30);
			this.OpenFileButton.TabIndex = 2;
			this.OpenFileButton.Text = "Otvoriť...";
			this.OpenFileButton.UseVisualStyleBackColor = true;
			this.OpenFileButton.Click += new System.EventHandler(this.OpenFileButtonClick);
			// 
			// WriteFirmwareButton
			// 
			this.WriteFirmwareButton.Location = new System.Drawing.Point(90, 46);
			this.WriteFirmwareButton.Name = "WriteFirmwareButton";
			this.WriteFirmwareButton.Size = new System.Drawing.Size(200, 30);
			this.WriteFirmwareButton.TabIndex = 3;
			this.WriteFirmwareButton.Text = "Zapísať firmvér";
			this.WriteFirmwareButton.UseVisualStyleBackColor = true;
			this.WriteFirmwareButton.Click += new System.EventHandler(this.WriteFirmwareButtonClick);
			// 
			// button9
			// 
			this.button9.Location = new System.Drawing.Point(300, 46);
			this.button9.Name = "button9";
			this.button9.Size = new System.Drawing.Size(200, 30);
			this.button9.TabIndex = 4;
			this.button9.Text = "Webupdate";
			this.button9.UseVisualStyleBackColor = true;
			this.button9.Click += new System.EventHandler(this.Button9Click);
			// 
			// groupBox10
			// 
			this.groupBox10.Controls.Add(this.PortButton1);
			this.groupBox10.Controls.Add(this.comboBox1);
			this.groupBox10.Location = new System.Drawing.Point(10, 10);
			this.groupBox10.Name = "groupBox10";
			this.groupBox10.Size = new System.Drawing.Size(360, 60);
			this.groupBox10.TabIndex = 0;
			this.groupBox10.Text = "Port programátora";
			// 
			// comboBox1
			// 
			this.comboBox1.FormattingEnabled = true;
			this.comboBox1.Location = new System.Drawing.Point(10, 24);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(200, 21);
			this.comboBox1.TabIndex = 0;
			this.comboBox1.DropDown += new System.EventHandler(this.ComboBox1DropDown);
			// 
			// PortButton1
			// 
			this.PortButton1.Location = new System.Drawing.Point(220, 20);
			this.PortButton1.Name = "PortButton1";
			this.PortButton1.Size = new System.Drawing.Size(130, 28);
			this.PortButton1.TabIndex = 1;
			this.PortButton1.Text = "Otvoriť / zatvoriť";
			this.PortButton1.UseVisualStyleBackColor = true;
			this.PortButton1.Click += new System.EventHandler(this.PortButton1Click);
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(10, 84);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(40, 20);
			this.label17.TabIndex = 1;
			this.label17.Text = "Čip:";
			this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// DeviceIdBox
			// 
			this.DeviceIdBox.Location = new System.Drawing.Point(50, 84);
			this.DeviceIdBox.Name = "DeviceIdBox";
			this.DeviceIdBox.ReadOnly = true;
			this.DeviceIdBox.Size = new System.Drawing.Size(160, 20);
			this.DeviceIdBox.TabIndex = 2;
			// 
			// SignatureButton
			// 
			this.SignatureButton.Location = new System.Drawing.Point(220, 79);
			this.SignatureButton.Name = "SignatureButton";
			this.SignatureButton.Size = new System.Drawing.Size(150, 30);
			this.SignatureButton.TabIndex = 3;
			this.SignatureButton.Text = "Načítať signatúru";
			this.SignatureButton.UseVisualStyleBackColor = true;
			this.SignatureButton.Click += new System.EventHandler(this.SignatureButtonClick);
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.FlashOpenButton);
			this.groupBox7.Controls.Add(this.LoaderFlashBox);
			this.groupBox7.Controls.Add(this.label12);
			this.groupBox7.Location = new System.Drawing.Point(10, 116);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(700, 60);
			this.groupBox7.TabIndex = 4;
			this.groupBox7.Text = "FLASH";
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(10, 24);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(50, 20);
			this.label12.TabIndex = 0;
			this.label12.Text = "Súbor:";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LoaderFlashBox
			// 
			this.LoaderFlashBox.Location = new System.Drawing.Point(60, 24);
			this.LoaderFlashBox.Name = "LoaderFlashBox";
			this.LoaderFlashBox.Size = new System.Drawing.Size(500, 20);
			this.LoaderFlashBox.TabIndex = 1;
			// 
			// FlashOpenButton
			// 
			this.FlashOpenButton.Location = new System.Drawing.Point(570, 19);
			this.FlashOpenButton.Name = "FlashOpenButton";
			this.FlashOpenButton.Size = new System.Drawing.Size(120, 28);
			this.FlashOpenButton.TabIndex = 2;
			this.FlashOpenButton.Text = "Otvoriť...";
			this.FlashOpenButton.UseVisualStyleBackColor = true;
			this.FlashOpenButton.Click += new System.EventHandler(this.FlashOpenButtonClick);
			// 
			// groupBox8
			// 
			this.groupBox8.Controls.Add(this.EepromOpenButton);
			this.groupBox8.Controls.Add(this.EepromFileBox);
			this.groupBox8.Controls.Add(this.label20);
			this.groupBox8.Location = new System.Drawing.Point(10, 182);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Size = new System.Drawing.Size(700, 60);
			this.groupBox8.TabIndex = 5;
			this.groupBox8.Text = "EEPROM";
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(10, 24);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(50, 20);
			this.label20.TabIndex = 0;
			this.label20.Text = "Súbor:";
			this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// EepromFileBox
			// 
			this.EepromFileBox.Location = new System.Drawing.Point(60, 24);
			this.EepromFileBox.Name = "EepromFileBox";
			this.EepromFileBox.Size = new System.Drawing.Size(500, 20);
			this.EepromFileBox.TabIndex = 1;
			// 
			// EepromOpenButton
			// 
			this.EepromOpenButton.Location = new System.Drawing.Point(570, 19);
			this.EepromOpenButton.Name = "EepromOpenButton";
			this.EepromOpenButton.Size = new System.Drawing.Size(120, 28);
			this.EepromOpenButton.TabIndex = 2;
			this.EepromOpenButton.Text = "Otvoriť...";
			this.EepromOpenButton.UseVisualStyleBackColor = true;
			this.EepromOpenButton.Click += new System.EventHandler(this.EepromOpenButtonClick);
			// 
			// groupBox9
			// 
			this.groupBox9.Controls.Add(this.FuseOpenButton);
			this.groupBox9.Controls.Add(this.FuseFileBox);
			this.groupBox9.Controls.Add(this.label19);
			this.groupBox9.Location = new System.Drawing.Point(10, 248);
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.Size = new System.Drawing.Size(700, 60);
			this.groupBox9.TabIndex = 6;
			this.groupBox9.Text = "Fuse bity zo súboru";
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(10, 24);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(50, 20);
			this.label19.TabIndex = 0;
			this.label19.Text = "Súbor:";
			this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// FuseFileBox
			// 
			this.FuseFileBox.Location = new System.Drawing.Point(60, 24);
			this.FuseFileBox.Name = "FuseFileBox";
			this.FuseFileBox.Size = new System.Drawing.Size(500, 20);
			this.FuseFileBox.TabIndex = 1;
			// 
			// FuseOpenButton
			// 
			this.FuseOpenButton.Location = new System.Drawing.Point(570, 19);
			this.FuseOpenButton.Name = "FuseOpenButton";
			this.FuseOpenButton.Size = new System.Drawing.Size(120, 28);
			this.FuseOpenButton.TabIndex = 2;
			this.FuseOpenButton.Text = "Otvoriť...";
			this.FuseOpenButton.UseVisualStyleBackColor = true;
			this.FuseOpenButton.Click += new System.EventHandler(this.FuseOpenButtonClick);
			// 
			// WriteAllButton
			// 
			this.WriteAllButton.Location = new System.Drawing.Point(10, 320);
			this.WriteAllButton.Name = "WriteAllButton";
			this.WriteAllButton.Size = new System.Drawing.Size(200, 36);
			this.WriteAllButton.TabIndex = 7;
			this.WriteAllButton.Text = "Zapísať všetko";
			this.WriteAllButton.UseVisualStyleBackColor = true;
			this.WriteAllButton.Click += new System.EventHandler(this.WriteAllButtonClick);
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.FuseBitsBox);
			this.groupBox4.Location = new System.Drawing.Point(720, 10);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(250, 560);
			this.groupBox4.TabIndex = 8;
			this.groupBox4.Text = "Fuse bity (zaškrtnutý = 0)";
			// 
			// FuseBitsBox
			// 
			this.FuseBitsBox.CheckOnClick = true;
			this.FuseBitsBox.FormattingEnabled = true;
			this.FuseBitsBox.IntegralHeight = false;
			this.FuseBitsBox.Location = new System.Drawing.Point(6, 19);
			this.FuseBitsBox.Name = "FuseBitsBox";
			this.FuseBitsBox.Size = new System.Drawing.Size(238, 535);
			this.FuseBitsBox.TabIndex = 0;
			// 
			// timer1
			// 
			this.timer1.Interval = 1000;
			this.timer1.Tick += new System.EventHandler(this.Timer1Tick);
			// 
			// timer2
			// 
			this.timer2.Interval = 1000;
			this.timer2.Tick += new System.EventHandler(this.Timer2Tick);
			// 
			// OpenFlashDialog
			// 
			this.OpenFlashDialog.FileName = "";
			// 
			// OpenEepromDialog
			// 
			this.OpenEepromDialog.FileName = "";
			// 
			// OpenFuseDialog
			// 
			this.OpenFuseDialog.FileName = "";
			// 
			// MainForm
			// 
			this.ClientSize = new System.Drawing.Size(1264, 962);
			this.Controls.Add(this.tabControl2);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.MainStrip);
			this.Controls.Add(this.StatusStrip);
			this.Controls.Add(this.ToolStrip);
			this.Name = "MainForm";
			this.Text = "ChargerStudio";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainFormFormClosing);
			((System.ComponentModel.ISupportInitialize)(this.DisTrackBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ChgTrackBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DataGrid5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DataGrid6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DataGrid3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DataGrid4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DataGrid2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DataGrid1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.GLOBALconfigGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RAMconfigGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PBconfigGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LIFEconfigGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LIIOconfigGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LIPOconfigGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NIMHconfigGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NICDconfigGrid)).EndInit();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.groupBox9.ResumeLayout(false);
			this.groupBox9.PerformLayout();
			this.groupBox8.ResumeLayout(false);
			this.groupBox8.PerformLayout();
			this.groupBox7.ResumeLayout(false);
			this.groupBox7.PerformLayout();
			this.groupBox10.ResumeLayout(false);
			this.groupBox10.PerformLayout();
			this.tabPage6.ResumeLayout(false);
			this.tabPage6.PerformLayout();
			this.tabPage3.ResumeLayout(false);
			this.tabPage3.PerformLayout();
			this.tabControl3.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.tabPage4.ResumeLayout(false);
			this.tabPage4.PerformLayout();
			this.tabPage5.ResumeLayout(false);
			this.tabPage5.PerformLayout();
			this.tabPage12.ResumeLayout(false);
			this.tabPage12.PerformLayout();
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.Kalibrácia.ResumeLayout(false);
			this.CfgTab8.ResumeLayout(false);
			this.CfgTab8.PerformLayout();
			this.CfgTab7.ResumeLayout(false);
			this.CfgTab7.PerformLayout();
			this.CfgTab6.ResumeLayout(false);
			this.CfgTab6.PerformLayout();
			this.CfgTab5.ResumeLayout(false);
			this.CfgTab5.PerformLayout();
			this.CfgTab4.ResumeLayout(false);
			this.CfgTab4.PerformLayout();
			this.CfgTab3.ResumeLayout(false);
			this.CfgTab3.PerformLayout();
			this.CfgTab2.ResumeLayout(false);
			this.CfgTab2.PerformLayout();
			this.CfgTab1.ResumeLayout(false);
			this.CfgTab1.PerformLayout();
			this.tabControl1.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			this.MainTabPage4.ResumeLayout(false);
			this.MainTabPage4.PerformLayout();
			this.MainTabPage3.ResumeLayout(false);
			this.MainTabPage3.PerformLayout();
			this.MainTabPage2.ResumeLayout(false);
			this.MainTabPage2.PerformLayout();
			this.MainTabPage1.ResumeLayout(false);
			this.MainTabPage1.PerformLayout();
			this.tabControl2.ResumeLayout(false);
			this.StatusStrip.ResumeLayout(false);
			this.StatusStrip.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.MainStrip.ResumeLayout(false);
			this.MainStrip.PerformLayout();
			this.ToolStrip.ResumeLayout(false);
			this.ToolStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
