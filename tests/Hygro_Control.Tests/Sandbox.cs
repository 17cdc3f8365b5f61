using System;
using System.IO;
using Hygro_Control.Properties;
using Xunit;

namespace Hygro_Control.Tests
{
    /// <summary>
    /// Every test that touches the settings, the AppData folder or the output folder runs in this
    /// one collection, one at a time. Mono keeps user settings and AppData under XDG_DATA_HOME and
    /// XDG_CONFIG_HOME, so both point into a fresh folder of this run.
    /// </summary>
    [CollectionDefinition("Hygro")]
    public class HygroCollection : ICollectionFixture<Sandbox>
    {
    }

    public class Sandbox : IDisposable
    {
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "hygro-tests-" + Guid.NewGuid().ToString("N"));

        public Sandbox()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Root, "config"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Root, "data"));
            // Mono's file dialog falls back to the desktop folder when the folder it remembers in
            // ~/.mono is gone, and puts a notice over itself when that is missing too.
            Directory.CreateDirectory(Path.Combine(Root, "desktop"));
            Directory.CreateDirectory(Path.Combine(Root, "config"));
            File.WriteAllText(Path.Combine(Root, "config", "user-dirs.dirs"), "XDG_DESKTOP_DIR=\"" + Path.Combine(Root, "desktop") + "\"\n");
            // The bundled thermistor_calibrations.xml is read from the working directory.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
        }

        public void Dispose()
        {
            Directory.Delete(Root, true);
        }

        public static string OutputDir
        {
            get { return Path.Combine(Root, "out"); }
        }

        public static string CalibrationsDir
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "FPH Calibrations"); }
        }

        /// <summary>
        /// Default settings but for the output folder and the port, no user calibrations and no
        /// output files from an earlier test.
        /// </summary>
        public static void Reset(string portName)
        {
            Settings.Default.Reset();
            if (Directory.Exists(OutputDir))
            {
                Directory.Delete(OutputDir, true);
            }
            Directory.CreateDirectory(OutputDir);
            if (Directory.Exists(CalibrationsDir))
            {
                Directory.Delete(CalibrationsDir, true);
            }
            Settings.Default.outputDir = OutputDir;
            Settings.Default.portName = portName;
        }
    }
}
