namespace SybeVan.ImageManager.Client.Controls
{
    using System;
    using System.Windows.Forms;
    using Properties;

    /// <summary>
    /// Prompt for Domain, Username and Password.
    /// </summary>
    public class AuthenticationControl : UserControl
    {
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.Misc.UltraLabel QualifiedNameLabel;
        private Infragistics.Win.Misc.UltraLabel QualifiedNamePromptLabel;
        private Infragistics.Win.Misc.UltraLabel PasswordLabel;
        private Infragistics.Win.Misc.UltraLabel UsernameLabel;
        private Infragistics.Win.Misc.UltraLabel DomainLabel;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor PasswordTextEditor;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor UsernameTextEditor;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor DomainTextEditor;
        private Panel DomainPanel;
        private Panel CredentialsPanel;
        private Panel QualifiedNamePanel;

        /// <summary>
        /// Constructor.
        /// </summary>
        public AuthenticationControl()
        {
            InitializeComponent();

            LocalizeComponent();

            // Replaces the placeholder text that InitializeComponent puts in the preview label
            // with the value built from the (initially empty) editors.
            QualifiedNameLabel.Text = QualifiedUserName;
        }

        /// <summary>Gets or sets the domain.</summary>
        public string Domain
        {
            get { return DomainTextEditor.Text; }
            set { DomainTextEditor.Text = value; }
        }

        /// <summary>Gets or sets the user name.</summary>
        public string UserName
        {
            get { return UsernameTextEditor.Text; }
            set { UsernameTextEditor.Text = value; }
        }

        /// <summary>Gets or sets the password.</summary>
        public string Password
        {
            get { return PasswordTextEditor.Text; }
            set { PasswordTextEditor.Text = value; }
        }

        /// <summary>Gets or sets the error provider used to report validation errors.</summary>
        public ErrorProvider ErrorProvider { get; set; }

        /// <summary>Gets the user name qualified with the domain, if any.</summary>
        public string QualifiedUserName
        {
            get
            {
                // Both parts are trimmed first. A domain of "  " therefore counts as empty, and "
                // CORP " with " bob " yields "CORP\bob", while an empty domain with "bob" yields
                // just "bob".
                string domain = DomainTextEditor.Text.Trim();
                string userName = UsernameTextEditor.Text.Trim();

                return domain == string.Empty ? userName : domain + "\\" + userName;
            }
        }

        /// <summary>
        /// Determine whether any credentials have been entered.
        /// </summary>
        /// <param name="fakePassword">Placeholder password that does not count as entered.</param>
        /// <returns>True if anything was entered.</returns>
        public bool HasCredentials(string fakePassword)
        {
            string domain = Domain == null ? string.Empty : Domain.Trim();
            string userName = UserName == null ? string.Empty : UserName.Trim();
            // The password is not trimmed, so whitespace alone counts as entered here.
            string password = Password ?? string.Empty;

            // With domain and user empty, a password equal to fakePassword gives false. A null
            // fakePassword makes any non-empty password count.
            return domain != string.Empty || userName != string.Empty || (password != string.Empty && password != fakePassword);
        }

        /// <summary>Gets or sets whether the domain is shown.</summary>
        public bool DomainVisible
        {
            get { return DomainPanel.Visible; }
            set
            {
                DomainPanel.Visible = value;
                QualifiedNamePanel.Visible = value;
                // The heights match the designer sizes: 27 + 55 + 21 = 103 with the domain shown,
                // or 55 with only the credentials panel.
                Height = value ? DomainPanel.Height + CredentialsPanel.Height + QualifiedNamePanel.Height : CredentialsPanel.Height;
            }
        }

        /// <summary>
        /// Validate the credentials, requiring a domain.
        /// </summary>
        /// <returns>True if valid.</returns>
        public bool ValidateCredentials()
        {
            // Requires a domain and uses the user name and password messages, not the access key
            // ones.
            return ValidateCredentials(true, false);
        }

