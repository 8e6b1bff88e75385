/*
 * Shows details of a source volume snapshot and lets the user edit the destination filename and
 * the snapshot password of a HeadStartTarget. Handlers attached to LoadSettings and SaveSettings
 * in InitializeComponent move the data: the load handler fills the labels and copies the stored
 * password into m_password, the password button can replace it, and the save handler writes both
 * values back to the target. In read-only mode the filename cannot be edited, but saving stays
 * possible for encrypted sources so that a password can still be entered.
 */
#region Using
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using SybeVan.ImageManager.Client.Properties;
using SybeVan.ImageManager.Client.Support;
using SybeVan.ImageManager.Interface;
#endregion

namespace SybeVan.ImageManager.Client.Forms
{
	public class HeadStartTargetSettingsForm : SettingsForm
	{
		private HeadStartTarget m_target;
		/// <summary>
		/// Pending password, written to the target only by the SaveSettings handler.
		/// </summary>
		private string m_password;
		private bool m_readonly;

		private IContainer components;
		private UltraLabel DestinationLabel;
		private UltraTextEditor DestinationFilePrefixEditor;
		private Label SpacerLabel;
		private UltraLabel FilenameLabel;
		private UltraLabel FilenamePromptLabel;
		private UltraButton PasswordButton;
		private UltraLabel EncryptedLabel;
		private UltraLabel SourceLabel;
		private UltraLabel EncryptedPromptLabel;
		private UltraLabel VolumeLabel;
		private UltraLabel VolumeTypePromptLabel;
		private UltraLabel FileSizeLabel;
		private UltraLabel VolumePromptLabel;
		private UltraLabel FileSizePromptLabel;
		private UltraLabel VolumeTypeLabel;

		public HeadStartTargetSettingsForm(HeadStartTarget target, bool readOnly)
		{
			InitializeComponent();
			LocalizeComponent();

			m_target = target;
			m_readonly = readOnly;
		}

		public string DestinationFilename
		{
			// Drops any extension the user typed, so "backup.spf" gives "backup".
			get { return Path.GetFileNameWithoutExtension(this.DestinationFilePrefixEditor.Text); }
		}

		private void HeadStartTargetSettingsForm_LoadSettings(object sender, EventArgs e)
		{
			VolumeSnapshot source = m_target.SourceSnapshot;

			this.VolumeLabel.Text = source.Volume + ":";
			this.VolumeTypeLabel.Text = source.VolumeType.ToString().ToUpper();
			this.FilenameLabel.Text = source.Filename;
			this.FileSizeLabel.Text = MegabyteRange.Format(source.FileSizeMB);
			this.EncryptedLabel.Text = source.IsEncrypted ? Strings.HeadStartTargetSettingsForm_Yes : Strings.HeadStartTargetSettingsForm_No;
			this.PasswordButton.Enabled = source.IsEncrypted;
			m_password = m_target.SourceSnapshotPassword;
			// Only the base name is editable; the save handler reattaches the original extension.
			this.DestinationFilePrefixEditor.Text = Path.GetFileNameWithoutExtension(m_target.DestinationFilename);
			this.DestinationFilePrefixEditor.Enabled = !m_readonly;
			// Equivalent to !m_readonly || source.IsEncrypted, so a read-only form can still save
			// a password for an encrypted snapshot.
			this.SaveButton.Enabled = !m_readonly || (m_readonly && source.IsEncrypted);
		}

		private void HeadStartTargetSettingsForm_SaveSettings(object sender, CancelEventArgs e)
		{
			m_target.SourceSnapshotPassword = m_password;
			// The typed extension is ignored and the target's existing one kept: typing "new.txt"
			// over "C_VOL-b0001.spf" stores "new.spf".
			m_target.DestinationFilename = Path.GetFileNameWithoutExtension(this.DestinationFilePrefixEditor.Text) + Path.GetExtension(m_target.DestinationFilename);
		}

