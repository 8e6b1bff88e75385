namespace SybeVan.ImageManager.Client.Forms
{
	partial class AgentActivationForm
	{
		private System.ComponentModel.IContainer components;
		protected Infragistics.Win.Misc.UltraButton ActivateButton;
		protected Infragistics.Win.Misc.UltraButton Cancel_Button;
		private Infragistics.Win.Misc.UltraLabel OptionalLabel;
		private Infragistics.Win.Misc.UltraLabel SerialNumberLabel;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor SerialNumberTextEditor;
		private Infragistics.Win.Misc.UltraLabel CustomerNameLabel;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor CustomerNameTextEditor;
		private Infragistics.Win.Misc.UltraLabel ManualLabel;
		private Infragistics.Win.Misc.UltraLabel AutomaticLabel;

		private void InitializeComponent()
		{
			Infragistics.Win.Appearance optionalAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance serialNumberLabelAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance serialNumberEditorAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance customerNameLabelAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance customerNameEditorAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance manualAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance automaticAppearance = new Infragistics.Win.Appearance();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AgentActivationForm));
			this.ActivateButton = new Infragistics.Win.Misc.UltraButton();
			this.Cancel_Button = new Infragistics.Win.Misc.UltraButton();
			this.OptionalLabel = new Infragistics.Win.Misc.UltraLabel();
			this.SerialNumberLabel = new Infragistics.Win.Misc.UltraLabel();
			this.SerialNumberTextEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.CustomerNameLabel = new Infragistics.Win.Misc.UltraLabel();
			this.CustomerNameTextEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ManualLabel = new Infragistics.Win.Misc.UltraLabel();
			this.AutomaticLabel = new Infragistics.Win.Misc.UltraLabel();
			((System.ComponentModel.ISupportInitialize)(this.SerialNumberTextEditor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CustomerNameTextEditor)).BeginInit();
			this.SuspendLayout();
			// 
			// ActivateButton
			// 
			this.ActivateButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.ActivateButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ActivateButton.Location = new System.Drawing.Point(200, 229);
			this.ActivateButton.Name = "ActivateButton";
			this.ActivateButton.Size = new System.Drawing.Size(103, 26);
			this.ActivateButton.TabIndex = 4;
			this.ActivateButton.Tag = "";
			this.ActivateButton.Text = "&Activate";
			// 
			// Cancel_Button
			// 
			this.Cancel_Button.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.Cancel_Button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cancel_Button.Location = new System.Drawing.Point(309, 229);
			this.Cancel_Button.Name = "Cancel_Button";
			this.Cancel_Button.Size = new System.Drawing.Size(100, 26);
			this.Cancel_Button.TabIndex = 5;
			this.Cancel_Button.Tag = "";
			this.Cancel_Button.Text = "&Cancel";
			// 
			// OptionalLabel
			// 
			optionalAppearance.BackColor = System.Drawing.Color.Transparent;
			optionalAppearance.TextVAlignAsString = "Middle";
			this.OptionalLabel.Appearance = optionalAppearance;
			this.OptionalLabel.Location = new System.Drawing.Point(329, 97);
			this.OptionalLabel.Name = "OptionalLabel";
			this.OptionalLabel.Size = new System.Drawing.Size(91, 21);
			this.OptionalLabel.TabIndex = 16;
			this.OptionalLabel.Text = "(optional)";
			// 
			// SerialNumberLabel
			// 
			serialNumberLabelAppearance.BackColor = System.Drawing.Color.Transparent;
			serialNumberLabelAppearance.TextVAlignAsString = "Middle";
			this.SerialNumberLabel.Appearance = serialNumberLabelAppearance;
			this.SerialNumberLabel.Location = new System.Drawing.Point(21, 125);
			this.SerialNumberLabel.Name = "SerialNumberLabel";
			this.SerialNumberLabel.Size = new System.Drawing.Size(131, 21);
			this.SerialNumberLabel.TabIndex = 14;
			this.SerialNumberLabel.Text = "Serial Number:";
			// 
			// SerialNumberTextEditor
			// 
			serialNumberEditorAppearance.BackColor = System.Drawing.Color.FromArgb(248, 249, 252);
			this.SerialNumberTextEditor.Appearance = serialNumberEditorAppearance;
			this.SerialNumberTextEditor.BackColor = System.Drawing.Color.FromArgb(248, 249, 252);
			this.SerialNumberTextEditor.Location = new System.Drawing.Point(158, 124);
			this.SerialNumberTextEditor.Name = "SerialNumberTextEditor";
			this.SerialNumberTextEditor.Size = new System.Drawing.Size(165, 21);
			this.SerialNumberTextEditor.TabIndex = 15;
			// 
			// CustomerNameLabel
			// 
			customerNameLabelAppearance.BackColor = System.Drawing.Color.Transparent;
			customerNameLabelAppearance.TextVAlignAsString = "Middle";
			this.CustomerNameLabel.Appearance = customerNameLabelAppearance;
			this.CustomerNameLabel.Location = new System.Drawing.Point(21, 97);
			this.CustomerNameLabel.Name = "CustomerNameLabel";
			this.CustomerNameLabel.Size = new System.Drawing.Size(131, 21);
			this.CustomerNameLabel.TabIndex = 12;
			this.CustomerNameLabel.Text = "Customer Name:";
			// 
			// CustomerNameTextEditor
			// 
			customerNameEditorAppearance.BackColor = System.Drawing.Color.FromArgb(248, 249, 252);
			this.CustomerNameTextEditor.Appearance = customerNameEditorAppearance;
			this.CustomerNameTextEditor.BackColor = System.Drawing.Color.FromArgb(248, 249, 252);
			this.CustomerNameTextEditor.Location = new System.Drawing.Point(158, 96);
			this.CustomerNameTextEditor.Name = "CustomerNameTextEditor";
			this.CustomerNameTextEditor.Size = new System.Drawing.Size(165, 21);
			this.CustomerNameTextEditor.TabIndex = 13;
			// 
			// ManualLabel
			// 
			manualAppearance.BackColor = System.Drawing.Color.Transparent;
			this.ManualLabel.Appearance = manualAppearance;
			this.ManualLabel.Location = new System.Drawing.Point(21, 173);
			this.ManualLabel.Name = "ManualLabel";
			this.ManualLabel.Size = new System.Drawing.Size(386, 51);
			this.ManualLabel.TabIndex = 17;
			this.ManualLabel.Text = "To activate this product manually please visit http://forum.vendor.example/Community/web2case/.";
			// 
			// AutomaticLabel
			// 
			automaticAppearance.BackColor = System.Drawing.Color.Transparent;
			this.AutomaticLabel.Appearance = automaticAppearance;
			this.AutomaticLabel.Location = new System.Drawing.Point(21, 22);
			this.AutomaticLabel.Name = "AutomaticLabel";
			this.AutomaticLabel.Size = new System.Drawing.Size(386, 70);
			this.AutomaticLabel.TabIndex = 19;
			this.AutomaticLabel.Text = resources.GetString("AutomaticLabel.Text");
			// 
			// AgentActivationForm
			// 
			this.AcceptButton = this.ActivateButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
			this.CancelButton = this.Cancel_Button;
			this.ClientSize = new System.Drawing.Size(432, 276);
			this.Controls.Add(this.AutomaticLabel);
			this.Controls.Add(this.ManualLabel);
			this.Controls.Add(this.OptionalLabel);
			this.Controls.Add(this.SerialNumberLabel);
			this.Controls.Add(this.SerialNumberTextEditor);
			this.Controls.Add(this.CustomerNameLabel);
			this.Controls.Add(this.CustomerNameTextEditor);
			this.Controls.Add(this.Cancel_Button);
			this.Controls.Add(this.ActivateButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AgentActivationForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Activate {0}";
			((System.ComponentModel.ISupportInitialize)(this.SerialNumberTextEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.CustomerNameTextEditor)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
