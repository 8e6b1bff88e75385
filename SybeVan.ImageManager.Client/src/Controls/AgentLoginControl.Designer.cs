namespace SybeVan.ImageManager.Client.Controls
{
	partial class AgentLoginControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			this.MessageLabel = new Infragistics.Win.Misc.UltraLabel();
			this.MessageIconLabel = new Infragistics.Win.Misc.UltraLabel();
			this.ContentPanel = new SybeVan.ImageManager.Client.Controls.PanelControl();
			this.PasswordHyperlink = new SybeVan.ImageManager.Client.Controls.Hyperlink();
			this.LoginIconLabel = new Infragistics.Win.Misc.UltraLabel();
			this.BrowseButton = new Infragistics.Win.Misc.UltraButton();
			this.PortNumberEditor = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.PortLabel = new Infragistics.Win.Misc.UltraLabel();
			this.CancelButton = new Infragistics.Win.Misc.UltraButton();
			this.ConnectButton = new Infragistics.Win.Misc.UltraButton();
			this.PasswordTextEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.PasswordLabel = new Infragistics.Win.Misc.UltraLabel();
			this.HostTextEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.HostLabel = new Infragistics.Win.Misc.UltraLabel();
			this.LogoPictureBox = new System.Windows.Forms.PictureBox();
			this.ContentPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.PortNumberEditor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PasswordTextEditor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.HostTextEditor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LogoPictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// MessageLabel
			// 
			appearance5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(65)))), ((int)(((byte)(68)))));
			appearance5.TextVAlignAsString = "Middle";
			this.MessageLabel.Appearance = appearance5;
			this.MessageLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.MessageLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.MessageLabel.ImageSize = new System.Drawing.Size(48, 48);
			this.MessageLabel.Location = new System.Drawing.Point(94, 34);
			this.MessageLabel.Name = "MessageLabel";
			this.MessageLabel.Padding = new System.Drawing.Size(8, 0);
			this.MessageLabel.Size = new System.Drawing.Size(376, 52);
			this.MessageLabel.TabIndex = 8;
			this.MessageLabel.Text = "[Message]";
			// 
			// MessageIconLabel
			// 
			appearance1.Image = global::SybeVan.ImageManager.Client.Properties.Resources.Failure_48x48;
			appearance1.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance1.ImageVAlign = Infragistics.Win.VAlign.Top;
			appearance1.TextVAlignAsString = "Middle";
			this.MessageIconLabel.Appearance = appearance1;
			this.MessageIconLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.MessageIconLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.MessageIconLabel.ImageSize = new System.Drawing.Size(48, 48);
			this.MessageIconLabel.Location = new System.Drawing.Point(26, 34);
			this.MessageIconLabel.Name = "MessageIconLabel";
			this.MessageIconLabel.Padding = new System.Drawing.Size(0, 2);
			this.MessageIconLabel.Size = new System.Drawing.Size(68, 228);
			this.MessageIconLabel.TabIndex = 7;
			// 
			// ContentPanel
			// 
			this.ContentPanel.AutoScroll = true;
			this.ContentPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(245)))), ((int)(((byte)(250)))));
			this.ContentPanel.BorderStyle = SybeVan.ImageManager.Client.Controls.PanelControl.PanelBorderStyle.Solid;
			this.ContentPanel.Controls.Add(this.PasswordHyperlink);
			this.ContentPanel.Controls.Add(this.LoginIconLabel);
			this.ContentPanel.Controls.Add(this.BrowseButton);
			this.ContentPanel.Controls.Add(this.PortNumberEditor);
			this.ContentPanel.Controls.Add(this.PortLabel);
			this.ContentPanel.Controls.Add(this.CancelButton);
			this.ContentPanel.Controls.Add(this.ConnectButton);
			this.ContentPanel.Controls.Add(this.PasswordTextEditor);
			this.ContentPanel.Controls.Add(this.PasswordLabel);
			this.ContentPanel.Controls.Add(this.HostTextEditor);
			this.ContentPanel.Controls.Add(this.HostLabel);
			this.ContentPanel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(216)))), ((int)(((byte)(227)))));
			this.ContentPanel.Location = new System.Drawing.Point(82, 118);
			this.ContentPanel.Name = "ContentPanel";
			this.ContentPanel.Padding = new System.Windows.Forms.Padding(2);
			this.ContentPanel.Size = new System.Drawing.Size(341, 191);
			this.ContentPanel.TabIndex = 9;
			this.ContentPanel.TabStop = false;
			// 
			// PasswordHyperlink
			// 
			this.PasswordHyperlink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.PasswordHyperlink.Font = new System.Drawing.Font("Segoe UI", 8.25F);
			this.PasswordHyperlink.Location = new System.Drawing.Point(85, 111);
			this.PasswordHyperlink.Name = "PasswordHyperlink";
			this.PasswordHyperlink.Size = new System.Drawing.Size(225, 21);
			this.PasswordHyperlink.TabIndex = 10;
			this.PasswordHyperlink.TabStop = true;
			this.PasswordHyperlink.Text = "I don\'t know my password";
			this.PasswordHyperlink.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.PasswordHyperlink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.PasswordHyperlink_LinkClicked);
			// 
			// LoginIconLabel
			// 
			appearance2.BackColor = System.Drawing.Color.Transparent;
			appearance2.Image = global::SybeVan.ImageManager.Client.Properties.Resources.Agent_Login_48x48;
			appearance2.ImageHAlign = Infragistics.Win.HAlign.Center;
			appearance2.ImageVAlign = Infragistics.Win.VAlign.Middle;
			appearance2.TextVAlignAsString = "Middle";
			this.LoginIconLabel.Appearance = appearance2;
			this.LoginIconLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.LoginIconLabel.ImageSize = new System.Drawing.Size(48, 48);
			this.LoginIconLabel.Location = new System.Drawing.Point(7, 18);
			this.LoginIconLabel.Name = "LoginIconLabel";
			this.LoginIconLabel.Padding = new System.Drawing.Size(0, 2);
			this.LoginIconLabel.Size = new System.Drawing.Size(72, 72);
			this.LoginIconLabel.TabIndex = 9;
			// 
			// BrowseButton
			// 
			this.BrowseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			appearance4.FontData.Name = "Microsoft Sans Serif";
			appearance4.ForeColor = System.Drawing.SystemColors.ControlText;
			appearance4.Image = global::SybeVan.ImageManager.Client.Properties.Resources.Computer_Networked_16x16;
			appearance4.ImageHAlign = Infragistics.Win.HAlign.Left;
			appearance4.ImageVAlign = Infragistics.Win.VAlign.Top;
			this.BrowseButton.Appearance = appearance4;
			this.BrowseButton.Location = new System.Drawing.Point(225, 51);
			this.BrowseButton.Name = "BrowseButton";
			this.BrowseButton.Size = new System.Drawing.Size(94, 26);
			this.BrowseButton.TabIndex = 4;
			this.BrowseButton.Text = "Find...";
			this.BrowseButton.Click += new System.EventHandler(this.BrowseButton_Click);
			// 
			// PortNumberEditor
			// 
			this.PortNumberEditor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			appearance6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(249)))), ((int)(((byte)(252)))));
			appearance6.TextHAlignAsString = "Left";
			appearance6.TextVAlignAsString = "Middle";
			this.PortNumberEditor.Appearance = appearance6;
			this.PortNumberEditor.AutoSize = false;
			this.PortNumberEditor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(249)))), ((int)(((byte)(252)))));
			this.PortNumberEditor.Location = new System.Drawing.Point(170, 52);
			this.PortNumberEditor.MaskInput = "nnnnn";
			this.PortNumberEditor.MaxValue = 65535;
			this.PortNumberEditor.MinValue = 1;
			this.PortNumberEditor.Name = "PortNumberEditor";
			this.PortNumberEditor.Size = new System.Drawing.Size(42, 24);
			this.PortNumberEditor.TabIndex = 3;
			this.PortNumberEditor.Value = 56765;
			this.PortNumberEditor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextEditor_KeyDown);
			// 
			// PortLabel
			// 
			this.PortLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			appearance7.BackColor = System.Drawing.Color.Transparent;
			appearance7.ForeColor = System.Drawing.SystemColors.ControlText;
			appearance7.TextVAlignAsString = "Middle";
			this.PortLabel.Appearance = appearance7;
			this.PortLabel.Location = new System.Drawing.Point(85, 54);
			this.PortLabel.Name = "PortLabel";
			this.PortLabel.Size = new System.Drawing.Size(80, 25);
			this.PortLabel.TabIndex = 2;
			this.PortLabel.Text = "Port:";
			// 
			// CancelButton
			// 
			this.CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			appearance8.ForeColor = System.Drawing.SystemColors.ControlText;
			this.CancelButton.Appearance = appearance8;
			this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelButton.Location = new System.Drawing.Point(244, 143);
			this.CancelButton.Name = "CancelButton";
			this.CancelButton.Size = new System.Drawing.Size(75, 26);
			this.CancelButton.TabIndex = 8;
			this.CancelButton.Text = "Cancel";
			// 
			// ConnectButton
			// 
			this.ConnectButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			appearance3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ConnectButton.Appearance = appearance3;
			this.ConnectButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ConnectButton.Enabled = false;
			this.ConnectButton.Location = new System.Drawing.Point(163, 143);
			this.ConnectButton.Name = "ConnectButton";
			this.ConnectButton.Size = new System.Drawing.Size(75, 26);
			this.ConnectButton.TabIndex = 7;
			this.ConnectButton.Text = "Connect";
			this.ConnectButton.Click += new System.EventHandler(this.ConnectButton_Click);
			// 
			// PasswordTextEditor
			// 
			this.PasswordTextEditor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			appearance9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(249)))), ((int)(((byte)(252)))));
			appearance9.TextVAlignAsString = "Middle";
			this.PasswordTextEditor.Appearance = appearance9;
			this.PasswordTextEditor.AutoSize = false;
			this.PasswordTextEditor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(249)))), ((int)(((byte)(252)))));
			this.PasswordTextEditor.Location = new System.Drawing.Point(170, 82);
			this.PasswordTextEditor.Name = "PasswordTextEditor";
			this.PasswordTextEditor.PasswordChar = '●';
			this.PasswordTextEditor.Size = new System.Drawing.Size(149, 24);
			this.PasswordTextEditor.TabIndex = 6;
			this.PasswordTextEditor.ValueChanged += new System.EventHandler(this.PasswordTextEditor_ValueChanged);
			this.PasswordTextEditor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextEditor_KeyDown);
			// 
			// PasswordLabel
			// 
			this.PasswordLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			appearance10.BackColor = System.Drawing.Color.Transparent;
			appearance10.ForeColor = System.Drawing.SystemColors.ControlText;
			appearance10.TextVAlignAsString = "Middle";
			this.PasswordLabel.Appearance = appearance10;
			this.PasswordLabel.Location = new System.Drawing.Point(85, 84);
			this.PasswordLabel.Name = "PasswordLabel";
			this.PasswordLabel.Size = new System.Drawing.Size(79, 21);
			this.PasswordLabel.TabIndex = 5;
			this.PasswordLabel.Text = "Password:";
			// 
			// HostTextEditor
			// 
			this.HostTextEditor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			appearance11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(249)))), ((int)(((byte)(252)))));
			appearance11.TextVAlignAsString = "Middle";
			this.HostTextEditor.Appearance = appearance11;
			this.HostTextEditor.AutoSize = false;
			this.HostTextEditor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(249)))), ((int)(((byte)(252)))));
			this.HostTextEditor.Location = new System.Drawing.Point(170, 22);
			this.HostTextEditor.Name = "HostTextEditor";
			this.HostTextEditor.Size = new System.Drawing.Size(149, 24);
			this.HostTextEditor.TabIndex = 1;
			this.HostTextEditor.Text = "localhost";
			this.HostTextEditor.ValueChanged += new System.EventHandler(this.HostTextEditor_ValueChanged);
			this.HostTextEditor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextEditor_KeyDown);
			// 
			// HostLabel
			// 
			this.HostLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			appearance12.BackColor = System.Drawing.Color.Transparent;
			appearance12.ForeColor = System.Drawing.SystemColors.ControlText;
			appearance12.TextVAlignAsString = "Middle";
			this.HostLabel.Appearance = appearance12;
			this.HostLabel.Location = new System.Drawing.Point(85, 24);
			this.HostLabel.Name = "HostLabel";
			this.HostLabel.Size = new System.Drawing.Size(79, 21);
			this.HostLabel.TabIndex = 0;
			this.HostLabel.Text = "Server:";
			// 
			// LogoPictureBox
			// 
			this.LogoPictureBox.BackColor = System.Drawing.Color.Transparent;
			this.LogoPictureBox.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.LogoPictureBox.Image = global::SybeVan.ImageManager.Client.Properties.Resources.Logo_About;
			this.LogoPictureBox.Location = new System.Drawing.Point(26, 262);
			this.LogoPictureBox.Name = "LogoPictureBox";
			this.LogoPictureBox.Size = new System.Drawing.Size(444, 102);
			this.LogoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.LogoPictureBox.TabIndex = 10;
			this.LogoPictureBox.TabStop = false;
			// 
			// AgentLoginControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.ContentPanel);
			this.Controls.Add(this.MessageLabel);
			this.Controls.Add(this.MessageIconLabel);
			this.Controls.Add(this.LogoPictureBox);
			this.DoubleBuffered = true;
			this.Name = "AgentLoginControl";
			this.Padding = new System.Windows.Forms.Padding(26, 34, 26, 26);
			this.Size = new System.Drawing.Size(496, 390);
			this.ContentPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.PortNumberEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PasswordTextEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.HostTextEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LogoPictureBox)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		internal Infragistics.Win.Misc.UltraLabel MessageLabel;
		internal Infragistics.Win.Misc.UltraLabel MessageIconLabel;
		private PanelControl ContentPanel;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor PortNumberEditor;
		private Infragistics.Win.Misc.UltraLabel PortLabel;
		private Infragistics.Win.Misc.UltraButton CancelButton;
		private Infragistics.Win.Misc.UltraButton ConnectButton;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor PasswordTextEditor;
		private Infragistics.Win.Misc.UltraLabel PasswordLabel;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor HostTextEditor;
		private Infragistics.Win.Misc.UltraLabel HostLabel;
		private Infragistics.Win.Misc.UltraButton BrowseButton;
		internal Infragistics.Win.Misc.UltraLabel LoginIconLabel;
		private Hyperlink PasswordHyperlink;
		private System.Windows.Forms.PictureBox LogoPictureBox;
	}
}
