using System;
using System.Windows.Forms;

namespace SybeVan.ImageManager.Client.Controls
{
    /// <summary>
    /// Picks a throttle percentage, from MinValue to MaxValue, on a slider with the chosen value
    /// shown beside it.
    /// </summary>
    public class ThrottleTrackBar : UserControl
    {
        private TrackBar PercentTrackBar;
        private Label PercentLabel;

        public ThrottleTrackBar()
        {
            InitializeComponent();
            ShowValue();
        }

        public int MinValue
        {
            get { return PercentTrackBar.Minimum; }
            set { PercentTrackBar.Minimum = value; }
        }

        public int MaxValue
        {
            get { return PercentTrackBar.Maximum; }
            set { PercentTrackBar.Maximum = value; }
        }

        public int Value
        {
            get { return PercentTrackBar.Value; }
            set { PercentTrackBar.Value = value; }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            PercentLabel.Enabled = Enabled;
        }

        private void ShowValue()
        {
            PercentLabel.Text = string.Format("{0}%", PercentTrackBar.Value);
        }

        private void PercentTrackBar_ValueChanged(object sender, EventArgs e)
        {
            ShowValue();
        }

        private void InitializeComponent()
        {
            this.PercentTrackBar = new System.Windows.Forms.TrackBar();
            this.PercentLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.PercentTrackBar)).BeginInit();
            this.SuspendLayout();
            // 
            // PercentTrackBar
            // 
            this.PercentTrackBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PercentTrackBar.LargeChange = 10;
            this.PercentTrackBar.Maximum = 100;
            this.PercentTrackBar.Minimum = 1;
            this.PercentTrackBar.Name = "PercentTrackBar";
            this.PercentTrackBar.TabIndex = 0;
            this.PercentTrackBar.TickFrequency = 10;
            this.PercentTrackBar.Value = 50;
            this.PercentTrackBar.ValueChanged += new System.EventHandler(this.PercentTrackBar_ValueChanged);
            // 
            // PercentLabel
            // 
            this.PercentLabel.Dock = System.Windows.Forms.DockStyle.Right;
            this.PercentLabel.Name = "PercentLabel";
            this.PercentLabel.Size = new System.Drawing.Size(48, 46);
            this.PercentLabel.TabIndex = 1;
            this.PercentLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ThrottleTrackBar
            // 
            this.Controls.Add(this.PercentTrackBar);
            this.Controls.Add(this.PercentLabel);
            this.Name = "ThrottleTrackBar";
            this.Size = new System.Drawing.Size(432, 46);
            ((System.ComponentModel.ISupportInitialize)(this.PercentTrackBar)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
