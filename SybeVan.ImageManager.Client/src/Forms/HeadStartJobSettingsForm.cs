using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using SybeVan.ImageManager.Client.Properties;
using SybeVan.ImageManager.Client.Support;
using SybeVan.ImageManager.Interface;

namespace SybeVan.ImageManager.Client.Forms
{
    /// <summary>
    /// Edits a HeadStart job of a managed folder: its name, its virtual disk type (chosen while the
    /// job is new), the folder its virtual disks are kept in, and its targets, one per base image
    /// (added through HeadStartTargetImagesForm, edited through HeadStartTargetSettingsForm). OK saves
    /// the job and then adds, updates and removes its targets on the agent.
    /// </summary>
    public class HeadStartJobSettingsForm : SettingsForm
    {
        private HeadStartJob m_job;
        private IHeadStartService m_service;
        private List<HeadStartTarget> m_targets;
        private List<Guid> m_removedTargetIds = new List<Guid>();

        private UltraLabel NameLabel;
        private UltraTextEditor NameTextEditor;
        private UltraLabel TypeLabel;
        private UltraComboEditor TypeComboEditor;
        private UltraLabel PathLabel;
        private UltraTextEditor PathTextEditor;
        private UltraLabel TargetsLabel;
        private System.Windows.Forms.ListView TargetsListView;
        private ColumnHeader SourceColumn;
        private ColumnHeader DestinationColumn;
        private Button AddTargetsButton;
        private Button EditTargetButton;
        private Button RemoveTargetButton;

        /// <param name="job">The job to edit; a new one is added to the agent on OK.</param>
        /// <param name="service">The folder's HeadStart service.</param>
        /// <param name="folder">The folder whose images the job uses.</param>
        public HeadStartJobSettingsForm(HeadStartJob job, IHeadStartService service, ManagedFolder folder)
        {
            InitializeComponent();

            m_job = job;
            m_service = service;

            Text = string.Format(Text, folder.Path);

            foreach (HeadStartJobType type in new HeadStartJobType[] { HeadStartJobType.Vmdk, HeadStartJobType.Vhd, HeadStartJobType.Vhdx })
            {
                TypeComboEditor.Items.Add(new ValueListItem(type, Strings.ResourceManager.GetString("HeadStartJobItem_Type_" + type)));
            }
        }

        private HeadStartJobType SelectedType
        {
            get { return (HeadStartJobType)((ValueListItem)TypeComboEditor.SelectedItem).DataValue; }
        }

        private void HeadStartJobSettingsForm_LoadSettings(object sender, EventArgs e)
        {
            NameTextEditor.Text = m_job.Name;
            PathTextEditor.Text = m_job.Path;

            TypeComboEditor.SelectedIndex = 0;
            for (int i = 0; i < TypeComboEditor.Items.Count; i++)
            {
                if ((HeadStartJobType)TypeComboEditor.Items[i].DataValue == m_job.Type)
                    TypeComboEditor.SelectedIndex = i;
            }
            TypeComboEditor.Enabled = (m_job.Id == Guid.Empty);

            m_targets = new List<HeadStartTarget>(m_job.Targets ?? new List<HeadStartTarget>());
            RefreshTargets();
        }

        private void RefreshTargets()
        {
            TargetsListView.Items.Clear();
            foreach (HeadStartTarget target in m_targets)
            {
                ListViewItem item = new ListViewItem(target.SourceSnapshot == null ? string.Empty : DriveLetterFormatter.Format(target.SourceSnapshot));
                item.SubItems.Add(target.DestinationFilename);
                item.Tag = target;
                TargetsListView.Items.Add(item);
            }
            TargetsListView_SelectedIndexChanged(this, EventArgs.Empty);
        }

        private HeadStartTarget SelectedTarget
        {
            get { return TargetsListView.SelectedItems.Count > 0 ? (HeadStartTarget)TargetsListView.SelectedItems[0].Tag : null; }
        }

        private void TargetsListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            EditTargetButton.Enabled = (SelectedTarget != null);
            RemoveTargetButton.Enabled = (SelectedTarget != null);
        }

        private void AddTargetsButton_Click(object sender, EventArgs e)
        {
            HandleExceptions(() =>
            {
                // The base images that have no target of this job yet
                List<VolumeSnapshot> snapshots = new List<VolumeSnapshot>();
                using (new HourglassCursor())
                {
                    foreach (VolumeSnapshotSet set in m_service.FindAllBaseSnapshotSets())
                    {
                        foreach (VolumeSnapshot snapshot in set.Snapshots)
                        {
                            if (!m_targets.Exists(t => t.SourceSnapshot != null && t.SourceSnapshot.Filename == snapshot.Filename))
                                snapshots.Add(snapshot);
                        }
                    }
                }

                using (HeadStartTargetImagesForm form = new HeadStartTargetImagesForm(snapshots))
                {
                    if (form.ShowDialog(this) == DialogResult.OK)
                    {
                        foreach (VolumeSnapshot snapshot in form.SelectedSnapshots)
                        {
                            HeadStartTarget target = new HeadStartTarget();
                            target.SourceSnapshot = snapshot;
                            target.SourceSnapshotPassword = snapshot.IsEncrypted ? form.Password : null;
                            target.DestinationFilename = new HeadStartFileDestination(snapshot.Filename, SelectedType).Location;
                            m_targets.Add(target);
                        }
                        TypeComboEditor.Enabled = TypeComboEditor.Enabled && m_targets.Count == 0;
                        RefreshTargets();
                    }
                }
            });
        }