        /// <summary>
        /// Validate the credentials.
        /// </summary>
        /// <param name="requireDomain">Whether a domain is required.</param>
        /// <param name="isAwsType">Whether the credentials are an access key and secret key.</param>
        /// <returns>True if valid.</returns>
        public bool ValidateCredentials(bool requireDomain, bool isAwsType = false)
        {
            // Each element pairs an editor with a predicate and a message. The lambdas read the
            // current field values and the captured flags when the loop below calls them.
            var elements = new[]
            {
                new ValidationElement
                {
                    Control = DomainTextEditor,
                    Validate = () => !requireDomain || (Domain != null && Domain.Trim() != string.Empty),
                    Message = Strings.AuthenticationControl_Error_DomainRequired
                },
                new ValidationElement
                {
                    Control = UsernameTextEditor,
                    Validate = () => UserName != null && UserName.Trim() != string.Empty,
                    Message = isAwsType ? Strings.AuthenticationControl_Error_AccessKeyNameRequired : Strings.AuthenticationControl_Error_UserNameRequired
                },
                new ValidationElement
                {
                    Control = PasswordTextEditor,
                    Validate = () => !string.IsNullOrEmpty(Password),
                    Message = isAwsType ? Strings.AuthenticationControl_Error_SecretKeyRequired : Strings.AuthenticationControl_Error_PasswordRequired
                }
            };

            bool valid = true;

            foreach (ValidationElement element in elements)
            {
                // The user name is trimmed before the emptiness test, but the password is only
                // checked for null or empty, so a password of spaces passes.
                if (!element.Validate())
                {
                    valid = false;

                    // Without an ErrorProvider, the first failure in array order is focused and
                    // reported by exception, and later elements are not checked.
                    if (ErrorProvider == null)
                    {
                        element.Control.Focus();
                        throw new ApplicationException(element.Message);
                    }

                    // With an ErrorProvider, the loop keeps going, so every failing field gets its
                    // own error mark before false is returned.
                    ErrorProvider.SetError(element.Control, element.Message);
                }
            }

            return valid;
        }

        private void DomainTextEditor_ValueChanged(object sender, EventArgs e)
        {
            // Keeps the preview in step with typing in the domain. Setting an empty error string
            // removes the mark left by a failed validation.
            QualifiedNameLabel.Text = QualifiedUserName;

            if (ErrorProvider != null)
            {
                ErrorProvider.SetError(DomainTextEditor, string.Empty);
            }
        }

        private void UsernameTextEditor_ValueChanged(object sender, EventArgs e)
        {
            QualifiedNameLabel.Text = QualifiedUserName;

            if (ErrorProvider != null)
            {
                ErrorProvider.SetError(UsernameTextEditor, string.Empty);
            }
        }

        /// <summary>
        /// The password is not part of the qualified name, so only its error mark is cleared.
        /// </summary>
        private void PasswordTextEditor_ValueChanged(object sender, EventArgs e)
        {
            if (ErrorProvider != null)
            {
                ErrorProvider.SetError(PasswordTextEditor, string.Empty);
            }
        }

