using System.ComponentModel;
using System.Windows.Forms;

namespace SybeVan.ImageManager.Client.Controls
{
    /// <summary>
    /// Tells the user to wait for the agent: the control's Text above a running progress bar.
    /// </summary>
    public class AgentWaitControl : UserControl
    {
        private Label MessageLabel;
        private ProgressBar WaitProgressBar;

        public AgentWaitControl()
        {
            InitializeComponent();
        }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                MessageLabel.Text = value;
            }
        }

        private void InitializeComponent()
        {
            this.MessageLabel = new System.Windows.Forms.Label();
            this.WaitProgressBar = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // MessageLabel
            // 
            this.MessageLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MessageLabel.Name = "MessageLabel";
            this.MessageLabel.TabIndex = 0;
            this.MessageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // WaitProgressBar
            // 
            this.WaitProgressBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.WaitProgressBar.MarqueeAnimationSpeed = 50;
            this.WaitProgressBar.Name = "WaitProgressBar";
            this.WaitProgressBar.Size = new System.Drawing.Size(220, 16);
            this.WaitProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.WaitProgressBar.TabIndex = 1;
            // 
            // AgentWaitControl
            // 
            this.Controls.Add(this.MessageLabel);
            this.Controls.Add(this.WaitProgressBar);
            this.Name = "AgentWaitControl";
            this.Size = new System.Drawing.Size(232, 70);
            this.ResumeLayout(false);
        }
    }
}