        private void EditTargetButton_Click(object sender, EventArgs e)
        {
            HandleExceptions(() =>
            {
                HeadStartTarget target = SelectedTarget;
                using (HeadStartTargetSettingsForm form = new HeadStartTargetSettingsForm(target, target.Id != Guid.Empty))
                {
                    if (form.ShowDialog(this) == DialogResult.OK)
                        RefreshTargets();
                }
            });
        }

        private void RemoveTargetButton_Click(object sender, EventArgs e)
        {
            HeadStartTarget target = SelectedTarget;
            if (target.Id != Guid.Empty)
                m_removedTargetIds.Add(target.Id);
            m_targets.Remove(target);
            RefreshTargets();
        }

        private void HeadStartJobSettingsForm_ValidateSettings(object sender, EventArgs e)
        {
            if (NameTextEditor.Text.Trim() == string.Empty)
            {
                NameTextEditor.Focus();
                throw new ApplicationException("Enter a name for the HeadStart job.");
            }
            if (PathTextEditor.Text.Trim() == string.Empty)
            {
                PathTextEditor.Focus();
                throw new ApplicationException("Enter the folder the virtual disks are kept in.");
            }
            foreach (HeadStartTarget target in m_targets)
            {
                if (target.SourceSnapshot.IsEncrypted && string.IsNullOrEmpty(target.SourceSnapshotPassword))
                    throw new ApplicationException(string.Format(Strings.HeadStartTargetListViewItem_Error_PasswordRequired, target.SourceSnapshot.Filename));
            }
        }

        private void HeadStartJobSettingsForm_SaveSettings(object sender, CancelEventArgs e)
        {
            string path = PathTextEditor.Text.Trim();

            m_job.Name = NameTextEditor.Text.Trim();
            m_job.Type = SelectedType;
            m_job.Path = path;
            m_job.Destination = new HeadStartDestination(path);
            m_job.Save();

            foreach (Guid targetId in m_removedTargetIds)
                m_service.RemoveTarget(m_job.Id, targetId);
            m_removedTargetIds.Clear();

            foreach (HeadStartTarget target in m_targets)
            {
                target.DestinationPath = path;
                if (target.Id == Guid.Empty)
                    target.Id = m_service.AddTarget(m_job.Id, target);
                else
                    m_service.UpdateTarget(m_job.Id, target);
            }

            m_job.Targets = m_service.FindAllTargets(m_job.Id);
        }

