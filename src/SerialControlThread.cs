/*
 * Runs a serial link to a hygrometer board on a background worker and logs what the board sends to
 * a daily CSV file. The worker loop drains the port on every pass, cuts the ASCII stream into
 * lines and hands each line to LineProcessor. LineProcessor decodes data, calibration and settings
 * records, passes them to the caller's delegates and writes one CSV row per data record under
 * csvLock. Public setters post a request into a ThreadRequestEvent (Value first, then
 * RequestStarted) and block on it; the worker sends the command and signals either at once or when
 * LineProcessor sees the reply prefix. SetCOMPort opens the port and, one second later, asks for
 * transmit rate 4; ProgramClosing stops the loop and closes the log and the port.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Threading;

namespace Hygro_Control
{
	/// <summary>
	/// Serial reads, command writes, line parsing and CSV rows all happen on the worker thread, so
	/// the data delegates and the loop's ReportError calls run on that thread, not on the caller's.
	/// Other threads reach the worker only through the ThreadRequestEvent fields, the serialPort
	/// lock and csvLock.
	/// </summary>
	public class SerialControlThread
	{
		/// <summary>
		/// The worker starts before any port is open. Until SetCOMPort succeeds, the read loop
		/// finds the port closed and reads nothing, and writes for queued requests throw and are
		/// reported through ReportError.
		/// </summary>
		public SerialControlThread(HygrometerDataReceivedDelegate hygrometerDataReceived,
			HygrometerExtraDataReceivedDelegate hygrometerExtraDataReceived,
			HygrometerCalibrationReceivedDelegate hygrometerCalibrationReceived,
			HygrometerFirmwareVersionReceivedDelegate hygrometerFirmwareVersionReceived,
			HygrometerFirmwareVersionReceivedDelegate2023 hygrometerFirmwareVersionReceived2023,
			ReportErrorDelegate reportError,
			ReportDelegate reportStatus)
		{
			this.HygrometerDataReceived = hygrometerDataReceived;
			this.HygrometerExtraDataReceived = hygrometerExtraDataReceived;
			this.HygrometerCalibrationReceived = hygrometerCalibrationReceived;
			this.HygrometerFirmwareVersionReceived = hygrometerFirmwareVersionReceived;
			this.HygrometerFirmwareVersionReceived2023 = hygrometerFirmwareVersionReceived2023;
			this.ReportError = reportError;
			this.ReportStatus = reportStatus;

			//Make sure the output directory exists before starting the output file, and the thread logger
			DirectoryInfo directoryInfo = new DirectoryInfo(Properties.Settings.Default.outputDir);
			// The directory comes from application settings; DirectoryInfo.Create also builds any
			// missing parent directories, so opening the log file below does not fail on a fresh
			// path.
			if (!directoryInfo.Exists)
			{
				directoryInfo.Create();
			}
			// The year 1900 never matches today's UTC date, so the call below always opens a
			// writer for today.
			writerCreationDateTime = new DateTime(1900, 1, 1);
			previousCSVOutputDateTime = new DateTime(1900, 1, 1);
			// Opening the writer here, before the worker starts, means csvWriter is already set
			// when the first data line arrives.
			CheckForNewOutputFileNames();

			backgroundWorker = new BackgroundWorker();
			// Cancellation is cooperative: ProgramClosing calls CancelAsync and ThreadEntry checks
			// CancellationPending once per pass.
			backgroundWorker.WorkerSupportsCancellation = true;
			backgroundWorker.DoWork += new DoWorkEventHandler(ThreadEntry);
			backgroundWorker.RunWorkerAsync();
		}

		/// <summary>
		/// Rolls the CSV log to a new file whenever the UTC calendar date differs from the date the
		/// current writer was opened on. The time of day is ignored, so the first row after UTC
		/// midnight starts the new file. File names are hygro_control_output_ followed by a
		/// four-digit year and two-digit month and day, joined by underscores. Called from the
		/// constructor and, under csvLock, before every row.
		/// </summary>
		private void CheckForNewOutputFileNames()
		{
			DateTime currentDateTime = DateTime.UtcNow;
			if (writerCreationDateTime.Year != currentDateTime.Year || writerCreationDateTime.Month != currentDateTime.Month || writerCreationDateTime.Day != DateTime.UtcNow.Day)
			{
				if (csvWriter != null)
				{
					// Closing flushes and releases the previous day's file before the field is
					// replaced.
					csvWriter.Close();
				}

				writerCreationDateTime = currentDateTime;
				string fileNameString = string.Format("hygro_control_output_{0:d4}_{1:d2}_{2:d2}",
					writerCreationDateTime.Year, writerCreationDateTime.Month, writerCreationDateTime.Day);
				FileInfo dataFileInfo = new FileInfo(Properties.Settings.Default.outputDir +
					Path.DirectorySeparatorChar + fileNameString + ".csv");
				// A restart on the same day appends to the existing file without writing the
				// header again, so one file can hold rows from several runs.
				if (dataFileInfo.Exists)
				{
					csvWriter = new StreamWriter(new FileStream(dataFileInfo.FullName, FileMode.Append, FileAccess.Write));
				}
				else
				{
					csvWriter = new StreamWriter(new FileStream(dataFileInfo.FullName, FileMode.Create, FileAccess.Write));
					// A new file starts with the assembly version line and then the column header.
					csvWriter.WriteLine("Hygro Control Version " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());
					// The 35 header columns follow the order of the Write calls in
					// OutputHygrometerCSVData, so adding or moving a field means changing both
					// places together.
					csvWriter.WriteLine("date [GMT], time [GMT], millisecond, sec since midnight [GMT], frost coverage, corrected frost coverage, sunlight, frostpoint [ADC], optics temp [ADC], optics heater [PWM], mirror heater [PWM], pressure [mb], pressure sensor temp [deg C], avr average frostpoint [deg C],"
						+ " battery voltage [V], optics temp [deg C], frostpoint [deg C], fpt resistance [ohms], wv mixing ratio [ppmv], normalized frost coverage, normalized corrected frost coverage, "
						+ "median filter enabled, system error id, pressure offset [mb], auto gain changes enabled, p gain, i gain, d gain, proportional value, integral value, differential value,"
						+ " zoom level, mirror heater setpoint, mirror max temperature [PWM], mirror thermistor number");
				}
			}
		}

		/// <summary>
		/// The worker writes "version=" and sets WaitingForResponse. LineProcessor later stores the
		/// text after the first '=' of a trimmed line starting with "version=" into Value, then
		/// signals. With no reply within 3000 ms, Wait throws and nothing is returned.
		/// </summary>
		public string GetHygrometerVersionNumber()
		{
			getVersionEvent.RequestStarted = true;
			getVersionEvent.Wait(3000);
			return (string)getVersionEvent.Value;
		}

		/// <summary>
		/// Value is set before RequestStarted, so the worker, which reads Value only after it sees
		/// RequestStarted, finds the calibration in place. The 4000 ms wait also covers the
		/// worker's own version query, whose ReadLine calls can each take up to 2000 ms before
		/// setcal is written.
		/// </summary>
		public void SetMirrorCalibration(ThermistorCalibrations.Calibration mirrorCalibration)
		{
			setMirrorCalibrationEvent.Value = mirrorCalibration;
			setMirrorCalibrationEvent.RequestStarted = true;
			setMirrorCalibrationEvent.Wait(COMMAND_WAIT_TIMEOUT);
		}

		/// <summary>
		/// The gains travel as a boxed PIDGainSet. The call returns once a line starting with
		/// "setpid" comes back, or throws after 3000 ms.
		/// </summary>
		public void SetPID(double pGain, double iGain, double dGain, uint zoomLevel, bool medianFilterEnable, bool clearIntegral)
		{
			PIDGainSet pidGainSet;
			pidGainSet.pGain = pGain;
			pidGainSet.iGain = iGain;
			pidGainSet.dGain = dGain;
			pidGainSet.zoomLevel = zoomLevel;
			pidGainSet.medianFilterEnable = medianFilterEnable;
			pidGainSet.clearIntegral = clearIntegral;

			setPIDEvent.Value = pidGainSet;
			setPIDEvent.RequestStarted = true;
			setPIDEvent.Wait(3000);
		}

		public void SetAutoGains(bool enable)
		{
			// Stored as a boxed int 1 or 0 because the worker unboxes Value with (int); a boxed
			// bool would fail that cast.
			setAutoGainsEvent.Value = enable ? 1 : 0;
			setAutoGainsEvent.RequestStarted = true;
			setAutoGainsEvent.Wait(3000);
		}

		public void SetAutoZoom(uint zoom)
		{
			// Boxed as uint to match the worker's (uint) unbox. No reply is awaited: the worker
			// signals right after writing "setautozoom=", so a return only means the line was
			// sent.
			setAutoZoomEvent.Value = zoom;
			setAutoZoomEvent.RequestStarted = true;
			setAutoZoomEvent.Wait(3000);
		}

		public void SetPressureOffset(double offset)
		{
			// Sent with one decimal, so 2.34 goes out as "setpoff=2.3". Completion waits for a
			// line starting with "setpoff".
			setPressureOffsetEvent.Value = offset;
			setPressureOffsetEvent.RequestStarted = true;
			setPressureOffsetEvent.Wait(3000);
		}

		public void FlushOutputFiles()
		{
			// The flush runs on the worker between rows rather than on the caller's thread. The
			// call returns once the buffered rows have been pushed into the file.
			flushOutputFilesEvent.RequestStarted = true;
			flushOutputFilesEvent.Wait(3000);
		}

		public void SetMirrorHeat(uint temperature)
		{
			// Sent as "setmrht=" and the decimal value. Like SetAutoZoom, this returns after the
			// write without waiting for a reply.
			setMirrorHeatEvent.Value = temperature;
			setMirrorHeatEvent.RequestStarted = true;
			setMirrorHeatEvent.Wait(3000);
		}

		public void SetMirrorHeaterSetpoint(uint setpoint)
		{
			setSetpointEvent.Value = setpoint;
			setSetpointEvent.RequestStarted = true;
			setSetpointEvent.Wait(3000);
		}

		public void SetHigherTransmissionRate()
		{
			// Also triggered automatically one second after SerialConnect through txRateTimer. It
			// returns after the write.
			setHigherTransmissionRateEvent.RequestStarted = true;
			setHigherTransmissionRateEvent.Wait(3000);
		}
		
		public ThermistorCalibrations ThermistorCalibrationsAccessor
		{
			// Returns the same ThermistorCalibrations instance that LineProcessor uses to look up
			// calibrations by thermistor number.
			get { return this.thermistorCalibrations; }
		}

		/// <summary>
		/// The data delegates are optional, and each call in LineProcessor is skipped when its
		/// property is null. The data and extra-data delegates get clones, but the calibration
		/// delegate gets the very object held in latestReceivedCalibration.
		/// </summary>
		public HygrometerDataReceivedDelegate HygrometerDataReceived { get; set; }
		public delegate void HygrometerDataReceivedDelegate(HygrometerData hygrometerData);
		public HygrometerExtraDataReceivedDelegate HygrometerExtraDataReceived { get; set; }
		public delegate void HygrometerExtraDataReceivedDelegate(HygrometerExtraData hygrometerExtraData);
		public HygrometerCalibrationReceivedDelegate HygrometerCalibrationReceived { get; set; }
		public delegate void HygrometerCalibrationReceivedDelegate(ThermistorCalibrations.Calibration calibration);
		public HygrometerFirmwareVersionReceivedDelegate HygrometerFirmwareVersionReceived { get; set; }
		public delegate void HygrometerFirmwareVersionReceivedDelegate(double firmwareVersion);
		public HygrometerFirmwareVersionReceivedDelegate2023 HygrometerFirmwareVersionReceived2023 { get; set; }
		public delegate void HygrometerFirmwareVersionReceivedDelegate2023(string firmwareVersion);
		/// <summary>
		/// ReportError and ReportStatus can only be set from outside. SetCOMPort and SerialConnect
		/// invoke them without a null test, so both must be set before a port is opened; the worker
		/// loop does test for null.
		/// </summary>
		public ReportErrorDelegate ReportError { private get; set; }
		public delegate void ReportErrorDelegate(string shortMessage, string fullMessage, bool showDialog);
		public ReportDelegate ReportStatus { private get; set; }
		public delegate void ReportDelegate(string message);

		/// <summary>
		/// One decoded data record from either board layout, with hardwareVersion set to "2010" or
		/// "2018" by the packet type that built it. Clone is a memberwise copy, and every field is
		/// a number or an immutable string, so the copy shares nothing changeable with the
		/// original.
		/// </summary>
		public class HygrometerData : ICloneable
		{
			public uint frostCoverage;
			public uint correctedFrostCoverage;
			public uint sunlight;
			public uint frostpointADC;
			public uint opticsTempADC;
			public uint opticsHeaterPWM;
			public uint mirrorPWM;
			public double pressure;
			public double pressureSensorTemperature;
			public int avrAverageFrostpoint;
			public double batteryVoltage;
			/// <summary>
			/// NaN marks values that could not be worked out. On the 2010 layout the resistance,
			/// frostpoint and mixing ratio stay NaN until a calibration has arrived. On the 2018
			/// layout mixingRatio is never filled.
			/// </summary>
			public double frostpointThermistorResistance = double.NaN;
			public double opticsTempDegC;
			public double frostpointDegC = double.NaN;
			public double mixingRatio = double.NaN;
			/// <summary>
			/// Only the 2010 layout sets the two normalized values; 2018 records leave them at 0.
			/// </summary>
			public int normalizedFrostCoverage;
			public int normalizedCorrectedFrostCoverage;
			public string hardwareVersion;

			public HygrometerData Clone()
			{
				return (HygrometerData)this.MemberwiseClone();
			}

			object ICloneable.Clone()
			{
				return this.Clone();
			}
		}

		/// <summary>
		/// Holds the settings and controller state from a "getinfo" line, filled field by field
		/// from its 13 comma-separated values. Once received, it is written into every later CSV
		/// row.
		/// </summary>
		public class HygrometerExtraData : ICloneable
		{
			public double pGain;
			public double iGain;
			public double dGain;
			public double proportionalValue;
			public double integralValue;
			public double differentialValue;
			public uint gainZoom;
			public uint mirrorHeaterSetpoint;
			public uint mirrorMaxTemperature;
			public uint medianFilterEnabled;
			public uint systemErrorID;
			public double pressureOffset;
			public uint autoGainChangesEnabled;

			public HygrometerExtraData Clone()
			{
				return (HygrometerExtraData)this.MemberwiseClone();
			}

			object ICloneable.Clone()
			{
				return this.Clone();
			}
		}
		
		#region Private Variables
		/// <summary>
		/// Used as the port's read and write timeouts and as the limit on waiting for a version
		/// line during calibration. COMMAND_WAIT_TIMEOUT is used only by SetMirrorCalibration;
		/// every other request waits 3000 ms.
		/// </summary>
		private const int SERIAL_READ_WRITE_TIMEOUT = 2000;                 // ms
		private const int COMMAND_WAIT_TIMEOUT = 4000;                      // ms
		private readonly BackgroundWorker backgroundWorker;
		/// <summary>
		/// The SerialPort object doubles as the lock for all port access, so the worker's reads and
		/// writes, SerialConnect's reconfiguring and ProgramClosing's close never overlap. It is
		/// never replaced, which keeps the lock object stable.
		/// </summary>
		private SerialPort serialPort = new SerialPort();
		private StreamWriter csvWriter;
		/// <summary>
		/// Held while a CSV row is written and while ProgramClosing closes the writer, so a close
		/// cannot cut a row in half.
		/// </summary>
		private readonly object csvLock = new object();
		private DateTime writerCreationDateTime;
		private readonly ThermistorCalibrations thermistorCalibrations = new ThermistorCalibrations();
		private DateTime previousCSVOutputDateTime;
		/// <summary>
		/// Replaced by every calibration packet before that packet's checks run, so it changes even
		/// when a check then throws. It is needed for frostpoint temperatures and for any CSV row
		/// to be written.
		/// </summary>
		private ThermistorCalibrations.Calibration latestReceivedCalibration;
		private HygrometerData latestReceivedHygrometerData;
		/// <summary>
		/// Stays null until the first "getinfo" line arrives. While it is null, its 13 CSV columns
		/// are written as NaN.
		/// </summary>
		private HygrometerExtraData latestReceivedHygrometerExtraData;

		/// <summary>
		/// There is one handshake object per command kind, so each kind has one request in flight
		/// at a time. A second caller posting the same kind early overwrites Value, and the event
		/// wakes only one waiter.
		/// </summary>
		private ThreadRequestEvent getVersionEvent = new ThreadRequestEvent();
		private ThreadRequestEvent setMirrorCalibrationEvent = new ThreadRequestEvent();
		private ThreadRequestEvent setPIDEvent = new ThreadRequestEvent();
		private ThreadRequestEvent setAutoGainsEvent = new ThreadRequestEvent();
		private ThreadRequestEvent setPressureOffsetEvent = new ThreadRequestEvent();
		private ThreadRequestEvent setAutoZoomEvent = new ThreadRequestEvent();
		private ThreadRequestEvent flushOutputFilesEvent = new ThreadRequestEvent();
		private ThreadRequestEvent setMirrorHeatEvent = new ThreadRequestEvent();
		private ThreadRequestEvent setSetpointEvent = new ThreadRequestEvent();
		private ThreadRequestEvent setHigherTransmissionRateEvent = new ThreadRequestEvent();

		private ThreadData threadData = new ThreadData();
		/// <summary>
		/// MinValue makes the first pass see a large gap and clear the still-empty line builder.
		/// After that, the field is refreshed for every byte read.
		/// </summary>
		private DateTime timeOfLatestByteReceived = DateTime.MinValue;
		/// <summary>
		/// This is the longest partial line kept before the builder is emptied and an IOException
		/// is reported.
		/// </summary>
		private const int MAX_LINE_LENGTH = 200;

		/// <summary>
		/// Carries SetPID's arguments through the object-typed Value. Being a struct, it is boxed,
		/// and the worker unboxes it as PIDGainSet.
		/// </summary>
		private struct PIDGainSet
		{
			public double pGain;
			public double iGain;
			public double dGain;
			public uint zoomLevel;
			public bool medianFilterEnable;
			public bool clearIntegral;
		}

		/// <summary>
		/// Holds the one-shot timer created in SerialConnect, so the timer stays reachable until it
		/// fires. Each connect replaces it.
		/// </summary>
		private Timer txRateTimer;

		/// <summary>
		/// A handshake between a public caller and the worker. The caller sets Value and
		/// RequestStarted; the worker clears RequestStarted, writes the command, and either calls
		/// Set or sets WaitingForResponse. LineProcessor then calls Set when the matching reply
		/// arrives. The fields are volatile because different threads read and write them.
		/// </summary>
		private class ThreadRequestEvent
		{
			public volatile bool RequestStarted = false;
			public volatile bool WaitingForResponse = false;
			public volatile object Value = null;
			public void Wait()
			{
				if (!autoResetEvent.WaitOne())
				{
					throw new Exception("Thread request \"wait\" command failed");
				}
			}

			/// <summary>
			/// The exception reaches the public caller; for example, SetPID throws if no "setpid"
			/// line arrives within 3000 ms.
			/// </summary>
			public void Wait(int millisecondsTimeout)
			{
				if (!autoResetEvent.WaitOne(millisecondsTimeout))
				{
					// A request that timed out is dropped, so a late reply does not signal the
					// next request of this kind.
					RequestStarted = false;
					WaitingForResponse = false;
					throw new Exception("Thread request \"wait\" command failed");
				}
			}

			/// <summary>
			/// An AutoResetEvent stays signalled until one wait consumes it, so a Set with no
			/// waiter lets the next Wait on this object return at once.
			/// </summary>
			public void Set()
			{
				// The flags are cleared before signalling, so a waiter that wakes and starts the
				// same request again does not have it cleared here.
				RequestStarted = false;
				WaitingForResponse = false;
				bool setResult = this.autoResetEvent.Set();
				if (!setResult)
				{
					throw new Exception("Thread request \"set\" command failed");
				}
			}
			private AutoResetEvent autoResetEvent = new AutoResetEvent(false);
		}

		private class ThreadData
		{
			public string portName;
			public ThreadData()
			{
				this.portName = Properties.Settings.Default.portName;
			}
		}
		#endregion

		/// <summary>
		/// Handles one received line. The trimmed line is split on '=', and only lines with exactly
		/// one '=' reach the switch, which decodes "xdata" packets and "getinfo" settings and
		/// ignores other keys. Every line then runs through the reply checks at the end. Bad hex, a
		/// value too short or a failed calibration check throws out of the method to ThreadEntry's
		/// catch, and the reply checks for that line are then skipped.
		/// </summary>
		private void LineProcessor(string line)
		{
			char[] equalsSeparator = new char[] { '=' };
			char[] commaSeparator = new char[] { ',' };

			// Removes the "\r\n" that ThreadEntry leaves on the line, along with any surrounding
			// spaces.
			line = line.Trim();

			if (line.Length == 0)
			{
				return;
			}

			//Split the message into equation and value
			string[] parts = line.Split(equalsSeparator);

			// A line such as "setpid", with no '=' or with several, skips decoding but still
			// reaches the reply checks below.
			if (parts.Length == 2)
			{
				string equation = parts[0].Trim();
				string value = parts[1].Trim();

				switch (equation)
				{
					case "xdata":
						// In the value, characters 0-1 must be "10", characters 4-5 give the
						// packet type and fields start at 6; characters 2-3 are not read. A value
						// shorter than 6 characters makes Substring throw.
						if (value.Substring(0, 2) == "10")
						{
							string dataType = value.Substring(4, 2);

							// If this is regular data log it

							if ((dataType == "00") & (value.Length == 50))
							{
								// Type "00" is the 2010 data layout of exactly 50 characters: 6
								// header characters, ten 4-digit hex fields (one of them unread)
								// and two 2-digit fields. A type "00" value of any other length is
								// ignored.
								HygrometerData hygrometerData = new HygrometerData();
								int index = 6;
								hygrometerData.frostCoverage = Convert.ToUInt32(value.Substring(index, 4), 16);
								index += 4;
								hygrometerData.correctedFrostCoverage = Convert.ToUInt32(value.Substring(index, 4), 16);
								index += 4;
								hygrometerData.sunlight = Convert.ToUInt32(value.Substring(index, 4), 16);
								// Adding 8 passes over sunlight and skips characters 18-21, which
								// are not decoded.
								index += 4 + 4;
								hygrometerData.frostpointADC = Convert.ToUInt32(value.Substring(index, 4), 16);
								index += 4;
								hygrometerData.opticsTempADC = Convert.ToUInt32(value.Substring(index, 4), 16);
								index += 4;
								hygrometerData.opticsHeaterPWM = Convert.ToUInt32(value.Substring(index, 4), 16);
								index += 4;
								hygrometerData.mirrorPWM = Convert.ToUInt32(value.Substring(index, 4), 16);
								index += 4;
								// Pressure and sensor temperature come in tenths: 0x2710 = 10000
								// gives 1000.0. Both are unsigned here, unlike in the 2018 layout.
								hygrometerData.pressure = Convert.ToUInt32(value.Substring(index, 4), 16) / 10.0;
								index += 4;
								hygrometerData.pressureSensorTemperature = Convert.ToUInt32(value.Substring(index, 4), 16) / 10.0;
								index += 4;
								// ToSByte reads the byte as two's complement, so 0xF6 gives -10.
								// Values 90 to 127 are then moved down by 256: 0x64 = 100 gives
								// -128 - (128 - 100) = -156. One byte thus covers -166 to 89.
								hygrometerData.avrAverageFrostpoint = Convert.ToSByte(value.Substring(index, 2), 16);
								if (hygrometerData.avrAverageFrostpoint >= 90) hygrometerData.avrAverageFrostpoint = -128 - (128 - hygrometerData.avrAverageFrostpoint);
								index += 2;
								// Battery voltage is in tenths of a volt: 0x78 = 120 gives 12.0 V.
								hygrometerData.batteryVoltage = Convert.ToUInt32(value.Substring(index, 2), 16) / 10.0;

								//Do some calculations here that require the latest thermistor calibration
								if (this.latestReceivedCalibration != null)
								{
									// A divider against 49.9 kΩ over a 16-bit reading: ADC 32768
									// gives 49.9e3 × 32768 / 32767 ≈ 49,901.5 Ω. A reading of
									// 65535 makes the unsigned denominator 0 and the resistance
									// infinity.
									hygrometerData.frostpointThermistorResistance = (49.9e3 * hygrometerData.frostpointADC) / (65535 - hygrometerData.frostpointADC);
									hygrometerData.frostpointDegC = latestReceivedCalibration.GetTemperature(hygrometerData.frostpointThermistorResistance);
									double vaporPressure = 0;
									// The over-liquid formula is used at or above 0 °C and the
									// over-ice formula below.
									if (hygrometerData.frostpointDegC >= 0)
									{
										vaporPressure = ExtraCalculations.VaporPressLiquid(hygrometerData.frostpointDegC);
									}
									else
									{
										vaporPressure = ExtraCalculations.VaporPressIce(hygrometerData.frostpointDegC);
									}
									// Parts per million by volume as e / (p − e) × 1e6. With e =
									// 1.0 and p = 1000.0 it gives 1/999 × 1e6 ≈ 1001, so both
									// values must be in the same unit.
									hygrometerData.mixingRatio = (vaporPressure / (hygrometerData.pressure - vaporPressure)) * 1e6;
								}

								//This is the optics temperature calculation from the hygro 2010 board
								double opticsThermistorResFP = 8200 * hygrometerData.opticsTempADC / (65535.0 - hygrometerData.opticsTempADC);
								// A Steinhart–Hart curve 1/(a + b ln R + c ln³R) in kelvin, less
								// 273.16. For ADC 32768 the 8.2 kΩ divider gives R ≈ 8200.3 Ω and
								// ln R ≈ 9.012, so the result is about 303.4 K, or 30.2 °C.
								hygrometerData.opticsTempDegC = 1 / ((7.0E-4 + 2.8E-4 * Math.Log(opticsThermistorResFP) + 9.93007E-8 * Math.Pow(Math.Log(opticsThermistorResFP), 3.0))) - 273.16;

								// Centres the 16-bit coverage on 32767, so 40000 becomes 7233 and
								// 32767 becomes 0.
								hygrometerData.normalizedFrostCoverage = (int)hygrometerData.frostCoverage - 32767;
								hygrometerData.normalizedCorrectedFrostCoverage = (int)hygrometerData.correctedFrostCoverage - 32767;
								hygrometerData.hardwareVersion = "2010";

								// The record is stored before the callback gets its clone, so the
								// row written next uses a copy the callback cannot change.
								latestReceivedHygrometerData = hygrometerData;
								if (this.HygrometerDataReceived != null)
								{
									this.HygrometerDataReceived(latestReceivedHygrometerData.Clone());
								}

								//Output the data to the log file
								lock (csvLock)
								{
									// Written under csvLock so ProgramClosing cannot close the
									// writer mid-row.
									OutputHygrometerCSVData();
								}
							}
							// If this is thermistor calibration data for the frost point thermistor then respond to it
							else if ((dataType == "01") & (value.Length == 26))
							{

								// Type "01" is a 26-character 3-point calibration packet: the
								// thermistor serial at 6-9, resistances as 4 digits at 10-13 and
								// 14-17, and an 8-digit resistance at 18-25.
								int index = 6;

								UInt32 serialNumber = Convert.ToUInt32(value.Substring(index, 4), 16);
								index += 4;

								UInt32 thermistorValue1 = Convert.ToUInt32(value.Substring(index, 4), 16);
								index += 4;

								UInt32 thermistorValue2 = Convert.ToUInt32(value.Substring(index, 4), 16);
								index += 4;

								UInt32 thermistorValue3 = Convert.ToUInt32(value.Substring(index, 8), 16);
								index += 8;

								// The hex serial is looked up as four decimal digits: 0x0123 = 291
								// becomes "0291". SetMirrorCalibration turns that same text back
								// into hex when sending.
								string parsedThermistorNumber = string.Format("{0:d4}", serialNumber);
								latestReceivedCalibration = this.thermistorCalibrations.GetCalibration(parsedThermistorNumber);

								// Each stored resistance is compared exactly with the received
								// one, but only where the stored point sits at 0, -45 or -79 °C. A
								// stored point at another temperature skips its comparison.
								if ((latestReceivedCalibration.Fit3PointNorviren.TemperatureA == 0) && (latestReceivedCalibration.Fit3PointNorviren.ResistanceA != thermistorValue1))
								{
									throw new Exception("Received unrecognized calibration values " + parsedThermistorNumber + " (0 deg res)");
								}
								else if ((latestReceivedCalibration.Fit3PointNorviren.TemperatureB == -45) && (latestReceivedCalibration.Fit3PointNorviren.ResistanceB != thermistorValue2))
								{
									throw new Exception("Received unrecognized calibration values " + parsedThermistorNumber + " (-45 deg res)");
								}
								else if ((latestReceivedCalibration.Fit3PointNorviren.TemperatureC == -79) && (latestReceivedCalibration.Fit3PointNorviren.ResistanceC != thermistorValue3))
								{
									throw new Exception("Received unrecognized calibration values " + parsedThermistorNumber + " (-79 deg res)");
								}

								// Fired only after every check has passed, and it passes the
								// shared calibration object itself.
								if (this.HygrometerCalibrationReceived != null)
								{
									this.HygrometerCalibrationReceived(latestReceivedCalibration);
								}
							}
							// Else if this is thermistor calibration data for newer hygro 2017 PCBs then respond to it
							else if ((dataType == "02") && (value.Length == 32))
							{
								// Type "02" has the same first 26 characters as type "01",
								// followed by a 2-digit integer version part at 26-27 and a
								// 4-digit fraction at 28-31.
								int index = 6;
								UInt32 serialNumber = Convert.ToUInt32(value.Substring(index, 4), 16);
								index += 4;
								UInt32 thermistorValue1 = Convert.ToUInt32(value.Substring(index, 4), 16);
								index += 4;
								UInt32 thermistorValue2 = Convert.ToUInt32(value.Substring(index, 4), 16);
								index += 4;
								UInt32 thermistorValue3 = Convert.ToUInt32(value.Substring(index, 8), 16);
								index += 8;
								UInt32 firmwareVersionInt = Convert.ToUInt32(value.Substring(index, 2), 16);
								index += 2;
								UInt32 firmwareVersionFrac = Convert.ToUInt32(value.Substring(index, 4), 16);
								string parsedThermistorNumber = string.Format("{0:d4}", serialNumber);
								latestReceivedCalibration = this.thermistorCalibrations.GetCalibration(parsedThermistorNumber);

								if ((latestReceivedCalibration.Fit3PointNorviren.TemperatureA == 0) && (latestReceivedCalibration.Fit3PointNorviren.ResistanceA != thermistorValue1))
								{
									throw new Exception("Received unrecognized calibration values " + parsedThermistorNumber + " (0 deg res)");
								}
								else if ((latestReceivedCalibration.Fit3PointNorviren.TemperatureB == -45) && (latestReceivedCalibration.Fit3PointNorviren.ResistanceB != thermistorValue2))
								{
									throw new Exception("Received unrecognized calibration values " + parsedThermistorNumber + " (-45 deg res)");
								}
								else if ((latestReceivedCalibration.Fit3PointNorviren.TemperatureC == -79) && (latestReceivedCalibration.Fit3PointNorviren.ResistanceC != thermistorValue3))
								{
									throw new Exception("Received unrecognized calibration values " + parsedThermistorNumber + " (-79 deg res)");
								}

								// The parts are joined in decimal and parsed as a number, so 2 and
								// 10 give "2.10" = 2.1, and 2 and 1 give "2.1", the same value.
								// Parsing relies on the invariant culture that ThreadEntry sets,
								// since this method runs on that thread.
								string versionStr = string.Format("{0:d}.{1:d}", firmwareVersionInt, firmwareVersionFrac);
								double firmwareVersion = double.Parse(versionStr);
								// The version is reported before the calibration, and only once
								// the resistance checks have passed.
								if (this.HygrometerFirmwareVersionReceived != null)
								{
									this.HygrometerFirmwareVersionReceived(firmwareVersion);
								}

								if (this.HygrometerCalibrationReceived != null)
								{
									this.HygrometerCalibrationReceived(latestReceivedCalibration);
								}
							}
							// Else if this is 6-point thermistor calibration data then respond to it
							else if ((dataType == "03"))
							{
								// Type "03" carries a 6-point fit, with no length check: the
								// serial at 6-9, six 8-digit coefficients at 10-57, then 2-digit
								// integer and fraction version parts at 58-61. A shorter value
								// makes Substring throw.
								int index = 6;

								// Process header
								UInt32 serialNumber = Convert.ToUInt32(value.Substring(index, 4), 16);
								index += 4;

								// Thermistor calibration 1
								byte[] bytes = BitConverter.GetBytes(Convert.ToUInt32(value.Substring(index, 8), 16));
								// The 8 hex digits are the bit pattern of an IEEE single-precision
								// float: parsed as a uint and reinterpreted byte for byte,
								// "3F800000" gives 1.0f. GetBytes and ToSingle use the same byte
								// order, so this holds on any machine.
								float thermistorValue1 = BitConverter.ToSingle(new byte[] { bytes[0], bytes[1], bytes[2], bytes[3] }, 0);
								index += 8;

								// Thermistor calibration 2
								bytes = BitConverter.GetBytes(Convert.ToUInt32(value.Substring(index, 8), 16));
								float thermistorValue2 = BitConverter.ToSingle(new byte[] { bytes[0], bytes[1], bytes[2], bytes[3] }, 0);
								index += 8;

								// Thermistor calibration 3
								bytes = BitConverter.GetBytes(Convert.ToUInt32(value.Substring(index, 8), 16));
								float thermistorValue3 = BitConverter.ToSingle(new byte[] { bytes[0], bytes[1], bytes[2], bytes[3] }, 0);
								index += 8;

								// Thermistor calibration 4
								bytes = BitConverter.GetBytes(Convert.ToUInt32(value.Substring(index, 8), 16));
								float thermistorValue4 = BitConverter.ToSingle(new byte[] { bytes[0], bytes[1], bytes[2], bytes[3] }, 0);
								index += 8;

								// Thermistor calibration 5
								bytes = BitConverter.GetBytes(Convert.ToUInt32(value.Substring(index, 8), 16));
								float thermistorValue5 = BitConverter.ToSingle(new byte[] { bytes[0], bytes[1], bytes[2], bytes[3] }, 0);
								index += 8;

								// Thermistor calibration 6
								bytes = BitConverter.GetBytes(Convert.ToUInt32(value.Substring(index, 8), 16));
								float thermistorValue6 = BitConverter.ToSingle(new byte[] { bytes[0], bytes[1], bytes[2], bytes[3] }, 0);
								index += 8;

								UInt32 firmwareVersionInt = Convert.ToUInt32(value.Substring(index, 2), 16);
								index += 2;

								UInt32 firmwareVersionFrac = Convert.ToUInt32(value.Substring(index, 2), 16);

								string parsedThermistorNumber = string.Format("{0:d4}", serialNumber);
								latestReceivedCalibration = this.thermistorCalibrations.GetCalibration(parsedThermistorNumber);
								// Thermistor number 9999 skips the comparison, but its calibration
								// is still looked up and kept as the latest.
								if (parsedThermistorNumber != "9999")
								{
									// If this isn't simulated data we can do a sanity check

									if ((latestReceivedCalibration.FitHighQuality == null) || (latestReceivedCalibration.FitHighQuality.Coefficients.Count != 6))
									{
										throw new Exception("Invalid calibration parsed from mirror number of newer hygro 2017 cal packet, missing 6-point fit coeffs");
									}
									float[] receivedCoefficients = new float[] { thermistorValue1, thermistorValue2, thermistorValue3, thermistorValue4, thermistorValue5, thermistorValue6 };
									for (int i = 0; i < 6; i++)
									{
										// Worked tolerance: a stored 1.000e-3 accepts a received
										// 1.004e-3 (0.4 %) and rejects 1.006e-3 (0.6 %). Float
										// rounding of the received value is far below that limit.
										double knownValue = latestReceivedCalibration.FitHighQuality.Coefficients[i];
										// Each coefficient must be within 0.5 % of the stored one,
										// relative to its size. A stored coefficient of 0
										// divides by zero. That gives NaN or infinity: NaN passes
										// the check and infinity throws.
										if ((Math.Abs(receivedCoefficients[i] - knownValue) / Math.Abs(knownValue)) * 100.0 > 0.5)
										{
											// If not equal by 1/2% we don't expect this is the correct thermistor calibration for the thermistor number reported
											throw new Exception("Received 6-point coefficients differ from known coefficients for this mirror number");
										}
									}
								}

								// Here the fraction is 2 hex digits, not 4 as in type "02", and it
								// is shown in decimal, so 0x01 and 0x0C give "1.12".
								string versionStr = string.Format("{0:d}.{1:d}", firmwareVersionInt, firmwareVersionFrac);
								double firmwareVersion = double.Parse(versionStr);

								if (this.HygrometerFirmwareVersionReceived != null)
								{
									this.HygrometerFirmwareVersionReceived(firmwareVersion);
								}

								if (this.HygrometerCalibrationReceived != null)
								{
									this.HygrometerCalibrationReceived(latestReceivedCalibration);
								}
							}
							// Else this is hygro 2018 data so log it
							else if ((dataType == "04"))
							{
								// Type "04" is the 2018 data layout. The two coverage values and
								// the frostpoint reading take 6 hex digits each and the rest take
								// 4 or 2, ending at character 52. There is no length check: a
								// shorter value throws, and a longer one is decoded from its first
								// 52 characters.
								HygrometerData hygrometerData = new HygrometerData();

								int index = 6;

								hygrometerData.frostCoverage = Convert.ToUInt32(value.Substring(index, 6), 16);
								index += 6;

								hygrometerData.correctedFrostCoverage = Convert.ToUInt32(value.Substring(index, 6), 16);
								index += 6;
								hygrometerData.sunlight = Convert.ToUInt32(value.Substring(index, 4), 16);
								index += 4;
								hygrometerData.frostpointADC = Convert.ToUInt32(value.Substring(index, 6), 16);
								index += 6;

								hygrometerData.opticsTempADC = Convert.ToUInt32(value.Substring(index, 4), 16);
								index += 4;

								hygrometerData.opticsHeaterPWM = Convert.ToUInt32(value.Substring(index, 4), 16);
								index += 4;

								hygrometerData.mirrorPWM = Convert.ToUInt32(value.Substring(index, 4), 16);
								index += 4;

								hygrometerData.pressure = Convert.ToUInt32(value.Substring(index, 4), 16) / 10.0;
								index += 4;

								// A signed 16-bit value in tenths: "FF38" is -200, giving -20.0,
								// so sub-zero sensor temperatures survive.
								hygrometerData.pressureSensorTemperature = Convert.ToInt16(value.Substring(index, 4), 16) / 10.0;
								index += 4;

								// The same two's-complement read as type "00", but without the
								// 90-127 remap, so 0x64 stays 100.
								hygrometerData.avrAverageFrostpoint = Convert.ToSByte(value.Substring(index, 2), 16);
								index += 2;

								hygrometerData.batteryVoltage = Convert.ToUInt32(value.Substring(index, 2), 16) / 10.0;
								index += 2;

								// The reading is treated as a fraction of the 20-bit full scale
								// 1048575: 524288 gives 49.9e3 / (1048575/524288 − 1) ≈ 49,900 Ω,
								// and 0 gives 0 Ω. It is computed even before any calibration has
								// arrived.
								hygrometerData.frostpointThermistorResistance = (49.9e3 / (1048575.0 / hygrometerData.frostpointADC - 1));

								if (latestReceivedCalibration != null)
								{
									// Without a calibration, frostpointDegC stays NaN; this layout
									// never computes a mixing ratio.
									hygrometerData.frostpointDegC = latestReceivedCalibration.GetTemperature(hygrometerData.frostpointThermistorResistance);
								}

								double vref = 1.158; // Vref value on the new 2018 mirror PCB
								// The reading is scaled to the 1.158 reference, and the divider
								// formula uses 5 as the supply. Full scale 0xFFFF gives 1.158 and
								// R = 49.9e3 / (5/1.158 − 1) ≈ 15,040 Ω.
								double opticsThermistorVoltage = ((double)hygrometerData.opticsTempADC) / 0xffff * vref;
								double opticsThermistorResistance = 49.9e3 / (5 / opticsThermistorVoltage - 1);
								hygrometerData.opticsTempDegC = 1 / (7.0e-4 + 2.8e-4 * Math.Log(opticsThermistorResistance) + 9.93007E-8 * Math.Pow(Math.Log(opticsThermistorResistance), 3.0)) - 273.16;

								// The CSV row does not include this tag; only the delegate's copy
								// carries it.
								hygrometerData.hardwareVersion = "2018";

								latestReceivedHygrometerData = hygrometerData;
								if (this.HygrometerDataReceived != null)
								{
									this.HygrometerDataReceived(latestReceivedHygrometerData.Clone());
								}

								//Output the data to the log file
								lock (csvLock)
								{
									OutputHygrometerCSVData();
								}

							}
							//Else if this is hygro 2023 calibration data
							//format is type, serial number, 6 x 4 bytes for calibration values, then 4 one-byte firmware version parts
							else if ((dataType == "06"))
							{
								// Type "06" matches type "03" up to character 57, followed by four
								// 2-digit version parts at 58-65. There is no length check.
								int index = 6;

								// Process header
								UInt32 serialNumber = Convert.ToUInt32(value.Substring(index, 4), 16);
								index += 4;

								// Thermistor calibration 1
								byte[] bytes = BitConverter.GetBytes(Convert.ToUInt32(value.Substring(index, 8), 16));
								float thermistorValue1 = BitConverter.ToSingle(new byte[] { bytes[0], bytes[1], bytes[2], bytes[3] }, 0);
								index += 8;

								// Thermistor calibration 2
								bytes = BitConverter.GetBytes(Convert.ToUInt32(value.Substring(index, 8), 16));
								float thermistorValue2 = BitConverter.ToSingle(new byte[] { bytes[0], bytes[1], bytes[2], bytes[3] }, 0);
								index += 8;

								// Thermistor calibration 3
								bytes = BitConverter.GetBytes(Convert.ToUInt32(value.Substring(index, 8), 16));
								float thermistorValue3 = BitConverter.ToSingle(new byte[] { bytes[0], bytes[1], bytes[2], bytes[3] }, 0);
								index += 8;

								// Thermistor calibration 4
								bytes = BitConverter.GetBytes(Convert.ToUInt32(value.Substring(index, 8), 16));
								float thermistorValue4 = BitConverter.ToSingle(new byte[] { bytes[0], bytes[1], bytes[2], bytes[3] }, 0);
								index += 8;

								// Thermistor calibration 5
								bytes = BitConverter.GetBytes(Convert.ToUInt32(value.Substring(index, 8), 16));
								float thermistorValue5 = BitConverter.ToSingle(new byte[] { bytes[0], bytes[1], bytes[2], bytes[3] }, 0);
								index += 8;

								// Thermistor calibration 6
								bytes = BitConverter.GetBytes(Convert.ToUInt32(value.Substring(index, 8), 16));
								float thermistorValue6 = BitConverter.ToSingle(new byte[] { bytes[0], bytes[1], bytes[2], bytes[3] }, 0);
								index += 8;

								UInt32 firmwareVersionPart1 = Convert.ToUInt32(value.Substring(index, 2), 16);
								index += 2;

								UInt32 firmwareVersionPart2 = Convert.ToUInt32(value.Substring(index, 2), 16);
								index += 2;

								UInt32 firmwareVersionPart3 = Convert.ToUInt32(value.Substring(index, 2), 16);
								index += 2;

								UInt32 firmwareVersionPart4 = Convert.ToUInt32(value.Substring(index, 2), 16);

								string parsedThermistorNumber = string.Format("{0:d4}", serialNumber);
								latestReceivedCalibration = this.thermistorCalibrations.GetCalibration(parsedThermistorNumber);
								if (parsedThermistorNumber != "9999")
								{
									// If this isn't simulated data we can do a sanity check

									if ((latestReceivedCalibration.FitHighQuality == null) || (latestReceivedCalibration.FitHighQuality.Coefficients.Count != 6))
									{
										throw new Exception("Invalid calibration parsed from mirror number of newer hygro 2017 cal packet, missing 6-point fit coeffs");
									}
									float[] receivedCoefficients = new float[] { thermistorValue1, thermistorValue2, thermistorValue3, thermistorValue4, thermistorValue5, thermistorValue6 };
									for (int i = 0; i < 6; i++)
									{
										double knownValue = latestReceivedCalibration.FitHighQuality.Coefficients[i];
										if ((Math.Abs(receivedCoefficients[i] - knownValue) / Math.Abs(knownValue)) * 100.0 > 0.5)
										{
											// If not equal by 1/2% we don't expect this is the correct thermistor calibration for the thermistor number reported
											throw new Exception("Received 6-point coefficients differ from known coefficients for this mirror number");
										}
									}
								}

								string versionStr = string.Format("{0:d}.{1:d}.{2:d}.{3:d}", firmwareVersionPart1, firmwareVersionPart2, firmwareVersionPart3, firmwareVersionPart4);

								if (this.HygrometerFirmwareVersionReceived2023 != null)
								{
									this.HygrometerFirmwareVersionReceived2023(versionStr);
								}

								if (this.HygrometerCalibrationReceived != null)
								{
									this.HygrometerCalibrationReceived(latestReceivedCalibration);
								}
							}
						}

						break;
					// The value is 13 comma-separated decimal numbers in the order of
					// HygrometerExtraData's fields, and any other count is ignored without error.
					// Fields 6-10 and 12 go through uint.Parse, so negative or fractional text
					// there throws.
					case "getinfo":
						//This is new for version 2
						string[] commaSeparated = value.Split(commaSeparator);

						//Make sure that the string split returned thirteen elements
						if (commaSeparated.Length == 13)
						{
							//Create the containier for this data
							HygrometerExtraData hygrometerExtraData = new HygrometerExtraData();

							//Store all of the values into the class
							hygrometerExtraData.pGain = double.Parse(commaSeparated[0]);
							hygrometerExtraData.iGain = double.Parse(commaSeparated[1]);
							hygrometerExtraData.dGain = double.Parse(commaSeparated[2]);
							hygrometerExtraData.proportionalValue = double.Parse(commaSeparated[3]);
							hygrometerExtraData.integralValue = double.Parse(commaSeparated[4]);
							hygrometerExtraData.differentialValue = double.Parse(commaSeparated[5]);
							hygrometerExtraData.gainZoom = uint.Parse(commaSeparated[6]);
							hygrometerExtraData.mirrorHeaterSetpoint = uint.Parse(commaSeparated[7]);
							hygrometerExtraData.mirrorMaxTemperature = uint.Parse(commaSeparated[8]);
							hygrometerExtraData.medianFilterEnabled = uint.Parse(commaSeparated[9]);
							hygrometerExtraData.systemErrorID = uint.Parse(commaSeparated[10]);
							hygrometerExtraData.pressureOffset = double.Parse(commaSeparated[11]);
							hygrometerExtraData.autoGainChangesEnabled = uint.Parse(commaSeparated[12]);

							//Set that the data was received
							latestReceivedHygrometerExtraData = hygrometerExtraData;
							// The delegate gets a clone, while the stored object is what every
							// later CSV row repeats.
							if (this.HygrometerExtraDataReceived != null)
							{
								this.HygrometerExtraDataReceived(latestReceivedHygrometerExtraData.Clone());
							}

						}

						break;
					default:

						break;
				}
			}

			// Each pending request looks for its own prefix on every line, after the decoding
			// above. The worker sets WaitingForResponse only after writing the command, so no line
			// seen before that point can complete the request.
			if (getVersionEvent.WaitingForResponse && line.StartsWith("version="))
			{
				string incomingVersion = line.Split(equalsSeparator)[1];
				getVersionEvent.Value = incomingVersion;
				getVersionEvent.Set();
			}

			// Any line beginning with "ok" completes a pending calibration, whatever produced it.
			if (setMirrorCalibrationEvent.WaitingForResponse)
			{
				// There are two possible valid individual responses to this command sequence,
				// "setcal" (on current PCBs) or "ok" on older boards
				if (line.StartsWith("setcal") || line.StartsWith("ok"))
				{
					setMirrorCalibrationEvent.Set();
				}
			}

			// Set clears both flags, so a second matching line is ignored until a new request is
			// sent.
			if (setPIDEvent.WaitingForResponse && line.StartsWith("setpid"))
			{
				setPIDEvent.Set();
			}

			if (setAutoGainsEvent.WaitingForResponse && line.StartsWith("setauto"))
			{
				setAutoGainsEvent.Set();
			}

			if (setPressureOffsetEvent.WaitingForResponse && line.StartsWith("setpoff"))
			{
				setPressureOffsetEvent.Set();
			}
		}

		
		#region Thread Code
		/// <summary>
		/// This function runs in a seperate thread and handles all communication with the 
		/// automatic control board
		/// </summary>
		private void ThreadEntry(object sender, DoWorkEventArgs e)
		{
			//Set the culture for this thread forever
			Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
			// With the invariant culture, double.Parse in LineProcessor and the numeric formats in
			// commands and CSV rows use '.' whatever the system settings are, because all of them
			// run on this thread.
			Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.InvariantCulture;
			
			// Reused on every pass to collect the bytes drained from the port.
			List<byte> bytes = new List<byte>();
			// Carries a partial line across passes until its '\n' arrives.
			StringBuilder lineBuilder = new StringBuilder();

			// Each pass drops a stale partial line, drains the port, processes complete lines,
			// handles at most one queued request and sleeps 50 ms. The loop ends only at a pass
			// boundary after CancelAsync.
			while (!backgroundWorker.CancellationPending)
			{
				try
				{
					//If more than 2 seconds has elapsed without a character being received then assume this 
					//line should be discarded
					TimeSpan timeSinceLatestByteReceived = DateTime.UtcNow - this.timeOfLatestByteReceived;
					// For example, if half a line arrives and then 3 s pass with no bytes, the
					// fragment is discarded so it cannot be glued onto the next line.
					if (timeSinceLatestByteReceived.TotalSeconds > 2)
					{
						//Clear the line string builder
						lineBuilder.Clear();
					}

					// Read the serial buffer first and add the data to our text
					bytes.Clear();
					// Draining under the port lock keeps SerialConnect and ProgramClosing from
					// closing the port mid-read. While the port is closed, nothing is read.
					lock (serialPort)
					{
						while (serialPort.IsOpen && serialPort.BytesToRead > 0)
						{
							bytes.Add((byte)serialPort.ReadByte());
							timeOfLatestByteReceived = DateTime.UtcNow;
						}
					}

					//Break the incoming bytes into lines and handle them
					foreach (char c in Encoding.ASCII.GetChars(bytes.ToArray()))
					{
						// ASCII decoding turns bytes above 0x7F into '?', and every character,
						// '\r' and '\n' included, goes into the builder.
						lineBuilder.Append(c);

						//Process a line if it has been detected
						if (c == '\n')
						{
							// The line passed on includes the "\r\n". LineProcessor trims it. The builder is
							// cleared first, so a line that throws is not glued onto the next one.
							string completeLine = lineBuilder.ToString();
							lineBuilder.Clear();
							LineProcessor(completeLine);
						}
						//If no line seems to be detected and the line length is getting too long just drop the incoming
						//data and try again
						else if (lineBuilder.Length > MAX_LINE_LENGTH)
						{
							// Data flow is escaping our parsing logic. This can happen when a site is upgraded from tx rate 2 to 4.
							// Clear the data and let the site try to re-sync - might take a couple seconds.
							lineBuilder.Clear();
							// Throwing leaves the foreach, so the rest of this batch of bytes and
							// this pass's request handling are skipped. ReportError receives the
							// message, and the loop carries on after the sleep.
							throw new System.IO.IOException("Serial data incoming but no lines detected");
						}
					}

					// The else-if chain handles one queued request per pass in this fixed order,
					// so a version request goes before a calibration or a setting, and the others
					// wait at least one more pass.
					if (getVersionEvent.RequestStarted)
					{
						// Cleared before the write, so a failing write is reported rather than
						// retried. WaitingForResponse is then never set, so the caller's Wait
						// times out.
						getVersionEvent.RequestStarted = false;

						lock (serialPort)
						{
							serialPort.Write("version=\r\n");
						}

						// Set only after a successful write. The reply can only be matched in a
						// later pass, since this pass's lines were already processed above.
						getVersionEvent.WaitingForResponse = true;
					}
					else if (setMirrorCalibrationEvent.RequestStarted)
					{
						setMirrorCalibrationEvent.RequestStarted = false;

						// Are we going to 3 point or 6 point? We need to know which hardware version is connected.
						bool use6PointCalibrations = false;

						// The calibration exchange reads the port directly inside the lock. Lines
						// consumed here bypass the line builder and LineProcessor, so data
						// arriving meanwhile is neither decoded nor logged. The first ReadLine
						// discards up to the next newline and throws TimeoutException after 2000
						// ms if none comes.
						lock (serialPort)
						{
							// Clear anything in the buffers right now
							serialPort.ReadLine();

							// Get the current version
							serialPort.Write("version=\r\n");
							string responseLine = "";
							Stopwatch sw = new Stopwatch();
							sw.Start();
							while (!responseLine.StartsWith("version"))
							{
								responseLine = serialPort.ReadLine();

								// The elapsed time is checked only after each ReadLine, so a
								// steady flow of non-version lines ends in this exception once
								// 2000 ms have passed.
								if (sw.ElapsedMilliseconds > SERIAL_READ_WRITE_TIMEOUT)
								{
									throw new Exception("Communication error with hygrometer when requesting version to determine hygro PCB type");
								}
							}

							sw.Stop();
							// The text after the first '=' picks the board: a leading digit means
							// a 3-point board and a leading "hyg" a 6-point board. An empty text
							// makes version[0] throw.
							string version = responseLine.Split('=')[1].Trim();
							if (Char.IsDigit(version[0]))
							{
								use6PointCalibrations = false;
							}
							else if (version.StartsWith("hyg"))
							{
								use6PointCalibrations = true;
							}
							else
							{
								throw new Exception("Unrecognized version number for determining hygro PCB type");
							}
						}

						// Value was set by SetMirrorCalibration before RequestStarted, and the
						// cast fails if anything else is stored there.
						ThermistorCalibrations.Calibration newCalibration = (ThermistorCalibrations.Calibration)setMirrorCalibrationEvent.Value;

						if (use6PointCalibrations)
						{
							// If the six coefficients are missing, nothing is sent; the error is
							// reported and the caller waits out its 4000 ms.
							if ((newCalibration.FitHighQuality == null) || (newCalibration.FitHighQuality.Coefficients.Count != 6))
							{
								throw new Exception("No 6 point fit available for this cal point, which is required on the new 2017+ hygrometer PCBs");
							}

							//Cast each double as a floating point and extract the raw bytes
							byte[] fitBytes1 = BitConverter.GetBytes((float)newCalibration.FitHighQuality.Coefficients[0]);
							byte[] fitBytes2 = BitConverter.GetBytes((float)newCalibration.FitHighQuality.Coefficients[1]);
							byte[] fitBytes3 = BitConverter.GetBytes((float)newCalibration.FitHighQuality.Coefficients[2]);
							byte[] fitBytes4 = BitConverter.GetBytes((float)newCalibration.FitHighQuality.Coefficients[3]);
							byte[] fitBytes5 = BitConverter.GetBytes((float)newCalibration.FitHighQuality.Coefficients[4]);
							byte[] fitBytes6 = BitConverter.GetBytes((float)newCalibration.FitHighQuality.Coefficients[5]);

							//Send the serial number and the data in the message
							string message = string.Format("setcal=01{0:X4}{1:X4}{2:X4}{3:X8}{4:X8}{5:X8}{6:X8}\r\n",
								int.Parse(newCalibration.ThermistorNumber),
								BitConverter.ToInt32(fitBytes1, 0),
								BitConverter.ToInt32(fitBytes2, 0),
								BitConverter.ToInt32(fitBytes3, 0),
								BitConverter.ToInt32(fitBytes4, 0),
								BitConverter.ToInt32(fitBytes5, 0),
								BitConverter.ToInt32(fitBytes6, 0));

							// The message is "setcal=01", the thermistor number in hex (decimal
							// text "0291" goes out as 0123), then the coefficient bit patterns in
							// hex. int.Parse throws on a non-numeric thermistor number.
							lock (serialPort)
							{
								serialPort.Write(message);
							}

							// Now wait for the thread to hear confirmation (handled elsewhere)
							setMirrorCalibrationEvent.WaitingForResponse = true;

							// This reports that the command was sent, before the board has
							// confirmed it.
							if (ReportStatus != null)
							{
								this.ReportStatus("Set 6 point calibration");
							}
						}
						else
						{
							//Calculate the values need for the calibration
							double R1 = newCalibration.Fit3PointNorviren.ResistanceA;
							double R2 = newCalibration.Fit3PointNorviren.ResistanceB;
							double R3 = newCalibration.Fit3PointNorviren.ResistanceC;
							double T1 = Math.Abs(newCalibration.Fit3PointNorviren.TemperatureA);
							double T2 = Math.Abs(newCalibration.Fit3PointNorviren.TemperatureB);
							double T3 = Math.Abs(newCalibration.Fit3PointNorviren.TemperatureC);
							double k = (((T3 - T2) / (T2 - T1)) * (Math.Log10(R1 / R2) / Math.Log10(R2 / R3)));
							double Tinf = ((T1 * k) - T3) / (1 - k);
							double B = ((Math.Log10(R2 / R3) * (T2 + Tinf) * (T3 + Tinf))) / (T3 - T2);
							double R0 = Math.Log10(R1) - (B / (T1 + Tinf));

							//Cast each double as an integer ensuring the serial number is valid hex
							Int32 scaledTinf = (Int32)(Tinf * 128);
							// Fixed point with 7 fraction bits: each value is multiplied by 128
							// and truncated toward zero, so 250.3 becomes 32038. The UInt32 cast
							// below sends a negative result as two's complement, so -1 becomes
							// FFFFFFFF.
							Int32 scaledB = (Int32)(B * 128);
							Int32 scaledR0 = (Int32)(R0 * 128);

							//Send the serial number and the data in the message
							string message = string.Format("setcal=00{0:X4}{1:X4}{2:X4}{3:X8}{4:X8}{5:X8}{6:X8}\r\n",
								int.Parse(newCalibration.ThermistorNumber),
								(UInt32)newCalibration.Fit3PointNorviren.ResistanceA,
								(UInt32)newCalibration.Fit3PointNorviren.ResistanceB,
								(UInt32)newCalibration.Fit3PointNorviren.ResistanceC,
								(UInt32)scaledTinf,
								(UInt32)scaledB,
								(UInt32)scaledR0);

							// The "setcal=00" line carries the thermistor number and the three
							// resistances, truncated to whole ohms, followed by the three scaled
							// fit values, all in hex.
							lock (serialPort)
							{
								serialPort.Write(message);
							}

							//Set that a response is now required in the message handler
							setMirrorCalibrationEvent.WaitingForResponse = true;

							if (ReportStatus != null)
							{
								this.ReportStatus("Set 3 point calibration");
							}
						}
					}
					else if (setPIDEvent.RequestStarted)
					{
						setPIDEvent.RequestStarted = false;
						// The unbox needs the exact PIDGainSet type that SetPID posted.
						PIDGainSet pidGains = (PIDGainSet)setPIDEvent.Value;
						// For example, gains 1.5, 0.02 and 3 with zoom 2, median filter on and
						// integral kept give "setpid=1.500,0.0200,3.00,2,1,0".
						string message = string.Format("setpid={0:0.000},{1:0.0000},{2:0.00},{3:d},{4:d},{5:d}\r\n", pidGains.pGain,
							pidGains.iGain, pidGains.dGain, pidGains.zoomLevel, pidGains.medianFilterEnable ? 1 : 0, pidGains.clearIntegral ? 1 : 0);
						lock (serialPort)
						{
							serialPort.Write(message);
						}

						//Set that a response is now required in the message handler
						setPIDEvent.WaitingForResponse = true;
					}
					else if (setAutoGainsEvent.RequestStarted)
					{
						setAutoGainsEvent.RequestStarted = false;
						// The (int) unbox matches SetAutoGains storing 1 or 0, giving "setauto=1"
						// or "setauto=0".
						int enableInteger = (int)setAutoGainsEvent.Value;
						string message = string.Format("setauto={0:d}\r\n", enableInteger);
						lock (serialPort)
						{
							serialPort.Write(message);
						}

						//Set that a response is required
						setAutoGainsEvent.WaitingForResponse = true;
					}
					else if (setPressureOffsetEvent.RequestStarted)
					{
						setPressureOffsetEvent.RequestStarted = false;

						double offset = (double)setPressureOffsetEvent.Value;

						string message = string.Format("setpoff={0:0.0}\r\n", offset);

						lock (serialPort)
						{
							serialPort.Write(message);
						}

						//Set that a response is required
						setPressureOffsetEvent.WaitingForResponse = true;
					}
					else if (setAutoZoomEvent.RequestStarted)
					{
						// Cleared before the write, as for the reply-based commands, so a write
						// that throws is not retried on every pass.
						setAutoZoomEvent.RequestStarted = false;
						uint zoom = (uint)setAutoZoomEvent.Value;

						string message = string.Format("setautozoom={0:d}\r\n", zoom);

						lock (serialPort)
						{
							serialPort.Write(message);
						}

						//Just wait until the batch of commands after this finished then return
						setAutoZoomEvent.Set();
					}
					else if (flushOutputFilesEvent.RequestStarted)
					{
						// This branch does not clear RequestStarted; Set below does. If Flush
						// throws, the request is retried on every pass until the caller's Wait
						// times out and clears it.
						csvWriter.Flush();

						//This doesn't require a message just wait until this command is run
						flushOutputFilesEvent.Set();
					}
					else if (setMirrorHeatEvent.RequestStarted)
					{
						setMirrorHeatEvent.RequestStarted = false;
						uint temperature = (uint)setMirrorHeatEvent.Value;

						string message = string.Format("setmrht={0:d}\r\n", temperature);

						lock (serialPort)
						{
							serialPort.Write(message);
						}

						// Signalled straight after the write, without awaiting a reply.
						setMirrorHeatEvent.Set();
					}
					else if (setSetpointEvent.RequestStarted)
					{
						setSetpointEvent.RequestStarted = false;
						uint setpoint = (uint)setSetpointEvent.Value;

						string message = string.Format("setsp={0:d}\r\n", setpoint);

						lock (serialPort)
						{
							serialPort.Write(message);
						}

						setSetpointEvent.Set();
					}
					else if (setHigherTransmissionRateEvent.RequestStarted)
					{
						setHigherTransmissionRateEvent.RequestStarted = false;
						lock (serialPort)
						{
							// A line break goes out first, so "txrate=4" starts on a fresh line on
							// the wire.
							serialPort.Write("\r\ntxrate=4\r\n");
						}

						setHigherTransmissionRateEvent.Set();
					}
				}
				catch (Exception ex)
				{
					// Any exception from a pass, from parsing to command writes, is reported
					// without a dialog and the loop continues.
					if (this.ReportError != null)
					{
						this.ReportError(ex.Message, ex.ToString(), false);
					}
				}

				//Wait just a bit for the next iteration
				Thread.Sleep(50);
			}
		}

		/// <summary>
		/// Produces an hygrometer output log with the latest data
		/// </summary>
		private void OutputHygrometerCSVData()
		{
			// Called only from LineProcessor under csvLock. A null writer means nothing is logged.
			if (this.csvWriter == null)
			{
				//Hygrometer data output is disabled so skip this
				return;
			}

			// No row is written until a calibration packet has arrived, although data records
			// still reach HygrometerDataReceived before then.
			if ((this.latestReceivedHygrometerData == null) || (this.latestReceivedCalibration == null))
			{
				return;
			}

			// Make sure we're using the correct output files - if a new day has begun, we flush to the new output file as necessary
			CheckForNewOutputFileNames();

			// Now dump the data
			DateTime dateTime = DateTime.UtcNow;
			// Rows are stamped in UTC with the time of writing, and seconds since midnight are
			// truncated, so 13:05:07.9 gives 47107.
			DateTime dateTimeMidnight = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, 0, 0, 0, DateTimeKind.Utc);
			UInt32 secondsSinceMidnight = (uint)(dateTime - dateTimeMidnight).TotalSeconds;

			csvWriter.Write("{0:d4}/{1:d2}/{2:d2}, {3:d2}:{4:d2}:{5:d2}, {6:d}, {7:d}, ", new object[] { 
				dateTime.Year, dateTime.Month, dateTime.Day, 
				dateTime.Hour, dateTime.Minute, dateTime.Second, dateTime.Millisecond, 
				secondsSinceMidnight });

			csvWriter.Write("{0:d}, {1:d}, {2:d}, {3:d}, {4:d}, {5:d}, {6:d}, {7:0.0}, {8:0.0}, {9:d}, {10:0.0}, ",
						latestReceivedHygrometerData.frostCoverage, latestReceivedHygrometerData.correctedFrostCoverage, latestReceivedHygrometerData.sunlight,
						latestReceivedHygrometerData.frostpointADC, latestReceivedHygrometerData.opticsTempADC, latestReceivedHygrometerData.opticsHeaterPWM, latestReceivedHygrometerData.mirrorPWM, latestReceivedHygrometerData.pressure, latestReceivedHygrometerData.pressureSensorTemperature,
						latestReceivedHygrometerData.avrAverageFrostpoint, latestReceivedHygrometerData.batteryVoltage);

			// Values that are still NaN, such as the 2018 mixing ratio, are written as the text
			// NaN.
			csvWriter.Write("{0:0.000}, {1:0.000}, {2:0.000}, {3:0.000}, {4:d}, {5:d}, ",
					latestReceivedHygrometerData.opticsTempDegC, latestReceivedHygrometerData.frostpointDegC,
					latestReceivedHygrometerData.frostpointThermistorResistance, latestReceivedHygrometerData.mixingRatio,
					latestReceivedHygrometerData.normalizedFrostCoverage, latestReceivedHygrometerData.normalizedCorrectedFrostCoverage);

			// Hygro 2010, these data aren't given so write NaN values
			if (this.latestReceivedHygrometerExtraData == null)
			{
				// The 4 + 9 placeholders keep the row at 35 columns, matching the header.
				csvWriter.Write("{0:0.}, {1:0.}, {2:0.0}, {3:0.}, ",
						double.NaN, double.NaN, double.NaN, double.NaN);

				csvWriter.Write("{0:0.000}, {1:0.0000}, {2:0.00}, {3:0.000}, {4:0.0000}, {5:0.00}, {6:0.}, {7:0.}, {8:0.}, ",
					double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
			}
			else
			{
				// The values of the last getinfo line are repeated in every row until a newer one
				// replaces them.
				csvWriter.Write("{0:d}, {1:d}, {2:0.0}, {3:d}, ",
						latestReceivedHygrometerExtraData.medianFilterEnabled, latestReceivedHygrometerExtraData.systemErrorID,
						latestReceivedHygrometerExtraData.pressureOffset, latestReceivedHygrometerExtraData.autoGainChangesEnabled);

				csvWriter.Write("{0:0.000}, {1:0.0000}, {2:0.00}, {3:0.000}, {4:0.0000}, {5:0.00}, {6:d}, {7:d}, {8:d}, ",
					latestReceivedHygrometerExtraData.pGain, latestReceivedHygrometerExtraData.iGain, latestReceivedHygrometerExtraData.dGain,
					latestReceivedHygrometerExtraData.proportionalValue, latestReceivedHygrometerExtraData.integralValue, latestReceivedHygrometerExtraData.differentialValue,
					latestReceivedHygrometerExtraData.gainZoom, latestReceivedHygrometerExtraData.mirrorHeaterSetpoint, latestReceivedHygrometerExtraData.mirrorMaxTemperature);
			}
			
			// The thermistor number of the latest calibration fills the last column, and "\r\n"
			// ends the row.
			csvWriter.Write("{0}\r\n", latestReceivedCalibration.ThermistorNumber);

			this.previousCSVOutputDateTime = dateTime;
		}

		/// <summary>
		/// Connects to the com port and opens the connection
		/// </summary>
		/// <param name="portName">The port name to connect to</param>
		private void SerialConnect(string portName)
		{
			//Lock the port while configuring it
			lock (serialPort)
			{
				//Close it if it's already open
				if (serialPort.IsOpen)
				{
					// The port is closed before its settings change, under the same lock the
					// worker reads with, so switching ports does not race a read.
					serialPort.Close();
				}

				//Setup the port name and other serial parameters
				serialPort.PortName = portName;
				serialPort.ReadTimeout = SERIAL_READ_WRITE_TIMEOUT;
				serialPort.WriteTimeout = SERIAL_READ_WRITE_TIMEOUT;
				// 9600 baud, 8 data bits, no parity, one stop bit and no flow control.
				serialPort.BaudRate = 9600;
				serialPort.DataBits = 8;
				serialPort.Handshake = Handshake.None;
				serialPort.StopBits = StopBits.One;
				serialPort.Parity = Parity.None;

				// Open throws if the port is missing or busy, and SetCOMPort reports that with a
				// dialog. The saved port name is then left unchanged.
				serialPort.Open();

				// The name is recorded only after Open has succeeded, and Save below writes it
				// out.
				Properties.Settings.Default.portName = serialPort.PortName;

			}

			Properties.Settings.Default.Save();

			//Set a timer to request the higher transmission rate after 1 second
			this.txRateTimer = new System.Threading.Timer(SendInitialTransmitRateCommandCallback, null, 1000, Timeout.Infinite);

			ReportStatus("Connected to " + portName);

		}

		/// <summary>
		/// Runs once on a thread-pool thread one second after connecting, and blocks there for up
		/// to 3000 ms while the worker sends the rate command.
		/// </summary>
		private void SendInitialTransmitRateCommandCallback(object param)
		{
			this.SetHigherTransmissionRate();
		}

		#endregion
		#region Public Functions

		/// <summary>
		/// Opens or switches ports. Failures are shown with a dialog (showDialog true), unlike the
		/// worker's errors.
		/// </summary>
		public void SetCOMPort(string portName)
		{
			try
			{
				SerialConnect(portName);
			}
			catch (Exception ex)
			{
				ReportError(ex.Message, ex.ToString(), true);
			}
		}

		/// <summary>
		/// Cancels the background worker, closes the data log and closes the serial port
		/// </summary>
		public void ProgramClosing()
		{
			//Cancel the background worker
			if (backgroundWorker != null)
			{
				// CancelAsync only raises a flag, so the worker may still be mid-pass; it stops at
				// its next loop check.
				backgroundWorker.CancelAsync();
			}

			//Close the data log, once the worker has finished any row it is writing
			lock (csvLock)
			{
				// Taking csvLock waits for any row in progress to finish before the writer is
				// closed.
				if (this.csvWriter != null)
				{
					csvWriter.Close();
				}
			}

			//Lock the port while closing it
			lock (serialPort)
			{
				//Close it if it's already open
				if (serialPort.IsOpen)
				{
					// Closed under the port lock, after the log, so no read is cut off. The worker
					// then finds IsOpen false and reads nothing.
					serialPort.Close();
				}
			}
		}
		#endregion
	}
}
