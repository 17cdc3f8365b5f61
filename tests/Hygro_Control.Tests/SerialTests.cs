/*
 * Runs SerialControlThread against a FakeBoard pseudo-terminal. It checks connecting, packet
 * decoding, CSV logging, calibration checks and command replies. Each callback pushes into its own
 * BlockingCollection, so the test thread can wait for the next item with a timeout through Next.
 * Answer and Chatter script what the board sends back. Every test gets a fresh board and program,
 * and Dispose shuts the program down before closing the pty.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace Hygro_Control.Tests
{
    /// <summary>
    /// SerialControlThread as MainForm creates it, with the test playing the board on a pty.
    /// </summary>
    [Collection("Hygro")]
    public class SerialTests : IDisposable
    {
        // Calibration 9999 with the built-in resistances 2425, 18301 and 139688 ohm.
        public const string Calibration01 = "xdata=100101270F0979477D000221A8";
        // Type 00: frost 41420, corrected 32768, sunlight 100, frost point ADC 17586 (18301 ohm),
        // optics ADC 31741, optics heater 2100, mirror heater 30000, 1013.0 mb, 24.5 degC, AVR 90,
        // 12.1 V.
        public const string Data00 = "xdata=100100A1CC80000064000044B27BFD083475302792" + "00F55A79";
        // Type 04: frost 969848, corrected 966656, sunlight 100, frost point ADC 281375
        // (18301 ohm), optics ADC 37836, 1013.0 mb, -10.0 degC, AVR -30, 12.1 V.
        public const string Data04 = "xdata=1001040ECC780EC0000064044B1F93CC083475302792FF9CE279";
        /// <summary>
        /// A getinfo line used both as a single packet and as steady chatter. GetinfoGivesExtraData
        /// checks its thirteen comma-separated values one by one.
        /// </summary>
        public const string Info = "getinfo=1.250,0.0030,2.50,10.500,0.2500,-1.25,4,32000,60000,1,0,-2.5,0";

        private readonly FakeBoard board = new FakeBoard();
        private readonly BlockingCollection<SerialControlThread.HygrometerData> data = new BlockingCollection<SerialControlThread.HygrometerData>();
        private readonly BlockingCollection<SerialControlThread.HygrometerExtraData> extra = new BlockingCollection<SerialControlThread.HygrometerExtraData>();
        private readonly BlockingCollection<ThermistorCalibrations.Calibration> calibrations = new BlockingCollection<ThermistorCalibrations.Calibration>();
        private readonly BlockingCollection<string> firmware = new BlockingCollection<string>();
        private readonly BlockingCollection<string> errors = new BlockingCollection<string>();
        private readonly BlockingCollection<string> statuses = new BlockingCollection<string>();
        private readonly SerialControlThread serial;

        public SerialTests()
        {
            Sandbox.Reset(board.PortName);
            // Sandbox.Reset runs first, so the saved port is the pty before the thread is built.
            // Both firmware callbacks share one queue, tagged "double " or "2023 " so a test can
            // tell which one fired. Errors keep only the short message, plus " (dialog)" when a
            // dialog was requested.
            serial = new SerialControlThread(d => data.Add(d), d => extra.Add(d), c => calibrations.Add(c),
                v => firmware.Add("double " + v), v => firmware.Add("2023 " + v),
                (shortMessage, fullMessage, showDialog) => errors.Add(shortMessage + (showDialog ? " (dialog)" : "")),
                message => statuses.Add(message));
        }

        public void Dispose()
        {
            serial.ProgramClosing();
            board.Dispose();
        }

        private static T Next<T>(BlockingCollection<T> collection)
        {
            T item;
            // Waits up to 5 s, then fails the test with "nothing arrived" instead of blocking
            // forever.
            Assert.True(collection.TryTake(out item, 5000), "nothing arrived");
            return item;
        }

        /// <summary>Connects and waits for the txrate command that follows a second later.</summary>
        private void Connect()
        {
            serial.SetCOMPort(board.PortName);
            // The connection status must be the first status message. WaitFor skips any other
            // board lines before txrate.
            Assert.Equal("Connected to " + board.PortName, Next(statuses));
            Assert.Equal("txrate=4", board.WaitFor("txrate"));
        }

        [Fact]
        public void ConnectSendsHigherRateAndReportsBadPort()
        {
            var watch = Stopwatch.StartNew();
            Connect();
            // 900 to 3000 ms brackets the one-second delay before txrate.
            Assert.InRange(watch.ElapsedMilliseconds, 900, 3000);
            Assert.Equal(board.PortName, Properties.Settings.Default.portName);

            serial.SetCOMPort(Path.Combine(Sandbox.Root, "missing"));
            // The short message is the operating system's text for the missing path, shown with a
            // dialog.
            Assert.Equal("No such file or directory (dialog)", Next(errors));

            // A command on the closed port fails once; it is not retried on every pass.
            Assert.Throws<Exception>(() => serial.SetAutoZoom(8));
            Assert.Equal("Specified port is not open.", Next(errors));
            Assert.Equal(0, errors.Count);
        }

        [Fact]
        public void DataPacketsAreDecodedAndLogged()
        {
            Connect();
            board.Send(Data00);
            var uncalibrated = Next(data);
            Assert.Equal(41420u, uncalibrated.frostCoverage);
            // Before any calibration packet there is no fit, so the raw counts decode but the
            // frost point is NaN.
            Assert.True(double.IsNaN(uncalibrated.frostpointDegC));

            board.Send(Calibration01);
            Assert.Equal("9999", Next(calibrations).ThermistorNumber);
            board.Send(Data00);
            var d = Next(data);
            Assert.Equal(new uint[] { 41420, 32768, 100, 17586, 31741, 2100, 30000 },
                new[] { d.frostCoverage, d.correctedFrostCoverage, d.sunlight, d.frostpointADC, d.opticsTempADC, d.opticsHeaterPWM, d.mirrorPWM });
            Assert.Equal(1013.0, d.pressure, 6);
            Assert.Equal(24.5, d.pressureSensorTemperature, 6);
            Assert.Equal(-166, d.avrAverageFrostpoint);
            Assert.Equal(12.1, d.batteryVoltage, 6);
            // The resistance follows 49.9e3 * ADC / (65535 - ADC). Here that is 49.9e3 * 17586 /
            // 47949, about 18301.6 ohm, which is the built-in -45 degC point.
            Assert.Equal(49.9e3 * 17586 / (65535 - 17586), d.frostpointThermistorResistance, 6);
            Assert.Equal(-45.0, d.frostpointDegC, 2);
            double e = ExtraCalculations.VaporPressIce(d.frostpointDegC);
            // The mixing ratio is e/(p - e) * 1e6, with e taken over ice at the frost point. At
            // -45 degC e is about 0.072 hPa, which gives about 71 at 1013 mb.
            Assert.Equal(e / (1013.0 - e) * 1e6, d.mixingRatio, 6);
            Assert.InRange(d.mixingRatio, 70, 73);
            Assert.Equal(32.0, d.opticsTempDegC, 1);
            // Expected as the raw frost coverage minus 32767, so 41420 - 32767 = 8653.
            Assert.Equal(41420 - 32767, d.normalizedFrostCoverage);
            Assert.Equal("2010", d.hardwareVersion);

            board.Send(Data04);
            var d4 = Next(data);
            Assert.Equal(new uint[] { 969848, 966656, 100, 281375, 37836 },
                new[] { d4.frostCoverage, d4.correctedFrostCoverage, d4.sunlight, d4.frostpointADC, d4.opticsTempADC });
            Assert.Equal(-10.0, d4.pressureSensorTemperature, 6);
            Assert.Equal(-30, d4.avrAverageFrostpoint);
            Assert.Equal(-45.0, d4.frostpointDegC, 2);
            // For type 04 the frost point still decodes but the mixing ratio is NaN. The optics
            // temperature is checked only to whole degrees.
            Assert.True(double.IsNaN(d4.mixingRatio));
            Assert.Equal(32.0, d4.opticsTempDegC, 0);
            Assert.Equal("2018", d4.hardwareVersion);

            serial.ProgramClosing();
            string[] lines = File.ReadAllLines(Directory.GetFiles(Sandbox.OutputDir, "hygro_control_output_*.csv").Single());
            Assert.Equal("Hygro Control Version " + typeof(MainForm).Assembly.GetName().Version, lines[0]);
            Assert.StartsWith("date [GMT], time [GMT]", lines[1]);
            // Three packets were sent but only two rows appear, because the packet that came
            // before any calibration is not logged. Each logged row ends with the thermistor
            // number.
            Assert.Equal(4, lines.Length);
            Assert.Contains(", 41420, 32768, 100, 17586, 31741, 2100, 30000, 1013.0, 24.5, -166, 12.1, ", lines[2]);
            Assert.EndsWith(", 9999", lines[2]);
            Assert.Contains(", 969848, 966656, ", lines[3]);

            // A restart on the same day appends to the file without a second header.
            new SerialControlThread(null, null, null, null, null, null, null).ProgramClosing();
            Assert.Equal(lines, File.ReadAllLines(Directory.GetFiles(Sandbox.OutputDir, "hygro_control_output_*.csv").Single()));
        }

        [Fact]
        public void CalibrationPacketsAreChecked()
        {
            Connect();
            // This differs from Calibration01 in one hex digit, so the values match no known
            // thermistor. The error names the -45 degC resistance.
            board.Send("xdata=100101270F0979477E000221A8");
            Assert.Equal("Received unrecognized calibration values 9999 (-45 deg res)", Next(errors));

            board.Send("xdata=100102270F0979477D000221A8020005");
            Assert.Equal("double 2.5", Next(firmware));
            Assert.Equal("9999", Next(calibrations).ThermistorNumber);

            var coefficients = serial.ThermistorCalibrationsAccessor.GetCalibration("0002").FitHighQuality.Coefficients;
            // Each coefficient becomes 8 hex digits, so the six coefficients of 0002 pack into 48
            // digits.
            string packed = string.Concat(coefficients.Select(c => FloatHex(c)));
            board.Send("xdata=1001030002" + packed + "030A");
            Assert.Equal("double 3.1", Next(firmware));
            Assert.Equal("0002", Next(calibrations).ThermistorNumber);

            // Substring(8) drops the first coefficient's digits, so only that coefficient is
            // replaced. Scaled by 1.01, the packet no longer matches the stored fit.
            board.Send("xdata=1001030002" + FloatHex(coefficients[0] * 1.01) + packed.Substring(8) + "030A");
            Assert.Equal("Received 6-point coefficients differ from known coefficients for this mirror number", Next(errors));
            // The same coefficients under mirror 0001, whose bundled entry has no 6-point fit.
            board.Send("xdata=1001030001" + packed + "030A");
            Assert.Equal("Invalid calibration parsed from mirror number of newer hygro 2017 cal packet, missing 6-point fit coeffs", Next(errors));

            board.Send("xdata=1001060002" + packed + "04010002");
            // Type 06 packets report firmware through the second callback, the one tagged 2023.
            Assert.Equal("2023 4.1.0.2", Next(firmware));
            Assert.Equal("0002", Next(calibrations).ThermistorNumber);
        }

        [Fact]
        public void GetinfoGivesExtraData()
        {
            Connect();
            board.Send(Info);
            var x = Next(extra);
            Assert.Equal(new[] { 1.25, 0.003, 2.5, 10.5, 0.25, -1.25, -2.5 },
                new[] { x.pGain, x.iGain, x.dGain, x.proportionalValue, x.integralValue, x.differentialValue, x.pressureOffset });
            // The pressure offset is the twelfth getinfo field but is checked with the doubles.
            // The last field is autoGainChangesEnabled.
            Assert.Equal(new uint[] { 4, 32000, 60000, 1, 0, 0 },
                new[] { x.gainZoom, x.mirrorHeaterSetpoint, x.mirrorMaxTemperature, x.medianFilterEnabled, x.systemErrorID, x.autoGainChangesEnabled });
        }

        [Fact]
        public void CommandsSendTheirLinesAndWaitForReplies()
        {
            Connect();
            // Every line is echoed back, except version requests, which get a fixed version reply.
            board.Answer = line => line.StartsWith("version=") ? "version=2.05" : line;

            Assert.Equal("2.05", serial.GetHygrometerVersionNumber());
            serial.SetPID(1.5, 0.002, 3, 4, true, false);
            // Worked formatting: 1.5 gives 1.500, 0.002 gives 0.0020, 3 gives 3.00, the 4 is an
            // integer, and the two flags become 1 and 0.
            Assert.Equal("setpid=1.500,0.0020,3.00,4,1,0", board.WaitFor("setpid"));
            serial.SetAutoGains(true);
            Assert.Equal("setauto=1", board.WaitFor("setauto"));
            serial.SetPressureOffset(-12.5);
            Assert.Equal("setpoff=-12.5", board.WaitFor("setpoff"));

            // With no replies the next four commands still succeed, so they do not wait for an
            // answer.
            board.Answer = null;
            serial.SetAutoZoom(8);
            Assert.Equal("setautozoom=8", board.WaitFor("setautozoom"));
            serial.SetMirrorHeat(1234);
            Assert.Equal("setmrht=1234", board.WaitFor("setmrht"));
            serial.SetMirrorHeaterSetpoint(30000);
            Assert.Equal("setsp=30000", board.WaitFor("setsp"));
            serial.SetHigherTransmissionRate();
            Assert.Equal("txrate=4", board.WaitFor("txrate"));
            serial.FlushOutputFiles();

            var watch = Stopwatch.StartNew();
            Assert.Throws<Exception>(() => serial.SetPID(1, 0, 0, 1, false, false));
            // SetPID without a reply throws after about three seconds, which 2900 to 4000 ms
            // brackets.
            Assert.InRange(watch.ElapsedMilliseconds, 2900, 4000);
        }

        [Fact]
        public void MirrorCalibrationFollowsTheBoardVersion()
        {
            Connect();
            var list = serial.ThermistorCalibrationsAccessor;
            // Chatter keeps getinfo lines arriving every 100 ms, so the calibration replies come
            // mixed with unrelated data.
            board.Chatter = Info;
            board.Answer = line => line.StartsWith("version=") ? "version=2.05" : line.StartsWith("setcal") ? "ok" : null;
            // A plain numeric version selects the older setcal form. Only its prefix is checked,
            // and the board answers ok.
            serial.SetMirrorCalibration(list.GetCalibration("0001"));
            Assert.StartsWith("setcal=0000010979477D000221A8", board.WaitFor("setcal"));

            // A hyg2018 version string switches to the 6-point form, and the board echoes the
            // setcal line back as the reply.
            board.Answer = line => line.StartsWith("version=") ? "version=hyg2018-3.10" : line.StartsWith("setcal") ? line : null;
            var sixPoint = list.GetCalibration("0002");
            serial.SetMirrorCalibration(sixPoint);
            // The expected payload is setcal=01, then the mirror number, then the coefficients
            // packed with FloatHex.
            Assert.Equal("setcal=010002" + string.Concat(sixPoint.FitHighQuality.Coefficients.Select(c => FloatHex(c))), board.WaitFor("setcal"));
            Assert.Contains("Set 6 point calibration", statuses);
        }

        public static string FloatHex(double value)
        {
            // Converts to single precision, reads the four bytes back as an Int32 and prints 8
            // uppercase hex digits. GetBytes and ToInt32 use the same byte order, so 1.0 gives
            // 3F800000 and -1.0 gives BF800000.
            return BitConverter.ToInt32(BitConverter.GetBytes((float)value), 0).ToString("X8");
        }
    }
}
