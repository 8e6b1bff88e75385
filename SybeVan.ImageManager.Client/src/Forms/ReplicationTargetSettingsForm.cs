using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using SybeVan.ImageManager.Client.Controls;
using SybeVan.ImageManager.Interface;

namespace SybeVan.ImageManager.Client.Forms
{
    /// <summary>
    /// Edits a replication target of a managed folder: its name, the destination folder (one of the
    /// agent's local or network locations, or a new path that becomes such a location), an optional
    /// subdirectory there and whether it is enabled. OK saves the target to the agent.
    /// </summary>
    public class ReplicationTargetSettingsForm : SettingsForm
    {
        private ReplicationTarget m_target;
        private IReplicationService m_service;
        private ManagedFolder m_folder;

        private UltraLabel NameLabel;
        private UltraTextEditor NameTextEditor;
        private UltraLabel DestinationLabel;
        private UltraComboEditor DestinationComboEditor;
        private UltraLabel DirectoryLabel;
        private UltraTextEditor DirectoryTextEditor;
        private UltraCheckEditor EnabledCheckBox;

        /// <param name="target">The target to edit; a new one is added to the agent on OK.</param>
        /// <param name="service">The folder's replication service.</param>
        /// <param name="folder">The folder replicated.</param>
        public ReplicationTargetSettingsForm(ReplicationTarget target, IReplicationService service, ManagedFolder folder)
        {
            InitializeComponent();

            m_target = target;
            m_service = service;
            m_folder = folder;

            Text = string.Format(Text, folder.Path);
        }

        private void ReplicationTargetSettingsForm_LoadSettings(object sender, EventArgs e)
        {
            foreach (LocationType type in new LocationType[] { LocationType.Local, LocationType.Network })
            {
                foreach (Location location in m_service.Agent.FindAllLocations(type))
                {
                    DestinationComboEditor.Items.Add(new LocationValueListItem(location));
                }
            }

            NameTextEditor.Text = m_target.Name;
            DestinationComboEditor.Text = (m_target.Destination == null) ? string.Empty
                : (m_target.Destination.Path != String.Empty ? m_target.Destination.Path : m_target.Destination.Name);
            DirectoryTextEditor.Text = m_target.DestinationDirectory;
            EnabledCheckBox.Checked = m_target.IsEnabled;
        }

        private void ReplicationTargetSettingsForm_ValidateSettings(object sender, EventArgs e)
        {
            if (NameTextEditor.Text.Trim() == string.Empty)
            {
                NameTextEditor.Focus();
                throw new ApplicationException("Enter a name for the replication target.");
            }
            if (DestinationComboEditor.Text.Trim() == string.Empty)
            {
                DestinationComboEditor.Focus();
                throw new ApplicationException("Enter or choose the destination folder.");
            }
        }

        private void ReplicationTargetSettingsForm_SaveSettings(object sender, CancelEventArgs e)
        {
            m_target.Name = NameTextEditor.Text.Trim();
            m_target.Destination = FindOrAddLocation(DestinationComboEditor.Text.Trim());
            m_target.DestinationDirectory = DirectoryTextEditor.Text.Trim();
            m_target.IsEnabled = EnabledCheckBox.Checked;
            m_target.Save();
        }

        /// <summary>
        /// The listed location shown by this text, or a new local (or, for a UNC path, network)
        /// location for the path, added to the agent.
        /// </summary>
        private Location FindOrAddLocation(string path)
        {
            for (int i = 0; i < DestinationComboEditor.Items.Count; i++)
            {
                if (string.Equals(DestinationComboEditor.Items[i].DisplayText, path, StringComparison.CurrentCultureIgnoreCase))
                {
                    return ((LocationValueListItem)DestinationComboEditor.Items[i]).Location;
                }
            }

            Location location = new Location(m_service.Agent);
            location.Type = (path.StartsWith(@"\\") || path.StartsWith("//")) ? LocationType.Network : LocationType.Local;
            location.Name = path;
            location.Path = path;
            location.Save();
            DestinationComboEditor.Items.Add(new LocationValueListItem(location));
            return location;
        }

