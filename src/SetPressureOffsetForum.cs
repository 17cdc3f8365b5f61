/*
 * Lets the user type the pressure the instrument should read and derives the pressure offset that
 * produces it. While the form is open, it takes over the SerialControlThread's two data callbacks,
 * so live pressure and offset readings update its labels and fields. The previous callbacks are
 * saved in the constructor and assigned back in FormClosing. OK computes the new offset from the
 * latest readings and sends it through SetPressureOffset. The callbacks may arrive on another
 * thread and are re-posted to the UI thread before any field or label is touched.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Hygro_Control
{
    public class SetPressureOffsetForum : System.Windows.Forms.Form
    {
        private SerialControlThread serialControlThread;

        /// <summary>
        /// Whatever delegates were assigned before this form opened, possibly null; FormClosing
        /// assigns them back exactly as they were.
        /// </summary>
        private SerialControlThread.HygrometerDataReceivedDelegate dataReceivedBackup;
        private SerialControlThread.HygrometerExtraDataReceivedDelegate extraDataReceivedBackup;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label currentOffsetLabel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox desiredPressureTextBox;
        private System.Windows.Forms.Label currentPressureLabel;
        private System.Windows.Forms.Button okButton;

        /// <summary>
        /// These stay NaN until the first data and extra-data packets arrive. OK sends no offset
        /// before then.
        /// </summary>
        private double currentPressure = Double.NaN;
        private double currentOffset = Double.NaN;

        public SetPressureOffsetForum(SerialControlThread serialControlThread)
        {
            this.serialControlThread = serialControlThread;

            InitializeComponent();

            // capture the previous handlers so we can restore
            // them after this form closes to ensure that the
            // main form displays updates correctly (the same
            // way it was doing before this form opened)
            this.dataReceivedBackup = serialControlThread.HygrometerDataReceived;
            this.extraDataReceivedBackup = serialControlThread.HygrometerExtraDataReceived;

            // set new handlers to update the form accordingly
            serialControlThread.HygrometerDataReceived = new SerialControlThread.HygrometerDataReceivedDelegate(HygrometerDataReceived);
            // Assignment with = replaces the stored delegates rather than adding to them, so the
            // saved handlers are not called through these members while the form is open.
            serialControlThread.HygrometerExtraDataReceived = new SerialControlThread.HygrometerExtraDataReceivedDelegate(HygrometerExtraDataReceived);
        }


        public void HygrometerDataReceived(SerialControlThread.HygrometerData hygrometerData)
        {
            // BeginInvoke queues the same call on the UI thread without waiting, so the serial
            // thread never blocks on the form. The queued call sees InvokeRequired as false and
            // falls through to the update.
            if (this.InvokeRequired)
            {
                BeginInvoke(new SerialControlThread.HygrometerDataReceivedDelegate(HygrometerDataReceived), new object[] { hygrometerData });
                return;
            }

            // can't directly use field 'currentPressure' here because that field
            // holds the currentPressure custom computed from temp, etc., but this
            // form is using pressure as measured directly by the instrument
            this.currentPressure = hygrometerData.pressure;

            // The 0.0 format keeps one decimal, so a reading of 1013.27 shows as 1013.3 mb.
            this.currentPressureLabel.Text = string.Format("Current Pressure: {0:0.0} mb", currentPressure);
        }

        public void HygrometerExtraDataReceived(SerialControlThread.HygrometerExtraData extraData)
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new SerialControlThread.HygrometerExtraDataReceivedDelegate(HygrometerExtraDataReceived), new object[] { extraData });
                return;
            }

            // Kept so OK can add its correction to the offset the instrument currently applies.
            this.currentOffset = extraData.pressureOffset;

            this.currentOffsetLabel.Text = string.Format("Current Offset: {0:0.0} mb", currentOffset);
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // An empty box closes the form without sending anything. Text that is not a number,
            // or a press before both pressure and offset have arrived, keeps the form open and
            // sends nothing.
            if (this.desiredPressureTextBox.Text != "")
            {
                // pressure = offset + measured_raw
                // suppose measured_raw is 1000
                // currentP = 0 + 1000
                // desiredP = 900

                double desiredPressure;
                // TryParse uses the current culture, so the decimal separator it accepts depends
                // on the machine's regional settings.
                if (!double.TryParse(this.desiredPressureTextBox.Text, out desiredPressure))
                {
                    MessageBox.Show(this, "Desired pressure is not a number: " + this.desiredPressureTextBox.Text, "Set Pressure Offset", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (double.IsNaN(this.currentPressure) || double.IsNaN(this.currentOffset))
                {
                    MessageBox.Show(this, "The current pressure and offset have not been received yet.", "Set Pressure Offset", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Continuing the example with an offset of 0: diff = 900 - 1000 = -100, and the
                // new offset is -100 + 0 = -100, so a raw 1000 then reads 900. The field keeps the
                // sent value until the next extra-data packet replaces it.
                var diff = desiredPressure - this.currentPressure;
                this.currentOffset = diff + this.currentOffset;

                this.serialControlThread.SetPressureOffset(this.currentOffset);
            }

            // Closing through DialogResult raises FormClosing, which restores the saved handlers.
            // The error returns above skip this line, so the form stays open.
            this.DialogResult = DialogResult.OK;
        }

        private void SetPressureOffsetForum_FormClosing(object sender, FormClosingEventArgs e)
        {
            // restore the serialControlThread handlers
            // back to those of the GUI form (see comment in ctor)
            this.serialControlThread.HygrometerDataReceived = this.dataReceivedBackup;
            this.serialControlThread.HygrometerExtraDataReceived = this.extraDataReceivedBackup;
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.currentOffsetLabel = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.desiredPressureTextBox = new System.Windows.Forms.TextBox();
            this.currentPressureLabel = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.currentOffsetLabel);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.desiredPressureTextBox);
            this.groupBox1.Controls.Add(this.currentPressureLabel);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(188, 116);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Pressure Offset";
            // 
            // currentOffsetLabel
            // 
            this.currentOffsetLabel.AutoSize = true;
            this.currentOffsetLabel.Location = new System.Drawing.Point(6, 33);
            this.currentOffsetLabel.Name = "currentOffsetLabel";
            this.currentOffsetLabel.Size = new System.Drawing.Size(75, 13);
            this.currentOffsetLabel.TabIndex = 9;
            this.currentOffsetLabel.Text = "Current Offset:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(154, 83);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(27, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "[mb]";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(58, 64);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Desired Pressure:";
            // 
            // desiredPressureTextBox
            // 
            this.desiredPressureTextBox.Location = new System.Drawing.Point(60, 80);
            this.desiredPressureTextBox.Name = "desiredPressureTextBox";
            this.desiredPressureTextBox.Size = new System.Drawing.Size(88, 20);
            this.desiredPressureTextBox.TabIndex = 6;
            // 
            // currentPressureLabel
            // 
            this.currentPressureLabel.AutoSize = true;
            this.currentPressureLabel.Location = new System.Drawing.Point(6, 16);
            this.currentPressureLabel.Name = "currentPressureLabel";
            this.currentPressureLabel.Size = new System.Drawing.Size(88, 13);
            this.currentPressureLabel.TabIndex = 5;
            this.currentPressureLabel.Text = "Current Pressure:";
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(125, 134);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // SetPressureOffsetForum
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(212, 169);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.groupBox1);
            this.Name = "SetPressureOffsetForum";
            this.Text = "Set Pressure Offset";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SetPressureOffsetForum_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
