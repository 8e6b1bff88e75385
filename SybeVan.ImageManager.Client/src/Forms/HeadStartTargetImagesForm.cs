using System;
using System.Collections.Generic;
using System.Text;

using Infragistics.Win;
using SybeVan.ImageManager.Client.Controls;
using SybeVan.ImageManager.Client.Properties;
using SybeVan.ImageManager.Interface;
using System.Windows.Forms;

namespace SybeVan.ImageManager.Client.Forms
{
    public partial class HeadStartTargetImagesForm : SettingsForm
    {
        private List<VolumeSnapshot> m_snapshots;

        public HeadStartTargetImagesForm(List<VolumeSnapshot> snapshots)
            : base()
        {
            // Designer generated.
            InitializeComponent();

            // Localize.
            LocalizeComponent();

            // Save variables.
            m_snapshots = snapshots;

            // Give the ListView a don't-care BorderStyle since we're pretending it's part of the panel.
            this.ImagesListView.BorderStyle = UIElementBorderStyle.Default;
        }

        public List<VolumeSnapshot> SelectedSnapshots
        {
            get
            {
                // Loop through the checked items, collecting the snapshot.
                List<VolumeSnapshot> result = new List<VolumeSnapshot>();

                foreach (HeadStartImagesListViewItem item in this.ImagesListView.CheckedItems)
                {
                    result.Add(item.Snapshot);
                }

                return result;
            }
        }

        public string Password
        {
            get
            {
                return this.PasswordTextEditor.Text.Trim();
            }
        }

        #region Event handlers.

        private void HeadStartTargetImagesForm_LoadSettings(object sender, EventArgs e)
        {
            // Populate the ListView.
            this.ImagesListView.Items.AddRange(
                m_snapshots.ConvertAll<HeadStartImagesListViewItem>(
                delegate(VolumeSnapshot s) { return new HeadStartImagesListViewItem(s); }).ToArray()
                );

            // Setup the image set groups and check items.
            foreach (HeadStartImagesListViewItem listviewItem in this.ImagesListView.Items)
            {
                VolumeSnapshotSet snapshotset = listviewItem.Snapshot.SnapshotSet;

                // Add a new group for this set if one doesn't already exist for it.
                if (!this.ImagesListView.Groups.Exists(snapshotset.Id.ToString()))
                {
                    this.ImagesListView.Groups.Add(
                        new HeadStartImageListViewGroup(snapshotset));
                }

                // Assign the group.
                listviewItem.Group = this.ImagesListView.Groups[snapshotset.Id.ToString()];

                // Check the item by default.
                listviewItem.CheckState = System.Windows.Forms.CheckState.Checked;
            }

            // If there's nothing in the collection, we won't get an ItemCheckedStateChanged event firing,
            // because there's no checkboxes to click.
            if (this.ImagesListView.Items.Count == 0)
            {
                // Manually fire the change; we stil need to disable it.
                ImagesListView_ItemCheckStateChanged(null, new Infragistics.Win.UltraWinListView.ItemCheckStateChangedEventArgs(null));
            }
        }

        private void HeadStartTargetImagesForm_ValidateSettings(object sender, EventArgs e)
        {
            // We require at least one snapshot be selected.
            if (this.ImagesListView.CheckedItems.Count == 0)
            {
                throw new ApplicationException(Strings.HeadStartTargetImagesForm_ImageRequired);
            }

            // Verify the password has been specified when snapshots are selected that need a password.
            if (this.PasswordTextEditor.Enabled && this.PasswordTextEditor.Text.Trim() == string.Empty)
            {
                throw new ApplicationException(Strings.HeadStartTargetImagesForm_PasswordRequired);
            }
        }

        private void ImagesListView_ItemCheckStateChanged(object sender, Infragistics.Win.UltraWinListView.ItemCheckStateChangedEventArgs e)
        {
            this.HandleExceptions(delegate()
            {
                // Enable the password prompt if we have at least one checked item that is encrypted.
                this.PasswordLabel.Enabled = this.AtLeastOneCheckedItemIsEncrypted;
                this.PasswordTextEditor.Enabled = this.PasswordLabel.Enabled;
            });
        }

        #endregion

        #region Private methods.

        private bool AtLeastOneCheckedItemIsEncrypted
        {
            get
            {
                foreach (HeadStartImagesListViewItem item in this.ImagesListView.CheckedItems)
                {
                    if (item.Snapshot.IsEncrypted)
                        return true;
                }
                return false;
            }
        }

        #endregion

        #region Component localization.

        private void LocalizeComponent()
        {
            // Localize the Title.
            this.Text = Strings.HeadStartTargetImagesForm_Title;

            // Localize the Description.
            this.DescriptionLabel.Text = Strings.HeadStartTargetImagesForm_Description;

            // Localize the ListView.
            this.ImagesListView.MainColumn.Text = Strings.HeadStartTargetImagesForm_Column_Volume;
            foreach (Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn subColumn in this.ImagesListView.SubItemColumns)
            {
                subColumn.Text = Strings.ResourceManager.GetString(subColumn.Text, Strings.Culture);
            }

            // Localize the Password data.
            this.PasswordLabel.Text = Strings.HeadStartTargetImagesForm_Password;
        }

        #endregion
    }
}
