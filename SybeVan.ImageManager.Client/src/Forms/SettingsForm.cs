using System;
using System.ComponentModel;
using System.Windows.Forms;
using SybeVan.ImageManager.Client.Support;

namespace SybeVan.ImageManager.Client.Forms
{
    /// <summary>
    /// Base of the settings dialogs: a button panel at the bottom with OK (also named SaveButton)
    /// and Cancel. LoadSettings is raised when the form loads; OK raises ValidateSettings (which
    /// throws to refuse the input) and then SaveSettings (which may cancel), and the form stays
    /// open when either fails.
    /// </summary>
    public class SettingsForm : Form
    {
        #region Fields

        protected Panel ButtonPanel;
        protected Button OkButton;
        protected Button CancelButton_;
        private DialogResult m_okResult;

        #endregion

        #region Events

        public event EventHandler LoadSettings;
        public event EventHandler ValidateSettings;
        public event CancelEventHandler SaveSettings;

        #endregion

        #region Constructors

        public SettingsForm()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The OK button under the name the dialogs that save their input use.
        /// </summary>
        protected Button SaveButton
        {
            get { return OkButton; }
        }

        #endregion

        #region Event handlers

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Mono closes a modal form as soon as the OK button sets its DialogResult, before the
            // input is saved, so OK closes the form itself once saving succeeded.
            m_okResult = OkButton.DialogResult;
            OkButton.DialogResult = DialogResult.None;
            HandleExceptions(delegate()
            {
                if (LoadSettings != null)
                {
                    LoadSettings(this, EventArgs.Empty);
                }
            });
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            bool saved = false;
            HandleExceptions(delegate()
            {
                if (ValidateSettings != null)
                {
                    ValidateSettings(this, EventArgs.Empty);
                }
                CancelEventArgs args = new CancelEventArgs();
                if (SaveSettings != null)
                {
                    SaveSettings(this, args);
                }
                saved = !args.Cancel;
            });
            if (saved)
            {
                DialogResult = m_okResult;
            }
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Runs the action; a failure is traced and shown to the user, and the form stays as it is.
        /// </summary>
        protected void HandleExceptions(MethodInvoker action)
        {
            try
            {
                action.Invoke();
            }
            catch (Exception exception)
            {
                Tracer.Instance.Write("SettingsForm.HandleExceptions", exception);
                MessageBox.ShowError(this, exception.Message, Text);
            }
        }

        #endregion

        private void InitializeComponent()
        {
            this.ButtonPanel = new Panel();
            this.OkButton = new Button();
            this.CancelButton_ = new Button();
            this.ButtonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // OkButton
            // 
            this.OkButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.OkButton.DialogResult = DialogResult.OK;
            this.OkButton.Location = new System.Drawing.Point(122, 12);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(75, 26);
            this.OkButton.TabIndex = 0;
            this.OkButton.Text = "&OK";
            this.OkButton.Click += new EventHandler(this.OkButton_Click);
            // 
            // CancelButton_
            // 
            this.CancelButton_.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.CancelButton_.DialogResult = DialogResult.Cancel;
            this.CancelButton_.Location = new System.Drawing.Point(205, 12);
            this.CancelButton_.Name = "CancelButton_";
            this.CancelButton_.Size = new System.Drawing.Size(75, 26);
            this.CancelButton_.TabIndex = 1;
            this.CancelButton_.Text = "&Cancel";
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Controls.Add(this.OkButton);
            this.ButtonPanel.Controls.Add(this.CancelButton_);
            this.ButtonPanel.Dock = DockStyle.Bottom;
            this.ButtonPanel.Name = "ButtonPanel";
            this.ButtonPanel.Size = new System.Drawing.Size(292, 50);
            this.ButtonPanel.TabIndex = 100;
            // 
            // SettingsForm
            // 
            this.AcceptButton = this.OkButton;
            this.CancelButton = this.CancelButton_;
            this.ClientSize = new System.Drawing.Size(300, 200);
            this.Controls.Add(this.ButtonPanel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.Padding = new Padding(4);
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ButtonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