        private void AuthenticationControl_EnabledChanged(object sender, EventArgs e)
        {
            // Errors are cleared only when the control becomes disabled; re-enabling leaves the
            // marks as they are.
            if (ErrorProvider != null && !Enabled)
            {
                ErrorProvider.SetError(DomainTextEditor, string.Empty);
                ErrorProvider.SetError(UsernameTextEditor, string.Empty);
                ErrorProvider.SetError(PasswordTextEditor, string.Empty);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs once from the constructor. ResetLabels later reuses the user name and password keys
        /// from here.
        /// </summary>
        private void LocalizeComponent()
        {
            var localizer = new Localizer();
            localizer.Localize(DomainLabel, "AuthenticationControl_Domain");
            localizer.Localize(UsernameLabel, "AuthenticationControl_Username");
            localizer.Localize(PasswordLabel, "AuthenticationControl_Password");
            localizer.Localize(QualifiedNamePromptLabel, "AuthenticationControl_QualifiedName");
        }

        /// <summary>Basic idea of something to validate.</summary>
        internal class ValidationElement
        {
            /// <summary>
            /// Text editor that gets focus or the error mark when Validate returns false.
            /// </summary>
            public Infragistics.Win.UltraWinEditors.UltraTextEditor Control { get; set; }
            public Func<bool> Validate { get; set; }
            public string Message { get; set; }
        }

        /// <summary>
        /// GHETTO, but I think this was a fast way to make the label show up where it needed to.
        /// </summary>
        public void SetAWSLabels()
        {
            // Relabels the user name and password prompts as access key and secret key.
            // ValidateCredentials with isAwsType true switches the matching error messages.
            var localizer = new Localizer();
            localizer.LocalizeIgnoreDefault(UsernameLabel, "AuthenticationControl_AccessKey");
            localizer.LocalizeIgnoreDefault(PasswordLabel, "AuthenticationControl_SecretKey");
        }

        /// <summary>
        /// GHETTO
        /// </summary>
        public void ResetLabels()
        {
            var localizer = new Localizer();
            // Puts back the two prompts that SetAWSLabels changed.
            localizer.LocalizeIgnoreDefault(UsernameLabel, "AuthenticationControl_Username");
            localizer.LocalizeIgnoreDefault(PasswordLabel, "AuthenticationControl_Password");
        }

        /// <summary>
        /// The three panels are docked to the top and added in reverse order. WinForms docks the
        /// last-added control first, so the domain panel sits at the top, then the credentials and
        /// then the preview, as the Location values show.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            this.QualifiedNameLabel = new Infragistics.Win.Misc.UltraLabel();
            this.QualifiedNamePromptLabel = new Infragistics.Win.Misc.UltraLabel();
            this.PasswordLabel = new Infragistics.Win.Misc.UltraLabel();
            this.UsernameLabel = new Infragistics.Win.Misc.UltraLabel();
            this.DomainLabel = new Infragistics.Win.Misc.UltraLabel();
            this.PasswordTextEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.UsernameTextEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.DomainTextEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.DomainPanel = new System.Windows.Forms.Panel();
            this.CredentialsPanel = new System.Windows.Forms.Panel();
            this.QualifiedNamePanel = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.PasswordTextEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UsernameTextEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DomainTextEditor)).BeginInit();
            this.DomainPanel.SuspendLayout();
            this.CredentialsPanel.SuspendLayout();
            this.QualifiedNamePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // QualifiedNameLabel
            // 
            appearance1.BackColor = System.Drawing.Color.Transparent;
            appearance1.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            appearance1.TextVAlignAsString = "Middle";
            this.QualifiedNameLabel.Appearance = appearance1;
            this.QualifiedNameLabel.Location = new System.Drawing.Point(168, 0);
            this.QualifiedNameLabel.Name = "QualifiedNameLabel";
            this.QualifiedNameLabel.Size = new System.Drawing.Size(239, 21);
            this.QualifiedNameLabel.TabIndex = 7;
            this.QualifiedNameLabel.Text = "[Domain/Computer/Nas]\\[ComputerName]";
            // 
            // QualifiedNamePromptLabel
            // 
            appearance2.BackColor = System.Drawing.Color.Transparent;
            appearance2.TextVAlignAsString = "Middle";
            this.QualifiedNamePromptLabel.Appearance = appearance2;
            this.QualifiedNamePromptLabel.Location = new System.Drawing.Point(0, 0);
            this.QualifiedNamePromptLabel.Name = "QualifiedNamePromptLabel";
            this.QualifiedNamePromptLabel.Size = new System.Drawing.Size(162, 21);
            this.QualifiedNamePromptLabel.TabIndex = 6;
            this.QualifiedNamePromptLabel.Text = "Qualified Name:";
            // 
            // PasswordLabel
            // 
            appearance3.BackColor = System.Drawing.Color.Transparent;
            appearance3.TextVAlignAsString = "Middle";
            this.PasswordLabel.Appearance = appearance3;
            this.PasswordLabel.Location = new System.Drawing.Point(0, 27);
            this.PasswordLabel.Name = "PasswordLabel";
            this.PasswordLabel.Size = new System.Drawing.Size(234, 21);
            this.PasswordLabel.TabIndex = 4;
            this.PasswordLabel.Text = "Password:";
            // 
            // UsernameLabel
            // 
            appearance4.BackColor = System.Drawing.Color.Transparent;
            appearance4.TextVAlignAsString = "Middle";
            this.UsernameLabel.Appearance = appearance4;
            this.UsernameLabel.Location = new System.Drawing.Point(0, 0);
            this.UsernameLabel.Name = "UsernameLabel";
            this.UsernameLabel.Size = new System.Drawing.Size(234, 21);
            this.UsernameLabel.TabIndex = 2;
            this.UsernameLabel.Text = "Username:";
            // 
            // DomainLabel
            // 
            appearance5.BackColor = System.Drawing.Color.Transparent;
            appearance5.TextVAlignAsString = "Middle";
            this.DomainLabel.Appearance = appearance5;
            this.DomainLabel.Location = new System.Drawing.Point(0, 0);
            this.DomainLabel.Name = "DomainLabel";
            this.DomainLabel.Size = new System.Drawing.Size(234, 22);
            this.DomainLabel.TabIndex = 0;
            this.DomainLabel.Text = "Domain or Computer or NAS:";
            // 
            // PasswordTextEditor
            // 
            appearance6.BackColor = System.Drawing.Color.FromArgb(248, 249, 252);
            this.PasswordTextEditor.Appearance = appearance6;
            this.PasswordTextEditor.BackColor = System.Drawing.Color.FromArgb(248, 249, 252);
            this.PasswordTextEditor.Location = new System.Drawing.Point(240, 27);
            this.PasswordTextEditor.Name = "PasswordTextEditor";
            this.PasswordTextEditor.PasswordChar = '●';
            this.PasswordTextEditor.Size = new System.Drawing.Size(167, 21);
            this.PasswordTextEditor.TabIndex = 5;
            this.PasswordTextEditor.ValueChanged += new System.EventHandler(this.PasswordTextEditor_ValueChanged);
            // 
            // UsernameTextEditor
            // 
            appearance7.BackColor = System.Drawing.Color.FromArgb(248, 249, 252);
            this.UsernameTextEditor.Appearance = appearance7;
            this.UsernameTextEditor.BackColor = System.Drawing.Color.FromArgb(248, 249, 252);
            this.UsernameTextEditor.Location = new System.Drawing.Point(240, 0);
            this.UsernameTextEditor.Name = "UsernameTextEditor";
            this.UsernameTextEditor.Size = new System.Drawing.Size(167, 21);
            this.UsernameTextEditor.TabIndex = 3;
            this.UsernameTextEditor.ValueChanged += new System.EventHandler(this.UsernameTextEditor_ValueChanged);
            // 
            // DomainTextEditor
            // 
            appearance8.BackColor = System.Drawing.Color.FromArgb(248, 249, 252);
            this.DomainTextEditor.Appearance = appearance8;
            this.DomainTextEditor.BackColor = System.Drawing.Color.FromArgb(248, 249, 252);
            this.DomainTextEditor.Location = new System.Drawing.Point(240, 0);
            this.DomainTextEditor.Name = "DomainTextEditor";
            this.DomainTextEditor.Size = new System.Drawing.Size(167, 21);
            this.DomainTextEditor.TabIndex = 1;
            this.DomainTextEditor.ValueChanged += new System.EventHandler(this.DomainTextEditor_ValueChanged);
            // 
            // DomainPanel
            // 
            this.DomainPanel.Controls.Add(this.DomainTextEditor);
            this.DomainPanel.Controls.Add(this.DomainLabel);
            this.DomainPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.DomainPanel.Location = new System.Drawing.Point(0, 0);
            this.DomainPanel.Name = "DomainPanel";
            this.DomainPanel.Size = new System.Drawing.Size(438, 27);
            this.DomainPanel.TabIndex = 8;
            // 
            // CredentialsPanel
            // 
            this.CredentialsPanel.Controls.Add(this.PasswordTextEditor);
            this.CredentialsPanel.Controls.Add(this.UsernameLabel);
            this.CredentialsPanel.Controls.Add(this.UsernameTextEditor);
            this.CredentialsPanel.Controls.Add(this.PasswordLabel);
            this.CredentialsPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.CredentialsPanel.Location = new System.Drawing.Point(0, 27);
            this.CredentialsPanel.Name = "CredentialsPanel";
            this.CredentialsPanel.Size = new System.Drawing.Size(438, 55);
            this.CredentialsPanel.TabIndex = 9;
            // 
            // QualifiedNamePanel
            // 
            this.QualifiedNamePanel.Controls.Add(this.QualifiedNamePromptLabel);
            this.QualifiedNamePanel.Controls.Add(this.QualifiedNameLabel);
            this.QualifiedNamePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.QualifiedNamePanel.Location = new System.Drawing.Point(0, 82);
            this.QualifiedNamePanel.Name = "QualifiedNamePanel";
            this.QualifiedNamePanel.Size = new System.Drawing.Size(438, 21);
            this.QualifiedNamePanel.TabIndex = 10;
            // 
            // AuthenticationControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.QualifiedNamePanel);
            this.Controls.Add(this.CredentialsPanel);
            this.Controls.Add(this.DomainPanel);
            this.Name = "AuthenticationControl";
            this.Size = new System.Drawing.Size(438, 103);
            this.EnabledChanged += new System.EventHandler(this.AuthenticationControl_EnabledChanged);
            ((System.ComponentModel.ISupportInitialize)(this.PasswordTextEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UsernameTextEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DomainTextEditor)).EndInit();
            this.DomainPanel.ResumeLayout(false);
            this.DomainPanel.PerformLayout();
            this.CredentialsPanel.ResumeLayout(false);
            this.CredentialsPanel.PerformLayout();
            this.QualifiedNamePanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