        private void InitializeComponent()
        {
            this.NameLabel = new Infragistics.Win.Misc.UltraLabel();
            this.NameTextEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.TypeLabel = new Infragistics.Win.Misc.UltraLabel();
            this.TypeComboEditor = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.PathLabel = new Infragistics.Win.Misc.UltraLabel();
            this.PathTextEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.TargetsLabel = new Infragistics.Win.Misc.UltraLabel();
            this.TargetsListView = new System.Windows.Forms.ListView();
            this.SourceColumn = new System.Windows.Forms.ColumnHeader();
            this.DestinationColumn = new System.Windows.Forms.ColumnHeader();
            this.AddTargetsButton = new System.Windows.Forms.Button();
            this.EditTargetButton = new System.Windows.Forms.Button();
            this.RemoveTargetButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.NameTextEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PathTextEditor)).BeginInit();
            this.SuspendLayout();
            // 
            // NameLabel
            // 
            this.NameLabel.Location = new System.Drawing.Point(12, 16);
            this.NameLabel.Name = "NameLabel";
            this.NameLabel.Size = new System.Drawing.Size(120, 21);
            this.NameLabel.TabIndex = 0;
            this.NameLabel.Text = "Name:";
            // 
            // NameTextEditor
            // 
            this.NameTextEditor.Location = new System.Drawing.Point(138, 14);
            this.NameTextEditor.Name = "NameTextEditor";
            this.NameTextEditor.Size = new System.Drawing.Size(330, 21);
            this.NameTextEditor.TabIndex = 1;
            // 
            // TypeLabel
            // 
            this.TypeLabel.Location = new System.Drawing.Point(12, 46);
            this.TypeLabel.Name = "TypeLabel";
            this.TypeLabel.Size = new System.Drawing.Size(120, 21);
            this.TypeLabel.TabIndex = 2;
            this.TypeLabel.Text = "Virtual disk type:";
            // 
            // TypeComboEditor
            // 
            this.TypeComboEditor.Location = new System.Drawing.Point(138, 44);
            this.TypeComboEditor.Name = "TypeComboEditor";
            this.TypeComboEditor.Size = new System.Drawing.Size(120, 21);
            this.TypeComboEditor.TabIndex = 3;
            // 
            // PathLabel
            // 
            this.PathLabel.Location = new System.Drawing.Point(12, 76);
            this.PathLabel.Name = "PathLabel";
            this.PathLabel.Size = new System.Drawing.Size(120, 21);
            this.PathLabel.TabIndex = 4;
            this.PathLabel.Text = "Destination folder:";
            // 
            // PathTextEditor
            // 
            this.PathTextEditor.Location = new System.Drawing.Point(138, 74);
            this.PathTextEditor.Name = "PathTextEditor";
            this.PathTextEditor.Size = new System.Drawing.Size(330, 21);
            this.PathTextEditor.TabIndex = 5;
            // 
            // TargetsLabel
            // 
            this.TargetsLabel.Location = new System.Drawing.Point(12, 108);
            this.TargetsLabel.Name = "TargetsLabel";
            this.TargetsLabel.Size = new System.Drawing.Size(456, 18);
            this.TargetsLabel.TabIndex = 6;
            this.TargetsLabel.Text = "Targets (one virtual disk per base image):";
            // 
            // SourceColumn
            // 
            this.SourceColumn.Text = "Source";
            this.SourceColumn.Width = 260;
            // 
            // DestinationColumn
            // 
            this.DestinationColumn.Text = "Destination";
            this.DestinationColumn.Width = 170;
            // 
            // TargetsListView
            // 
            this.TargetsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.SourceColumn,
            this.DestinationColumn});
            this.TargetsListView.FullRowSelect = true;
            this.TargetsListView.HideSelection = false;
            this.TargetsListView.Location = new System.Drawing.Point(12, 128);
            this.TargetsListView.MultiSelect = false;
            this.TargetsListView.Name = "TargetsListView";
            this.TargetsListView.Size = new System.Drawing.Size(456, 130);
            this.TargetsListView.TabIndex = 7;
            this.TargetsListView.View = System.Windows.Forms.View.Details;
            this.TargetsListView.SelectedIndexChanged += new System.EventHandler(this.TargetsListView_SelectedIndexChanged);
            // 
            // AddTargetsButton
            // 
            this.AddTargetsButton.Location = new System.Drawing.Point(12, 264);
            this.AddTargetsButton.Name = "AddTargetsButton";
            this.AddTargetsButton.Size = new System.Drawing.Size(90, 26);
            this.AddTargetsButton.TabIndex = 8;
            this.AddTargetsButton.Text = "&Add...";
            this.AddTargetsButton.Click += new System.EventHandler(this.AddTargetsButton_Click);
            // 
            // EditTargetButton
            // 
            this.EditTargetButton.Location = new System.Drawing.Point(108, 264);
            this.EditTargetButton.Name = "EditTargetButton";
            this.EditTargetButton.Size = new System.Drawing.Size(90, 26);
            this.EditTargetButton.TabIndex = 9;
            this.EditTargetButton.Text = "&Edit...";
            this.EditTargetButton.Click += new System.EventHandler(this.EditTargetButton_Click);
            // 
            // RemoveTargetButton
            // 
            this.RemoveTargetButton.Location = new System.Drawing.Point(204, 264);
            this.RemoveTargetButton.Name = "RemoveTargetButton";
            this.RemoveTargetButton.Size = new System.Drawing.Size(90, 26);
            this.RemoveTargetButton.TabIndex = 10;
            this.RemoveTargetButton.Text = "&Remove";
            this.RemoveTargetButton.Click += new System.EventHandler(this.RemoveTargetButton_Click);
            // 
            // HeadStartJobSettingsForm
            // 
            this.ClientSize = new System.Drawing.Size(484, 356);
            // The button panel takes its docked width first, so the buttons keep where they are put.
            this.ButtonPanel.Width = this.ClientSize.Width - this.Padding.Horizontal;
            this.OkButton.Location = new System.Drawing.Point(308, 12);
            this.CancelButton_.Location = new System.Drawing.Point(389, 12);
            this.Controls.Add(this.NameLabel);
            this.Controls.Add(this.NameTextEditor);
            this.Controls.Add(this.TypeLabel);
            this.Controls.Add(this.TypeComboEditor);
            this.Controls.Add(this.PathLabel);
            this.Controls.Add(this.PathTextEditor);
            this.Controls.Add(this.TargetsLabel);
            this.Controls.Add(this.TargetsListView);
            this.Controls.Add(this.AddTargetsButton);
            this.Controls.Add(this.EditTargetButton);
            this.Controls.Add(this.RemoveTargetButton);
            this.Name = "HeadStartJobSettingsForm";
            this.Text = "HeadStart Job of {0}";
            this.LoadSettings += new System.EventHandler(this.HeadStartJobSettingsForm_LoadSettings);
            this.ValidateSettings += new System.EventHandler(this.HeadStartJobSettingsForm_ValidateSettings);
            this.SaveSettings += new System.ComponentModel.CancelEventHandler(this.HeadStartJobSettingsForm_SaveSettings);
            ((System.ComponentModel.ISupportInitialize)(this.NameTextEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PathTextEditor)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