        private void InitializeComponent()
        {
            this.NameLabel = new Infragistics.Win.Misc.UltraLabel();
            this.NameTextEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.DestinationLabel = new Infragistics.Win.Misc.UltraLabel();
            this.DestinationComboEditor = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.DirectoryLabel = new Infragistics.Win.Misc.UltraLabel();
            this.DirectoryTextEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.EnabledCheckBox = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            ((System.ComponentModel.ISupportInitialize)(this.NameTextEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DirectoryTextEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EnabledCheckBox)).BeginInit();
            this.SuspendLayout();
            // 
            // NameLabel
            // 
            this.NameLabel.Location = new System.Drawing.Point(12, 16);
            this.NameLabel.Name = "NameLabel";
            this.NameLabel.Size = new System.Drawing.Size(110, 21);
            this.NameLabel.TabIndex = 0;
            this.NameLabel.Text = "Name:";
            // 
            // NameTextEditor
            // 
            this.NameTextEditor.Location = new System.Drawing.Point(128, 14);
            this.NameTextEditor.Name = "NameTextEditor";
            this.NameTextEditor.Size = new System.Drawing.Size(300, 21);
            this.NameTextEditor.TabIndex = 1;
            // 
            // DestinationLabel
            // 
            this.DestinationLabel.Location = new System.Drawing.Point(12, 46);
            this.DestinationLabel.Name = "DestinationLabel";
            this.DestinationLabel.Size = new System.Drawing.Size(110, 21);
            this.DestinationLabel.TabIndex = 2;
            this.DestinationLabel.Text = "Destination folder:";
            // 
            // DestinationComboEditor
            // 
            this.DestinationComboEditor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.DestinationComboEditor.Location = new System.Drawing.Point(128, 44);
            this.DestinationComboEditor.Name = "DestinationComboEditor";
            this.DestinationComboEditor.Size = new System.Drawing.Size(300, 21);
            this.DestinationComboEditor.TabIndex = 3;
            // 
            // DirectoryLabel
            // 
            this.DirectoryLabel.Location = new System.Drawing.Point(12, 76);
            this.DirectoryLabel.Name = "DirectoryLabel";
            this.DirectoryLabel.Size = new System.Drawing.Size(110, 21);
            this.DirectoryLabel.TabIndex = 4;
            this.DirectoryLabel.Text = "Subdirectory:";
            // 
            // DirectoryTextEditor
            // 
            this.DirectoryTextEditor.Location = new System.Drawing.Point(128, 74);
            this.DirectoryTextEditor.Name = "DirectoryTextEditor";
            this.DirectoryTextEditor.Size = new System.Drawing.Size(300, 21);
            this.DirectoryTextEditor.TabIndex = 5;
            // 
            // EnabledCheckBox
            // 
            this.EnabledCheckBox.Location = new System.Drawing.Point(128, 104);
            this.EnabledCheckBox.Name = "EnabledCheckBox";
            this.EnabledCheckBox.Size = new System.Drawing.Size(300, 20);
            this.EnabledCheckBox.TabIndex = 6;
            this.EnabledCheckBox.Text = "Replicate to this target";
            // 
            // ReplicationTargetSettingsForm
            // 
            this.ClientSize = new System.Drawing.Size(444, 190);
            // The button panel takes its docked width first, so the buttons keep where they are put.
            this.ButtonPanel.Width = this.ClientSize.Width - this.Padding.Horizontal;
            this.OkButton.Location = new System.Drawing.Point(268, 12);
            this.CancelButton_.Location = new System.Drawing.Point(349, 12);
            this.Controls.Add(this.NameLabel);
            this.Controls.Add(this.NameTextEditor);
            this.Controls.Add(this.DestinationLabel);
            this.Controls.Add(this.DestinationComboEditor);
            this.Controls.Add(this.DirectoryLabel);
            this.Controls.Add(this.DirectoryTextEditor);
            this.Controls.Add(this.EnabledCheckBox);
            this.Name = "ReplicationTargetSettingsForm";
            this.Text = "Replication Target of {0}";
            this.LoadSettings += new System.EventHandler(this.ReplicationTargetSettingsForm_LoadSettings);
            this.ValidateSettings += new System.EventHandler(this.ReplicationTargetSettingsForm_ValidateSettings);
            this.SaveSettings += new System.ComponentModel.CancelEventHandler(this.ReplicationTargetSettingsForm_SaveSettings);
            ((System.ComponentModel.ISupportInitialize)(this.NameTextEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DirectoryTextEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EnabledCheckBox)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
