namespace SybeVan.ImageManager.Client.Forms
{
    partial class AgentLicensingForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Infragistics.Win.Misc.UltraLabel ManualActivationLabel;
        private Infragistics.Win.Misc.UltraLabel AssignedToAgentLabel;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor SerialNumberTextBox;
        private Infragistics.Win.Misc.UltraLabel SerialNumberLabel;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor OrganizationNameTextBox;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor CustomerNameTextBox;
        internal Infragistics.Win.Misc.UltraLabel ActivationIconLabel;
        private Infragistics.Win.Misc.UltraLabel OrganizationNameLabel;
        private Infragistics.Win.Misc.UltraLabel CustomerNameLabel;
        private System.Windows.Forms.Panel JobLicensesPanel;
        private Infragistics.Win.Misc.UltraPanel ComponentLicensesPanel;
        private Infragistics.Win.Misc.UltraLabel AssignedColumnLabel;
        private Infragistics.Win.Misc.UltraLabel TypeColumnLabel;
        private Controls.ComponentLicenseItem ShadowStreamReplicationLicenseItem;
        private Infragistics.Win.Misc.UltraLabel AvailableColumnLabel;
        private Infragistics.Win.Misc.UltraLabel InUseColumnLabel;
        private System.Windows.Forms.Panel SerialNumberPanel;
        private System.Windows.Forms.Panel CustomerDataPanel;
        private System.Windows.Forms.Panel NameAndOrganizationPanel;
        private System.Windows.Forms.Panel ActivationIconPanel;
        private Infragistics.Win.Misc.UltraLabel EmailLabel;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor EmailTextBox;
        private System.Windows.Forms.Panel PhoneAndEmailPanel;
        private Infragistics.Win.Misc.UltraLabel PhoneLabel;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor PhoneTextBox;
        private System.Windows.Forms.Label ActivationIconSpacerLabel;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AgentLicensingForm));
            this.ManualActivationLabel = new Infragistics.Win.Misc.UltraLabel();
            this.AssignedToAgentLabel = new Infragistics.Win.Misc.UltraLabel();
            this.SerialNumberTextBox = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.SerialNumberLabel = new Infragistics.Win.Misc.UltraLabel();
            this.OrganizationNameTextBox = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.CustomerNameTextBox = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ActivationIconLabel = new Infragistics.Win.Misc.UltraLabel();
            this.OrganizationNameLabel = new Infragistics.Win.Misc.UltraLabel();
            this.CustomerNameLabel = new Infragistics.Win.Misc.UltraLabel();
            this.JobLicensesPanel = new System.Windows.Forms.Panel();
            this.ComponentLicensesPanel = new Infragistics.Win.Misc.UltraPanel();
            this.InUseColumnLabel = new Infragistics.Win.Misc.UltraLabel();
            this.AvailableColumnLabel = new Infragistics.Win.Misc.UltraLabel();
            this.ShadowStreamReplicationLicenseItem = new SybeVan.ImageManager.Client.Controls.ComponentLicenseItem();
            this.AssignedColumnLabel = new Infragistics.Win.Misc.UltraLabel();
            this.TypeColumnLabel = new Infragistics.Win.Misc.UltraLabel();
            this.SerialNumberPanel = new System.Windows.Forms.Panel();
            this.CustomerDataPanel = new System.Windows.Forms.Panel();
            this.PhoneAndEmailPanel = new System.Windows.Forms.Panel();
            this.EmailLabel = new Infragistics.Win.Misc.UltraLabel();
            this.PhoneLabel = new Infragistics.Win.Misc.UltraLabel();
            this.EmailTextBox = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.PhoneTextBox = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.NameAndOrganizationPanel = new System.Windows.Forms.Panel();
            this.ActivationIconSpacerLabel = new System.Windows.Forms.Label();
            this.ActivationIconPanel = new System.Windows.Forms.Panel();
            this.ButtonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SerialNumberTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OrganizationNameTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomerNameTextBox)).BeginInit();
            this.JobLicensesPanel.SuspendLayout();
            this.ComponentLicensesPanel.ClientArea.SuspendLayout();
            this.ComponentLicensesPanel.SuspendLayout();
            this.SerialNumberPanel.SuspendLayout();
            this.CustomerDataPanel.SuspendLayout();
            this.PhoneAndEmailPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EmailTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PhoneTextBox)).BeginInit();
            this.NameAndOrganizationPanel.SuspendLayout();
            this.ActivationIconPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // CancelButton_
            // 
            this.CancelButton_.Location = new System.Drawing.Point(329, 12);
            this.CancelButton_.Size = new System.Drawing.Size(120, 26);
            this.CancelButton_.Text = "&Close";
            this.CancelButton_.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // OkButton
            // 
            this.OkButton.DialogResult = System.Windows.Forms.DialogResult.None;
            this.OkButton.Location = new System.Drawing.Point(186, 12);
            this.OkButton.Size = new System.Drawing.Size(136, 26);
            this.OkButton.Text = "Update/Activate";
            this.OkButton.Click += new System.EventHandler(this.UpdateButton_Click);
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Location = new System.Drawing.Point(4, 341);
            this.ButtonPanel.Size = new System.Drawing.Size(463, 50);
            this.ButtonPanel.TabIndex = 2;
            // 
            // ManualActivationLabel
            // 
            appearance2.BackColor = System.Drawing.Color.Transparent;
            this.ManualActivationLabel.Appearance = appearance2;
            this.ManualActivationLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.ManualActivationLabel.Location = new System.Drawing.Point(94, 152);
            this.ManualActivationLabel.Name = "ManualActivationLabel";
            this.ManualActivationLabel.Padding = new System.Drawing.Size(0, 12);
            this.ManualActivationLabel.Size = new System.Drawing.Size(369, 80);
            this.ManualActivationLabel.TabIndex = 6;
            this.ManualActivationLabel.Text = "To activate this product manually please visit https://www.vendor.example/activation";
            // 
            // AssignedToAgentLabel
            // 
            appearance3.BackColor = System.Drawing.Color.Transparent;
            appearance3.TextVAlignAsString = "Bottom";
            this.AssignedToAgentLabel.Appearance = appearance3;
            this.AssignedToAgentLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.AssignedToAgentLabel.Location = new System.Drawing.Point(13, 0);
            this.AssignedToAgentLabel.Name = "AssignedToAgentLabel";
            this.AssignedToAgentLabel.Padding = new System.Drawing.Size(0, 2);
            this.AssignedToAgentLabel.Size = new System.Drawing.Size(436, 21);
            this.AssignedToAgentLabel.TabIndex = 0;
            this.AssignedToAgentLabel.Text = "Job licenses assigned to this agent:";
            // 
            // SerialNumberTextBox
            // 
            this.SerialNumberTextBox.AutoSize = false;
            this.SerialNumberTextBox.Location = new System.Drawing.Point(136, 0);
            this.SerialNumberTextBox.Name = "SerialNumberTextBox";
            this.SerialNumberTextBox.Size = new System.Drawing.Size(219, 22);
            this.SerialNumberTextBox.TabIndex = 1;
            // 
            // SerialNumberLabel
            // 
            appearance1.TextVAlignAsString = "Middle";
            this.SerialNumberLabel.Appearance = appearance1;
            this.SerialNumberLabel.Location = new System.Drawing.Point(0, 0);
            this.SerialNumberLabel.Name = "SerialNumberLabel";
            this.SerialNumberLabel.Size = new System.Drawing.Size(130, 22);
            this.SerialNumberLabel.TabIndex = 0;
            this.SerialNumberLabel.Text = "Product Key:";
            // 
            // OrganizationNameTextBox
            // 
            this.OrganizationNameTextBox.AutoSize = false;
            this.OrganizationNameTextBox.Location = new System.Drawing.Point(136, 38);
            this.OrganizationNameTextBox.Name = "OrganizationNameTextBox";
            this.OrganizationNameTextBox.Size = new System.Drawing.Size(219, 22);
            this.OrganizationNameTextBox.TabIndex = 3;
            // 
            // CustomerNameTextBox
            // 
            this.CustomerNameTextBox.AutoSize = false;
            this.CustomerNameTextBox.Location = new System.Drawing.Point(136, 10);
            this.CustomerNameTextBox.Name = "CustomerNameTextBox";
            this.CustomerNameTextBox.Size = new System.Drawing.Size(219, 22);
            this.CustomerNameTextBox.TabIndex = 1;
            // 
            // ActivationIconLabel
            // 
            appearance5.BackColor = System.Drawing.Color.Transparent;
            appearance5.Image = global::SybeVan.ImageManager.Client.Properties.Resources.Agent_License_Free_72x72;
            appearance5.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance5.ImageVAlign = Infragistics.Win.VAlign.Middle;
            appearance5.TextVAlignAsString = "Middle";
            this.ActivationIconLabel.Appearance = appearance5;
            this.ActivationIconLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.ActivationIconLabel.ImageSize = new System.Drawing.Size(72, 72);
            this.ActivationIconLabel.Location = new System.Drawing.Point(8, 8);
            this.ActivationIconLabel.Name = "ActivationIconLabel";
            this.ActivationIconLabel.Padding = new System.Drawing.Size(0, 2);
            this.ActivationIconLabel.Size = new System.Drawing.Size(72, 82);
            this.ActivationIconLabel.TabIndex = 0;
            // 
            // OrganizationNameLabel
            // 
            appearance4.BackColor = System.Drawing.Color.Transparent;
            appearance4.TextVAlignAsString = "Middle";
            this.OrganizationNameLabel.Appearance = appearance4;
            this.OrganizationNameLabel.Location = new System.Drawing.Point(0, 38);
            this.OrganizationNameLabel.Name = "OrganizationNameLabel";
            this.OrganizationNameLabel.Size = new System.Drawing.Size(130, 22);
            this.OrganizationNameLabel.TabIndex = 2;
            this.OrganizationNameLabel.Text = "Organization:";
            // 
            // CustomerNameLabel
            // 
            appearance6.BackColor = System.Drawing.Color.Transparent;
            appearance6.TextVAlignAsString = "Middle";
            this.CustomerNameLabel.Appearance = appearance6;
            this.CustomerNameLabel.Location = new System.Drawing.Point(0, 10);
            this.CustomerNameLabel.Name = "CustomerNameLabel";
            this.CustomerNameLabel.Size = new System.Drawing.Size(130, 22);
            this.CustomerNameLabel.TabIndex = 0;
            this.CustomerNameLabel.Text = "Name:";
            // 
            // JobLicensesPanel
            // 
            this.JobLicensesPanel.Controls.Add(this.ComponentLicensesPanel);
            this.JobLicensesPanel.Controls.Add(this.AssignedToAgentLabel);
            this.JobLicensesPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.JobLicensesPanel.Location = new System.Drawing.Point(4, 236);
            this.JobLicensesPanel.Name = "JobLicensesPanel";
            this.JobLicensesPanel.Padding = new System.Windows.Forms.Padding(13, 0, 14, 5);
            this.JobLicensesPanel.Size = new System.Drawing.Size(463, 105);
            this.JobLicensesPanel.TabIndex = 1;
            // 
            // ComponentLicensesPanel
            // 
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            appearance7.BorderColor = System.Drawing.SystemColors.ActiveBorder;
            this.ComponentLicensesPanel.Appearance = appearance7;
            this.ComponentLicensesPanel.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            // 
            // ComponentLicensesPanel.ClientArea
            // 
            this.ComponentLicensesPanel.ClientArea.Controls.Add(this.InUseColumnLabel);
            this.ComponentLicensesPanel.ClientArea.Controls.Add(this.AvailableColumnLabel);
            this.ComponentLicensesPanel.ClientArea.Controls.Add(this.ShadowStreamReplicationLicenseItem);
            this.ComponentLicensesPanel.ClientArea.Controls.Add(this.AssignedColumnLabel);
            this.ComponentLicensesPanel.ClientArea.Controls.Add(this.TypeColumnLabel);
            this.ComponentLicensesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ComponentLicensesPanel.Location = new System.Drawing.Point(13, 21);
            this.ComponentLicensesPanel.Name = "ComponentLicensesPanel";
            this.ComponentLicensesPanel.Size = new System.Drawing.Size(436, 79);
            this.ComponentLicensesPanel.TabIndex = 1;
            this.ComponentLicensesPanel.UseAppStyling = false;
            // 
            // InUseColumnLabel
            // 
            appearance9.TextHAlignAsString = "Center";
            appearance9.TextVAlignAsString = "Middle";
            this.InUseColumnLabel.Appearance = appearance9;
            this.InUseColumnLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.InUseColumnLabel.Location = new System.Drawing.Point(351, 0);
            this.InUseColumnLabel.Name = "InUseColumnLabel";
            this.InUseColumnLabel.Padding = new System.Drawing.Size(5, 0);
            this.InUseColumnLabel.Size = new System.Drawing.Size(78, 44);
            this.InUseColumnLabel.TabIndex = 3;
            this.InUseColumnLabel.Text = "In Use\r\nby Agent";
            // 
            // AvailableColumnLabel
            // 
            appearance8.TextHAlignAsString = "Center";
            appearance8.TextVAlignAsString = "Middle";
            this.AvailableColumnLabel.Appearance = appearance8;
            this.AvailableColumnLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AvailableColumnLabel.Location = new System.Drawing.Point(195, 0);
            this.AvailableColumnLabel.Name = "AvailableColumnLabel";
            this.AvailableColumnLabel.Padding = new System.Drawing.Size(5, 0);
            this.AvailableColumnLabel.Size = new System.Drawing.Size(78, 44);
            this.AvailableColumnLabel.TabIndex = 1;
            this.AvailableColumnLabel.Text = "Available";
            // 
            // ShadowStreamReplicationLicenseItem
            // 
            this.ShadowStreamReplicationLicenseItem.BackColor = System.Drawing.Color.Transparent;
            this.ShadowStreamReplicationLicenseItem.ComponentLicense = null;
            this.ShadowStreamReplicationLicenseItem.JobsAssigned = 0;
            this.ShadowStreamReplicationLicenseItem.JobsAssignedFieldPadding = 34;
            this.ShadowStreamReplicationLicenseItem.JobsInUseFieldPadding = 34;
            this.ShadowStreamReplicationLicenseItem.Location = new System.Drawing.Point(4, 45);
            this.ShadowStreamReplicationLicenseItem.Name = "ShadowStreamReplicationLicenseItem";
            this.ShadowStreamReplicationLicenseItem.NameFieldWidth = 190;
            this.ShadowStreamReplicationLicenseItem.Size = new System.Drawing.Size(428, 20);
            this.ShadowStreamReplicationLicenseItem.TabIndex = 6;
            // 
            // AssignedColumnLabel
            // 
            appearance10.TextHAlignAsString = "Center";
            appearance10.TextVAlignAsString = "Middle";
            this.AssignedColumnLabel.Appearance = appearance10;
            this.AssignedColumnLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AssignedColumnLabel.Location = new System.Drawing.Point(273, 0);
            this.AssignedColumnLabel.Name = "AssignedColumnLabel";
            this.AssignedColumnLabel.Padding = new System.Drawing.Size(5, 0);
            this.AssignedColumnLabel.Size = new System.Drawing.Size(78, 44);
            this.AssignedColumnLabel.TabIndex = 2;
            this.AssignedColumnLabel.Text = "Assigned\r\nto Agent";
            // 
            // TypeColumnLabel
            // 
            appearance11.TextVAlignAsString = "Middle";
            this.TypeColumnLabel.Appearance = appearance11;
            this.TypeColumnLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TypeColumnLabel.Location = new System.Drawing.Point(0, 0);
            this.TypeColumnLabel.Name = "TypeColumnLabel";
            this.TypeColumnLabel.Padding = new System.Drawing.Size(5, 0);
            this.TypeColumnLabel.Size = new System.Drawing.Size(188, 44);
            this.TypeColumnLabel.TabIndex = 0;
            this.TypeColumnLabel.Text = "Job License Type";
            // 
            // SerialNumberPanel
            // 
            this.SerialNumberPanel.Controls.Add(this.SerialNumberLabel);
            this.SerialNumberPanel.Controls.Add(this.SerialNumberTextBox);
            this.SerialNumberPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.SerialNumberPanel.Location = new System.Drawing.Point(94, 122);
            this.SerialNumberPanel.Name = "SerialNumberPanel";
            this.SerialNumberPanel.Size = new System.Drawing.Size(369, 30);
            this.SerialNumberPanel.TabIndex = 5;
            // 
            // CustomerDataPanel
            // 
            this.CustomerDataPanel.Controls.Add(this.ManualActivationLabel);
            this.CustomerDataPanel.Controls.Add(this.SerialNumberPanel);
            this.CustomerDataPanel.Controls.Add(this.PhoneAndEmailPanel);
            this.CustomerDataPanel.Controls.Add(this.NameAndOrganizationPanel);
            this.CustomerDataPanel.Controls.Add(this.ActivationIconSpacerLabel);
            this.CustomerDataPanel.Controls.Add(this.ActivationIconPanel);
            this.CustomerDataPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomerDataPanel.Location = new System.Drawing.Point(4, 4);
            this.CustomerDataPanel.Name = "CustomerDataPanel";
            this.CustomerDataPanel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 7);
            this.CustomerDataPanel.Size = new System.Drawing.Size(463, 232);
            this.CustomerDataPanel.TabIndex = 0;
            // 
            // PhoneAndEmailPanel
            // 
            this.PhoneAndEmailPanel.Controls.Add(this.EmailLabel);
            this.PhoneAndEmailPanel.Controls.Add(this.PhoneLabel);
            this.PhoneAndEmailPanel.Controls.Add(this.EmailTextBox);
            this.PhoneAndEmailPanel.Controls.Add(this.PhoneTextBox);
            this.PhoneAndEmailPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.PhoneAndEmailPanel.Location = new System.Drawing.Point(94, 66);
            this.PhoneAndEmailPanel.Name = "PhoneAndEmailPanel";
            this.PhoneAndEmailPanel.Size = new System.Drawing.Size(369, 56);
            this.PhoneAndEmailPanel.TabIndex = 4;
            // 
            // EmailLabel
            // 
            appearance13.BackColor = System.Drawing.Color.Transparent;
            appearance13.TextVAlignAsString = "Middle";
            this.EmailLabel.Appearance = appearance13;
            this.EmailLabel.Location = new System.Drawing.Point(0, 28);
            this.EmailLabel.Name = "EmailLabel";
            this.EmailLabel.Size = new System.Drawing.Size(130, 22);
            this.EmailLabel.TabIndex = 2;
            this.EmailLabel.Text = "Email:";
            // 
            // PhoneLabel
            // 
            appearance12.BackColor = System.Drawing.Color.Transparent;
            appearance12.TextVAlignAsString = "Middle";
            this.PhoneLabel.Appearance = appearance12;
            this.PhoneLabel.Location = new System.Drawing.Point(0, 0);
            this.PhoneLabel.Name = "PhoneLabel";
            this.PhoneLabel.Size = new System.Drawing.Size(130, 22);
            this.PhoneLabel.TabIndex = 0;
            this.PhoneLabel.Text = "Phone:";
            // 
            // EmailTextBox
            // 
            this.EmailTextBox.AutoSize = false;
            this.EmailTextBox.Location = new System.Drawing.Point(136, 28);
            this.EmailTextBox.Name = "EmailTextBox";
            this.EmailTextBox.Size = new System.Drawing.Size(219, 22);
            this.EmailTextBox.TabIndex = 3;
            // 
            // PhoneTextBox
            // 
            this.PhoneTextBox.AutoSize = false;
            this.PhoneTextBox.Location = new System.Drawing.Point(136, 0);
            this.PhoneTextBox.Name = "PhoneTextBox";
            this.PhoneTextBox.Size = new System.Drawing.Size(219, 22);
            this.PhoneTextBox.TabIndex = 1;
            // 
            // NameAndOrganizationPanel
            // 
            this.NameAndOrganizationPanel.Controls.Add(this.OrganizationNameTextBox);
            this.NameAndOrganizationPanel.Controls.Add(this.CustomerNameLabel);
            this.NameAndOrganizationPanel.Controls.Add(this.OrganizationNameLabel);
            this.NameAndOrganizationPanel.Controls.Add(this.CustomerNameTextBox);
            this.NameAndOrganizationPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.NameAndOrganizationPanel.Location = new System.Drawing.Point(94, 0);
            this.NameAndOrganizationPanel.Name = "NameAndOrganizationPanel";
            this.NameAndOrganizationPanel.Size = new System.Drawing.Size(369, 66);
            this.NameAndOrganizationPanel.TabIndex = 3;
            // 
            // ActivationIconSpacerLabel
            // 
            this.ActivationIconSpacerLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.ActivationIconSpacerLabel.Location = new System.Drawing.Point(88, 0);
            this.ActivationIconSpacerLabel.Name = "ActivationIconSpacerLabel";
            this.ActivationIconSpacerLabel.Size = new System.Drawing.Size(6, 225);
            this.ActivationIconSpacerLabel.TabIndex = 1;
            // 
            // ActivationIconPanel
            // 
            this.ActivationIconPanel.Controls.Add(this.ActivationIconLabel);
            this.ActivationIconPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.ActivationIconPanel.Location = new System.Drawing.Point(0, 0);
            this.ActivationIconPanel.Name = "ActivationIconPanel";
            this.ActivationIconPanel.Size = new System.Drawing.Size(88, 225);
            this.ActivationIconPanel.TabIndex = 0;
            // 
            // AgentLicensingForm
            // 
            this.AcceptButton = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.ClientSize = new System.Drawing.Size(470, 394);
            this.Controls.Add(this.CustomerDataPanel);
            this.Controls.Add(this.JobLicensesPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AgentLicensingForm";
            this.Text = "Job Licenses for {0}";
            this.LoadSettings += new System.EventHandler(this.AgentLicensingForm_LoadSettings);
            this.Controls.SetChildIndex(this.ButtonPanel, 0);
            this.Controls.SetChildIndex(this.JobLicensesPanel, 0);
            this.Controls.SetChildIndex(this.CustomerDataPanel, 0);
            this.ButtonPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SerialNumberTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OrganizationNameTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomerNameTextBox)).EndInit();
            this.JobLicensesPanel.ResumeLayout(false);
            this.ComponentLicensesPanel.ClientArea.ResumeLayout(false);
            this.ComponentLicensesPanel.ResumeLayout(false);
            this.SerialNumberPanel.ResumeLayout(false);
            this.CustomerDataPanel.ResumeLayout(false);
            this.PhoneAndEmailPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.EmailTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PhoneTextBox)).EndInit();
            this.NameAndOrganizationPanel.ResumeLayout(false);
            this.ActivationIconPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
