/*
 * Starts the main form with the saved port set to a path that does not exist, and checks how the
 * form reports the failure. The title carries the assembly version, and both control groups stay
 * disabled. Exactly one dialog and the status bar name the missing file, and the error log file is
 * written.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Hygro_Control.Tests
{
    [Collection("Hygro")]
    public class StartTests
    {
        [Fact]
        public void MainFormStartsWithoutPortAndReportsIt()
        {
            Sandbox.Reset(Path.Combine(Sandbox.Root, "no-such-port"));
            MainForm form = null;
            // The form is built inside Answering because its constructor opens the error box,
            // which blocks until OK is pressed.
            var dialogs = Ui.Answering(() => form = new MainForm(), "OK");
            try
            {
                form.Show();
                Ui.Pump(200);

                Assert.Equal("Hygro Control " + typeof(MainForm).Assembly.GetName().Version, form.Text);
                Assert.False(Ui.Find<GroupBox>(form, "manualMirrorHeaterControlsGroupBox").Enabled);
                Assert.False(Ui.Find<GroupBox>(form, "extraHygrometerInformationGroupBox").Enabled);
                var dialog = Assert.Single(dialogs);
                Assert.StartsWith("Error at ", dialog);
                Assert.Contains("No such file", dialog);
                string status = Ui.Find<StatusStrip>(form, "statusStrip1").Items["toolStripStatusLabel1"].Text;
                Assert.StartsWith("Error at ", status);
                Assert.Contains("No such file", status);
                Assert.True(File.Exists(Path.Combine(Sandbox.OutputDir, "hygro_control_error_log.txt")));
            }
            finally
            {
                form.Close();
                form.Dispose();
            }
        }
    }
}
