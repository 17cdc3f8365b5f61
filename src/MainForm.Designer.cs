namespace Hygro_Control
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.zedGraphControl1 = new ZedGraph.ZedGraphControl();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.batteryVoltageLabel = new System.Windows.Forms.Label();
            this.frostCoverageLabel = new System.Windows.Forms.Label();
            this.correctedFrostCoverageLabel = new System.Windows.Forms.Label();
            this.sunlightLabel = new System.Windows.Forms.Label();
            this.frostpointADCLabel = new System.Windows.Forms.Label();
            this.opticsTempADCLabel = new System.Windows.Forms.Label();
            this.opticsHeaterPWMLabel = new System.Windows.Forms.Label();
            this.mirrorHeaterPWMLabel = new System.Windows.Forms.Label();
            this.pressureLabel = new System.Windows.Forms.Label();
            this.pressureSensorTemperatureLabel = new System.Windows.Forms.Label();
            this.avrAverageFrostpointLabel = new System.Windows.Forms.Label();
            this.batteryVoltageCheckBox = new System.Windows.Forms.CheckBox();
            this.avrAverageFrostpointCheckBox = new System.Windows.Forms.CheckBox();
            this.pressureSensorTemperatureCheckBox = new System.Windows.Forms.CheckBox();
            this.pressureCheckBox = new System.Windows.Forms.CheckBox();
            this.mirrorHeaterPWMCheckBox = new System.Windows.Forms.CheckBox();
            this.opticsHeaterPWMCheckBox = new System.Windows.Forms.CheckBox();
            this.opticsTempADCCheckBox = new System.Windows.Forms.CheckBox();
            this.frostpointADCCheckBox = new System.Windows.Forms.CheckBox();
            this.sunlightCheckBox = new System.Windows.Forms.CheckBox();
            this.correctedFrostCoverageCheckBox = new System.Windows.Forms.CheckBox();
            this.frostCoverageCheckBox = new System.Windows.Forms.CheckBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setMirrorThermistorcalibrationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showHygrometerFirmwareversionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.offsetHygrometerPressureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.flushOutputFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.graphOptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeGraphXRangeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.points150ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.points300ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.points500ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.points1000ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.enabledisableGraphSymbolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearGraphToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toggleLegendToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setHigherPacketTransmissionrateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cOMPortToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cOM1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cOM2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cOM3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cOM4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cOM5ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.customToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.opticsTempCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.fptResistanceLabel = new System.Windows.Forms.Label();
            this.fptResistanceCheckBox = new System.Windows.Forms.CheckBox();
            this.opticsTempLabel = new System.Windows.Forms.Label();
            this.frostpointLabel = new System.Windows.Forms.Label();
            this.mixingRatioLabel = new System.Windows.Forms.Label();
            this.normalizedFrostLabel = new System.Windows.Forms.Label();
            this.normalizedCorrectedFrostLabel = new System.Windows.Forms.Label();
            this.normalizedCorrectedFrostCheckBox = new System.Windows.Forms.CheckBox();
            this.normalizedFrostCheckBox = new System.Windows.Forms.CheckBox();
            this.mixingRatioCheckBox = new System.Windows.Forms.CheckBox();
            this.frostpointCheckBox = new System.Windows.Forms.CheckBox();
            this.mirrorHeaterInformationGroupBox = new System.Windows.Forms.GroupBox();
            this.pGainLabel = new System.Windows.Forms.Label();
            this.iGainLabel = new System.Windows.Forms.Label();
            this.dGainLabel = new System.Windows.Forms.Label();
            this.proportionalValueLabel = new System.Windows.Forms.Label();
            this.integralValueLabel = new System.Windows.Forms.Label();
            this.differentialValueLabel = new System.Windows.Forms.Label();
            this.gainZoomLabel = new System.Windows.Forms.Label();
            this.mirrorHeaterSetpointLabel = new System.Windows.Forms.Label();
            this.mirrorMaxTemperatureLabel = new System.Windows.Forms.Label();
            this.mirrorMaxTemperatureCheckBox = new System.Windows.Forms.CheckBox();
            this.mirrorHeaterSetpointCheckBox = new System.Windows.Forms.CheckBox();
            this.gainZoomCheckBox = new System.Windows.Forms.CheckBox();
            this.differentialValueCheckBox = new System.Windows.Forms.CheckBox();
            this.integralValueCheckBox = new System.Windows.Forms.CheckBox();
            this.proportionalValueCheckBox = new System.Windows.Forms.CheckBox();
            this.dGainCheckBox = new System.Windows.Forms.CheckBox();
            this.iGainCheckBox = new System.Windows.Forms.CheckBox();
            this.pGainCheckBox = new System.Windows.Forms.CheckBox();
            this.extraHygrometerInformationGroupBox = new System.Windows.Forms.GroupBox();
            this.systemErrorIDLabel = new System.Windows.Forms.Label();
            this.systemErrorIDCheckBox = new System.Windows.Forms.CheckBox();
            this.medianFilterEnabledLabel = new System.Windows.Forms.Label();
            this.pressureOffsetLabel = new System.Windows.Forms.Label();
            this.autoGainChangesEnabledLabel = new System.Windows.Forms.Label();
            this.autoGainChangesEnabledCheckBox = new System.Windows.Forms.CheckBox();
            this.pressureOffsetCheckBox = new System.Windows.Forms.CheckBox();
            this.medianFilterEnabledCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.firmwareVersionLabel = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.mirrorThermistorCalibrationLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.manualMirrorHeaterControlsGroupBox = new System.Windows.Forms.GroupBox();
            this.setPIDButton = new System.Windows.Forms.Button();
            this.manualPIDClearIntegralCheckBox = new System.Windows.Forms.CheckBox();
            this.manualPIDEnableMedianFilterCheckBox = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.manualPIDZoomComboBox = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.manualDGainNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.manualIGainNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.manualPGainNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.setAutoButton = new System.Windows.Forms.Button();
            this.autoMirrorHeaterControlsGroupBox = new System.Windows.Forms.GroupBox();
            this.setAutoZoomButton = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.autoPIDZoomComboBox = new System.Windows.Forms.ComboBox();
            this.statusClearingTimer = new System.Windows.Forms.Timer(this.components);
            this.lightClearingTimer = new System.Windows.Forms.Timer(this.components);
            this.xdataLightStatusPanel = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.extraControlsGroupBox = new System.Windows.Forms.GroupBox();
            this.reflectivityLabel = new System.Windows.Forms.Label();
            this.setMirrorHeaterSetpointButton = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.mirrorHeaterSetpointNumericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.setMirrorHeatButton = new System.Windows.Forms.Button();
            this.setMirrorHeatNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.clearGraphButton = new System.Windows.Forms.Button();
            this.statusStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.mirrorHeaterInformationGroupBox.SuspendLayout();
            this.extraHygrometerInformationGroupBox.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.manualMirrorHeaterControlsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.manualDGainNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.manualIGainNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.manualPGainNumericUpDown)).BeginInit();
            this.autoMirrorHeaterControlsGroupBox.SuspendLayout();
            this.extraControlsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mirrorHeaterSetpointNumericUpDown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.setMirrorHeatNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // zedGraphControl1
            // 
            this.zedGraphControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.zedGraphControl1.Location = new System.Drawing.Point(0, 308);
            this.zedGraphControl1.Name = "zedGraphControl1";
            this.zedGraphControl1.ScrollGrace = 0D;
            this.zedGraphControl1.ScrollMaxX = 0D;
            this.zedGraphControl1.ScrollMaxY = 0D;
            this.zedGraphControl1.ScrollMaxY2 = 0D;
            this.zedGraphControl1.ScrollMinX = 0D;
            this.zedGraphControl1.ScrollMinY = 0D;
            this.zedGraphControl1.ScrollMinY2 = 0D;
            this.zedGraphControl1.Size = new System.Drawing.Size(1056, 494);
            this.zedGraphControl1.TabIndex = 0;
            this.zedGraphControl1.UseExtendedPrintDialog = true;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar1,
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 805);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1056, 22);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(400, 16);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(83, 17);
            this.toolStripStatusLabel1.Text = "Hygro Control";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.batteryVoltageLabel);
            this.groupBox1.Controls.Add(this.frostCoverageLabel);
            this.groupBox1.Controls.Add(this.correctedFrostCoverageLabel);
            this.groupBox1.Controls.Add(this.sunlightLabel);
            this.groupBox1.Controls.Add(this.frostpointADCLabel);
            this.groupBox1.Controls.Add(this.opticsTempADCLabel);
            this.groupBox1.Controls.Add(this.opticsHeaterPWMLabel);
            this.groupBox1.Controls.Add(this.mirrorHeaterPWMLabel);
            this.groupBox1.Controls.Add(this.pressureLabel);
            this.groupBox1.Controls.Add(this.pressureSensorTemperatureLabel);
            this.groupBox1.Controls.Add(this.avrAverageFrostpointLabel);
            this.groupBox1.Controls.Add(this.batteryVoltageCheckBox);
            this.groupBox1.Controls.Add(this.avrAverageFrostpointCheckBox);
            this.groupBox1.Controls.Add(this.pressureSensorTemperatureCheckBox);
            this.groupBox1.Controls.Add(this.pressureCheckBox);
            this.groupBox1.Controls.Add(this.mirrorHeaterPWMCheckBox);
            this.groupBox1.Controls.Add(this.opticsHeaterPWMCheckBox);
            this.groupBox1.Controls.Add(this.opticsTempADCCheckBox);
            this.groupBox1.Controls.Add(this.frostpointADCCheckBox);
            this.groupBox1.Controls.Add(this.sunlightCheckBox);
            this.groupBox1.Controls.Add(this.correctedFrostCoverageCheckBox);
            this.groupBox1.Controls.Add(this.frostCoverageCheckBox);
            this.groupBox1.Location = new System.Drawing.Point(12, 27);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(206, 275);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Hygrometer Measurements";
            // 
            // batteryVoltageLabel
            // 
            this.batteryVoltageLabel.AutoSize = true;
            this.batteryVoltageLabel.Location = new System.Drawing.Point(145, 250);
            this.batteryVoltageLabel.Name = "batteryVoltageLabel";
            this.batteryVoltageLabel.Size = new System.Drawing.Size(24, 13);
            this.batteryVoltageLabel.TabIndex = 21;
            this.batteryVoltageLabel.Text = "n/a";
            // 
            // frostCoverageLabel
            // 
            this.frostCoverageLabel.AutoSize = true;
            this.frostCoverageLabel.Location = new System.Drawing.Point(145, 20);
            this.frostCoverageLabel.Name = "frostCoverageLabel";
            this.frostCoverageLabel.Size = new System.Drawing.Size(24, 13);
            this.frostCoverageLabel.TabIndex = 20;
            this.frostCoverageLabel.Text = "n/a";
            // 
            // correctedFrostCoverageLabel
            // 
            this.correctedFrostCoverageLabel.AutoSize = true;
            this.correctedFrostCoverageLabel.Location = new System.Drawing.Point(145, 43);
            this.correctedFrostCoverageLabel.Name = "correctedFrostCoverageLabel";
            this.correctedFrostCoverageLabel.Size = new System.Drawing.Size(24, 13);
            this.correctedFrostCoverageLabel.TabIndex = 19;
            this.correctedFrostCoverageLabel.Text = "n/a";
            // 
            // sunlightLabel
            // 
            this.sunlightLabel.AutoSize = true;
            this.sunlightLabel.Location = new System.Drawing.Point(145, 66);
            this.sunlightLabel.Name = "sunlightLabel";
            this.sunlightLabel.Size = new System.Drawing.Size(24, 13);
            this.sunlightLabel.TabIndex = 18;
            this.sunlightLabel.Text = "n/a";
            // 
            // frostpointADCLabel
            // 
            this.frostpointADCLabel.AutoSize = true;
            this.frostpointADCLabel.Location = new System.Drawing.Point(145, 89);
            this.frostpointADCLabel.Name = "frostpointADCLabel";
            this.frostpointADCLabel.Size = new System.Drawing.Size(24, 13);
            this.frostpointADCLabel.TabIndex = 17;
            this.frostpointADCLabel.Text = "n/a";
            // 
            // opticsTempADCLabel
            // 
            this.opticsTempADCLabel.AutoSize = true;
            this.opticsTempADCLabel.Location = new System.Drawing.Point(145, 112);
            this.opticsTempADCLabel.Name = "opticsTempADCLabel";
            this.opticsTempADCLabel.Size = new System.Drawing.Size(24, 13);
            this.opticsTempADCLabel.TabIndex = 16;
            this.opticsTempADCLabel.Text = "n/a";
            // 
            // opticsHeaterPWMLabel
            // 
            this.opticsHeaterPWMLabel.AutoSize = true;
            this.opticsHeaterPWMLabel.Location = new System.Drawing.Point(145, 135);
            this.opticsHeaterPWMLabel.Name = "opticsHeaterPWMLabel";
            this.opticsHeaterPWMLabel.Size = new System.Drawing.Size(24, 13);
            this.opticsHeaterPWMLabel.TabIndex = 15;
            this.opticsHeaterPWMLabel.Text = "n/a";
            // 
            // mirrorHeaterPWMLabel
            // 
            this.mirrorHeaterPWMLabel.AutoSize = true;
            this.mirrorHeaterPWMLabel.Location = new System.Drawing.Point(145, 158);
            this.mirrorHeaterPWMLabel.Name = "mirrorHeaterPWMLabel";
            this.mirrorHeaterPWMLabel.Size = new System.Drawing.Size(24, 13);
            this.mirrorHeaterPWMLabel.TabIndex = 14;
            this.mirrorHeaterPWMLabel.Text = "n/a";
            // 
            // pressureLabel
            // 
            this.pressureLabel.AutoSize = true;
            this.pressureLabel.Location = new System.Drawing.Point(145, 181);
            this.pressureLabel.Name = "pressureLabel";
            this.pressureLabel.Size = new System.Drawing.Size(24, 13);
            this.pressureLabel.TabIndex = 13;
            this.pressureLabel.Text = "n/a";
            // 
            // pressureSensorTemperatureLabel
            // 
            this.pressureSensorTemperatureLabel.AutoSize = true;
            this.pressureSensorTemperatureLabel.Location = new System.Drawing.Point(145, 204);
            this.pressureSensorTemperatureLabel.Name = "pressureSensorTemperatureLabel";
            this.pressureSensorTemperatureLabel.Size = new System.Drawing.Size(24, 13);
            this.pressureSensorTemperatureLabel.TabIndex = 12;
            this.pressureSensorTemperatureLabel.Text = "n/a";
            // 
            // avrAverageFrostpointLabel
            // 
            this.avrAverageFrostpointLabel.AutoSize = true;
            this.avrAverageFrostpointLabel.Location = new System.Drawing.Point(145, 227);
            this.avrAverageFrostpointLabel.Name = "avrAverageFrostpointLabel";
            this.avrAverageFrostpointLabel.Size = new System.Drawing.Size(24, 13);
            this.avrAverageFrostpointLabel.TabIndex = 11;
            this.avrAverageFrostpointLabel.Text = "n/a";
            // 
            // batteryVoltageCheckBox
            // 
            this.batteryVoltageCheckBox.AutoSize = true;
            this.batteryVoltageCheckBox.Location = new System.Drawing.Point(6, 249);
            this.batteryVoltageCheckBox.Name = "batteryVoltageCheckBox";
            this.batteryVoltageCheckBox.Size = new System.Drawing.Size(117, 17);
            this.batteryVoltageCheckBox.TabIndex = 10;
            this.batteryVoltageCheckBox.Text = "Battery Voltage [V]:";
            this.batteryVoltageCheckBox.UseVisualStyleBackColor = true;
            // 
            // avrAverageFrostpointCheckBox
            // 
            this.avrAverageFrostpointCheckBox.AutoSize = true;
            this.avrAverageFrostpointCheckBox.Location = new System.Drawing.Point(6, 226);
            this.avrAverageFrostpointCheckBox.Name = "avrAverageFrostpointCheckBox";
            this.avrAverageFrostpointCheckBox.Size = new System.Drawing.Size(133, 17);
            this.avrAverageFrostpointCheckBox.TabIndex = 9;
            this.avrAverageFrostpointCheckBox.Text = "AVR Avg FPT [deg C]:";
            this.avrAverageFrostpointCheckBox.UseVisualStyleBackColor = true;
            // 
            // pressureSensorTemperatureCheckBox
            // 
            this.pressureSensorTemperatureCheckBox.AutoSize = true;
            this.pressureSensorTemperatureCheckBox.Location = new System.Drawing.Point(6, 203);
            this.pressureSensorTemperatureCheckBox.Name = "pressureSensorTemperatureCheckBox";
            this.pressureSensorTemperatureCheckBox.Size = new System.Drawing.Size(130, 17);
            this.pressureSensorTemperatureCheckBox.TabIndex = 8;
            this.pressureSensorTemperatureCheckBox.Text = "P Sens Temp [deg C]:";
            this.pressureSensorTemperatureCheckBox.UseVisualStyleBackColor = true;
            // 
            // pressureCheckBox
            // 
            this.pressureCheckBox.AutoSize = true;
            this.pressureCheckBox.Location = new System.Drawing.Point(6, 180);
            this.pressureCheckBox.Name = "pressureCheckBox";
            this.pressureCheckBox.Size = new System.Drawing.Size(93, 17);
            this.pressureCheckBox.TabIndex = 7;
            this.pressureCheckBox.Text = "Pressure [mb]:";
            this.pressureCheckBox.UseVisualStyleBackColor = true;
            // 
            // mirrorHeaterPWMCheckBox
            // 
            this.mirrorHeaterPWMCheckBox.AutoSize = true;
            this.mirrorHeaterPWMCheckBox.Location = new System.Drawing.Point(6, 157);
            this.mirrorHeaterPWMCheckBox.Name = "mirrorHeaterPWMCheckBox";
            this.mirrorHeaterPWMCheckBox.Size = new System.Drawing.Size(126, 17);
            this.mirrorHeaterPWMCheckBox.TabIndex = 6;
            this.mirrorHeaterPWMCheckBox.Text = "Mirror Heater [PWM]:";
            this.mirrorHeaterPWMCheckBox.UseVisualStyleBackColor = true;
            // 
            // opticsHeaterPWMCheckBox
            // 
            this.opticsHeaterPWMCheckBox.AutoSize = true;
            this.opticsHeaterPWMCheckBox.Location = new System.Drawing.Point(6, 134);
            this.opticsHeaterPWMCheckBox.Name = "opticsHeaterPWMCheckBox";
            this.opticsHeaterPWMCheckBox.Size = new System.Drawing.Size(130, 17);
            this.opticsHeaterPWMCheckBox.TabIndex = 5;
            this.opticsHeaterPWMCheckBox.Text = "Optics Heater [PWM]:";
            this.opticsHeaterPWMCheckBox.UseVisualStyleBackColor = true;
            // 
            // opticsTempADCCheckBox
            // 
            this.opticsTempADCCheckBox.AutoSize = true;
            this.opticsTempADCCheckBox.Location = new System.Drawing.Point(6, 111);
            this.opticsTempADCCheckBox.Name = "opticsTempADCCheckBox";
            this.opticsTempADCCheckBox.Size = new System.Drawing.Size(120, 17);
            this.opticsTempADCCheckBox.TabIndex = 4;
            this.opticsTempADCCheckBox.Text = "Optics Temp [ADC]:";
            this.opticsTempADCCheckBox.UseVisualStyleBackColor = true;
            // 
            // frostpointADCCheckBox
            // 
            this.frostpointADCCheckBox.AutoSize = true;
            this.frostpointADCCheckBox.Location = new System.Drawing.Point(6, 88);
            this.frostpointADCCheckBox.Name = "frostpointADCCheckBox";
            this.frostpointADCCheckBox.Size = new System.Drawing.Size(106, 17);
            this.frostpointADCCheckBox.TabIndex = 3;
            this.frostpointADCCheckBox.Text = "Frostpoint [ADC]:";
            this.frostpointADCCheckBox.UseVisualStyleBackColor = true;
            // 
            // sunlightCheckBox
            // 
            this.sunlightCheckBox.AutoSize = true;
            this.sunlightCheckBox.Location = new System.Drawing.Point(6, 65);
            this.sunlightCheckBox.Name = "sunlightCheckBox";
            this.sunlightCheckBox.Size = new System.Drawing.Size(67, 17);
            this.sunlightCheckBox.TabIndex = 2;
            this.sunlightCheckBox.Text = "Sunlight:";
            this.sunlightCheckBox.UseVisualStyleBackColor = true;
            // 
            // correctedFrostCoverageCheckBox
            // 
            this.correctedFrostCoverageCheckBox.AutoSize = true;
            this.correctedFrostCoverageCheckBox.Location = new System.Drawing.Point(6, 42);
            this.correctedFrostCoverageCheckBox.Name = "correctedFrostCoverageCheckBox";
            this.correctedFrostCoverageCheckBox.Size = new System.Drawing.Size(101, 17);
            this.correctedFrostCoverageCheckBox.TabIndex = 1;
            this.correctedFrostCoverageCheckBox.Text = "Corrected Frost:";
            this.correctedFrostCoverageCheckBox.UseVisualStyleBackColor = true;
            // 
            // frostCoverageCheckBox
            // 
            this.frostCoverageCheckBox.AutoSize = true;
            this.frostCoverageCheckBox.Location = new System.Drawing.Point(6, 19);
            this.frostCoverageCheckBox.Name = "frostCoverageCheckBox";
            this.frostCoverageCheckBox.Size = new System.Drawing.Size(101, 17);
            this.frostCoverageCheckBox.TabIndex = 0;
            this.frostCoverageCheckBox.Text = "Frost Coverage:";
            this.frostCoverageCheckBox.UseVisualStyleBackColor = true;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.optionsToolStripMenuItem,
            this.cOMPortToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1056, 24);
            this.menuStrip1.TabIndex = 3;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.setMirrorThermistorcalibrationToolStripMenuItem,
            this.showHygrometerFirmwareversionToolStripMenuItem,
            this.offsetHygrometerPressureToolStripMenuItem,
            this.flushOutputFilesToolStripMenuItem,
            this.graphOptionsToolStripMenuItem,
            this.setHigherPacketTransmissionrateToolStripMenuItem});
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.optionsToolStripMenuItem.Text = "&Options";
            // 
            // setMirrorThermistorcalibrationToolStripMenuItem
            // 
            this.setMirrorThermistorcalibrationToolStripMenuItem.Name = "setMirrorThermistorcalibrationToolStripMenuItem";
            this.setMirrorThermistorcalibrationToolStripMenuItem.Size = new System.Drawing.Size(259, 22);
            this.setMirrorThermistorcalibrationToolStripMenuItem.Text = "Set mirror thermistor &calibration";
            this.setMirrorThermistorcalibrationToolStripMenuItem.Click += new System.EventHandler(this.setMirrorThermistorcalibrationToolStripMenuItem_Click);
            // 
            // showHygrometerFirmwareversionToolStripMenuItem
            // 
            this.showHygrometerFirmwareversionToolStripMenuItem.Name = "showHygrometerFirmwareversionToolStripMenuItem";
            this.showHygrometerFirmwareversionToolStripMenuItem.Size = new System.Drawing.Size(259, 22);
            this.showHygrometerFirmwareversionToolStripMenuItem.Text = "Show hygrometer firmware &version";
            this.showHygrometerFirmwareversionToolStripMenuItem.Click += new System.EventHandler(this.showHygrometerFirmwareversionToolStripMenuItem_Click);
            // 
            // offsetHygrometerPressureToolStripMenuItem
            // 
            this.offsetHygrometerPressureToolStripMenuItem.Enabled = false;
            this.offsetHygrometerPressureToolStripMenuItem.Name = "offsetHygrometerPressureToolStripMenuItem";
            this.offsetHygrometerPressureToolStripMenuItem.Size = new System.Drawing.Size(259, 22);
            this.offsetHygrometerPressureToolStripMenuItem.Text = "&Offset hygrometer pressure";
            this.offsetHygrometerPressureToolStripMenuItem.Click += new System.EventHandler(this.offsetHygrometerPressureToolStripMenuItem_Click);
            // 
            // flushOutputFilesToolStripMenuItem
            // 
            this.flushOutputFilesToolStripMenuItem.Name = "flushOutputFilesToolStripMenuItem";
            this.flushOutputFilesToolStripMenuItem.Size = new System.Drawing.Size(259, 22);
            this.flushOutputFilesToolStripMenuItem.Text = "&Flush output file";
            this.flushOutputFilesToolStripMenuItem.Click += new System.EventHandler(this.flushOutputFilesToolStripMenuItem_Click);
            // 
            // graphOptionsToolStripMenuItem
            // 
            this.graphOptionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.changeGraphXRangeToolStripMenuItem,
            this.enabledisableGraphSymbolsToolStripMenuItem,
            this.clearGraphToolStripMenuItem,
            this.toggleLegendToolStripMenuItem});
            this.graphOptionsToolStripMenuItem.Name = "graphOptionsToolStripMenuItem";
            this.graphOptionsToolStripMenuItem.Size = new System.Drawing.Size(259, 22);
            this.graphOptionsToolStripMenuItem.Text = "Graph Options";
            // 
            // changeGraphXRangeToolStripMenuItem
            // 
            this.changeGraphXRangeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.points150ToolStripMenuItem,
            this.points300ToolStripMenuItem,
            this.points500ToolStripMenuItem,
            this.points1000ToolStripMenuItem});
            this.changeGraphXRangeToolStripMenuItem.Name = "changeGraphXRangeToolStripMenuItem";
            this.changeGraphXRangeToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
            this.changeGraphXRangeToolStripMenuItem.Text = "Change graph X &range";
            // 
            // points150ToolStripMenuItem
            // 
            this.points150ToolStripMenuItem.Name = "points150ToolStripMenuItem";
            this.points150ToolStripMenuItem.Size = new System.Drawing.Size(134, 22);
            this.points150ToolStripMenuItem.Text = "150 Points";
            this.points150ToolStripMenuItem.Click += new System.EventHandler(this.GraphXRangeChange_Click);
            // 
            // points300ToolStripMenuItem
            // 
            this.points300ToolStripMenuItem.Name = "points300ToolStripMenuItem";
            this.points300ToolStripMenuItem.Size = new System.Drawing.Size(134, 22);
            this.points300ToolStripMenuItem.Text = "300 Points";
            this.points300ToolStripMenuItem.Click += new System.EventHandler(this.GraphXRangeChange_Click);
            // 
            // points500ToolStripMenuItem
            // 
            this.points500ToolStripMenuItem.Name = "points500ToolStripMenuItem";
            this.points500ToolStripMenuItem.Size = new System.Drawing.Size(134, 22);
            this.points500ToolStripMenuItem.Text = "500 Points";
            this.points500ToolStripMenuItem.Click += new System.EventHandler(this.GraphXRangeChange_Click);
            // 
            // points1000ToolStripMenuItem
            // 
            this.points1000ToolStripMenuItem.Name = "points1000ToolStripMenuItem";
            this.points1000ToolStripMenuItem.Size = new System.Drawing.Size(134, 22);
            this.points1000ToolStripMenuItem.Text = "1000 Points";
            this.points1000ToolStripMenuItem.Click += new System.EventHandler(this.GraphXRangeChange_Click);
            // 
            // enabledisableGraphSymbolsToolStripMenuItem
            // 
            this.enabledisableGraphSymbolsToolStripMenuItem.Name = "enabledisableGraphSymbolsToolStripMenuItem";
            this.enabledisableGraphSymbolsToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
            this.enabledisableGraphSymbolsToolStripMenuItem.Text = "Enable/disable graph &symbols";
            this.enabledisableGraphSymbolsToolStripMenuItem.Click += new System.EventHandler(this.enabledisableGraphSymbolsToolStripMenuItem_Click);
            // 
            // clearGraphToolStripMenuItem
            // 
            this.clearGraphToolStripMenuItem.Name = "clearGraphToolStripMenuItem";
            this.clearGraphToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
            this.clearGraphToolStripMenuItem.Text = "&Clear Graph";
            this.clearGraphToolStripMenuItem.Click += new System.EventHandler(this.clearGraphButton_Click);
            // 
            // toggleLegendToolStripMenuItem
            // 
            this.toggleLegendToolStripMenuItem.Name = "toggleLegendToolStripMenuItem";
            this.toggleLegendToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
            this.toggleLegendToolStripMenuItem.Text = "Toggle &Legend";
            this.toggleLegendToolStripMenuItem.Click += new System.EventHandler(this.toggleLegendToolStripMenuItem_Click);
            // 
            // setHigherPacketTransmissionrateToolStripMenuItem
            // 
            this.setHigherPacketTransmissionrateToolStripMenuItem.Name = "setHigherPacketTransmissionrateToolStripMenuItem";
            this.setHigherPacketTransmissionrateToolStripMenuItem.Size = new System.Drawing.Size(259, 22);
            this.setHigherPacketTransmissionrateToolStripMenuItem.Text = "Set higher packet transmission &rate";
            this.setHigherPacketTransmissionrateToolStripMenuItem.Click += new System.EventHandler(this.setHigherPacketTransmissionrateToolStripMenuItem_Click);
            // 
            // cOMPortToolStripMenuItem
            // 
            this.cOMPortToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cOM1ToolStripMenuItem,
            this.cOM2ToolStripMenuItem,
            this.cOM3ToolStripMenuItem,
            this.cOM4ToolStripMenuItem,
            this.cOM5ToolStripMenuItem,
            this.customToolStripMenuItem});
            this.cOMPortToolStripMenuItem.Name = "cOMPortToolStripMenuItem";
            this.cOMPortToolStripMenuItem.Size = new System.Drawing.Size(72, 20);
            this.cOMPortToolStripMenuItem.Text = "&COM Port";
            // 
            // cOM1ToolStripMenuItem
            // 
            this.cOM1ToolStripMenuItem.Name = "cOM1ToolStripMenuItem";
            this.cOM1ToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.cOM1ToolStripMenuItem.Text = "COM&1";
            // 
            // cOM2ToolStripMenuItem
            // 
            this.cOM2ToolStripMenuItem.Name = "cOM2ToolStripMenuItem";
            this.cOM2ToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.cOM2ToolStripMenuItem.Text = "COM&2";
            // 
            // cOM3ToolStripMenuItem
            // 
            this.cOM3ToolStripMenuItem.Name = "cOM3ToolStripMenuItem";
            this.cOM3ToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.cOM3ToolStripMenuItem.Text = "COM&3";
            // 
            // cOM4ToolStripMenuItem
            // 
            this.cOM4ToolStripMenuItem.Name = "cOM4ToolStripMenuItem";
            this.cOM4ToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.cOM4ToolStripMenuItem.Text = "COM&4";
            // 
            // cOM5ToolStripMenuItem
            // 
            this.cOM5ToolStripMenuItem.Name = "cOM5ToolStripMenuItem";
            this.cOM5ToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.cOM5ToolStripMenuItem.Text = "COM&5";
            // 
            // customToolStripMenuItem
            // 
            this.customToolStripMenuItem.Name = "customToolStripMenuItem";
            this.customToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.customToolStripMenuItem.Text = "&Custom";
            this.customToolStripMenuItem.Click += new System.EventHandler(this.customToolStripMenuItem_Click);
            // 
            // opticsTempCheckBox
            // 
            this.opticsTempCheckBox.AutoSize = true;
            this.opticsTempCheckBox.Location = new System.Drawing.Point(6, 19);
            this.opticsTempCheckBox.Name = "opticsTempCheckBox";
            this.opticsTempCheckBox.Size = new System.Drawing.Size(126, 17);
            this.opticsTempCheckBox.TabIndex = 4;
            this.opticsTempCheckBox.Text = "Optics Temp [deg C]:";
            this.opticsTempCheckBox.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.fptResistanceLabel);
            this.groupBox2.Controls.Add(this.fptResistanceCheckBox);
            this.groupBox2.Controls.Add(this.opticsTempLabel);
            this.groupBox2.Controls.Add(this.frostpointLabel);
            this.groupBox2.Controls.Add(this.mixingRatioLabel);
            this.groupBox2.Controls.Add(this.normalizedFrostLabel);
            this.groupBox2.Controls.Add(this.normalizedCorrectedFrostLabel);
            this.groupBox2.Controls.Add(this.normalizedCorrectedFrostCheckBox);
            this.groupBox2.Controls.Add(this.normalizedFrostCheckBox);
            this.groupBox2.Controls.Add(this.mixingRatioCheckBox);
            this.groupBox2.Controls.Add(this.frostpointCheckBox);
            this.groupBox2.Controls.Add(this.opticsTempCheckBox);
            this.groupBox2.Location = new System.Drawing.Point(224, 27);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(216, 151);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Hygrometer Calculations";
            // 
            // fptResistanceLabel
            // 
            this.fptResistanceLabel.AutoSize = true;
            this.fptResistanceLabel.Location = new System.Drawing.Point(144, 66);
            this.fptResistanceLabel.Name = "fptResistanceLabel";
            this.fptResistanceLabel.Size = new System.Drawing.Size(24, 13);
            this.fptResistanceLabel.TabIndex = 27;
            this.fptResistanceLabel.Text = "n/a";
            // 
            // fptResistanceCheckBox
            // 
            this.fptResistanceCheckBox.AutoSize = true;
            this.fptResistanceCheckBox.Location = new System.Drawing.Point(6, 65);
            this.fptResistanceCheckBox.Name = "fptResistanceCheckBox";
            this.fptResistanceCheckBox.Size = new System.Drawing.Size(139, 17);
            this.fptResistanceCheckBox.TabIndex = 26;
            this.fptResistanceCheckBox.Text = "FPT Resistance [ohms]:";
            this.fptResistanceCheckBox.UseVisualStyleBackColor = true;
            // 
            // opticsTempLabel
            // 
            this.opticsTempLabel.AutoSize = true;
            this.opticsTempLabel.Location = new System.Drawing.Point(144, 20);
            this.opticsTempLabel.Name = "opticsTempLabel";
            this.opticsTempLabel.Size = new System.Drawing.Size(24, 13);
            this.opticsTempLabel.TabIndex = 25;
            this.opticsTempLabel.Text = "n/a";
            // 
            // frostpointLabel
            // 
            this.frostpointLabel.AutoSize = true;
            this.frostpointLabel.Location = new System.Drawing.Point(144, 43);
            this.frostpointLabel.Name = "frostpointLabel";
            this.frostpointLabel.Size = new System.Drawing.Size(24, 13);
            this.frostpointLabel.TabIndex = 24;
            this.frostpointLabel.Text = "n/a";
            // 
            // mixingRatioLabel
            // 
            this.mixingRatioLabel.AutoSize = true;
            this.mixingRatioLabel.Location = new System.Drawing.Point(144, 89);
            this.mixingRatioLabel.Name = "mixingRatioLabel";
            this.mixingRatioLabel.Size = new System.Drawing.Size(24, 13);
            this.mixingRatioLabel.TabIndex = 23;
            this.mixingRatioLabel.Text = "n/a";
            // 
            // normalizedFrostLabel
            // 
            this.normalizedFrostLabel.AutoSize = true;
            this.normalizedFrostLabel.Location = new System.Drawing.Point(144, 111);
            this.normalizedFrostLabel.Name = "normalizedFrostLabel";
            this.normalizedFrostLabel.Size = new System.Drawing.Size(24, 13);
            this.normalizedFrostLabel.TabIndex = 22;
            this.normalizedFrostLabel.Text = "n/a";
            // 
            // normalizedCorrectedFrostLabel
            // 
            this.normalizedCorrectedFrostLabel.AutoSize = true;
            this.normalizedCorrectedFrostLabel.Location = new System.Drawing.Point(144, 132);
            this.normalizedCorrectedFrostLabel.Name = "normalizedCorrectedFrostLabel";
            this.normalizedCorrectedFrostLabel.Size = new System.Drawing.Size(24, 13);
            this.normalizedCorrectedFrostLabel.TabIndex = 21;
            this.normalizedCorrectedFrostLabel.Text = "n/a";
            // 
            // normalizedCorrectedFrostCheckBox
            // 
            this.normalizedCorrectedFrostCheckBox.AutoSize = true;
            this.normalizedCorrectedFrostCheckBox.Location = new System.Drawing.Point(6, 131);
            this.normalizedCorrectedFrostCheckBox.Name = "normalizedCorrectedFrostCheckBox";
            this.normalizedCorrectedFrostCheckBox.Size = new System.Drawing.Size(132, 17);
            this.normalizedCorrectedFrostCheckBox.TabIndex = 8;
            this.normalizedCorrectedFrostCheckBox.Text = "Normalized Corr. Frost:";
            this.normalizedCorrectedFrostCheckBox.UseVisualStyleBackColor = true;
            // 
            // normalizedFrostCheckBox
            // 
            this.normalizedFrostCheckBox.AutoSize = true;
            this.normalizedFrostCheckBox.Location = new System.Drawing.Point(6, 110);
            this.normalizedFrostCheckBox.Name = "normalizedFrostCheckBox";
            this.normalizedFrostCheckBox.Size = new System.Drawing.Size(107, 17);
            this.normalizedFrostCheckBox.TabIndex = 7;
            this.normalizedFrostCheckBox.Text = "Normalized Frost:";
            this.normalizedFrostCheckBox.UseVisualStyleBackColor = true;
            // 
            // mixingRatioCheckBox
            // 
            this.mixingRatioCheckBox.AutoSize = true;
            this.mixingRatioCheckBox.Location = new System.Drawing.Point(6, 88);
            this.mixingRatioCheckBox.Name = "mixingRatioCheckBox";
            this.mixingRatioCheckBox.Size = new System.Drawing.Size(122, 17);
            this.mixingRatioCheckBox.TabIndex = 6;
            this.mixingRatioCheckBox.Text = "Mixing Ratio [ppmv]:";
            this.mixingRatioCheckBox.UseVisualStyleBackColor = true;
            // 
            // frostpointCheckBox
            // 
            this.frostpointCheckBox.AutoSize = true;
            this.frostpointCheckBox.Location = new System.Drawing.Point(6, 42);
            this.frostpointCheckBox.Name = "frostpointCheckBox";
            this.frostpointCheckBox.Size = new System.Drawing.Size(112, 17);
            this.frostpointCheckBox.TabIndex = 5;
            this.frostpointCheckBox.Text = "Frostpoint [deg C]:";
            this.frostpointCheckBox.UseVisualStyleBackColor = true;
            // 
            // mirrorHeaterInformationGroupBox
            // 
            this.mirrorHeaterInformationGroupBox.Controls.Add(this.pGainLabel);
            this.mirrorHeaterInformationGroupBox.Controls.Add(this.iGainLabel);
            this.mirrorHeaterInformationGroupBox.Controls.Add(this.dGainLabel);
            this.mirrorHeaterInformationGroupBox.Controls.Add(this.proportionalValueLabel);
            this.mirrorHeaterInformationGroupBox.Controls.Add(this.integralValueLabel);
            this.mirrorHeaterInformationGroupBox.Controls.Add(this.differentialValueLabel);
            this.mirrorHeaterInformationGroupBox.Controls.Add(this.gainZoomLabel);
            this.mirrorHeaterInformationGroupBox.Controls.Add(this.mirrorHeaterSetpointLabel);
            this.mirrorHeaterInformationGroupBox.Controls.Add(this.mirrorMaxTemperatureLabel);
            this.mirrorHeaterInformationGroupBox.Controls.Add(this.mirrorMaxTemperatureCheckBox);
            this.mirrorHeaterInformationGroupBox.Controls.Add(this.mirrorHeaterSetpointCheckBox);
            this.mirrorHeaterInformationGroupBox.Controls.Add(this.gainZoomCheckBox);
            this.mirrorHeaterInformationGroupBox.Controls.Add(this.differentialValueCheckBox);
            this.mirrorHeaterInformationGroupBox.Controls.Add(this.integralValueCheckBox);
            this.mirrorHeaterInformationGroupBox.Controls.Add(this.proportionalValueCheckBox);
            this.mirrorHeaterInformationGroupBox.Controls.Add(this.dGainCheckBox);
            this.mirrorHeaterInformationGroupBox.Controls.Add(this.iGainCheckBox);
            this.mirrorHeaterInformationGroupBox.Controls.Add(this.pGainCheckBox);
            this.mirrorHeaterInformationGroupBox.Location = new System.Drawing.Point(446, 27);
            this.mirrorHeaterInformationGroupBox.Name = "mirrorHeaterInformationGroupBox";
            this.mirrorHeaterInformationGroupBox.Size = new System.Drawing.Size(214, 230);
            this.mirrorHeaterInformationGroupBox.TabIndex = 6;
            this.mirrorHeaterInformationGroupBox.TabStop = false;
            this.mirrorHeaterInformationGroupBox.Text = "Mirror Heater Information";
            // 
            // pGainLabel
            // 
            this.pGainLabel.AutoSize = true;
            this.pGainLabel.Location = new System.Drawing.Point(127, 20);
            this.pGainLabel.Name = "pGainLabel";
            this.pGainLabel.Size = new System.Drawing.Size(24, 13);
            this.pGainLabel.TabIndex = 29;
            this.pGainLabel.Text = "n/a";
            // 
            // iGainLabel
            // 
            this.iGainLabel.AutoSize = true;
            this.iGainLabel.Location = new System.Drawing.Point(127, 43);
            this.iGainLabel.Name = "iGainLabel";
            this.iGainLabel.Size = new System.Drawing.Size(24, 13);
            this.iGainLabel.TabIndex = 28;
            this.iGainLabel.Text = "n/a";
            // 
            // dGainLabel
            // 
            this.dGainLabel.AutoSize = true;
            this.dGainLabel.Location = new System.Drawing.Point(127, 66);
            this.dGainLabel.Name = "dGainLabel";
            this.dGainLabel.Size = new System.Drawing.Size(24, 13);
            this.dGainLabel.TabIndex = 27;
            this.dGainLabel.Text = "n/a";
            // 
            // proportionalValueLabel
            // 
            this.proportionalValueLabel.AutoSize = true;
            this.proportionalValueLabel.Location = new System.Drawing.Point(127, 89);
            this.proportionalValueLabel.Name = "proportionalValueLabel";
            this.proportionalValueLabel.Size = new System.Drawing.Size(24, 13);
            this.proportionalValueLabel.TabIndex = 26;
            this.proportionalValueLabel.Text = "n/a";
            // 
            // integralValueLabel
            // 
            this.integralValueLabel.AutoSize = true;
            this.integralValueLabel.Location = new System.Drawing.Point(127, 112);
            this.integralValueLabel.Name = "integralValueLabel";
            this.integralValueLabel.Size = new System.Drawing.Size(24, 13);
            this.integralValueLabel.TabIndex = 25;
            this.integralValueLabel.Text = "n/a";
            // 
            // differentialValueLabel
            // 
            this.differentialValueLabel.AutoSize = true;
            this.differentialValueLabel.Location = new System.Drawing.Point(127, 135);
            this.differentialValueLabel.Name = "differentialValueLabel";
            this.differentialValueLabel.Size = new System.Drawing.Size(24, 13);
            this.differentialValueLabel.TabIndex = 24;
            this.differentialValueLabel.Text = "n/a";
            // 
            // gainZoomLabel
            // 
            this.gainZoomLabel.AutoSize = true;
            this.gainZoomLabel.Location = new System.Drawing.Point(127, 158);
            this.gainZoomLabel.Name = "gainZoomLabel";
            this.gainZoomLabel.Size = new System.Drawing.Size(24, 13);
            this.gainZoomLabel.TabIndex = 23;
            this.gainZoomLabel.Text = "n/a";
            // 
            // mirrorHeaterSetpointLabel
            // 
            this.mirrorHeaterSetpointLabel.AutoSize = true;
            this.mirrorHeaterSetpointLabel.Location = new System.Drawing.Point(127, 181);
            this.mirrorHeaterSetpointLabel.Name = "mirrorHeaterSetpointLabel";
            this.mirrorHeaterSetpointLabel.Size = new System.Drawing.Size(24, 13);
            this.mirrorHeaterSetpointLabel.TabIndex = 22;
            this.mirrorHeaterSetpointLabel.Text = "n/a";
            // 
            // mirrorMaxTemperatureLabel
            // 
            this.mirrorMaxTemperatureLabel.AutoSize = true;
            this.mirrorMaxTemperatureLabel.Location = new System.Drawing.Point(127, 204);
            this.mirrorMaxTemperatureLabel.Name = "mirrorMaxTemperatureLabel";
            this.mirrorMaxTemperatureLabel.Size = new System.Drawing.Size(24, 13);
            this.mirrorMaxTemperatureLabel.TabIndex = 21;
            this.mirrorMaxTemperatureLabel.Text = "n/a";
            // 
            // mirrorMaxTemperatureCheckBox
            // 
            this.mirrorMaxTemperatureCheckBox.AutoSize = true;
            this.mirrorMaxTemperatureCheckBox.Location = new System.Drawing.Point(6, 203);
            this.mirrorMaxTemperatureCheckBox.Name = "mirrorMaxTemperatureCheckBox";
            this.mirrorMaxTemperatureCheckBox.Size = new System.Drawing.Size(115, 17);
            this.mirrorMaxTemperatureCheckBox.TabIndex = 8;
            this.mirrorMaxTemperatureCheckBox.Text = "Max Temp [PWM]:";
            this.mirrorMaxTemperatureCheckBox.UseVisualStyleBackColor = true;
            // 
            // mirrorHeaterSetpointCheckBox
            // 
            this.mirrorHeaterSetpointCheckBox.AutoSize = true;
            this.mirrorHeaterSetpointCheckBox.Location = new System.Drawing.Point(6, 180);
            this.mirrorHeaterSetpointCheckBox.Name = "mirrorHeaterSetpointCheckBox";
            this.mirrorHeaterSetpointCheckBox.Size = new System.Drawing.Size(103, 17);
            this.mirrorHeaterSetpointCheckBox.TabIndex = 7;
            this.mirrorHeaterSetpointCheckBox.Text = "Heater Setpoint:";
            this.mirrorHeaterSetpointCheckBox.UseVisualStyleBackColor = true;
            // 
            // gainZoomCheckBox
            // 
            this.gainZoomCheckBox.AutoSize = true;
            this.gainZoomCheckBox.Location = new System.Drawing.Point(6, 157);
            this.gainZoomCheckBox.Name = "gainZoomCheckBox";
            this.gainZoomCheckBox.Size = new System.Drawing.Size(81, 17);
            this.gainZoomCheckBox.TabIndex = 6;
            this.gainZoomCheckBox.Text = "Gain Zoom:";
            this.gainZoomCheckBox.UseVisualStyleBackColor = true;
            // 
            // differentialValueCheckBox
            // 
            this.differentialValueCheckBox.AutoSize = true;
            this.differentialValueCheckBox.Location = new System.Drawing.Point(6, 134);
            this.differentialValueCheckBox.Name = "differentialValueCheckBox";
            this.differentialValueCheckBox.Size = new System.Drawing.Size(75, 17);
            this.differentialValueCheckBox.TabIndex = 5;
            this.differentialValueCheckBox.Text = "Diff Value:";
            this.differentialValueCheckBox.UseVisualStyleBackColor = true;
            // 
            // integralValueCheckBox
            // 
            this.integralValueCheckBox.AutoSize = true;
            this.integralValueCheckBox.Location = new System.Drawing.Point(6, 111);
            this.integralValueCheckBox.Name = "integralValueCheckBox";
            this.integralValueCheckBox.Size = new System.Drawing.Size(83, 17);
            this.integralValueCheckBox.TabIndex = 4;
            this.integralValueCheckBox.Text = "Integ Value:";
            this.integralValueCheckBox.UseVisualStyleBackColor = true;
            // 
            // proportionalValueCheckBox
            // 
            this.proportionalValueCheckBox.AutoSize = true;
            this.proportionalValueCheckBox.Location = new System.Drawing.Point(6, 88);
            this.proportionalValueCheckBox.Name = "proportionalValueCheckBox";
            this.proportionalValueCheckBox.Size = new System.Drawing.Size(81, 17);
            this.proportionalValueCheckBox.TabIndex = 3;
            this.proportionalValueCheckBox.Text = "Prop Value:";
            this.proportionalValueCheckBox.UseVisualStyleBackColor = true;
            // 
            // dGainCheckBox
            // 
            this.dGainCheckBox.AutoSize = true;
            this.dGainCheckBox.Location = new System.Drawing.Point(6, 65);
            this.dGainCheckBox.Name = "dGainCheckBox";
            this.dGainCheckBox.Size = new System.Drawing.Size(65, 17);
            this.dGainCheckBox.TabIndex = 2;
            this.dGainCheckBox.Text = "D Gain: ";
            this.dGainCheckBox.UseVisualStyleBackColor = true;
            // 
            // iGainCheckBox
            // 
            this.iGainCheckBox.AutoSize = true;
            this.iGainCheckBox.Location = new System.Drawing.Point(6, 42);
            this.iGainCheckBox.Name = "iGainCheckBox";
            this.iGainCheckBox.Size = new System.Drawing.Size(60, 17);
            this.iGainCheckBox.TabIndex = 1;
            this.iGainCheckBox.Text = "I Gain: ";
            this.iGainCheckBox.UseVisualStyleBackColor = true;
            // 
            // pGainCheckBox
            // 
            this.pGainCheckBox.AutoSize = true;
            this.pGainCheckBox.Location = new System.Drawing.Point(6, 19);
            this.pGainCheckBox.Name = "pGainCheckBox";
            this.pGainCheckBox.Size = new System.Drawing.Size(64, 17);
            this.pGainCheckBox.TabIndex = 0;
            this.pGainCheckBox.Text = "P Gain: ";
            this.pGainCheckBox.UseVisualStyleBackColor = true;
            // 
            // extraHygrometerInformationGroupBox
            // 
            this.extraHygrometerInformationGroupBox.Controls.Add(this.systemErrorIDLabel);
            this.extraHygrometerInformationGroupBox.Controls.Add(this.systemErrorIDCheckBox);
            this.extraHygrometerInformationGroupBox.Controls.Add(this.medianFilterEnabledLabel);
            this.extraHygrometerInformationGroupBox.Controls.Add(this.pressureOffsetLabel);
            this.extraHygrometerInformationGroupBox.Controls.Add(this.autoGainChangesEnabledLabel);
            this.extraHygrometerInformationGroupBox.Controls.Add(this.autoGainChangesEnabledCheckBox);
            this.extraHygrometerInformationGroupBox.Controls.Add(this.pressureOffsetCheckBox);
            this.extraHygrometerInformationGroupBox.Controls.Add(this.medianFilterEnabledCheckBox);
            this.extraHygrometerInformationGroupBox.Location = new System.Drawing.Point(224, 196);
            this.extraHygrometerInformationGroupBox.Name = "extraHygrometerInformationGroupBox";
            this.extraHygrometerInformationGroupBox.Size = new System.Drawing.Size(216, 106);
            this.extraHygrometerInformationGroupBox.TabIndex = 7;
            this.extraHygrometerInformationGroupBox.TabStop = false;
            this.extraHygrometerInformationGroupBox.Text = "Extra Hygrometer Information";
            // 
            // systemErrorIDLabel
            // 
            this.systemErrorIDLabel.AutoSize = true;
            this.systemErrorIDLabel.Location = new System.Drawing.Point(144, 43);
            this.systemErrorIDLabel.Name = "systemErrorIDLabel";
            this.systemErrorIDLabel.Size = new System.Drawing.Size(24, 13);
            this.systemErrorIDLabel.TabIndex = 30;
            this.systemErrorIDLabel.Text = "n/a";
            // 
            // systemErrorIDCheckBox
            // 
            this.systemErrorIDCheckBox.AutoSize = true;
            this.systemErrorIDCheckBox.Location = new System.Drawing.Point(6, 42);
            this.systemErrorIDCheckBox.Name = "systemErrorIDCheckBox";
            this.systemErrorIDCheckBox.Size = new System.Drawing.Size(102, 17);
            this.systemErrorIDCheckBox.TabIndex = 29;
            this.systemErrorIDCheckBox.Text = "System Error ID:";
            this.systemErrorIDCheckBox.UseVisualStyleBackColor = true;
            // 
            // medianFilterEnabledLabel
            // 
            this.medianFilterEnabledLabel.AutoSize = true;
            this.medianFilterEnabledLabel.Location = new System.Drawing.Point(144, 20);
            this.medianFilterEnabledLabel.Name = "medianFilterEnabledLabel";
            this.medianFilterEnabledLabel.Size = new System.Drawing.Size(24, 13);
            this.medianFilterEnabledLabel.TabIndex = 28;
            this.medianFilterEnabledLabel.Text = "n/a";
            // 
            // pressureOffsetLabel
            // 
            this.pressureOffsetLabel.AutoSize = true;
            this.pressureOffsetLabel.Location = new System.Drawing.Point(144, 66);
            this.pressureOffsetLabel.Name = "pressureOffsetLabel";
            this.pressureOffsetLabel.Size = new System.Drawing.Size(24, 13);
            this.pressureOffsetLabel.TabIndex = 27;
            this.pressureOffsetLabel.Text = "n/a";
            // 
            // autoGainChangesEnabledLabel
            // 
            this.autoGainChangesEnabledLabel.AutoSize = true;
            this.autoGainChangesEnabledLabel.Location = new System.Drawing.Point(144, 89);
            this.autoGainChangesEnabledLabel.Name = "autoGainChangesEnabledLabel";
            this.autoGainChangesEnabledLabel.Size = new System.Drawing.Size(24, 13);
            this.autoGainChangesEnabledLabel.TabIndex = 26;
            this.autoGainChangesEnabledLabel.Text = "n/a";
            // 
            // autoGainChangesEnabledCheckBox
            // 
            this.autoGainChangesEnabledCheckBox.AutoSize = true;
            this.autoGainChangesEnabledCheckBox.Location = new System.Drawing.Point(6, 88);
            this.autoGainChangesEnabledCheckBox.Name = "autoGainChangesEnabledCheckBox";
            this.autoGainChangesEnabledCheckBox.Size = new System.Drawing.Size(123, 17);
            this.autoGainChangesEnabledCheckBox.TabIndex = 2;
            this.autoGainChangesEnabledCheckBox.Text = "Auto Gains Enabled:";
            this.autoGainChangesEnabledCheckBox.UseVisualStyleBackColor = true;
            // 
            // pressureOffsetCheckBox
            // 
            this.pressureOffsetCheckBox.AutoSize = true;
            this.pressureOffsetCheckBox.Location = new System.Drawing.Point(6, 65);
            this.pressureOffsetCheckBox.Name = "pressureOffsetCheckBox";
            this.pressureOffsetCheckBox.Size = new System.Drawing.Size(124, 17);
            this.pressureOffsetCheckBox.TabIndex = 1;
            this.pressureOffsetCheckBox.Text = "Pressure Offset [mb]:";
            this.pressureOffsetCheckBox.UseVisualStyleBackColor = true;
            // 
            // medianFilterEnabledCheckBox
            // 
            this.medianFilterEnabledCheckBox.AutoSize = true;
            this.medianFilterEnabledCheckBox.Location = new System.Drawing.Point(6, 19);
            this.medianFilterEnabledCheckBox.Name = "medianFilterEnabledCheckBox";
            this.medianFilterEnabledCheckBox.Size = new System.Drawing.Size(131, 17);
            this.medianFilterEnabledCheckBox.TabIndex = 0;
            this.medianFilterEnabledCheckBox.Text = "Median Filter Enabled:";
            this.medianFilterEnabledCheckBox.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.firmwareVersionLabel);
            this.groupBox5.Controls.Add(this.label12);
            this.groupBox5.Controls.Add(this.mirrorThermistorCalibrationLabel);
            this.groupBox5.Controls.Add(this.label1);
            this.groupBox5.Location = new System.Drawing.Point(666, 244);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(271, 54);
            this.groupBox5.TabIndex = 8;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Mirror/Thermistor Calibration";
            // 
            // firmwareVersionLabel
            // 
            this.firmwareVersionLabel.AutoSize = true;
            this.firmwareVersionLabel.Location = new System.Drawing.Point(102, 33);
            this.firmwareVersionLabel.Name = "firmwareVersionLabel";
            this.firmwareVersionLabel.Size = new System.Drawing.Size(24, 13);
            this.firmwareVersionLabel.TabIndex = 3;
            this.firmwareVersionLabel.Text = "n/a";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(6, 33);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(90, 13);
            this.label12.TabIndex = 2;
            this.label12.Text = "Firmware Version:";
            // 
            // mirrorThermistorCalibrationLabel
            // 
            this.mirrorThermistorCalibrationLabel.AutoSize = true;
            this.mirrorThermistorCalibrationLabel.Location = new System.Drawing.Point(102, 16);
            this.mirrorThermistorCalibrationLabel.Name = "mirrorThermistorCalibrationLabel";
            this.mirrorThermistorCalibrationLabel.Size = new System.Drawing.Size(24, 13);
            this.mirrorThermistorCalibrationLabel.TabIndex = 1;
            this.mirrorThermistorCalibrationLabel.Text = "n/a";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Mirror Number:";
            // 
            // manualMirrorHeaterControlsGroupBox
            // 
            this.manualMirrorHeaterControlsGroupBox.Controls.Add(this.setPIDButton);
            this.manualMirrorHeaterControlsGroupBox.Controls.Add(this.manualPIDClearIntegralCheckBox);
            this.manualMirrorHeaterControlsGroupBox.Controls.Add(this.manualPIDEnableMedianFilterCheckBox);
            this.manualMirrorHeaterControlsGroupBox.Controls.Add(this.label5);
            this.manualMirrorHeaterControlsGroupBox.Controls.Add(this.manualPIDZoomComboBox);
            this.manualMirrorHeaterControlsGroupBox.Controls.Add(this.label4);
            this.manualMirrorHeaterControlsGroupBox.Controls.Add(this.label3);
            this.manualMirrorHeaterControlsGroupBox.Controls.Add(this.label2);
            this.manualMirrorHeaterControlsGroupBox.Controls.Add(this.manualDGainNumericUpDown);
            this.manualMirrorHeaterControlsGroupBox.Controls.Add(this.manualIGainNumericUpDown);
            this.manualMirrorHeaterControlsGroupBox.Controls.Add(this.manualPGainNumericUpDown);
            this.manualMirrorHeaterControlsGroupBox.Location = new System.Drawing.Point(666, 27);
            this.manualMirrorHeaterControlsGroupBox.Name = "manualMirrorHeaterControlsGroupBox";
            this.manualMirrorHeaterControlsGroupBox.Size = new System.Drawing.Size(245, 132);
            this.manualMirrorHeaterControlsGroupBox.TabIndex = 9;
            this.manualMirrorHeaterControlsGroupBox.TabStop = false;
            this.manualMirrorHeaterControlsGroupBox.Text = "Manual Mirror Heater Controls";
            // 
            // setPIDButton
            // 
            this.setPIDButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.setPIDButton.Location = new System.Drawing.Point(120, 102);
            this.setPIDButton.Name = "setPIDButton";
            this.setPIDButton.Size = new System.Drawing.Size(119, 23);
            this.setPIDButton.TabIndex = 10;
            this.setPIDButton.Text = "Set Manual PID Gain";
            this.setPIDButton.UseVisualStyleBackColor = true;
            this.setPIDButton.Click += new System.EventHandler(this.setPIDButton_Click);
            // 
            // manualPIDClearIntegralCheckBox
            // 
            this.manualPIDClearIntegralCheckBox.AutoSize = true;
            this.manualPIDClearIntegralCheckBox.Location = new System.Drawing.Point(9, 108);
            this.manualPIDClearIntegralCheckBox.Name = "manualPIDClearIntegralCheckBox";
            this.manualPIDClearIntegralCheckBox.Size = new System.Drawing.Size(88, 17);
            this.manualPIDClearIntegralCheckBox.TabIndex = 9;
            this.manualPIDClearIntegralCheckBox.Text = "Clear Integral";
            this.manualPIDClearIntegralCheckBox.UseVisualStyleBackColor = true;
            // 
            // manualPIDEnableMedianFilterCheckBox
            // 
            this.manualPIDEnableMedianFilterCheckBox.AutoSize = true;
            this.manualPIDEnableMedianFilterCheckBox.Location = new System.Drawing.Point(9, 85);
            this.manualPIDEnableMedianFilterCheckBox.Name = "manualPIDEnableMedianFilterCheckBox";
            this.manualPIDEnableMedianFilterCheckBox.Size = new System.Drawing.Size(122, 17);
            this.manualPIDEnableMedianFilterCheckBox.TabIndex = 8;
            this.manualPIDEnableMedianFilterCheckBox.Text = "Enable Median Filter";
            this.manualPIDEnableMedianFilterCheckBox.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 61);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(80, 13);
            this.label5.TabIndex = 7;
            this.label5.Text = "Zooming Level:";
            // 
            // manualPIDZoomComboBox
            // 
            this.manualPIDZoomComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.manualPIDZoomComboBox.FormattingEnabled = true;
            this.manualPIDZoomComboBox.Items.AddRange(new object[] {
            "1x",
            "4x",
            "8x"});
            this.manualPIDZoomComboBox.Location = new System.Drawing.Point(92, 58);
            this.manualPIDZoomComboBox.Name = "manualPIDZoomComboBox";
            this.manualPIDZoomComboBox.Size = new System.Drawing.Size(60, 21);
            this.manualPIDZoomComboBox.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(155, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(43, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "D Gain:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(79, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(38, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "I Gain:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "P Gain:";
            // 
            // manualDGainNumericUpDown
            // 
            this.manualDGainNumericUpDown.DecimalPlaces = 2;
            this.manualDGainNumericUpDown.Location = new System.Drawing.Point(158, 32);
            this.manualDGainNumericUpDown.Name = "manualDGainNumericUpDown";
            this.manualDGainNumericUpDown.Size = new System.Drawing.Size(70, 20);
            this.manualDGainNumericUpDown.TabIndex = 2;
            // 
            // manualIGainNumericUpDown
            // 
            this.manualIGainNumericUpDown.DecimalPlaces = 4;
            this.manualIGainNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            this.manualIGainNumericUpDown.Location = new System.Drawing.Point(82, 32);
            this.manualIGainNumericUpDown.Name = "manualIGainNumericUpDown";
            this.manualIGainNumericUpDown.Size = new System.Drawing.Size(70, 20);
            this.manualIGainNumericUpDown.TabIndex = 1;
            // 
            // manualPGainNumericUpDown
            // 
            this.manualPGainNumericUpDown.DecimalPlaces = 3;
            this.manualPGainNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.manualPGainNumericUpDown.Location = new System.Drawing.Point(6, 32);
            this.manualPGainNumericUpDown.Name = "manualPGainNumericUpDown";
            this.manualPGainNumericUpDown.Size = new System.Drawing.Size(70, 20);
            this.manualPGainNumericUpDown.TabIndex = 0;
            // 
            // setAutoButton
            // 
            this.setAutoButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.setAutoButton.Location = new System.Drawing.Point(106, 44);
            this.setAutoButton.Name = "setAutoButton";
            this.setAutoButton.Size = new System.Drawing.Size(133, 23);
            this.setAutoButton.TabIndex = 11;
            this.setAutoButton.Text = "Set Auto Gain Changes";
            this.setAutoButton.UseVisualStyleBackColor = true;
            this.setAutoButton.Click += new System.EventHandler(this.setAutoButton_Click);
            // 
            // autoMirrorHeaterControlsGroupBox
            // 
            this.autoMirrorHeaterControlsGroupBox.Controls.Add(this.setAutoButton);
            this.autoMirrorHeaterControlsGroupBox.Controls.Add(this.setAutoZoomButton);
            this.autoMirrorHeaterControlsGroupBox.Controls.Add(this.label6);
            this.autoMirrorHeaterControlsGroupBox.Controls.Add(this.autoPIDZoomComboBox);
            this.autoMirrorHeaterControlsGroupBox.Location = new System.Drawing.Point(666, 165);
            this.autoMirrorHeaterControlsGroupBox.Name = "autoMirrorHeaterControlsGroupBox";
            this.autoMirrorHeaterControlsGroupBox.Size = new System.Drawing.Size(245, 73);
            this.autoMirrorHeaterControlsGroupBox.TabIndex = 10;
            this.autoMirrorHeaterControlsGroupBox.TabStop = false;
            this.autoMirrorHeaterControlsGroupBox.Text = "Auto Mirror Heater Controls";
            // 
            // setAutoZoomButton
            // 
            this.setAutoZoomButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.setAutoZoomButton.Location = new System.Drawing.Point(164, 14);
            this.setAutoZoomButton.Name = "setAutoZoomButton";
            this.setAutoZoomButton.Size = new System.Drawing.Size(75, 23);
            this.setAutoZoomButton.TabIndex = 11;
            this.setAutoZoomButton.Text = "Set Zoom";
            this.setAutoZoomButton.UseVisualStyleBackColor = true;
            this.setAutoZoomButton.Click += new System.EventHandler(this.setAutoZoomButton_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 19);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(76, 13);
            this.label6.TabIndex = 9;
            this.label6.Text = "Auto Zooming:";
            // 
            // autoPIDZoomComboBox
            // 
            this.autoPIDZoomComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.autoPIDZoomComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.autoPIDZoomComboBox.FormattingEnabled = true;
            this.autoPIDZoomComboBox.Items.AddRange(new object[] {
            "1x",
            "4x",
            "8x + med. filter"});
            this.autoPIDZoomComboBox.Location = new System.Drawing.Point(88, 16);
            this.autoPIDZoomComboBox.Name = "autoPIDZoomComboBox";
            this.autoPIDZoomComboBox.Size = new System.Drawing.Size(67, 21);
            this.autoPIDZoomComboBox.TabIndex = 8;
            // 
            // statusClearingTimer
            // 
            this.statusClearingTimer.Interval = 10000;
            this.statusClearingTimer.Tick += new System.EventHandler(this.statusClearingTimer_Tick);
            // 
            // lightClearingTimer
            // 
            this.lightClearingTimer.Interval = 500;
            this.lightClearingTimer.Tick += new System.EventHandler(this.lightClearingTimer_Tick);
            // 
            // xdataLightStatusPanel
            // 
            this.xdataLightStatusPanel.Location = new System.Drawing.Point(1029, 283);
            this.xdataLightStatusPanel.Name = "xdataLightStatusPanel";
            this.xdataLightStatusPanel.Size = new System.Drawing.Size(15, 15);
            this.xdataLightStatusPanel.TabIndex = 11;
            this.xdataLightStatusPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.xdataLightStatusPanel_Paint);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(944, 285);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(79, 13);
            this.label7.TabIndex = 12;
            this.label7.Text = "XDATA Status:";
            // 
            // extraControlsGroupBox
            // 
            this.extraControlsGroupBox.Controls.Add(this.reflectivityLabel);
            this.extraControlsGroupBox.Controls.Add(this.setMirrorHeaterSetpointButton);
            this.extraControlsGroupBox.Controls.Add(this.label9);
            this.extraControlsGroupBox.Controls.Add(this.mirrorHeaterSetpointNumericUpDown1);
            this.extraControlsGroupBox.Controls.Add(this.setMirrorHeatButton);
            this.extraControlsGroupBox.Controls.Add(this.setMirrorHeatNumericUpDown);
            this.extraControlsGroupBox.Controls.Add(this.label8);
            this.extraControlsGroupBox.Location = new System.Drawing.Point(917, 27);
            this.extraControlsGroupBox.Name = "extraControlsGroupBox";
            this.extraControlsGroupBox.Size = new System.Drawing.Size(127, 211);
            this.extraControlsGroupBox.TabIndex = 13;
            this.extraControlsGroupBox.TabStop = false;
            this.extraControlsGroupBox.Text = "Extra Controls";
            // 
            // reflectivityLabel
            // 
            this.reflectivityLabel.AutoSize = true;
            this.reflectivityLabel.Location = new System.Drawing.Point(6, 131);
            this.reflectivityLabel.Name = "reflectivityLabel";
            this.reflectivityLabel.Size = new System.Drawing.Size(82, 13);
            this.reflectivityLabel.TabIndex = 14;
            this.reflectivityLabel.Text = "Reflectivity: n/a";
            // 
            // setMirrorHeaterSetpointButton
            // 
            this.setMirrorHeaterSetpointButton.Location = new System.Drawing.Point(9, 147);
            this.setMirrorHeaterSetpointButton.Name = "setMirrorHeaterSetpointButton";
            this.setMirrorHeaterSetpointButton.Size = new System.Drawing.Size(110, 23);
            this.setMirrorHeaterSetpointButton.TabIndex = 15;
            this.setMirrorHeaterSetpointButton.Text = "Set Setpoint";
            this.setMirrorHeaterSetpointButton.UseVisualStyleBackColor = true;
            this.setMirrorHeaterSetpointButton.Click += new System.EventHandler(this.setMirrorHeaterSetpointButton_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 92);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(113, 13);
            this.label9.TabIndex = 4;
            this.label9.Text = "Mirror Heater Setpoint:";
            // 
            // mirrorHeaterSetpointNumericUpDown1
            // 
            this.mirrorHeaterSetpointNumericUpDown1.Location = new System.Drawing.Point(9, 108);
            this.mirrorHeaterSetpointNumericUpDown1.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.mirrorHeaterSetpointNumericUpDown1.Name = "mirrorHeaterSetpointNumericUpDown1";
            this.mirrorHeaterSetpointNumericUpDown1.Size = new System.Drawing.Size(110, 20);
            this.mirrorHeaterSetpointNumericUpDown1.TabIndex = 3;
            this.mirrorHeaterSetpointNumericUpDown1.ValueChanged += new System.EventHandler(this.mirrorHeaterSetpointNumericUpDown1_ValueChanged);
            // 
            // setMirrorHeatButton
            // 
            this.setMirrorHeatButton.Location = new System.Drawing.Point(9, 59);
            this.setMirrorHeatButton.Name = "setMirrorHeatButton";
            this.setMirrorHeatButton.Size = new System.Drawing.Size(110, 23);
            this.setMirrorHeatButton.TabIndex = 2;
            this.setMirrorHeatButton.Text = "Set Mirror Heat";
            this.setMirrorHeatButton.UseVisualStyleBackColor = true;
            this.setMirrorHeatButton.Click += new System.EventHandler(this.setMirrorHeatButton_Click);
            // 
            // setMirrorHeatNumericUpDown
            // 
            this.setMirrorHeatNumericUpDown.Location = new System.Drawing.Point(9, 32);
            this.setMirrorHeatNumericUpDown.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.setMirrorHeatNumericUpDown.Name = "setMirrorHeatNumericUpDown";
            this.setMirrorHeatNumericUpDown.Size = new System.Drawing.Size(110, 20);
            this.setMirrorHeatNumericUpDown.TabIndex = 1;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 16);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(126, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "Manually Set Mirror Heat:";
            // 
            // clearGraphButton
            // 
            this.clearGraphButton.Location = new System.Drawing.Point(492, 281);
            this.clearGraphButton.Name = "clearGraphButton";
            this.clearGraphButton.Size = new System.Drawing.Size(75, 21);
            this.clearGraphButton.TabIndex = 14;
            this.clearGraphButton.Text = "Clear Graph";
            this.clearGraphButton.UseVisualStyleBackColor = true;
            this.clearGraphButton.Click += new System.EventHandler(this.clearGraphButton_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1056, 827);
            this.Controls.Add(this.clearGraphButton);
            this.Controls.Add(this.extraControlsGroupBox);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.xdataLightStatusPanel);
            this.Controls.Add(this.autoMirrorHeaterControlsGroupBox);
            this.Controls.Add(this.manualMirrorHeaterControlsGroupBox);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.extraHygrometerInformationGroupBox);
            this.Controls.Add(this.mirrorHeaterInformationGroupBox);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.zedGraphControl1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Hygro Control";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.mirrorHeaterInformationGroupBox.ResumeLayout(false);
            this.mirrorHeaterInformationGroupBox.PerformLayout();
            this.extraHygrometerInformationGroupBox.ResumeLayout(false);
            this.extraHygrometerInformationGroupBox.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.manualMirrorHeaterControlsGroupBox.ResumeLayout(false);
            this.manualMirrorHeaterControlsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.manualDGainNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.manualIGainNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.manualPGainNumericUpDown)).EndInit();
            this.autoMirrorHeaterControlsGroupBox.ResumeLayout(false);
            this.autoMirrorHeaterControlsGroupBox.PerformLayout();
            this.extraControlsGroupBox.ResumeLayout(false);
            this.extraControlsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mirrorHeaterSetpointNumericUpDown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.setMirrorHeatNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ZedGraph.ZedGraphControl zedGraphControl1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cOMPortToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cOM1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cOM2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cOM3ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cOM4ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cOM5ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem customToolStripMenuItem;
        private System.Windows.Forms.CheckBox batteryVoltageCheckBox;
        private System.Windows.Forms.CheckBox avrAverageFrostpointCheckBox;
        private System.Windows.Forms.CheckBox pressureSensorTemperatureCheckBox;
        private System.Windows.Forms.CheckBox pressureCheckBox;
        private System.Windows.Forms.CheckBox mirrorHeaterPWMCheckBox;
        private System.Windows.Forms.CheckBox opticsHeaterPWMCheckBox;
        private System.Windows.Forms.CheckBox opticsTempADCCheckBox;
        private System.Windows.Forms.CheckBox frostpointADCCheckBox;
        private System.Windows.Forms.CheckBox sunlightCheckBox;
        private System.Windows.Forms.CheckBox correctedFrostCoverageCheckBox;
        private System.Windows.Forms.CheckBox frostCoverageCheckBox;
        private System.Windows.Forms.CheckBox opticsTempCheckBox;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox normalizedCorrectedFrostCheckBox;
        private System.Windows.Forms.CheckBox normalizedFrostCheckBox;
        private System.Windows.Forms.CheckBox mixingRatioCheckBox;
        private System.Windows.Forms.CheckBox frostpointCheckBox;
        private System.Windows.Forms.GroupBox mirrorHeaterInformationGroupBox;
        private System.Windows.Forms.CheckBox mirrorMaxTemperatureCheckBox;
        private System.Windows.Forms.CheckBox mirrorHeaterSetpointCheckBox;
        private System.Windows.Forms.CheckBox gainZoomCheckBox;
        private System.Windows.Forms.CheckBox differentialValueCheckBox;
        private System.Windows.Forms.CheckBox integralValueCheckBox;
        private System.Windows.Forms.CheckBox proportionalValueCheckBox;
        private System.Windows.Forms.CheckBox dGainCheckBox;
        private System.Windows.Forms.CheckBox iGainCheckBox;
        private System.Windows.Forms.CheckBox pGainCheckBox;
        private System.Windows.Forms.GroupBox extraHygrometerInformationGroupBox;
        private System.Windows.Forms.CheckBox autoGainChangesEnabledCheckBox;
        private System.Windows.Forms.CheckBox pressureOffsetCheckBox;
        private System.Windows.Forms.CheckBox medianFilterEnabledCheckBox;
        private System.Windows.Forms.Label avrAverageFrostpointLabel;
        private System.Windows.Forms.Label batteryVoltageLabel;
        private System.Windows.Forms.Label frostCoverageLabel;
        private System.Windows.Forms.Label correctedFrostCoverageLabel;
        private System.Windows.Forms.Label sunlightLabel;
        private System.Windows.Forms.Label frostpointADCLabel;
        private System.Windows.Forms.Label opticsTempADCLabel;
        private System.Windows.Forms.Label opticsHeaterPWMLabel;
        private System.Windows.Forms.Label mirrorHeaterPWMLabel;
        private System.Windows.Forms.Label pressureLabel;
        private System.Windows.Forms.Label pressureSensorTemperatureLabel;
        private System.Windows.Forms.Label opticsTempLabel;
        private System.Windows.Forms.Label frostpointLabel;
        private System.Windows.Forms.Label mixingRatioLabel;
        private System.Windows.Forms.Label normalizedFrostLabel;
        private System.Windows.Forms.Label normalizedCorrectedFrostLabel;
        private System.Windows.Forms.Label pGainLabel;
        private System.Windows.Forms.Label iGainLabel;
        private System.Windows.Forms.Label dGainLabel;
        private System.Windows.Forms.Label proportionalValueLabel;
        private System.Windows.Forms.Label integralValueLabel;
        private System.Windows.Forms.Label differentialValueLabel;
        private System.Windows.Forms.Label gainZoomLabel;
        private System.Windows.Forms.Label mirrorHeaterSetpointLabel;
        private System.Windows.Forms.Label mirrorMaxTemperatureLabel;
        private System.Windows.Forms.Label medianFilterEnabledLabel;
        private System.Windows.Forms.Label pressureOffsetLabel;
        private System.Windows.Forms.Label autoGainChangesEnabledLabel;
        private System.Windows.Forms.Label systemErrorIDLabel;
        private System.Windows.Forms.CheckBox systemErrorIDCheckBox;
        private System.Windows.Forms.ToolStripMenuItem setMirrorThermistorcalibrationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showHygrometerFirmwareversionToolStripMenuItem;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label mirrorThermistorCalibrationLabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox manualMirrorHeaterControlsGroupBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox manualPIDZoomComboBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown manualDGainNumericUpDown;
        private System.Windows.Forms.NumericUpDown manualIGainNumericUpDown;
        private System.Windows.Forms.NumericUpDown manualPGainNumericUpDown;
        private System.Windows.Forms.Button setPIDButton;
        private System.Windows.Forms.CheckBox manualPIDClearIntegralCheckBox;
        private System.Windows.Forms.CheckBox manualPIDEnableMedianFilterCheckBox;
        private System.Windows.Forms.Button setAutoButton;
        private System.Windows.Forms.ToolStripMenuItem offsetHygrometerPressureToolStripMenuItem;
        private System.Windows.Forms.GroupBox autoMirrorHeaterControlsGroupBox;
        private System.Windows.Forms.Button setAutoZoomButton;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox autoPIDZoomComboBox;
        private System.Windows.Forms.ToolStripMenuItem flushOutputFilesToolStripMenuItem;
        private System.Windows.Forms.Timer statusClearingTimer;
        private System.Windows.Forms.Timer lightClearingTimer;
        private System.Windows.Forms.Panel xdataLightStatusPanel;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox extraControlsGroupBox;
        private System.Windows.Forms.Button setMirrorHeatButton;
        private System.Windows.Forms.NumericUpDown setMirrorHeatNumericUpDown;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown mirrorHeaterSetpointNumericUpDown1;
        private System.Windows.Forms.Button setMirrorHeaterSetpointButton;
        private System.Windows.Forms.Label reflectivityLabel;
        private System.Windows.Forms.ToolStripMenuItem setHigherPacketTransmissionrateToolStripMenuItem;
        private System.Windows.Forms.Label firmwareVersionLabel;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button clearGraphButton;
        private System.Windows.Forms.ToolStripMenuItem graphOptionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changeGraphXRangeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem points150ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem points300ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem points500ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem points1000ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem enabledisableGraphSymbolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearGraphToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toggleLegendToolStripMenuItem;
        private System.Windows.Forms.Label fptResistanceLabel;
        private System.Windows.Forms.CheckBox fptResistanceCheckBox;
    }
}
