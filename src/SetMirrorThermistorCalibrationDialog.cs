/*
 * Lets the user choose which thermistor calibration the hygrometer mirror uses, and import more
 * calibration XML files. The constructor fills the drop-down from the shared
 * ThermistorCalibrations list. It then preselects the entry whose ThermistorNumber matches the
 * saved latestSelectedMirrorCalibration setting. OK sends the chosen entry to the
 * SerialControlThread and only then writes its number back to that setting, so the next opening
 * preselects it. The import button copies a file into the per-user FPH Calibrations folder, merges
 * it into the same ThermistorCalibrations object and rebuilds the drop-down from that object.
 */
using Hygro_Control.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Hygro_Control
{
    public class SetMirrorThermistorCalibrationDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Held by reference, so calibrations imported here are added to the caller's object, not
        /// to a copy.
        /// </summary>
        private ThermistorCalibrations thermistorCalibrations;
        private SerialControlThread serialControlThread;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox mirrorCalibrationsComboBox;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button updateCalibrationsButton;

        public SetMirrorThermistorCalibrationDialog(ThermistorCalibrations thermistorCalibrations, SerialControlThread serialControlThread)
        {
            this.thermistorCalibrations = thermistorCalibrations;
            this.serialControlThread = serialControlThread;

            this.InitializeComponent();

            // The items are the Calibration objects themselves, and the list shows each one's
            // ToString text, such as a number followed by (traditional 3-point).
            this.mirrorCalibrationsComboBox.Items.AddRange(thermistorCalibrations.CalibrationList.ToArray());

            // On first use the setting is empty, so it is set to the first list entry and saved.
            // With an empty CalibrationList, the [0] index throws out of the constructor.
            if (Hygro_Control.Properties.Settings.Default.latestSelectedMirrorCalibration == "")
            {
                Hygro_Control.Properties.Settings.Default.latestSelectedMirrorCalibration = thermistorCalibrations.CalibrationList[0].ThermistorNumber;
                Hygro_Control.Properties.Settings.Default.Save();
            }

            var selectedIndex = thermistorCalibrations.CalibrationList.FindIndex(y => y.ThermistorNumber == Hygro_Control.Properties.Settings.Default.latestSelectedMirrorCalibration);

            // If the saved number is no longer in the list, nothing is selected, and OK reports No
            // calibration selected until the user picks one.
            if (selectedIndex >= 0)
            {
                this.mirrorCalibrationsComboBox.SelectedIndex = selectedIndex;
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            try
            {
                var thermCalibration = (ThermistorCalibrations.Calibration)this.mirrorCalibrationsComboBox.SelectedItem;
                if (thermCalibration == null)
                {
                    throw new Exception("No calibration selected");
                }

                // The send comes before the setting is saved, so a send that throws leaves the
                // stored choice unchanged and the dialog open.
                this.serialControlThread.SetMirrorCalibration(thermCalibration);

                Settings.Default.latestSelectedMirrorCalibration = thermCalibration.ThermistorNumber;
                Settings.Default.Save();

                MessageBox.Show(this, "Successfully set mirror calibration", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);

                // Setting DialogResult closes the modal dialog; the catch path never sets it.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Failed to set mirror calibration: " + ex.ToString(), "Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);  // error icon (an octogon with an X in it)
            }
        }

        private void updateCalibrationsButton_Click(object sender, EventArgs e)
        {
            var fb = new OpenFileDialog();
            try
            {
                fb.Title = "Select new calibration XML file";
                fb.Filter = "XML FPH Calibration Files|*.xml";

                if (fb.ShowDialog() == DialogResult.OK)
                {
                    var appDataDir = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "FPH Calibrations");
                    if (!System.IO.Directory.Exists(appDataDir))
                    {
                        System.IO.Directory.CreateDirectory(appDataDir);
                    }

                    var sourcePath = fb.FileName;
                    // Only the file name is kept, so importing a.xml from any folder targets FPH
                    // Calibrations\a.xml. File.Copy without overwrite throws if that file already
                    // exists, and the outer catch reports it.
                    var destPath = System.IO.Path.Combine(appDataDir, System.IO.Path.GetFileName(sourcePath));

                    // copy the new xml file to the appdata dir
                    System.IO.File.Copy(sourcePath, destPath);

                    // reload that calibration
                    try
                    {
                        // A load failure is reported here and does not stop the rebuild below.
                        // Calibration blocks added before the failing one stay in the list.
                        this.thermistorCalibrations.AddCalibrations(destPath);
                    }
                    catch (Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show("Could not load cal xml file: " + destPath + " , error message: " + ex.Message);
                    }

                    // clear the calibrations list
                    this.mirrorCalibrationsComboBox.Items.Clear();

                    this.mirrorCalibrationsComboBox.Items.AddRange(thermistorCalibrations.CalibrationList.ToArray());

                    // Selects the first entry of the re-sorted list, which is not necessarily the
                    // imported one. With an empty list this throws and the outer catch reports it.
                    this.mirrorCalibrationsComboBox.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Failed to update calibrations: " + ex.ToString());
            }
            finally
            {
                fb.Dispose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.mirrorCalibrationsComboBox = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.updateCalibrationsButton = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mirrorCalibrationsComboBox
            // 
            this.mirrorCalibrationsComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mirrorCalibrationsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mirrorCalibrationsComboBox.FormattingEnabled = true;
            this.mirrorCalibrationsComboBox.Location = new System.Drawing.Point(9, 32);
            this.mirrorCalibrationsComboBox.Name = "mirrorCalibrationsComboBox";
            this.mirrorCalibrationsComboBox.Size = new System.Drawing.Size(253, 21);
            this.mirrorCalibrationsComboBox.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.mirrorCalibrationsComboBox);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(268, 69);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Mirror Thermistor Calibration Selection";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(248, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Select the Hygrometer Mirror Thermistor Calibration:";
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.Location = new System.Drawing.Point(205, 90);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // updateCalibrationsButton
            // 
            this.updateCalibrationsButton.Location = new System.Drawing.Point(12, 90);
            this.updateCalibrationsButton.Name = "updateCalibrationsButton";
            this.updateCalibrationsButton.Size = new System.Drawing.Size(125, 23);
            this.updateCalibrationsButton.TabIndex = 3;
            this.updateCalibrationsButton.Text = "Update Calibrations...";
            this.updateCalibrationsButton.UseVisualStyleBackColor = true;
            this.updateCalibrationsButton.Click += new System.EventHandler(this.updateCalibrationsButton_Click);
            // 
            // SetMirrorThermistorCalibrationDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 125);
            this.Controls.Add(this.updateCalibrationsButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.groupBox1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetMirrorThermistorCalibrationDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Set Mirror Thermistor Calibration";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
