/*
 * Holds every thermistor calibration the program knows, loaded from XML at construction and
 * extendable at run time. The constructor reads the bundled thermistor_calibrations.xml and then
 * each XML file in the per-user FPH Calibrations folder, all through AddCalibrations.
 * AddCalibrations turns each calibration element into a Calibration with a three-point fit, plus a
 * Steinhart-Hart fit when a fit element is present. Numbers already in the list when a file is
 * read are skipped, so earlier-loaded entries win. GetCalibration looks up one entry by number,
 * and Calibration.GetTemperature uses the preferred fit it carries.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Hygro_Control
{
    public class ThermistorCalibrations
    {
        /// <summary>
        /// Sorted by ThermistorNumber in descending string order at the end of each AddCalibrations
        /// call that completes.
        /// </summary>
        public List<Calibration> CalibrationList { get; protected set; }
        /// <summary>
        /// Built on the first request for 9999 and never added to CalibrationList, so it does not
        /// appear in lists built from CalibrationList.
        /// </summary>
        private Calibration defaultCalibration;

        public Calibration GetCalibration(string thermistorNumber)
        {
            // 9999 is answered before the list search, so a 9999 entry loaded from XML is never
            // returned here.
            if (thermistorNumber == "9999")
            {
                if (this.defaultCalibration == null)
                {
                    // if this is the first time accessed, create on demand
                    this.defaultCalibration = new Calibration("9999");
                    this.defaultCalibration.Fit3PointNorviren = new ThermistorFitSteinhart3PointNorviren(2425, 18301, 139688, 0, -45, -79);
                }

                // return the same defaultCalibration object every time
                return this.defaultCalibration;
            }

            // Matches the exact string. Loaded numbers are trimmed, so a caller passing " 12" with
            // a space finds nothing.
            var searchResults = this.CalibrationList.Where(cal => cal.ThermistorNumber == thermistorNumber);
            
            // The Where query is re-evaluated by each Count() and by First(). Zero matches and
            // more than one match both throw.
            if (searchResults.Count() <= 0)
            {
                throw new Exception("Could not find thermistor number " + thermistorNumber);
            }
            else if (searchResults.Count() > 1)
            {
                throw new Exception("Duplicate calibrations found for thermistor " + thermistorNumber);
            }

            return searchResults.First();
        }

        /// <summary>
        /// <para>Load in a calibration XML file of the specified name.</para>
        /// </summary>
        /// <param name="calXMLFilename">Path/filename of the xml file containing the calibrations to load</param>
        public void AddCalibrations(string calXMLFilename)
        {
            // Captured once, before parsing, so only numbers present before this call are skipped.
            var existingTherms = this.CalibrationList.Select(c => c.ThermistorNumber.Trim()).ToList();

            // Load errors, like the missing-element and count errors below, propagate to the
            // caller. Blocks processed before the error stay in CalibrationList, and the final
            // sort is skipped.
            var parsedDocument = XDocument.Load(calXMLFilename);

            foreach (var calibrationBlock in parsedDocument.Descendants("calibration"))
            {
                // A missing number element makes Element return null, so reading .Value throws.
                var thermNumber = calibrationBlock.Element("number").Value.Trim();

                var calibration = new Calibration(thermNumber);

                // Descendants searches the whole block, so a fit element at any depth counts;
                // old_fit is a different name and is not matched.
                var fitElements = calibrationBlock.Descendants("fit");

                // if there's a fit subsection (user calibration), parse it in (as steinhart-hart)
                if (fitElements.Count() > 0)
                {
                    if (fitElements.Count() != 1)
                    {
                        throw new Exception("Multiple fits encountered, code not setup to parse more than one");
                    }

                    var fitElement = fitElements.First();

                    var points = fitElement.Descendants("point");

                    List<double> resistances = new List<double>();
                    List<double> temperatures = new List<double>();
                    List<double> coefficients = new List<double>();

                    foreach (var point in points)
                    {
                        // The file's numbers use '.' as the decimal point on every machine, so they
                        // are read with the invariant culture.
                        var temperature = double.Parse(point.Element("temperature").Value, CultureInfo.InvariantCulture);
                        var resistance = double.Parse(point.Element("resistance").Value, CultureInfo.InvariantCulture);
                        var coefficient = double.Parse(point.Element("coefficient").Value, CultureInfo.InvariantCulture);

                        resistances.Add(resistance);
                        temperatures.Add(temperature);
                        coefficients.Add(coefficient);
                    }

                    // The coefficient count equals the point count, so a fit with four points
                    // yields a cubic in ln R.
                    calibration.FitHighQuality = new ThermistorFitSteinhartHart(resistances.ToArray(), temperatures.ToArray(), coefficients.ToArray());
                    calibration.HighQualityFitName = fitElement.Element("fit_name").Value;

                    // MUST ALSO ADD the old calibration (required for code backwards compat
                    var oldFitElements = calibrationBlock.Descendants("old_fit");  // standard calibrations

                    // A block with a fit must also carry exactly one old_fit, which supplies the
                    // three-point fit. Calibration.GetTemperature still prefers the Steinhart-Hart
                    // fit.
                    if (oldFitElements.Count() != 1)
                    {
                        throw new Exception("Missing the old calibration alongside the already-parsed new fit");
                    }

                    var oldPoints = oldFitElements.Descendants("point").ToList();

                    if (oldPoints.Count() != 3)
                    {
                        throw new Exception("Unexpected number of points in standard 3-point XML calibration for thermistor " + thermNumber);
                    }

                    // Document order maps the points to A, B and C, and the fit reproduces
                    // TemperatureA exactly at ResistanceA.
                    var tempA = double.Parse(oldPoints[0].Element("temperature").Value, CultureInfo.InvariantCulture);
                    var resistanceA = double.Parse(oldPoints[0].Element("resistance").Value, CultureInfo.InvariantCulture);

                    var tempB = double.Parse(oldPoints[1].Element("temperature").Value, CultureInfo.InvariantCulture);
                    var resistanceB = double.Parse(oldPoints[1].Element("resistance").Value, CultureInfo.InvariantCulture);

                    var tempC = double.Parse(oldPoints[2].Element("temperature").Value, CultureInfo.InvariantCulture);
                    var resistanceC = double.Parse(oldPoints[2].Element("resistance").Value, CultureInfo.InvariantCulture);

                    calibration.Fit3PointNorviren = new ThermistorFitSteinhart3PointNorviren(resistanceA, resistanceB, resistanceC,
                        tempA, tempB, tempC);
                }
                else  // otherwise, parse it as the new standard format (3-point norviren)
                {
                    // Without a fit element, every point anywhere in the block is counted, and
                    // there must be exactly three.
                    var points = calibrationBlock.Descendants("point").ToList();

                    if (points.Count() != 3)
                    {
                        throw new Exception("Unexpected number of points in standard 3-point XML calibration for thermistor " + thermNumber);
                    }

                    var tempA = double.Parse(points[0].Element("temperature").Value, CultureInfo.InvariantCulture);
                    var resistanceA = double.Parse(points[0].Element("resistance").Value, CultureInfo.InvariantCulture);

                    var tempB = double.Parse(points[1].Element("temperature").Value, CultureInfo.InvariantCulture);
                    var resistanceB = double.Parse(points[1].Element("resistance").Value, CultureInfo.InvariantCulture);

                    var tempC = double.Parse(points[2].Element("temperature").Value, CultureInfo.InvariantCulture);
                    var resistanceC = double.Parse(points[2].Element("resistance").Value, CultureInfo.InvariantCulture);

                    calibration.Fit3PointNorviren = new ThermistorFitSteinhart3PointNorviren(resistanceA, resistanceB, resistanceC,
                        tempA, tempB, tempC);
                }

                // add the parsed calibration, ignoring thermistors that already have one
                if (!existingTherms.Contains(thermNumber))
                {
                    this.CalibrationList.Add(calibration);
                }
            }

            // Sorts descending with string CompareTo, so "120" comes before "1000" because "2"
            // sorts after "0" at the second character.
            this.CalibrationList.Sort((x, y) => y.ThermistorNumber.CompareTo(x.ThermistorNumber));
        }

        public ThermistorCalibrations()
        {
            this.CalibrationList = new List<Calibration>();
            // The relative path resolves against the current working directory, and any failure
            // here propagates out of the constructor.
            this.AddCalibrations("thermistor_calibrations.xml");  // load in the software-contained cals

            var appDataDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "FPH Calibrations");

            if (Directory.Exists(appDataDir))
            {
                foreach (var calFile in Directory.GetFiles(appDataDir, "*.xml"))
                {
                    // Runs after the bundled file, so a user file cannot replace a bundled number.
                    // User files are read in the order GetFiles returns them.
                    this.AddCalibrations(calFile);  // load any cal files the user has.  If ID is duplicate, ignore (keeps defaults)
                }
            }
        }

        /// <summary>
        /// One thermistor's calibration. Either fit may be null. AddCalibrations always sets
        /// Fit3PointNorviren and sets FitHighQuality only when a fit element is present.
        /// </summary>
        public class Calibration
        {
            public Calibration(string thermistorNumber)
            {
                this.ThermistorNumber = thermistorNumber;
                this.Fit3PointNorviren = null;
                this.FitHighQuality = null;
                // Stays n/a unless AddCalibrations finds a fit element and reads its fit_name.
                this.HighQualityFitName = "n/a";
            }

            public double GetTemperature(double resistance)
            {
                // The Steinhart-Hart fit takes precedence whenever it is set; the three-point fit
                // is used only when it is absent.
                if (this.FitHighQuality != null)
                {
                    return this.FitHighQuality.GetTemperature(resistance);
                }
                else if (this.Fit3PointNorviren != null)
                {
                    return this.Fit3PointNorviren.GetTemperature(resistance);
                }

                throw new Exception("both calibrations can't be null");
            }

            public string ThermistorNumber { get; protected set; }

            public ThermistorFitSteinhart3PointNorviren Fit3PointNorviren { get; set; }
            
            public ThermistorFitSteinhartHart FitHighQuality { get; set; }

            public string HighQualityFitName { get; set; }

            public override string ToString()
            {
                // This text is what the mirror calibration drop-down shows, for example 1234 (new
                // 5-point) or 1234 (traditional 3-point).
                var text = this.ThermistorNumber;

                if (this.FitHighQuality != null)
                {
                    text += " (new " + this.FitHighQuality.Temperatures.Count + "-point)";
                }
                else
                {
                    text += " (traditional 3-point)";
                }

                return text;
            }
        }  // class Calibration
    }
}
