using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxdeRoTELEUI
{
    /// <summary>
    /// Progress window shown on its own UI thread while scripts run or layouts are plotted. Cancel
    /// calls objStopSlider; the window closes itself and ends its thread's message loop once
    /// GblVal.SliderCompleted turns true.
    /// </summary>
    public class frmSliderN : Form
    {
        public Action objStopSlider;
        public Button btnCancel;
        private Label lblCaption;
        private ProgressBar progressBar1;
        private Timer timer1;

        public frmSliderN(string caption)
        {
            Text = "Please wait";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(360, 110);
            TopMost = true;
            lblCaption = new Label { Text = caption, Location = new Point(12, 12), Size = new Size(336, 20) };
            progressBar1 = new ProgressBar { Style = ProgressBarStyle.Marquee, Location = new Point(12, 38), Size = new Size(336, 20) };
            btnCancel = new Button { Text = "Cancel", Location = new Point(273, 72), Size = new Size(75, 25), Visible = false };
            btnCancel.Click += btnCancel_Click;
            Controls.Add(lblCaption);
            Controls.Add(progressBar1);
            Controls.Add(btnCancel);
            timer1 = new Timer { Interval = 100 };
            timer1.Tick += timer1_Tick;
            Load += (s, e) => timer1.Start();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            btnCancel.Enabled = false;
            objStopSlider?.Invoke();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            if (!IxdeRoBATTEUI.GblVal.SliderCompleted) return;
            timer1.Stop();
            Close();
            // Mono only, needed for the script and batch plot jobs to end here: Mono's ExitThread
            // posts its quit to the first UI thread's queue, so there the thread itself is ended.
            if (Type.GetType("Mono.Runtime") == null) Application.ExitThread();
            else System.Threading.Thread.CurrentThread.Abort();
        }
    }
}
