/*
 * Each test resets the sandbox so that the saved port names a FakeBoard's pty, then opens the main
 * form. It waits for the rate command the form sends after connecting, so every test starts
 * connected. Tests push lines with board.Send or Chatter, script replies through board.Answer, and
 * read what the form sent with board.WaitFor. Controls are reached by designer name, and modal
 * dialogs are answered with Ui.Answering while the click that opened them blocks. Settings.Default
 * shows what the form saved, and Dispose closes the form, unless a test already has, before
 * disposing the board.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Hygro_Control.Properties;
using Xunit;

namespace Hygro_Control.Tests
{
    /// <summary>
    /// The window's jobs, driven as a user drives them, with the test playing the board on a pty
    /// named by the saved port setting.
    /// </summary>
    [Collection("Hygro")]
    public class WindowTests : IDisposable
    {
        /// <summary>
        /// Creates a symbolic link through the C library and returns 0 on success, which
        /// CustomPortConnectsOnlyOnOk asserts.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("libc")]
        private static extern int symlink(string target, string linkPath);

        /// <summary>
        /// A field initializer, so the board and its port name exist before the constructor resets
        /// the sandbox to that name.
        /// </summary>
        private readonly FakeBoard board = new FakeBoard();
        private readonly MainForm form;

        public WindowTests()
        {
            Sandbox.Reset(board.PortName);
            form = new MainForm();
            form.Show();
            // The higher rate goes out a second after connecting.
            Assert.Equal("txrate=4", board.WaitFor("txrate"));
            // Lets messages queued by connecting settle before the test begins.
            Ui.Pump(100);
        }

        public void Dispose()
        {
            // Closing a form opened with Show also disposes it, so after a test closes the form
            // itself there is nothing left to do here.
            if (!form.IsDisposed)
            {
                form.Close();
                form.Dispose();
            }
            board.Dispose();
        }

        private T Find<T>(string name) where T : Control
        {
            return Ui.Find<T>(form, name);
        }

        private string Text(string labelName)
        {
            return Find<Label>(labelName).Text;
        }

        private string Status
        {
            get { return Find<StatusStrip>("statusStrip1").Items["toolStripStatusLabel1"].Text; }
        }

        private ToolStripMenuItem MenuItem(string itemName)
        {
            // The list grows while it is walked: Count is read on every pass, so dropdown items
            // appended at the end are visited too, and menus of any depth are flattened. Single
            // throws if no item, or more than one, has the name.
            var items = Find<MenuStrip>("menuStrip1").Items.OfType<ToolStripMenuItem>().ToList();
            for (int i = 0; i < items.Count; i++)
            {
                items.AddRange(items[i].DropDownItems.OfType<ToolStripMenuItem>());
            }
            return items.Single(item => item.Name == itemName);
        }

        private void Menu(string itemName)
        {
            MenuItem(itemName).PerformClick();
        }

        private void Click(string buttonName)
        {
            Find<Button>(buttonName).PerformClick();
        }

        /// <summary>A getinfo line enables the lab controls.</summary>
        private void ShowLabControls()
        {
            board.Send(SerialTests.Info);
            // Fails if the group is still disabled after the default five-second wait.
            Assert.True(Ui.PumpUntil(() => Find<GroupBox>("extraControlsGroupBox").Enabled));
        }

        private static string Data00(int frostCoverage, string pressure = "2792")
        {
            // Splices frostCoverage as four uppercase hex digits into characters 12 to 15 and
            // pressure into characters 44 to 47 of the captured data line, keeping the rest; for
            // example 152 becomes 0098. Coverage must lie between 0 and 65535 and pressure must be
            // four characters, or every later field shifts.
            return SerialTests.Data00.Substring(0, 12) + frostCoverage.ToString("X4") + SerialTests.Data00.Substring(16, 28) + pressure + SerialTests.Data00.Substring(48);
        }

        [Fact]
        public void StartConnectedShowsWhatTheBoardSends()
        {
            Assert.Equal("Connected to " + board.PortName, Status);
            // Before any info line the port is open, but the manual heater controls stay disabled.
            Assert.False(Find<GroupBox>("manualMirrorHeaterControlsGroupBox").Enabled);

            board.Send(SerialTests.Info);
            // Waiting on one gain label proves the info line has been parsed.
            Assert.True(Ui.PumpUntil(() => Text("pGainLabel") == "1.250"));
            Assert.True(Find<GroupBox>("manualMirrorHeaterControlsGroupBox").Enabled);
            Assert.True(MenuItem("offsetHygrometerPressureToolStripMenuItem").Enabled);
            Assert.Equal("-2.5", Text("pressureOffsetLabel"));

            board.Send(SerialTests.Calibration01);
            board.Send(SerialTests.Data00);
            Assert.True(Ui.PumpUntil(() => Text("frostCoverageLabel") == "41420"));
            // Checks what is painted, not just a property: the panel's centre pixel must come out
            // blue.
            Panel light = Find<Panel>("xdataLightStatusPanel");
            using (var bitmap = new Bitmap(light.Width, light.Height))
            {
                light.DrawToBitmap(bitmap, new Rectangle(0, 0, light.Width, light.Height));
                Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(light.Width / 2, light.Height / 2).ToArgb());
            }
            Assert.Equal(Color.Blue, Find<Label>("frostCoverageLabel").ForeColor);
            Assert.Equal("1013.0", Text("pressureLabel"));
            Assert.Equal(-45.0, double.Parse(Text("frostpointLabel")), 2);
            Assert.Equal("18301.6", Text("fptResistanceLabel"));
            // This calibration number is shown in red; the xdata line below changes it to 0001 and
            // the colour to black.
            Assert.Equal("9999 (traditional 3-point)", Text("mirrorThermistorCalibrationLabel"));
            Assert.Equal(Color.Red, Find<Label>("mirrorThermistorCalibrationLabel").ForeColor);

            board.Send("xdata=1001020001" + "0979477D000221A8" + "020005");
            Assert.True(Ui.PumpUntil(() => Text("firmwareVersionLabel") == "2.500"));
            Assert.Equal("0001 (traditional 3-point)", Text("mirrorThermistorCalibrationLabel"));
            Assert.Equal(Color.Black, Find<Label>("mirrorThermistorCalibrationLabel").ForeColor);
        }

        [Fact]
        public void CustomPortConnectsOnlyOnOk()
        {
            // A second board gives a port to switch to; it is disposed at the end of the block.
            using (var other = new FakeBoard())
            {
                // Typing the other board's name and pressing OK connects to it, sends it the rate
                // command and saves it as the port setting.
                Ui.Answering(() => Menu("customToolStripMenuItem"), dialog =>
                {
                    Ui.Find<TextBox>(dialog, "portNameTextBox").Text = other.PortName;
                    return Ui.Click(dialog, "OK");
                });
                Assert.Equal("Connected to " + other.PortName, Status);
                Assert.Equal("txrate=4", other.WaitFor("txrate"));
                Assert.Equal(other.PortName, Settings.Default.portName);

                // Cancel leaves both the connection and the saved port as they were, even though a
                // name was typed.
                Ui.Answering(() => Menu("customToolStripMenuItem"), dialog =>
                {
                    Ui.Find<TextBox>(dialog, "portNameTextBox").Text = board.PortName;
                    return Ui.Click(dialog, "Cancel");
                });
                Assert.Equal("Connected to " + other.PortName, Status);
                Assert.Equal(other.PortName, Settings.Default.portName);

                // Mono opens COM3 as ./COM3 in the working directory.
                File.Delete("COM3");
                // A result of 0 means ./COM3 now points at the first board's pty.
                Assert.Equal(0, symlink(board.PortName, "COM3"));
                Menu("cOM3ToolStripMenuItem");
                Assert.Equal("Connected to COM3", Status);
                Assert.Equal("txrate=4", board.WaitFor("txrate"));
                File.Delete("COM3");
                // COM3's link is gone and COM5 does not exist, so this attempt fails with one
                // dialog, and the saved port stays COM3.
                var dialogs = Ui.Answering(() => Menu("cOM5ToolStripMenuItem"), "OK");
                Assert.Contains("No such file or directory", dialogs.Single());
                Assert.Equal("COM3", Settings.Default.portName);
                // Closed here, while the second board is still open, before the using block
                // disposes it.
                form.Close();
            }
        }

        [Fact]
        public void GainAndZoomButtonsSendAndSave()
        {
            ShowLabControls();
            // Echoes every command back as the board's reply.
            board.Answer = line => line;
            Find<NumericUpDown>("manualPGainNumericUpDown").Value = 1.5m;
            Find<NumericUpDown>("manualIGainNumericUpDown").Value = 0.002m;
            Find<NumericUpDown>("manualDGainNumericUpDown").Value = 3m;
            Find<ComboBox>("manualPIDZoomComboBox").SelectedIndex = 1;
            Find<CheckBox>("manualPIDEnableMedianFilterCheckBox").Checked = true;

            Click("setPIDButton");
            Assert.Equal("setpid=1.500,0.0020,3.00,4,1,0", board.WaitFor("setpid"));
            Assert.Equal("Successfully set PID gains: 1.500, 0.0020, 3.00", Status);
            Assert.Equal(1.5, Settings.Default.manualPGain);
            Assert.Equal(4u, Settings.Default.manualZoom);
            Assert.True(Settings.Default.manualMedianFilterEnabled);
            Assert.False(Settings.Default.manualClearIntegral);

            Click("setAutoButton");
            Assert.Equal("setauto=1", board.WaitFor("setauto"));

            Find<ComboBox>("autoPIDZoomComboBox").SelectedIndex = 2;
            Click("setAutoZoomButton");
            // Index 2 of the auto zoom box is sent and saved as 8.
            Assert.Equal("setautozoom=8", board.WaitFor("setautozoom"));
            Assert.Equal(8u, Settings.Default.autoZoom);
        }

        [Fact]
        public void MirrorHeatAndSetpointAskFirst()
        {
            ShowLabControls();
            Find<NumericUpDown>("setMirrorHeatNumericUpDown").Value = 1234;
            // Cancel sends nothing and reports the cancellation; the OK pass below sends setmrht.
            Ui.Answering(() => Click("setMirrorHeatButton"), "Cancel");
            Assert.Equal("Cancelled Mirror Heat Set", Status);
            var dialogs = Ui.Answering(() => Click("setMirrorHeatButton"), "OK");
            Assert.Equal("Confirmation: Set Mirror Heat to 1234?", dialogs.Single());
            Assert.Equal("setmrht=1234", board.WaitFor("setmrht"));
            Assert.Equal(1234u, Settings.Default.mirrorHeatMan);

            Find<NumericUpDown>("mirrorHeaterSetpointNumericUpDown1").Value = 32767;
            // The reflectivity label follows the setpoint box at once, before anything is sent.
            Assert.Equal("Reflectivity: 79.109%", Text("reflectivityLabel"));
            Ui.Answering(() => Click("setMirrorHeaterSetpointButton"), "Cancel");
            Assert.Equal("Cancelled setpoint change", Status);
            // The cancelled setpoint leaves the saved value at 0.
            Assert.Equal(0u, Settings.Default.mirrorHeaterSetpoint);
            Ui.Answering(() => Click("setMirrorHeaterSetpointButton"), "OK");
            Assert.Equal("setsp=32767", board.WaitFor("setsp"));
            Assert.Equal("Changed the mirror heater setpoint to 32767", Status);
            Assert.Equal(32767u, Settings.Default.mirrorHeaterSetpoint);
            // The setpoint change must not send a mirror heat command: none arrives within 500 ms.
            Assert.Null(board.WaitFor("setmrht", 500));
        }

        [Fact]
        public void OptionsMenuRateVersionAndFlush()
        {
            Menu("setHigherPacketTransmissionrateToolStripMenuItem");
            Assert.Equal("txrate=4", board.WaitFor("txrate"));

            // Only the version request gets a reply.
            board.Answer = line => line == "version=" ? "version=2.05" : null;
            var dialogs = Ui.Answering(() => Menu("showHygrometerFirmwareversionToolStripMenuItem"), "OK");
            Assert.Equal("Firmware Version: Hygrometer Firmware Version: 2.05", dialogs.Single());

            board.Answer = null;
            dialogs = Ui.Answering(() => Menu("showHygrometerFirmwareversionToolStripMenuItem"), "OK");
            // With no reply the request fails, and the dialog says so; the split drops the caption
            // at the first ": ".
            Assert.StartsWith("Failed to get hygrometer version number", dialogs.Single().Split(new[] { ": " }, 2, StringSplitOptions.None)[1]);

            Menu("flushOutputFilesToolStripMenuItem");
            Assert.Equal("Flushed output file to disk", Status);
        }

        [Fact]
        public void MirrorCalibrationIsSentRememberedAndUpdated()
        {
            board.Chatter = SerialTests.Info;
            // Info is set as chatter, and version and setcal requests are answered, so a
            // calibration can be sent and acknowledged.
            board.Answer = line => line == "version=" ? "version=2.05" : line.StartsWith("setcal") ? "ok" : null;
            var dialogs = Ui.Answering(() => Menu("setMirrorThermistorcalibrationToolStripMenuItem"), dialog =>
            {
                if (dialog is SetMirrorThermistorCalibrationDialog)
                {
                    var box = Ui.Find<ComboBox>(dialog, "mirrorCalibrationsComboBox");
                    // Picks the entry whose text starts with 0001; FindIndex gives -1 if there is
                    // none.
                    box.SelectedIndex = box.Items.Cast<object>().ToList().FindIndex(item => item.ToString().StartsWith("0001"));
                }
                // Every other dialog, such as the success message, is dismissed with OK.
                return Ui.Click(dialog, "OK");
            });
            Assert.Contains("Success: Successfully set mirror calibration", dialogs);
            Assert.StartsWith("setcal=0000010979477D000221A8", board.WaitFor("setcal"));
            // The choice is also saved, and the next opening of the dialog must show it.
            Assert.Equal("0001", Settings.Default.latestSelectedMirrorCalibration);

            string newFile = Path.Combine(Sandbox.Root, "new_calibration.xml");
            // A calibration file numbered 0005 with three points, to be imported through Update
            // Calibrations.
            File.WriteAllText(newFile, "<calibrations><calibration><number>0005</number>"
                + "<point><temperature>0</temperature><resistance>2500</resistance></point>"
                + "<point><temperature>-45</temperature><resistance>19000</resistance></point>"
                + "<point><temperature>-79</temperature><resistance>140000</resistance></point></calibration></calibrations>");
            bool updateClicked = false;
            string[] listed = null;
            Ui.Answering(() => Menu("setMirrorThermistorcalibrationToolStripMenuItem"), dialog =>
            {
                if (dialog is SetMirrorThermistorCalibrationDialog)
                {
                    var box = Ui.Find<ComboBox>(dialog, "mirrorCalibrationsComboBox");
                    // On the first offer the box must show the saved 0001, then Update
                    // Calibrations is clicked; returning false keeps the dialog on offer at later
                    // ticks.
                    if (!updateClicked)
                    {
                        Assert.Equal("0001 (traditional 3-point)", box.Text);
                        updateClicked = Ui.Click(dialog, "Update Calibrations...");
                        return false;
                    }
                    // Later offers re-read the list until the imported 0005 appears, then close
                    // the dialog and stop offering it.
                    listed = box.Items.Cast<object>().Select(item => item.ToString()).ToArray();
                    if (!listed.Contains("0005 (traditional 3-point)"))
                    {
                        return false;
                    }
                    dialog.Close();
                    return true;
                }
                // Any other modal form here is the open-file dialog. The path goes into its
                // editable combo box, picked by exact ComboBox type and DropDown style so that no
                // derived combo box is chosen, then Open is clicked.
                Ui.AllControls(dialog).OfType<ComboBox>().Single(box => box.GetType() == typeof(ComboBox) && box.DropDownStyle == ComboBoxStyle.DropDown).Text = newFile;
                return Ui.Click(dialog, "Open");
            });
            Assert.Contains("0005 (traditional 3-point)", listed);
            // Importing copies the file into the calibrations directory.
            Assert.True(File.Exists(Path.Combine(Sandbox.CalibrationsDir, "new_calibration.xml")));
        }

        [Fact]
        public void PressureOffsetMakesPressureTheTypedValue()
        {
            // Only setpoff commands are echoed back.
            board.Answer = line => line.StartsWith("setpoff") ? line : null;
            string chatter = SerialTests.Data00 + "\r\n" + SerialTests.Info;
            board.Chatter = chatter;
            // Both the data line and the info line arrive as chatter before the menu item is used.
            Assert.True(Ui.PumpUntil(() => Find<GroupBox>("extraControlsGroupBox").Enabled));

            // Text that is not a number, or OK before pressure and offset reach the dialog, sends
            // nothing and keeps the dialog open.
            board.Chatter = null;
            Ui.Pump(300);
            // Counts OK presses on the offset dialog: first with abc, then with 1000 before any
            // values have arrived; on the third offer the dialog is closed.
            int clicks = 0;
            var dialogs = Ui.Answering(() => Menu("offsetHygrometerPressureToolStripMenuItem"), dialog =>
            {
                if (!(dialog is SetPressureOffsetForum))
                {
                    return Ui.Click(dialog, "OK");
                }
                // While a message box is up over the offset dialog, the dialog is left alone so
                // that its OK is not pressed underneath the box.
                if (Application.OpenForms.Cast<Form>().Any(form => form.Modal && form.Visible && form != dialog))
                {
                    return false;
                }
                if (clicks == 2)
                {
                    dialog.Close();
                    return true;
                }
                Ui.Find<TextBox>(dialog, "desiredPressureTextBox").Text = clicks++ == 0 ? "abc" : "1000";
                Ui.Click(dialog, "OK");
                return false;
            });
            Assert.Contains("Set Pressure Offset: Desired pressure is not a number: abc", dialogs);
            Assert.Contains("Set Pressure Offset: The current pressure and offset have not been received yet.", dialogs);
            // Neither refused OK may have sent an offset.
            Assert.Null(board.WaitFor("setpoff", 500));

            // Chatter resumes so that the dialog can show the current pressure and offset.
            board.Chatter = chatter;
            dialogs = Ui.Answering(() => Menu("offsetHygrometerPressureToolStripMenuItem"), dialog =>
            {
                // Waits, tick by tick, until the dialog shows both received values.
                if (Ui.Find<Label>(dialog, "currentPressureLabel").Text != "Current Pressure: 1013.0 mb" || Ui.Find<Label>(dialog, "currentOffsetLabel").Text != "Current Offset: -2.5 mb")
                {
                    return false;
                }
                Ui.Find<TextBox>(dialog, "desiredPressureTextBox").Text = "1000";
                return Ui.Click(dialog, "OK");
            });
            // Only the offset dialog itself was seen, with no message text, so no message box
            // opened.
            Assert.Equal("Set Pressure Offset: ", dialogs.Single());
            // Worked example: desired 1000 minus current 1013.0 is -13.0, and adding the current
            // offset -2.5 gives -15.5.
            Assert.Equal("setpoff=-15.5", board.WaitFor("setpoff"));
            Assert.Equal("Successfully set pressure offset", Status);

            Ui.Answering(() => Menu("offsetHygrometerPressureToolStripMenuItem"), "OK");
            // Pressing OK on every dialog without typing a desired pressure sends no further
            // offset within a second.
            Assert.Null(board.WaitFor("setpoff", 1000));

            // Data lines now carry a different pressure field, which the label must show as
            // 1000.0.
            board.Chatter = Data00(1234, "2710");
            Assert.True(Ui.PumpUntil(() => Text("pressureLabel") == "1000.0"));
        }

        [Fact]
        public void GraphFollowsCheckBoxesRangeClearLegendAndSymbols()
        {
            ZedGraph.GraphPane pane = Find<ZedGraph.ZedGraphControl>("zedGraphControl1").GraphPane;
            // By default only the two frost coverage curves are plotted.
            Assert.Equal(new[] { "Frost Coverage", "Corrected Frost" }, pane.CurveList.Select(c => c.Label.Text));
            Find<CheckBox>("frostpointCheckBox").Checked = true;
            // Checking a box appends its curve and sets the Y axis title; unchecking removes the
            // curve, and the title returns to Corrected Frost.
            Assert.Equal("Frostpoint [deg C]", pane.CurveList.Last().Label.Text);
            Assert.Equal("Frostpoint [deg C]", pane.YAxis.Title.Text);
            Find<CheckBox>("frostpointCheckBox").Checked = false;
            Assert.Equal(2, pane.CurveList.Count);
            Assert.Equal("Corrected Frost", pane.YAxis.Title.Text);

            // Coverages 1 to 152 give one point per line, so each point's Y equals its line
            // number.
            for (int i = 1; i <= 152; i++)
            {
                board.Send(Data00(i));
            }
            Assert.True(Ui.PumpUntil(() => Text("frostCoverageLabel") == "152"));
            // Extra pumping lets the graph take the last point after the label has updated.
            Ui.Pump(100);
            ZedGraph.CurveItem frost = pane.CurveList[0];
            Assert.Equal(152, frost.Points.Count);
            // Cutting the range to 150 drops the two oldest points, so the first Y is now 3 and
            // the last is 152.
            Menu("points150ToolStripMenuItem");
            Assert.Equal("Changed graph x range to 150 points", Status);
            // Fetched again, since the range change may replace the curve.
            frost = pane.CurveList[0];
            Assert.Equal(150, frost.Points.Count);
            Assert.Equal(3, frost.Points[0].Y);
            Assert.Equal(152, frost.Points[149].Y);
            // One more line keeps the count at 150, sliding the window by one.
            board.Send(Data00(153));
            Assert.True(Ui.PumpUntil(() => frost.Points[frost.Points.Count - 1].Y == 153));
            Assert.Equal(150, frost.Points.Count);

            Menu("clearGraphToolStripMenuItem");
            Assert.Equal(0, frost.Points.Count);

            // The setpoint line (red) is drawn at its frost coverage value, 32767, on the chart.
            Find<CheckBox>("correctedFrostCoverageCheckBox").Checked = false;
            // Values on either side of 32767 keep the setpoint inside the Y range.
            board.Send(Data00(30000));
            board.Send(Data00(41420));
            Assert.True(Ui.PumpUntil(() => frost.Points.Count == 2));
            var graph = Find<ZedGraph.ZedGraphControl>("zedGraphControl1");
            using (var bitmap = new Bitmap(graph.Width, graph.Height))
            {
                graph.DrawToBitmap(bitmap, new Rectangle(0, 0, graph.Width, graph.Height));
                // The pixel row for 32767; the row below is also accepted, to allow for rounding
                // in the transform.
                int y = (int)pane.YAxis.Scale.Transform(32767);
                Assert.Contains(Enumerable.Range((int)pane.Chart.Rect.Left, (int)pane.Chart.Rect.Width),
                    x => bitmap.GetPixel(x, y).ToArgb() == Color.Red.ToArgb() || bitmap.GetPixel(x, y + 1).ToArgb() == Color.Red.ToArgb());
            }

            // Each toggle flips a default: the legend starts shown and symbols start hidden.
            Menu("toggleLegendToolStripMenuItem");
            Assert.False(pane.Legend.IsVisible);
            Menu("enabledisableGraphSymbolsToolStripMenuItem");
            Assert.True(((ZedGraph.LineItem)frost).Symbol.IsVisible);
        }

        [Fact]
        public void ErrorsGoToStatusAndLogOncePer30Seconds()
        {
            form.ReportError("Test error A", "details A", false);
            Assert.StartsWith("Error at ", Status);
            Assert.EndsWith(": Test error A", Status);
            form.ReportStatus("quiet");
            // The same message again within 30 seconds neither changes the status nor is logged
            // again.
            form.ReportError("Test error A", "details again", false);
            Assert.Equal("quiet", Status);
            // A different message is shown and logged at once.
            form.ReportError("Test error B", "details B", false);
            Assert.EndsWith(": Test error B", Status);

            form.Close();
            string[] log = File.ReadAllLines(Path.Combine(Sandbox.OutputDir, "hygro_control_error_log.txt"));
            // Two lines, because the repeated A was dropped; each ends with the message, four
            // spaces and the details.
            Assert.Equal(2, log.Length);
            Assert.EndsWith("] Test error A    details A", log[0]);
            Assert.EndsWith("] Test error B    details B", log[1]);
        }

        [Fact]
        public void ClosingClosesFilesAndPort()
        {
            board.Send(SerialTests.Calibration01);
            board.Send(SerialTests.Data00);
            // The resistance label proves the data line was processed.
            Assert.True(Ui.PumpUntil(() => Text("fptResistanceLabel") == "18301.6"));
            Assert.True(board.PortOpen);

            form.Close();
            // Closing the form closes its serial port, which the board sees.
            Assert.True(Ui.PumpUntil(() => !board.PortOpen));
            string csv = Directory.GetFiles(Sandbox.OutputDir, "hygro_control_output_*.csv").Single();
            // The last row ends with 9999, the calibration number this data showed.
            Assert.EndsWith(", 9999", File.ReadAllLines(csv).Last());
            // Opening with FileShare.None succeeds only if no other handle on the CSV is still
            // open.
            using (new FileStream(csv, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
            }
        }
    }
}
