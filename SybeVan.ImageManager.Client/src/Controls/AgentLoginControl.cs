/*
 * Collects the server, port and password for an agent connection and hands them to the hosting
 * form, which listens through ConnectClicked and CancelClicked. Password edits are hashed as they
 * are typed, so Password normally holds a Base64 hash rather than the typed text. Activate shows
 * an optional message and focuses the server box, and resizing keeps the entry panel centred.
 */
using System;
using System.Windows.Forms;
using SybeVan.ImageManager.Client.Properties;
using SybeVan.ImageManager.Client.Forms;

namespace SybeVan.ImageManager.Client.Controls
{
	public partial class AgentLoginControl : UserControl
	{

		/// <summary>
		/// Forwarding to the button's Click adds outside handlers after the designer-wired
		/// ConnectButton_Click, so they run after it.
		/// </summary>
		public event EventHandler ConnectClicked
		{
			add { ConnectButton.Click += value; }
			remove { ConnectButton.Click -= value; }
		}

		public event EventHandler CancelClicked
		{
			add { CancelButton.Click += value; }
			remove { CancelButton.Click -= value; }
		}

		public AgentLoginControl()
			: base()
		{

			this.InitializeComponent();
			this.LocalizeComponent();

			// The designer leaves Connect disabled, so this call brings it in line with the
			// starting server text.
			this.HostTextEditor_ValueChanged(this, EventArgs.Empty);

		}

		public string Host
		{
			get { return this.HostTextEditor.Text; }
			set { this.HostTextEditor.Text = value; }
		}

		public int Port
		{
			// The editor limits the value to the range 1 through 65535.
			get { return (int)this.PortNumberEditor.Value; }
			set { this.PortNumberEditor.Value = value; }
		}

		private string m_password;

		public string Password
		{
			get { return m_password; }
			// The field is assigned after the editor, so Password returns exactly the given value
			// and not a hash of it.
			set { this.PasswordTextEditor.Text = value; this.m_password = value; }
		}

		public void Activate(string message)
		{

			bool hasMessage = !string.IsNullOrEmpty(message);
			this.MessageIconLabel.Visible = hasMessage;
			this.MessageLabel.Visible = hasMessage;
			this.MessageLabel.Text = message;

			this.HostTextEditor.Focus();
			this.BringToFront();
			// Pumps pending messages so the control is shown and painted before the caller
			// continues.
			Application.DoEvents();

		}

		protected override void OnVisibleChanged(EventArgs e)
		{

			base.OnVisibleChanged(e);

			if (this.Visible == true)
			{

				// Deferring the focus call lets it take effect after the visibility change has
				// finished.
				this.BeginInvoke((MethodInvoker)delegate() { this.HostTextEditor.Focus(); });

			}

		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// Centres the panel horizontally: at the designer width of 496 with a 341-wide panel,
			// Left = 248 - 170 = 78.
			ContentPanel.Left = (this.Width / 2) - (this.ContentPanel.Width / 2);
		}

		private void HostTextEditor_ValueChanged(object sender, EventArgs e)
		{
			// A server name of only whitespace keeps Connect disabled.
			ConnectButton.Enabled = this.HostTextEditor.Text.Trim().Length > 0;
		}

		private void PasswordTextEditor_ValueChanged(object sender, EventArgs e)
		{
			this.m_password = new Interface.PasswordHash().ComputeAsBase64(PasswordTextEditor.Text);
		}

		private void TextEditor_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				ConnectButton.PerformClick();
			}
		}

		private void BrowseButton_Click(object sender, EventArgs e)
		{
			using (NetworkBrowserForm networkBrowser = new NetworkBrowserForm())
			{
				if (DialogResult.OK == networkBrowser.ShowDialog(this))
				{
					this.HostTextEditor.Text = networkBrowser.SelectedItem.Name;
				}
			}
		}

		private void ConnectButton_Click(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(this.m_password) == true)
			{
				this.m_password = new Interface.PasswordHash().ComputeAsBase64(this.m_password);
			}
		}

		private void PasswordHyperlink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			using (Hyperlink linkControl = new Hyperlink())
			{
				linkControl.Url = Settings.Default.PasswordResetUrl;
				linkControl.Text = string.Format(Strings.AgentLoginControl_FirstLogin, linkControl.Url);
				// The link area covers only the URL's position inside the formatted message.
				linkControl.LinkArea = new LinkArea(linkControl.Text.IndexOf(linkControl.Url), linkControl.Url.Length);
				using (Forms.MessageBox messageBox = new Forms.MessageBox(MessageBoxIcon.Information, this.ParentForm.Text, linkControl))
				{
					messageBox.ShowDialog(this.ParentForm);
				}
			}
		}

		private void LocalizeComponent()
		{

			Localizer localizer = new Localizer();

			localizer.Localize(this.HostLabel, "AgentLoginControl_Host");
			localizer.Localize(this.PortLabel, "AgentLoginControl_Port");
			localizer.Localize(this.PasswordLabel, "AgentLoginControl_Password");
			localizer.Localize(this.PasswordHyperlink, "AgentLoginControl_PasswordLink");
			localizer.Localize(this.BrowseButton, "AgentLoginControl_Find");
			localizer.Localize(this.ConnectButton, "AgentLoginControl_Connect");
			localizer.Localize(this.CancelButton, "AgentLoginControl_Cancel");

		}

	}

}