		private void PasswordButton_Click(object sender, EventArgs e)
		{
			HandleExceptions(() =>
				{
					using (HeadStartImagePasswordForm form = new HeadStartImagePasswordForm())
					{
						// Only an OK result replaces the password; any other result keeps the
						// previous value.
						if (form.ShowDialog(this) == DialogResult.OK)
						{
							m_password = form.Password;
						}
					}
				});
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void LocalizeComponent()
		{
			Text = Strings.HeadStartTargetSettingsForm_Title;
			SourceLabel.Text = Strings.HeadStartTargetSettingsForm_Source;
			VolumePromptLabel.Text = Strings.HeadStartTargetSettingsForm_Volume;
			VolumeTypePromptLabel.Text = Strings.HeadStartTargetSettingsForm_Type;
			FilenamePromptLabel.Text = Strings.HeadStartTargetSettingsForm_Filename;
			FileSizePromptLabel.Text = Strings.HeadStartTargetSettingsForm_FileSize;
			EncryptedPromptLabel.Text = Strings.HeadStartTargetSettingsForm_Encrypted;
			PasswordButton.Text = Strings.HeadStartTargetSettingsForm_Password;
			DestinationLabel.Text = Strings.HeadStartTargetSettingsForm_Destination;
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			Infragistics.Win.Appearance destinationAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance filenameAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance filenamePromptAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance encryptedAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance sourceAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance encryptedPromptAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance volumeAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance volumeTypePromptAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance fileSizeAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance volumePromptAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance fileSizePromptAppearance = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance volumeTypeAppearance = new Infragistics.Win.Appearance();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(HeadStartTargetSettingsForm));
			this.DestinationLabel = new UltraLabel();
			this.DestinationFilePrefixEditor = new UltraTextEditor();
			this.SpacerLabel = new Label();
			this.FilenameLabel = new UltraLabel();
			this.FilenamePromptLabel = new UltraLabel();
			this.PasswordButton = new UltraButton();
			this.EncryptedLabel = new UltraLabel();
			this.SourceLabel = new UltraLabel();
			this.EncryptedPromptLabel = new UltraLabel();
			this.VolumeLabel = new UltraLabel();
			this.VolumeTypePromptLabel = new UltraLabel();
			this.FileSizeLabel = new UltraLabel();
			this.VolumePromptLabel = new UltraLabel();
			this.FileSizePromptLabel = new UltraLabel();
			this.VolumeTypeLabel = new UltraLabel();
			((ISupportInitialize)(this.DestinationFilePrefixEditor)).BeginInit();
			this.SuspendLayout();
			// 
			// CancelButton_
			// 
			this.CancelButton_.Location = new Point(263, 12);
			// 
			// SaveButton
			// 
			this.SaveButton.Location = new Point(181, 12);
			// 
			// DestinationLabel
			// 
			this.DestinationLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			destinationAppearance.BackColor = Color.Transparent;
			destinationAppearance.TextVAlignAsString = "Middle";
			this.DestinationLabel.Appearance = destinationAppearance;
			this.DestinationLabel.Location = new Point(12, 148);
			this.DestinationLabel.Name = "DestinationLabel";
			this.DestinationLabel.Size = new Size(173, 21);
			this.DestinationLabel.TabIndex = 110;
			this.DestinationLabel.Text = "HeadStartTargetSettingsForm_Destination";
			// 
			// DestinationFilePrefixEditor
			// 
			this.DestinationFilePrefixEditor.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.DestinationFilePrefixEditor.Location = new Point(191, 148);
			this.DestinationFilePrefixEditor.Name = "DestinationFilePrefixEditor";
			this.DestinationFilePrefixEditor.Size = new Size(157, 21);
			this.DestinationFilePrefixEditor.TabIndex = 109;
			this.DestinationFilePrefixEditor.Text = "C_VOL-b0001";
			// 
			// SpacerLabel
			// 
			this.SpacerLabel.Dock = DockStyle.Bottom;
			this.SpacerLabel.Location = new Point(10, 175);
			this.SpacerLabel.Name = "SpacerLabel";
			this.SpacerLabel.Size = new Size(352, 1);
			this.SpacerLabel.TabIndex = 127;
			// 
			// FilenameLabel
			// 
			this.FilenameLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			filenameAppearance.BackColor = Color.Transparent;
			filenameAppearance.TextVAlignAsString = "Middle";
			this.FilenameLabel.Appearance = filenameAppearance;
			this.FilenameLabel.Location = new Point(127, 74);
			this.FilenameLabel.Name = "FilenameLabel";
			this.FilenameLabel.Size = new Size(216, 14);
			this.FilenameLabel.TabIndex = 160;
			this.FilenameLabel.Text = "C_VOL-b001-i930.spf";
			// 
			// FilenamePromptLabel
			// 
			filenamePromptAppearance.BackColor = Color.Transparent;
			filenamePromptAppearance.FontData.BoldAsString = "False";
			filenamePromptAppearance.ForeColor = Color.Gray;
			filenamePromptAppearance.TextVAlignAsString = "Middle";
			this.FilenamePromptLabel.Appearance = filenamePromptAppearance;
			this.FilenamePromptLabel.Location = new Point(34, 74);
			this.FilenamePromptLabel.Name = "FilenamePromptLabel";
			this.FilenamePromptLabel.Size = new Size(87, 14);
			this.FilenamePromptLabel.TabIndex = 159;
			this.FilenamePromptLabel.Text = "HeadStartTargetSettingsForm_Filename";
			this.FilenamePromptLabel.UseAppStyling = false;
			// 
			// PasswordButton
			// 
			this.PasswordButton.Location = new Point(250, 108);
			this.PasswordButton.Name = "PasswordButton";
			this.PasswordButton.Size = new Size(98, 26);
			this.PasswordButton.TabIndex = 158;
			this.PasswordButton.Text = "HeadStartTargetSettingsForm_Password";
			this.PasswordButton.Click += new EventHandler(this.PasswordButton_Click);
			// 
			// EncryptedLabel
			// 
			this.EncryptedLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			encryptedAppearance.BackColor = Color.Transparent;
			encryptedAppearance.TextVAlignAsString = "Middle";
			this.EncryptedLabel.Appearance = encryptedAppearance;
			this.EncryptedLabel.Location = new Point(127, 114);
			this.EncryptedLabel.Name = "EncryptedLabel";
			this.EncryptedLabel.Size = new Size(112, 14);
			this.EncryptedLabel.TabIndex = 157;
			this.EncryptedLabel.Text = "Yes";
			// 
			// SourceLabel
			// 
			sourceAppearance.BackColor = Color.Transparent;
			sourceAppearance.TextVAlignAsString = "Middle";
			this.SourceLabel.Appearance = sourceAppearance;
			this.SourceLabel.Location = new Point(12, 12);
			this.SourceLabel.Name = "SourceLabel";
			this.SourceLabel.Size = new Size(330, 14);
			this.SourceLabel.TabIndex = 147;
			this.SourceLabel.Text = "HeadStartTargetSettingsForm_Source";
			// 
			// EncryptedPromptLabel
			// 
			encryptedPromptAppearance.BackColor = Color.Transparent;
			encryptedPromptAppearance.FontData.BoldAsString = "False";
			encryptedPromptAppearance.ForeColor = Color.Gray;
			encryptedPromptAppearance.TextVAlignAsString = "Middle";
			this.EncryptedPromptLabel.Appearance = encryptedPromptAppearance;
			this.EncryptedPromptLabel.Location = new Point(34, 114);
			this.EncryptedPromptLabel.Name = "EncryptedPromptLabel";
			this.EncryptedPromptLabel.Size = new Size(87, 14);
			this.EncryptedPromptLabel.TabIndex = 156;
			this.EncryptedPromptLabel.Text = "HeadStartTargetSettingsForm_Encrypted";
			this.EncryptedPromptLabel.UseAppStyling = false;
			// 
			// VolumeLabel
			// 
			this.VolumeLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			volumeAppearance.BackColor = Color.Transparent;
			volumeAppearance.TextVAlignAsString = "Middle";
			this.VolumeLabel.Appearance = volumeAppearance;
			this.VolumeLabel.Location = new Point(127, 34);
			this.VolumeLabel.Name = "VolumeLabel";
			this.VolumeLabel.Size = new Size(212, 14);
			this.VolumeLabel.TabIndex = 151;
			this.VolumeLabel.Text = "C:";
			// 
			// VolumeTypePromptLabel
			// 
			volumeTypePromptAppearance.BackColor = Color.Transparent;
			volumeTypePromptAppearance.FontData.BoldAsString = "False";
			volumeTypePromptAppearance.ForeColor = Color.Gray;
			volumeTypePromptAppearance.TextVAlignAsString = "Middle";
			this.VolumeTypePromptLabel.Appearance = volumeTypePromptAppearance;
			this.VolumeTypePromptLabel.Location = new Point(34, 54);
			this.VolumeTypePromptLabel.Name = "VolumeTypePromptLabel";
			this.VolumeTypePromptLabel.Size = new Size(87, 14);
			this.VolumeTypePromptLabel.TabIndex = 152;
			this.VolumeTypePromptLabel.Text = "HeadStartTargetSettingsForm_Type";
			this.VolumeTypePromptLabel.UseAppStyling = false;
			// 
			// FileSizeLabel
			// 
			this.FileSizeLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			fileSizeAppearance.BackColor = Color.Transparent;
			fileSizeAppearance.TextVAlignAsString = "Middle";
			this.FileSizeLabel.Appearance = fileSizeAppearance;
			this.FileSizeLabel.Location = new Point(127, 94);
			this.FileSizeLabel.Name = "FileSizeLabel";
			this.FileSizeLabel.Size = new Size(216, 14);
			this.FileSizeLabel.TabIndex = 155;
			this.FileSizeLabel.Text = "235.7 GB";
			// 
			// VolumePromptLabel
			// 
			volumePromptAppearance.BackColor = Color.Transparent;
			volumePromptAppearance.FontData.BoldAsString = "False";
			volumePromptAppearance.ForeColor = Color.Gray;
			volumePromptAppearance.TextVAlignAsString = "Middle";
			this.VolumePromptLabel.Appearance = volumePromptAppearance;
			this.VolumePromptLabel.Location = new Point(34, 34);
			this.VolumePromptLabel.Name = "VolumePromptLabel";
			this.VolumePromptLabel.Size = new Size(87, 14);
			this.VolumePromptLabel.TabIndex = 150;
			this.VolumePromptLabel.Text = "HeadStartTargetSettingsForm_Volume";
			this.VolumePromptLabel.UseAppStyling = false;
			// 
			// FileSizePromptLabel
			// 
			fileSizePromptAppearance.BackColor = Color.Transparent;
			fileSizePromptAppearance.FontData.BoldAsString = "False";
			fileSizePromptAppearance.ForeColor = Color.Gray;
			fileSizePromptAppearance.TextVAlignAsString = "Middle";
			this.FileSizePromptLabel.Appearance = fileSizePromptAppearance;
			this.FileSizePromptLabel.Location = new Point(34, 94);
			this.FileSizePromptLabel.Name = "FileSizePromptLabel";
			this.FileSizePromptLabel.Size = new Size(87, 14);
			this.FileSizePromptLabel.TabIndex = 154;
			this.FileSizePromptLabel.Text = "HeadStartTargetSettingsForm_Filename";
			this.FileSizePromptLabel.UseAppStyling = false;
			// 
			// VolumeTypeLabel
			// 
			this.VolumeTypeLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			volumeTypeAppearance.BackColor = Color.Transparent;
			volumeTypeAppearance.TextVAlignAsString = "Middle";
			this.VolumeTypeLabel.Appearance = volumeTypeAppearance;
			this.VolumeTypeLabel.Location = new Point(127, 54);
			this.VolumeTypeLabel.Name = "VolumeTypeLabel";
			this.VolumeTypeLabel.Size = new Size(216, 14);
			this.VolumeTypeLabel.TabIndex = 153;
			this.VolumeTypeLabel.Text = "NTFS";
			// 
			// HeadStartTargetSettingsForm
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.ClientSize = new Size(372, 229);
			this.Controls.Add(this.DestinationLabel);
			this.Controls.Add(this.FilenameLabel);
			this.Controls.Add(this.DestinationFilePrefixEditor);
			this.Controls.Add(this.FilenamePromptLabel);
			this.Controls.Add(this.PasswordButton);
			this.Controls.Add(this.EncryptedLabel);
			this.Controls.Add(this.SourceLabel);
			this.Controls.Add(this.EncryptedPromptLabel);
			this.Controls.Add(this.VolumeLabel);
			this.Controls.Add(this.VolumeTypePromptLabel);
			this.Controls.Add(this.FileSizeLabel);
			this.Controls.Add(this.VolumePromptLabel);
			this.Controls.Add(this.FileSizePromptLabel);
			this.Controls.Add(this.VolumeTypeLabel);
			this.Controls.Add(this.SpacerLabel);
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.Name = "HeadStartTargetSettingsForm";
			this.Padding = new Padding(10, 2, 10, 3);
			this.Text = "HeadStartTargetSettingsForm_Title";
			this.LoadSettings += new EventHandler(this.HeadStartTargetSettingsForm_LoadSettings);
			this.SaveSettings += new CancelEventHandler(this.HeadStartTargetSettingsForm_SaveSettings);
			this.Controls.SetChildIndex(this.SpacerLabel, 0);
			this.Controls.SetChildIndex(this.VolumeTypeLabel, 0);
			this.Controls.SetChildIndex(this.FileSizePromptLabel, 0);
			this.Controls.SetChildIndex(this.VolumePromptLabel, 0);
			this.Controls.SetChildIndex(this.FileSizeLabel, 0);
			this.Controls.SetChildIndex(this.VolumeTypePromptLabel, 0);
			this.Controls.SetChildIndex(this.VolumeLabel, 0);
			this.Controls.SetChildIndex(this.EncryptedPromptLabel, 0);
			this.Controls.SetChildIndex(this.SourceLabel, 0);
			this.Controls.SetChildIndex(this.EncryptedLabel, 0);
			this.Controls.SetChildIndex(this.PasswordButton, 0);
			this.Controls.SetChildIndex(this.FilenamePromptLabel, 0);
			this.Controls.SetChildIndex(this.DestinationFilePrefixEditor, 0);
			this.Controls.SetChildIndex(this.FilenameLabel, 0);
			this.Controls.SetChildIndex(this.DestinationLabel, 0);
			((ISupportInitialize)(this.DestinationFilePrefixEditor)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
