/*
 * Checks how ThermistorCalibrations loads the bundled calibrations together with XML files from
 * the user calibrations folder. It covers which source wins when a number is repeated, and the
 * error for a malformed block. Each test starts from Sandbox.Reset, which deletes that folder. The
 * helpers then write user files made of calibration, number and point elements.
 */
using System;
using System.IO;
using Xunit;

namespace Hygro_Control.Tests
{
    [Collection("Hygro")]
    public class CalibrationTests
    {
        public CalibrationTests()
        {
            // Runs before every test, so a user file written by an earlier test cannot leak into
            // this one.
            Sandbox.Reset("COM1");
        }

        [Fact]
        public void BundledCalibrationsLoad()
        {
            var calibrations = new ThermistorCalibrations();

            var traditional = calibrations.GetCalibration("0001");
            Assert.Equal("0001 (traditional 3-point)", traditional.ToString());
            Assert.Equal(0, traditional.GetTemperature(2425), 6);
            Assert.Equal(-45, traditional.GetTemperature(18301), 6);
            Assert.Equal(-79, traditional.GetTemperature(139688), 6);

            var sixPoint = calibrations.GetCalibration("0002");
            Assert.Equal("0002 (new 6-point)", sixPoint.ToString());
            Assert.Equal(6, sixPoint.FitHighQuality.Coefficients.Count);
            Assert.Equal(2425, sixPoint.Fit3PointNorviren.ResistanceA);
            Assert.Equal(-65, sixPoint.GetTemperature(56615.5), 3);

            var builtIn = calibrations.GetCalibration("9999");
            // The built-in entry comes back as the same instance each time, and it carries only
            // the 3-point fit.
            Assert.Same(builtIn, calibrations.GetCalibration("9999"));
            Assert.Equal(139688, builtIn.Fit3PointNorviren.ResistanceC);
            Assert.Null(builtIn.FitHighQuality);

            var missing = Assert.Throws<Exception>(() => calibrations.GetCalibration("1234"));
            Assert.Equal("Could not find thermistor number 1234", missing.Message);
        }

        [Fact]
        public void UserFileAddsNewNumbersOnlyAndItsFitWins()
        {
            WriteUserFile("user.xml",
                Block("0001", Point(0, 3000) + Point(-45, 20000) + Point(-79, 150000))
                + Block("0003", "<fit><fit_name>user</fit_name>" + Point(0, 2425, "1.3e-3") + Point(-45, 18301, "2.8e-4") + "</fit>"
                    + "<old_fit>" + Point(0, 2425) + Point(-45, 18301) + Point(-79, 139688) + "</old_fit>"));

            var calibrations = new ThermistorCalibrations();

            // The user block for 0001, with 3000 ohm at 0 degC, is ignored and the bundled 2425
            // ohm stays.
            Assert.Equal(2425, calibrations.GetCalibration("0001").Fit3PointNorviren.ResistanceA);
            var user = calibrations.GetCalibration("0003");
            Assert.Equal("user", user.HighQualityFitName);
            // ln(2425) is about 7.794, so the fit gives 1/(1.3e-3 + 2.182e-3), about 287.17 K or
            // 14.0 degC. The next assertion therefore proves the fit is used rather than the 0
            // degC old_fit point.
            double fromFit = 1 / (1.3e-3 + 2.8e-4 * Math.Log(2425)) - 273.15;
            Assert.Equal(fromFit, user.GetTemperature(2425), 9);
            Assert.NotEqual(0, user.GetTemperature(2425), 3);
            // User entries are expected ahead of the bundled ones in CalibrationList.
            Assert.Equal("0003", calibrations.CalibrationList[0].ThermistorNumber);
        }

        [Fact]
        public void BlockWithoutThreePointsThrows()
        {
            // A block with two points where three are required makes the constructor itself throw,
            // so the whole load fails.
            WriteUserFile("bad.xml", Block("0004", Point(0, 2425) + Point(-45, 18301)));

            var error = Assert.Throws<Exception>(() => new ThermistorCalibrations());
            Assert.Equal("Unexpected number of points in standard 3-point XML calibration for thermistor 0004", error.Message);
        }

        private static void WriteUserFile(string name, string blocks)
        {
            Directory.CreateDirectory(Sandbox.CalibrationsDir);
            File.WriteAllText(Path.Combine(Sandbox.CalibrationsDir, name), "<calibrations>" + blocks + "</calibrations>");
        }

        private static string Block(string number, string content)
        {
            return "<calibration><number>" + number + "</number>" + content + "</calibration>";
        }

        /// <summary>
        /// The coefficient element is added only for points inside a fit block.
        /// </summary>
        private static string Point(double temperature, double resistance, string coefficient = null)
        {
            return "<point><temperature>" + temperature + "</temperature><resistance>" + resistance + "</resistance>"
                + (coefficient == null ? "" : "<coefficient>" + coefficient + "</coefficient>") + "</point>";
        }
    }
}
