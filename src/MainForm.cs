using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Hygro_Control
{
    // This is the main form for the hygrometer control program.
    public partial class MainForm : Form
    {
        //////////////// Private Classes ////////////////

        // Used to store an info about a given data type
        private class DataField {
            public CheckBox checkBox;  // checkbox
            public Label label;  // label to display value
            public ZedGraph.RollingPointPairList pointPairList;  // backend data
            public Color seriesColor;  // color of graph line
            public ZedGraph.LineItem graphLineItem;  // null for not on graph

            // Constructor for the class
            public DataField(CheckBox checkBox, Label label, Color seriesColor) {
                this.checkBox = checkBox;
                this.label = label;
                this.seriesColor = seriesColor;
                // Each field keeps at most 500 points, which matches the "500 Points" menu choice.
                // Once full, the oldest point is dropped for each new one. GraphXRangeChange_Click
                // replaces this list with one of a different capacity.
                this.pointPairList = new ZedGraph.RollingPointPairList(500, true);
                this.graphLineItem = null;
            }
        }

        /////////////// Private Data Members ////////////////

        // A list of all the data fields
        private List<DataField> dataFields = new List<DataField>();
        // This map is used to look up a datafield in the dataFields list, given the name of
        // one of the checkboxes - allows fast look-ups for handling events.
        private Dictionary<string, int> fieldIndexDict = new Dictionary<string, int>();
        // Contains the names shown on the axes - allows the correct axis values to be shown when
        // new axes are added/removed.
        private List<string> yAxisNameList = new List<string>();

        // Used to control a status light displayed for valid XDATA packets.
        private bool showXDATALightStatusCircle = false;

        // Used just keep track of whether the lab hygrometer controls are enabled so that
        // they only be re-enabled when they need to be.
        private bool labHygrometerControlsEnabled = true;

        // Used to prevent flooding of error message dialogs.
        private string previousErrorShortMessage = "";
        /// <summary>
        /// This date is far in the past, so the very first error is never suppressed by the
        /// 30-second repeat rule in ReportError.
        /// </summary>
        private DateTime previousErrorDateTime = new DateTime(1900, 1, 1);

        // Graph symbols and the serial connection thread
        private bool graphSymbolsEnabled = false;
        private SerialControlThread serialControlThread;

        // Graph objects showing the frost coverage control levels.
        private ZedGraph.LineObj frostCoverageSetpointLine = null;
        private ZedGraph.LineObj frostCoverageClearLowLine = null;
        private ZedGraph.LineObj frostCoverageClearHighLine = null;
        private ZedGraph.BoxObj frostCoverageClearRegionBox = null;
        
        // Error log writer
        private System.IO.StreamWriter errorWriter = null;

        // Different frostpoint sensor setups have different clear ADC values.
        private const int HYGRO2010_CLEAR_ADC_VALUE = 41420;
        private const int HYGRO2018_CLEAR_ADC_VALUE = 969848;

        //////////////// Public Functions /////////////////

        // Constructor for the form.
        public MainForm() {

            // Use the invariant culture to make sure that decimal points in output are '.' and
            // not ',' for languages where ',' is the decimal point.
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            // The culture is set on this thread before InitializeComponent, so designer-created
            // controls and all formatting on the GUI thread use '.' as the decimal point.
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.InvariantCulture;

            // Create the mirror thermistor calibrations up front
            ThermistorCalibrations calibrationTest = new ThermistorCalibrations();

            InitializeComponent();

            // Show the version number in the title bar
            this.Text = "Hygro Control " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

            // Prepare the output directory and open the log file
            try {
                // If the output directory does not exist, we need to give it a new default.  This can happen with upgrading the software
                if (!System.IO.Directory.Exists(Properties.Settings.Default.outputDir)) {
                    // This changes the setting in memory only; it is written to disk when a later
                    // handler calls Save.
                    Properties.Settings.Default.outputDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + System.IO.Path.DirectorySeparatorChar + "Hygro Control Data";
                }

                // Make sure output data directory exists
                System.IO.DirectoryInfo outputDirInfo = new System.IO.DirectoryInfo(Properties.Settings.Default.outputDir);
                if (!outputDirInfo.Exists) {
                    outputDirInfo.Create();
                }

                string logFilePath = Properties.Settings.Default.outputDir + System.IO.Path.DirectorySeparatorChar + "hygro_control_error_log.txt";
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(logFilePath);
                // A log larger than 100 MB (104,857,600 bytes) is deleted so a new one is started.
                if (fileInfo.Exists && fileInfo.Length > 1024L * 1024L * 100L) {
                    fileInfo.Delete();
                }
                if (fileInfo.Exists) {
                    errorWriter = new System.IO.StreamWriter(new System.IO.FileStream(logFilePath, System.IO.FileMode.Append, System.IO.FileAccess.Write));
                } else {
                    errorWriter = new System.IO.StreamWriter(new System.IO.FileStream(logFilePath, System.IO.FileMode.Create, System.IO.FileAccess.Write));
                }
            } catch (Exception e) {
                MessageBox.Show(this, "Could not open error log for writing.  If this is Windows 7, run program as administrator.  \r\n" + e.ToString(), "Log Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // With no writer, errors still reach the status bar and dialogs but are not
                // logged.
                errorWriter = null;
            }
         
            // Customize the PointPair graph parameters
            zedGraphControl1.GraphPane.Title.IsVisible = false;
            zedGraphControl1.GraphPane.Legend.IsVisible = true;
            zedGraphControl1.GraphPane.Legend.Position = ZedGraph.LegendPos.InsideTopLeft;
            zedGraphControl1.GraphPane.XAxis.Title.IsVisible = false;
            zedGraphControl1.GraphPane.XAxis.Type = ZedGraph.AxisType.Date;

            // Create the display lines for the frost coverage setpoint and return levels and add them to disabled
            frostCoverageSetpointLine = new ZedGraph.LineObj(Color.Red, 0, double.MaxValue, 1, double.MaxValue);
            frostCoverageSetpointLine.Location.CoordinateFrame = ZedGraph.CoordType.XChartFractionYScale;
            frostCoverageSetpointLine.IsClippedToChartRect = true;
            frostCoverageSetpointLine.Line.Style = System.Drawing.Drawing2D.DashStyle.Dash;
            frostCoverageSetpointLine.Line.Width = 1;
            zedGraphControl1.GraphPane.GraphObjList.Add(frostCoverageSetpointLine);
            // Control lines are added hidden. SharedCheckedChanged shows them only while the frost
            // coverage box is checked.
            frostCoverageSetpointLine.IsVisible = false;

            frostCoverageClearLowLine = new ZedGraph.LineObj(Color.Blue, 0, double.MaxValue, 1, double.MaxValue);
            frostCoverageClearLowLine.Location.CoordinateFrame = ZedGraph.CoordType.XChartFractionYScale;
            frostCoverageClearLowLine.IsClippedToChartRect = true;
            frostCoverageClearLowLine.Line.Style = System.Drawing.Drawing2D.DashStyle.Dash;
            frostCoverageClearLowLine.Line.Width = 1;
            zedGraphControl1.GraphPane.GraphObjList.Add(frostCoverageClearLowLine);
            frostCoverageClearLowLine.IsVisible = false;

            frostCoverageClearHighLine = new ZedGraph.LineObj(Color.Blue, 0, double.MaxValue, 1, double.MaxValue);
            frostCoverageClearHighLine.Location.CoordinateFrame = ZedGraph.CoordType.XChartFractionYScale;
            frostCoverageClearHighLine.IsClippedToChartRect = true;
            frostCoverageClearHighLine.Line.Style = System.Drawing.Drawing2D.DashStyle.Dash;
            frostCoverageClearHighLine.Line.Width = 1;
            zedGraphControl1.GraphPane.GraphObjList.Add(frostCoverageClearHighLine);
            frostCoverageClearHighLine.IsVisible = false;

            frostCoverageClearRegionBox = new ZedGraph.BoxObj(0, double.MaxValue, 1, double.MaxValue, Color.Empty, Color.AliceBlue);
            frostCoverageClearRegionBox.Location.CoordinateFrame = ZedGraph.CoordType.XChartFractionYScale;
            frostCoverageClearRegionBox.IsClippedToChartRect = true;
            zedGraphControl1.GraphPane.GraphObjList.Add(frostCoverageClearRegionBox);
            // Drawn behind the curves so the shaded band sits under them instead of covering them.
            frostCoverageClearRegionBox.ZOrder = ZedGraph.ZOrder.E_BehindCurves;
            frostCoverageClearRegionBox.IsVisible = false;

            // The core data fields
            AddDataField(this.frostCoverageCheckBox, this.frostCoverageLabel, Color.Black);
            AddDataField(this.correctedFrostCoverageCheckBox, this.correctedFrostCoverageLabel, Color.Green);
            AddDataField(this.sunlightCheckBox, this.sunlightLabel, Color.Red);
            AddDataField(this.frostpointADCCheckBox, this.frostpointADCLabel, Color.Blue);
            AddDataField(this.opticsTempADCCheckBox, this.opticsTempADCLabel, Color.Orange);
            AddDataField(this.opticsHeaterPWMCheckBox, this.opticsHeaterPWMLabel, Color.OrangeRed);
            AddDataField(this.mirrorHeaterPWMCheckBox, this.mirrorHeaterPWMLabel, Color.Purple);
            AddDataField(this.pressureCheckBox, this.pressureLabel, Color.Brown);
            AddDataField(this.pressureSensorTemperatureCheckBox, this.pressureSensorTemperatureLabel, Color.Salmon);
            AddDataField(this.avrAverageFrostpointCheckBox, this.avrAverageFrostpointLabel, Color.SeaGreen);
            AddDataField(this.batteryVoltageCheckBox, this.batteryVoltageLabel, Color.RosyBrown);

            // The calculated data fields
            AddDataField(this.opticsTempCheckBox, this.opticsTempLabel, Color.Orange);
            AddDataField(this.frostpointCheckBox, this.frostpointLabel, Color.DarkBlue);
            AddDataField(this.fptResistanceCheckBox, this.fptResistanceLabel, Color.BlueViolet);
            AddDataField(this.mixingRatioCheckBox, this.mixingRatioLabel, Color.LightBlue);
            AddDataField(this.normalizedFrostCheckBox, this.normalizedFrostLabel, Color.Gray);
            AddDataField(this.normalizedCorrectedFrostCheckBox, this.normalizedCorrectedFrostLabel, Color.LightGreen);

            // Additional data fields
            AddDataField(this.medianFilterEnabledCheckBox, this.medianFilterEnabledLabel, Color.Black);
            AddDataField(this.systemErrorIDCheckBox, this.systemErrorIDLabel, Color.Red);
            AddDataField(this.pressureOffsetCheckBox, this.pressureOffsetLabel, Color.Green);
            AddDataField(this.autoGainChangesEnabledCheckBox, this.autoGainChangesEnabledLabel, Color.Blue);

            // Mirror heater data fields
            AddDataField(this.pGainCheckBox, this.pGainLabel, Color.Black);
            AddDataField(this.iGainCheckBox, this.iGainLabel, Color.Green);
            AddDataField(this.dGainCheckBox, this.dGainLabel, Color.Red);
            AddDataField(this.proportionalValueCheckBox, this.proportionalValueLabel, Color.Blue);
            AddDataField(this.integralValueCheckBox, this.integralValueLabel, Color.Orange);
            AddDataField(this.differentialValueCheckBox, this.differentialValueLabel, Color.OrangeRed);
            AddDataField(this.gainZoomCheckBox, this.gainZoomLabel, Color.Purple);
            AddDataField(this.mirrorHeaterSetpointCheckBox, this.mirrorHeaterSetpointLabel, Color.Brown);
            AddDataField(this.mirrorMaxTemperatureCheckBox, this.mirrorMaxTemperatureLabel, Color.Salmon);

            // Event setup for the menu items
            this.cOM1ToolStripMenuItem.Click += new EventHandler(this.COMMenuItem_Click);
            this.cOM2ToolStripMenuItem.Click += new EventHandler(this.COMMenuItem_Click);
            this.cOM3ToolStripMenuItem.Click += new EventHandler(this.COMMenuItem_Click);
            this.cOM4ToolStripMenuItem.Click += new EventHandler(this.COMMenuItem_Click);
            this.cOM5ToolStripMenuItem.Click += new EventHandler(this.COMMenuItem_Click);

            // Set defaults for the graph checkboxes
            this.frostCoverageCheckBox.Checked = true;
            this.correctedFrostCoverageCheckBox.Checked = true;

            // Set manual settings from last time
            this.manualPGainNumericUpDown.Value = (decimal)Properties.Settings.Default.manualPGain;
            this.manualIGainNumericUpDown.Value = (decimal)Properties.Settings.Default.manualIGain;
            this.manualDGainNumericUpDown.Value = (decimal)Properties.Settings.Default.manualDGain;
            // A stored zoom of 1, 4 or 8 maps to combo index 0, 1 or 2. Any other value is reset
            // to 1 and saved, but SelectedIndex stays at -1. The combo is then empty, and
            // setPIDButton_Click throws "Invalid pid zoom value" until a level is picked.
            switch (Properties.Settings.Default.manualZoom) {
                case 1:
                    this.manualPIDZoomComboBox.SelectedIndex = 0;
                    break;
                case 4:
                    this.manualPIDZoomComboBox.SelectedIndex = 1;
                    break;
                case 8:
                    this.manualPIDZoomComboBox.SelectedIndex = 2;
                    break;
                default:
                    // Set some reasonable default if the corrupt data were loaded
                    Properties.Settings.Default.manualZoom = 1;
                    Properties.Settings.Default.Save();
                    break;
            }
            this.manualPIDEnableMedianFilterCheckBox.Checked = Properties.Settings.Default.manualMedianFilterEnabled;
            this.manualPIDClearIntegralCheckBox.Checked = Properties.Settings.Default.manualClearIntegral;
            switch (Properties.Settings.Default.autoZoom) {
                case 1:
                    this.autoPIDZoomComboBox.SelectedIndex = 0;
                    break;
                case 4:
                    this.autoPIDZoomComboBox.SelectedIndex = 1;
                    break;
                case 8:
                    this.autoPIDZoomComboBox.SelectedIndex = 2;
                    break;
                default:
                    // Set some reasonable default if the corrupt data were loaded
                    Properties.Settings.Default.autoZoom = 1;
                    Properties.Settings.Default.Save();
                    break;
            }
            // Extra controls settings from last time
            this.setMirrorHeatNumericUpDown.Value = Properties.Settings.Default.mirrorHeatMan;
            // Setting Value fires ValueChanged, which fills the reflectivity label from the saved
            // setpoint. A saved value of 0 equals the initial value, so no event fires and the
            // label stays "Reflectivity: n/a".
            this.mirrorHeaterSetpointNumericUpDown1.Value = Properties.Settings.Default.mirrorHeaterSetpoint;

            // labHygrometerControlsEnabled starts as true so that this call is not skipped by the
            // early return. The lab groups stay disabled until the first data or extra data packet
            // arrives.
            EnableDisableLabHygrometerControls(false);

            // Setup the thread that handles the serial connection to the hygrometer, passing it the function pointers
            // for reporting the errors, data, and status.
            serialControlThread = new SerialControlThread(
                    new SerialControlThread.HygrometerDataReceivedDelegate(this.HygrometerDataReceived),
                    new SerialControlThread.HygrometerExtraDataReceivedDelegate(this.HygrometerExtraDataReceived),
                    new SerialControlThread.HygrometerCalibrationReceivedDelegate(this.HygrometerCalibrationReceived),
                    new SerialControlThread.HygrometerFirmwareVersionReceivedDelegate(this.HygrometerFirmwareVersionReceived),
                    new SerialControlThread.HygrometerFirmwareVersionReceivedDelegate2023(HygrometerFirmwareVersionReceived2023),
                    new SerialControlThread.ReportErrorDelegate(this.ReportError),
                    new SerialControlThread.ReportDelegate(this.ReportStatus));
            // The port is set only after the thread holds all of its callbacks, so any report it
            // makes can reach the form.
            serialControlThread.SetCOMPort(Properties.Settings.Default.portName);

        }

        //////////////// Private Functions /////////////////

        // Used to add the association between the check boxes and labels in the data fields list.
        private void AddDataField(CheckBox checkBox, Label label, Color seriesColor) {
            this.dataFields.Add(new DataField(checkBox, label, seriesColor));
            // Count - 1 is the index of the field just added. Checkbox names must be unique,
            // because Dictionary.Add throws on a duplicate key.
            this.fieldIndexDict.Add(checkBox.Name, this.dataFields.Count - 1);
            checkBox.CheckedChanged += this.SharedCheckedChanged;
        }

        // Used to update labels and graph data sets.  Called from HygrometerDataReceived and
        // HygrometerExtraReceived.
        private void UpdateDataField(CheckBox nameBox, double value, string valueStr) {
            // The dictionary indexer throws KeyNotFoundException for an unregistered checkbox
            // before the range check below is reached.
            int index = this.fieldIndexDict[nameBox.Name];
            if ( index < 0 || index >= this.dataFields.Count) {
                throw new Exception("Could not find data field: " + nameBox.Name);
            }
            this.dataFields[index].label.Text = valueStr;
            // X values are UTC times as OLE Automation dates, which is what the Date-type X axis
            // set in the constructor expects.
            this.dataFields[index].pointPairList.Add(System.DateTime.UtcNow.ToOADate(), value);
            // If the graph is being displayed, update it.
            if (this.dataFields[index].checkBox.Checked) {
                this.zedGraphControl1.AxisChange();
                this.zedGraphControl1.Invalidate();
            }
        }

        // Used to show and hide the lab hygrometer controls - called from HygrometerDataReceived
        private void EnableDisableLabHygrometerControls(bool labHygrometerDetected) {
            // This is a no-op when the state is unchanged, so calling it on every packet does not
            // touch the controls each time.
            if (labHygrometerDetected == this.labHygrometerControlsEnabled) {
                return;
            }
            this.manualMirrorHeaterControlsGroupBox.Enabled = labHygrometerDetected;
            this.autoMirrorHeaterControlsGroupBox.Enabled = labHygrometerDetected;
            this.extraControlsGroupBox.Enabled = labHygrometerDetected;
            this.mirrorHeaterInformationGroupBox.Enabled = labHygrometerDetected;
            this.extraHygrometerInformationGroupBox.Enabled = labHygrometerDetected;
            this.offsetHygrometerPressureToolStripMenuItem.Enabled = labHygrometerDetected;
            this.labHygrometerControlsEnabled = labHygrometerDetected;
            
        }

        /////////////////// Public Control Functions //////////////////

        // Called by serialControlThread when it receives hygrometer data from thread
        public void HygrometerDataReceived(SerialControlThread.HygrometerData hygrometerData) {

            // We use Invoke to pop back onto the GUI thread.
            if (this.InvokeRequired) {
                // BeginInvoke queues the call on the GUI thread and returns at once, so the serial
                // thread never waits on the UI. The re-entered call then takes the non-invoke
                // path.
                this.BeginInvoke(new SerialControlThread.HygrometerDataReceivedDelegate(this.HygrometerDataReceived), new Object[] { hygrometerData });
                return;
            }

            EnableDisableLabHygrometerControls(true);

            this.UpdateDataField(this.frostCoverageCheckBox, hygrometerData.frostCoverage, hygrometerData.frostCoverage.ToString());
            // For any hardwareVersion other than "2010", "2017" or "2018", the label colour and
            // control lines keep whatever they were last set to.
            if (hygrometerData.hardwareVersion == "2010") {
                // For hardware version 2010 the clear value is around 41420
                if (hygrometerData.frostCoverage < HYGRO2010_CLEAR_ADC_VALUE - 50 || hygrometerData.frostCoverage > HYGRO2010_CLEAR_ADC_VALUE + 50) {
                    // Black means not clear
                    this.frostCoverageLabel.ForeColor = Color.Black;
                } else {
                    // Blue means clear
                    this.frostCoverageLabel.ForeColor = Color.Blue;
                }
                // Change the control lines
                this.frostCoverageSetpointLine.Location.Y = HYGRO2010_CLEAR_ADC_VALUE - 8653;
                this.frostCoverageClearLowLine.Location.Y = HYGRO2010_CLEAR_ADC_VALUE - 50;
                this.frostCoverageClearHighLine.Location.Y = HYGRO2010_CLEAR_ADC_VALUE + 50;
                // The box top is at the clear value + 50 and its height is 100. It therefore
                // shades the same band as the two clear lines, 41370 to 41470.
                this.frostCoverageClearRegionBox.Location.Y = HYGRO2010_CLEAR_ADC_VALUE + 50;
                this.frostCoverageClearRegionBox.Location.Height = 100;
            } else if (hygrometerData.hardwareVersion == "2017" || hygrometerData.hardwareVersion == "2018") {
                // For hardware version 2017 and 2018 the clear value is around 969848
                if (hygrometerData.frostCoverage < HYGRO2018_CLEAR_ADC_VALUE - 1200 || hygrometerData.frostCoverage > HYGRO2018_CLEAR_ADC_VALUE + 1200) {
                    // Black means not clear
                    this.frostCoverageLabel.ForeColor = Color.Black;
                } else {
                    // Blue means clear
                    this.frostCoverageLabel.ForeColor = Color.Blue;
                }
                // Change the control lines
                this.frostCoverageSetpointLine.Location.Y = HYGRO2018_CLEAR_ADC_VALUE - 202610;
                // The band here is ±1200 around 969848, i.e. 968648 to 971048. The setpoint line
                // is at 969848 - 202610 = 767238.
                this.frostCoverageClearLowLine.Location.Y = HYGRO2018_CLEAR_ADC_VALUE - 1200;
                this.frostCoverageClearHighLine.Location.Y = HYGRO2018_CLEAR_ADC_VALUE + 1200;
                this.frostCoverageClearRegionBox.Location.Y = HYGRO2018_CLEAR_ADC_VALUE + 1200;
                this.frostCoverageClearRegionBox.Location.Height = 2400;
            }
            this.UpdateDataField(this.correctedFrostCoverageCheckBox, hygrometerData.correctedFrostCoverage, hygrometerData.correctedFrostCoverage.ToString());
            this.UpdateDataField(this.sunlightCheckBox, hygrometerData.sunlight, hygrometerData.sunlight.ToString());
            this.UpdateDataField(this.frostpointADCCheckBox, hygrometerData.frostpointADC, hygrometerData.frostpointADC.ToString());
            this.UpdateDataField(this.opticsTempADCCheckBox, hygrometerData.opticsTempADC, hygrometerData.opticsTempADC.ToString());
            this.UpdateDataField(this.opticsHeaterPWMCheckBox, hygrometerData.opticsHeaterPWM, hygrometerData.opticsHeaterPWM.ToString());
            this.UpdateDataField(this.mirrorHeaterPWMCheckBox, hygrometerData.mirrorPWM, hygrometerData.mirrorPWM.ToString());
            this.UpdateDataField(this.pressureCheckBox, hygrometerData.pressure, string.Format("{0:0.0}", hygrometerData.pressure));
            this.UpdateDataField(this.pressureSensorTemperatureCheckBox, hygrometerData.pressureSensorTemperature, string.Format("{0:0.0}", hygrometerData.pressureSensorTemperature));
            this.UpdateDataField(this.avrAverageFrostpointCheckBox, hygrometerData.avrAverageFrostpoint, hygrometerData.avrAverageFrostpoint.ToString());
            this.UpdateDataField(this.batteryVoltageCheckBox, hygrometerData.batteryVoltage, string.Format("{0:0.0}", hygrometerData.batteryVoltage));

            this.UpdateDataField(this.opticsTempCheckBox, hygrometerData.opticsTempDegC, string.Format("{0:0.000}", hygrometerData.opticsTempDegC));
            // Make the optics label red if the temperature is off by enough.
            if ( hygrometerData.opticsTempDegC < 31.8 || hygrometerData.opticsTempDegC > 32.1) {
                this.opticsTempLabel.ForeColor = Color.Red;
            } else {
                this.opticsTempLabel.ForeColor = Color.Green;
            }
            this.UpdateDataField(this.frostpointCheckBox, hygrometerData.frostpointDegC, string.Format("{0:0.000}", hygrometerData.frostpointDegC));
            this.UpdateDataField(this.fptResistanceCheckBox, hygrometerData.frostpointThermistorResistance, string.Format("{0:0.0}", hygrometerData.frostpointThermistorResistance));
            this.UpdateDataField(this.mixingRatioCheckBox, hygrometerData.mixingRatio, string.Format("{0:0.000}", hygrometerData.mixingRatio));
            this.UpdateDataField(this.normalizedFrostCheckBox, hygrometerData.normalizedFrostCoverage, hygrometerData.normalizedFrostCoverage.ToString());
            this.UpdateDataField(this.normalizedCorrectedFrostCheckBox, hygrometerData.normalizedCorrectedFrostCoverage, hygrometerData.normalizedCorrectedFrostCoverage.ToString());

            // Update the XDATA status light - flash them to show activity
            this.showXDATALightStatusCircle = !this.showXDATALightStatusCircle;
            this.xdataLightStatusPanel.Invalidate();
            this.lightClearingTimer.Stop();
            this.lightClearingTimer.Start();
        }

        // Called by serialControlThread when it receives extra hygrometer data packets
        public void HygrometerExtraDataReceived(SerialControlThread.HygrometerExtraData extraData) {

            // Use Invoke if we are not on the GUI thread already.
            if (this.InvokeRequired) {
                this.BeginInvoke(new SerialControlThread.HygrometerExtraDataReceivedDelegate(this.HygrometerExtraDataReceived), new Object[] { extraData });
                return;
            }


            // A value of 0 shows "false" and any other value shows "true". The numeric value is
            // what gets graphed.
            this.UpdateDataField(this.medianFilterEnabledCheckBox, extraData.medianFilterEnabled, (extraData.medianFilterEnabled == 0 ? "false" : "true"));
            this.UpdateDataField(this.systemErrorIDCheckBox, extraData.systemErrorID, extraData.systemErrorID.ToString());
            this.UpdateDataField(this.pressureOffsetCheckBox, extraData.pressureOffset, string.Format("{0:0.0}", extraData.pressureOffset));
            this.UpdateDataField(this.autoGainChangesEnabledCheckBox, extraData.autoGainChangesEnabled, (extraData.autoGainChangesEnabled == 0 ? "false" : "true"));

            this.UpdateDataField(this.pGainCheckBox, extraData.pGain, string.Format("{0:0.000}", extraData.pGain));
            this.UpdateDataField(this.iGainCheckBox, extraData.iGain, string.Format("{0:0.0000}", extraData.iGain));
            this.UpdateDataField(this.dGainCheckBox, extraData.dGain, string.Format("{0:0.00}", extraData.dGain));
            this.UpdateDataField(this.proportionalValueCheckBox, extraData.proportionalValue, string.Format("{0:0.000}", extraData.proportionalValue));
            this.UpdateDataField(this.integralValueCheckBox, extraData.integralValue, string.Format("{0:0.0000}", extraData.integralValue));
            this.UpdateDataField(this.differentialValueCheckBox, extraData.differentialValue, string.Format("{0:0.00}", extraData.differentialValue));
            this.UpdateDataField(this.gainZoomCheckBox, extraData.gainZoom, extraData.gainZoom.ToString());
            this.UpdateDataField(this.mirrorHeaterSetpointCheckBox, extraData.mirrorHeaterSetpoint, extraData.mirrorHeaterSetpoint.ToString());
            this.UpdateDataField(this.mirrorMaxTemperatureCheckBox, extraData.mirrorMaxTemperature, extraData.mirrorMaxTemperature.ToString());

            // Extra data alone is enough to enable the lab controls, even before a regular data
            // packet arrives.
            this.EnableDisableLabHygrometerControls(true);
        }

        public void HygrometerCalibrationReceived(ThermistorCalibrations.Calibration calibration) {
            if (this.InvokeRequired) {
                this.BeginInvoke(new SerialControlThread.HygrometerCalibrationReceivedDelegate(this.HygrometerCalibrationReceived), new Object[] { calibration });
                return;
            }
            this.mirrorThermistorCalibrationLabel.Text = calibration.ToString();
            // A thermistor number of "9999" is shown in red.
            if (calibration.ThermistorNumber == "9999") {
                this.mirrorThermistorCalibrationLabel.ForeColor = Color.Red;
            } else {
                this.mirrorThermistorCalibrationLabel.ForeColor = Color.Black;
            }
        }

        public void HygrometerFirmwareVersionReceived(double firmwareVersion) {
            if (this.InvokeRequired) {
                this.BeginInvoke(new SerialControlThread.HygrometerFirmwareVersionReceivedDelegate(this.HygrometerFirmwareVersionReceived), new Object[] { firmwareVersion });
                return;
            }
            // A version of exactly 0.0 is shown as "Unknown".
            if (firmwareVersion == 0.0) {
                this.firmwareVersionLabel.Text = "Unknown";
            } else {
                this.firmwareVersionLabel.Text = string.Format("{0:0.000}", firmwareVersion);
            }
        }

        public void HygrometerFirmwareVersionReceived2023(string firmwareVersion) {
            if (this.InvokeRequired) {
                this.BeginInvoke(new SerialControlThread.HygrometerFirmwareVersionReceivedDelegate2023(HygrometerFirmwareVersionReceived2023), new Object[] { firmwareVersion });
                return;
            }
            // Show "Unknown" if the empty string comes back
            if (firmwareVersion == "") {
                this.firmwareVersionLabel.Text = "Unknown";
            } else {
                this.firmwareVersionLabel.Text = firmwareVersion;
            }
        }

        // Called by SerialControl thread when system errors are produced
        public void ReportError(string shortMessage, string fullMessage, bool showDialog) {

            if (this.InvokeRequired) {
                this.BeginInvoke(new SerialControlThread.ReportErrorDelegate(this.ReportError), new Object[] { shortMessage, fullMessage, showDialog });
                return;
            }

            // Calculate whether to save and report this error.
            DateTime now = DateTime.UtcNow;
            // A short message repeated within 30 seconds of the last reported one is dropped
            // completely: no status text, no dialog and no log line. A different short message is
            // always reported.
            if (shortMessage != previousErrorShortMessage || (now - previousErrorDateTime).TotalSeconds > 30.0) {
                
                // Set the status bar text
                string dateTimeStr = string.Format("{0:d4}/{1:d2}/{2:d2} {3:d2}:{4:d2}:{5:d2} GMT",
                    now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second);
                this.toolStripStatusLabel1.Text = "Error at " + dateTimeStr + ": " + shortMessage;
                this.toolStripStatusLabel1.ForeColor = Color.Red;

                // If the showDialog flag is set, show a dialog box from within this error reporting function.
                // This function will not return until the user clicks "Ok"
                if (showDialog) {
                    MessageBox.Show(this, shortMessage + "\r\n" + fullMessage, "Error at " + dateTimeStr, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // Report serious errors to the log file (a message is only reported to the log file once every 30 seconds).
                if (errorWriter != null) {
                    // The StreamWriter buffers output, so log lines reach the disk when the buffer
                    // fills or when the writer is closed in MainForm_FormClosing.
                    this.errorWriter.WriteLine("[" + dateTimeStr + "] " + shortMessage + "    " + fullMessage);
                }

                // Start the status bar clearing timer.
                this.statusClearingTimer.Stop();
                this.statusClearingTimer.Start();

                // Mark these are the most recently reported error message.
                this.previousErrorShortMessage = shortMessage;
                this.previousErrorDateTime = now;
            }

        }

        // Called by serialControlThread to report status messages
        public void ReportStatus(string message) {

            if (this.InvokeRequired) {
                this.BeginInvoke(new SerialControlThread.ReportDelegate(this.ReportStatus), new Object[] { message });
                return;
            }

            // A status message replaces any error text. If the clearing timer is still running
            // from an earlier error, this text is also cleared when it fires.
            this.toolStripStatusLabel1.Text = message;
            this.toolStripStatusLabel1.ForeColor = Color.Black;
         }

        // Called by the timer object that is used to clear out the status bar message after there have been no errors
        // for the specified interval.
        private void statusClearingTimer_Tick(object sender, EventArgs e) {
            // Stopping here makes the timer one-shot; each error restarts it for another 10
            // seconds.
            this.statusClearingTimer.Stop();
            this.toolStripStatusLabel1.Text = "";
        }

        // This function is used for OnPaint events for the circle that displays in the lower right corner to indicate
        // that valid XDATA packets are being received.  We use it to draw a circle whenever we receive a XDATA packet.
        // The OnPaint event occurs every time we toggle showXDATALightStatusCircle from false to true
        private void xdataLightStatusPanel_Paint(object sender, PaintEventArgs e) {
            
            if (this.showXDATALightStatusCircle == true) {
                // The width and height are reduced by one so the ellipse's outline stays inside
                // the 15 by 15 panel.
                e.Graphics.FillEllipse(Brushes.Blue, new Rectangle(0, 0, this.xdataLightStatusPanel.Width - 1, this.xdataLightStatusPanel.Height - 1));
                return;
            }

            e.Graphics.Clear(this.xdataLightStatusPanel.BackColor);
        }

        // This timer is used to turn off the light - thus making it seem like it only turns on when
        // valid XDATA packets arrive.
        private void lightClearingTimer_Tick(object sender, EventArgs e) {
            this.lightClearingTimer.Stop();
            this.showXDATALightStatusCircle = false;
            this.xdataLightStatusPanel.Invalidate();
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e) {
            if (errorWriter != null) {
                errorWriter.Close();
            }
            serialControlThread.ProgramClosing();
        }


        /////// Event Handlers ////////

        // Event Handler for graph area checkboxes
        private void SharedCheckedChanged(object sender, EventArgs e) {

            CheckBox senderBox = (CheckBox)sender;
            string boxName = senderBox.Name;

            // Look up which DataField this belongs to
            if (!this.fieldIndexDict.ContainsKey(boxName)) {
                throw new Exception("Could not find data field: " + boxName);
            }
            int dataFieldIndex = this.fieldIndexDict[boxName];
            DataField dataField = this.dataFields[dataFieldIndex];
            // The checkbox text without colons is both the curve label and the Y axis title. It
            // must match between check and uncheck for the name list removal to work.
            string dataFieldName = dataField.checkBox.Text.Replace(":", "");

            // Add data to the sensor selection graph
            if (senderBox.Checked)
            {
                // Add a new line item to the graph
                dataField.graphLineItem = zedGraphControl1.GraphPane.AddCurve(dataFieldName, dataField.pointPairList, dataField.seriesColor, ZedGraph.SymbolType.Circle);
                dataField.graphLineItem.Line.Width = 2;
                dataField.graphLineItem.Symbol.IsVisible = this.graphSymbolsEnabled;
                dataField.graphLineItem.Symbol.Fill = new ZedGraph.Fill(dataField.seriesColor);
                dataField.graphLineItem.Symbol.Size = 5;

                // Update the axis names
                yAxisNameList.Add(dataFieldName);
                zedGraphControl1.GraphPane.YAxis.Title.Text = dataFieldName;
            }
            else
            {

                // Remove it
                if (dataField.graphLineItem == null) {
                    throw new Exception("Invalid line item for removal");
                }
                zedGraphControl1.GraphPane.CurveList.Remove(dataField.graphLineItem);
                dataField.graphLineItem = null;

                // Update to last sensor select remaining
                string yaxisName = "";
                // Remove takes out the first matching name. The axis title then falls back to the
                // most recently checked field still shown, or empty when none remain.
                yAxisNameList.Remove(dataFieldName);
                if (yAxisNameList.Count > 0) {
                    yaxisName = yAxisNameList[yAxisNameList.Count - 1];
                }
                zedGraphControl1.GraphPane.YAxis.Title.Text = yaxisName;

            }

            // Update the visibility of the control lines
            if (frostCoverageCheckBox.Checked) {
                this.frostCoverageSetpointLine.IsVisible = true;
                this.frostCoverageClearLowLine.IsVisible = true;
                this.frostCoverageClearHighLine.IsVisible = true;
                this.frostCoverageClearRegionBox.IsVisible = true;
            } else {
                this.frostCoverageSetpointLine.IsVisible = false;
                this.frostCoverageClearLowLine.IsVisible = false;
                this.frostCoverageClearHighLine.IsVisible = false;
                this.frostCoverageClearRegionBox.IsVisible = false;
            }

            // Update the graph
            zedGraphControl1.AxisChange();
            zedGraphControl1.Refresh();
        }

        // Change which COM port we communicate with.
        private void COMMenuItem_Click(object sender, EventArgs e) {

            string text = ((ToolStripMenuItem)sender).Text;
            // The menu text is "COM&1" and so on, so only the digit is matched.
            if (text.Contains("1")) {
                serialControlThread.SetCOMPort("COM1");
            } else if (text.Contains("2")) {
                serialControlThread.SetCOMPort("COM2");
            } else if (text.Contains("3")) {
                serialControlThread.SetCOMPort("COM3");
            } else if (text.Contains("4")) {
                serialControlThread.SetCOMPort("COM4");
            } else if (text.Contains("5")) {
                serialControlThread.SetCOMPort("COM5");
            }

        }

        // Let the user select a custom COM port
        private void customToolStripMenuItem_Click(object sender, EventArgs e) {

            CustomCOMPortDialog dialog = new CustomCOMPortDialog();
            // The port is changed only when the dialog returns OK.
            if (dialog.ShowDialog() == DialogResult.OK) {
                serialControlThread.SetCOMPort(dialog.PortName);
            }

        }


        // Let the user change the mirror thermistor calibration info
        private void setMirrorThermistorcalibrationToolStripMenuItem_Click(object sender, EventArgs e) {
            SetMirrorThermistorCalibrationDialog form = new SetMirrorThermistorCalibrationDialog(serialControlThread.ThermistorCalibrationsAccessor, serialControlThread);
            form.ShowDialog();
        }

        private void showHygrometerFirmwareversionToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                string versionNumber = serialControlThread.GetHygrometerVersionNumber();
                MessageBox.Show(this, "Hygrometer Firmware Version: " + versionNumber, "Firmware Version", MessageBoxButtons.OK, MessageBoxIcon.Information);
            } catch (Exception e2) {
                ReportError("Failed to get hygrometer version number", e2.ToString(), true);
            }
        }

        private void GraphXRangeChange_Click(object sender, EventArgs e) {

            try {
                string text = ((ToolStripMenuItem)sender).Text;
                int range = 0;
                // Each menu text contains only its own number, so the order of these checks does
                // not change which range is chosen.
                if (text.Contains("150")) {
                    range = 150;
                } else if (text.Contains("300")) {
                    range = 300;
                } else if (text.Contains("500")) {
                    range = 500;
                } else if (text.Contains("1000")) {
                    range = 1000;
                }

                // Create new datafields that hold the correct amount of entries.
                foreach (DataField dataField in dataFields) {
                    ZedGraph.RollingPointPairList oldList = dataField.pointPairList;
                    // Drop the oldest points until only the newest range remain. For example, 500
                    // points reduced to 150 removes 350, and a list already shorter than range
                    // keeps everything.
                    int index = oldList.Count - range;
                    if (index > 0) {
                        for (int i = 0; i < index; i++) {
                            oldList.Remove();
                        }
                    }
                    ZedGraph.RollingPointPairList newList = new ZedGraph.RollingPointPairList(range);
                    newList.Add(oldList);
                    dataField.pointPairList = newList;
                    // Make sure that if it in on the graph, it gets updated.
                    if (dataField.graphLineItem != null) {
                        // The curve holds a reference to the list it was created with. Without
                        // this reassignment it would keep drawing the old list, which no longer
                        // receives new points.
                        dataField.graphLineItem.Points = dataField.pointPairList;
                    }
                }

                // Update the graph
                zedGraphControl1.AxisChange();
                zedGraphControl1.Invalidate();
                ReportStatus("Changed graph x range to " + range.ToString() + " points");
                toolStripProgressBar1.Value = 100;
                // This blocks the GUI thread for 50 ms so the full progress bar is briefly visible
                // before it resets.
                System.Threading.Thread.Sleep(50);
                toolStripProgressBar1.Value = 0;
            } catch (Exception e2) {
                ReportError("Unable to set graph x range", e2.ToString(), true);
            }
        }

        private void setPIDButton_Click(object sender, EventArgs e) {

            try {

                this.toolStripProgressBar1.Value = 20;

                double pGain = (double)this.manualPGainNumericUpDown.Value;
                double iGain = (double)this.manualIGainNumericUpDown.Value;
                double dGain = (double)this.manualDGainNumericUpDown.Value;
                uint zoom = 1;
                // Matching is on the displayed text, so these cases must stay identical to the
                // combo items set in the designer.
                switch (this.manualPIDZoomComboBox.Text) {
                    case "1x":
                        zoom = 1;
                        break;
                    case "4x":
                        zoom = 4;
                        break;
                    case "8x":
                        zoom = 8;
                        break;
                    default:
                        throw new Exception("Invalid pid zoom value: " + this.manualPIDZoomComboBox.Text);
                }

                this.toolStripProgressBar1.Value = 40;
                // The settings below are saved only if SetPID returns without throwing, so a
                // failed send leaves the stored gains unchanged.
                this.serialControlThread.SetPID(pGain, iGain, dGain, zoom, this.manualPIDEnableMedianFilterCheckBox.Checked, this.manualPIDClearIntegralCheckBox.Checked);

                this.toolStripProgressBar1.Value = 60;
                Properties.Settings.Default.manualPGain = pGain;
                Properties.Settings.Default.manualIGain = iGain;
                Properties.Settings.Default.manualDGain = dGain;
                Properties.Settings.Default.manualZoom = zoom;
                Properties.Settings.Default.manualMedianFilterEnabled = this.manualPIDEnableMedianFilterCheckBox.Checked;
                Properties.Settings.Default.manualClearIntegral = this.manualPIDClearIntegralCheckBox.Checked;
                Properties.Settings.Default.Save();

                this.toolStripProgressBar1.Value = 80;
                ReportStatus(string.Format("Successfully set PID gains: {0:0.000}, {1:0.0000}, {2:0.00}", pGain, iGain, dGain));
                this.toolStripProgressBar1.Value = 100;
                System.Threading.Thread.Sleep(50);
                this.toolStripProgressBar1.Value = 0;


            } catch (Exception ex) {
                ReportError("Failed to set custom PID gains", ex.ToString(), true);
            }

        }

        private void setAutoButton_Click(object sender, EventArgs e) {

            try {
                this.toolStripProgressBar1.Value = 50;
                this.serialControlThread.SetAutoGains(true);
                ReportStatus("Successfully set automatic gain changes mode");
                this.toolStripProgressBar1.Value = 100;
                System.Threading.Thread.Sleep(50);
                this.toolStripProgressBar1.Value = 0;
            } catch (Exception ex) {
                ReportError("Failed to set automatic gain changes mode", ex.ToString(), true);
            }

        }

        private void offsetHygrometerPressureToolStripMenuItem_Click(object sender, EventArgs e) {

            try {
                SetPressureOffsetForum dialog = new SetPressureOffsetForum(serialControlThread);
                dialog.ShowDialog();
                ReportStatus("Successfully set pressure offset");
            } catch (Exception ex) {
                ReportError("Failed to set pressure offset", ex.ToString(), true);
            }

        }

        private void setAutoZoomButton_Click(object sender, EventArgs e) {

            try {
                uint zoom = 1;
                switch (this.autoPIDZoomComboBox.Text) {
                    case "1x":
                        zoom = 1;
                        break;
                    case "4x":
                        zoom = 4;
                        break;
                    // The filter label is only display text; the value sent is still 8.
                    case "8x + med. filter":
                        zoom = 8;
                        break;
                    default:
                        throw new Exception("Invalid auto gain zoom value: " + this.autoPIDZoomComboBox.Text);
                }
                this.serialControlThread.SetAutoZoom(zoom);
                Properties.Settings.Default.autoZoom = zoom;
                Properties.Settings.Default.Save();
                ReportStatus("Successfully set zoom level for auto gain changes to " + string.Format("{0:d}x", zoom));
            } catch (Exception ex) {
                ReportError("Failed to set zoom level for auto gain changes", ex.ToString(), true);
            }

        }
        
        private void flushOutputFilesToolStripMenuItem_Click(object sender, EventArgs e) {

            try {
                serialControlThread.FlushOutputFiles();
                ReportStatus("Flushed output file to disk");
            } catch (Exception ex) {
                this.ReportError("Failed to flush output files", ex.ToString(), true);
            }

        }

        private void enabledisableGraphSymbolsToolStripMenuItem_Click(object sender, EventArgs e) {
            // This updates existing curves; curves added later read graphSymbolsEnabled when they
            // are created.
            this.graphSymbolsEnabled = !this.graphSymbolsEnabled;
            foreach (ZedGraph.CurveItem curveItem in zedGraphControl1.GraphPane.CurveList) {
                if (curveItem is ZedGraph.LineItem) {
                    (curveItem as ZedGraph.LineItem).Symbol.IsVisible = this.graphSymbolsEnabled;
                }
            }
            zedGraphControl1.AxisChange();
            zedGraphControl1.Invalidate();
        }

        // A control for setting the mirror heat directly.
        private void setMirrorHeatButton_Click(object sender, EventArgs e) {
            try {
                // The cast truncates toward zero. The designer limits this box to 0 through 65535,
                // so the value always fits in a uint.
                uint mirrorHeaterPWM = (uint)this.setMirrorHeatNumericUpDown.Value;
                if (MessageBox.Show(this, "Set Mirror Heat to " + mirrorHeaterPWM.ToString() + "?", "Confirmation", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK) {
                    this.serialControlThread.SetMirrorHeat(mirrorHeaterPWM);
                    // The value is saved only after the user confirms and SetMirrorHeat returns
                    // without throwing.
                    Properties.Settings.Default.mirrorHeatMan = mirrorHeaterPWM;
                    Properties.Settings.Default.Save();
                } else {
                    ReportStatus("Cancelled Mirror Heat Set");
                }
            } catch (Exception ex) {
                ReportError("Set Mirror Heat command failed", ex.ToString(), true);
            }
        }

        // A control for setting the mirror heater setpoint directly.
        private void setMirrorHeaterSetpointButton_Click(object sender, EventArgs e) {
            try {
                uint setpoint = (uint)this.mirrorHeaterSetpointNumericUpDown1.Value;
                if (MessageBox.Show(this, "Change mirror heater setpoint to " + setpoint.ToString() + "?", "Confirmation", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK) {
                    this.serialControlThread.SetMirrorHeaterSetpoint(setpoint);
                    Properties.Settings.Default.mirrorHeaterSetpoint = setpoint;
                    Properties.Settings.Default.Save();
                    ReportStatus("Changed the mirror heater setpoint to " + setpoint.ToString());
                } else {
                    ReportStatus("Cancelled setpoint change");
                }
            } catch (Exception ex) {
                ReportError("Failed to set mirror setpoint", ex.ToString(), true);
            }
        }

        // Update the reflectivity label when the user enters a new setpoint
        private void mirrorHeaterSetpointNumericUpDown1_ValueChanged(object sender, EventArgs e) {
            // The setpoint is divided by HYGRO2010_CLEAR_ADC_VALUE for every hardware version. For
            // example, 32767 / 41420 * 100 = 79.109%.
            reflectivityLabel.Text = String.Format("Reflectivity: {0:0.000}%", (double)(this.mirrorHeaterSetpointNumericUpDown1.Value) / HYGRO2010_CLEAR_ADC_VALUE * 100.0);
        }

        // Ask the hygrometer for a higher packet transmission rate.
        private void setHigherPacketTransmissionrateToolStripMenuItem_Click(object sender, EventArgs e) {
            this.serialControlThread.SetHigherTransmissionRate();
        }


        // Clear the graph data arrays
        private void clearGraphButton_Click(object sender, EventArgs e) {
            foreach (DataField dataField in dataFields) {
                // The lists keep their capacity and stay attached to their curves, so new points
                // continue on the graph.
                dataField.pointPairList.Clear();
            }
            zedGraphControl1.AxisChange();
            zedGraphControl1.Invalidate();
        }

        // Toggle the legend display on and off.
        private void toggleLegendToolStripMenuItem_Click(object sender, EventArgs e) {
            ZedGraph.Legend legend = zedGraphControl1.GraphPane.Legend;
            legend.IsVisible = !legend.IsVisible;

            // Re-apply the legend position after toggling.
            zedGraphControl1.GraphPane.Legend.Position = ZedGraph.LegendPos.InsideTopLeft;
            this.zedGraphControl1.Refresh();
        }
    }
}
