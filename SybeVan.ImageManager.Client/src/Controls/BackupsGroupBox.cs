/*
 * Shows the backup snapshot sets that the imaging service finds for a day chosen in a calendar
 * combo. Each set is placed on a timeline segment by its snapshot time, and selecting a segment
 * fills the details panel with one item per set in that segment. RefreshContents must first be
 * given a service; it picks the latest backup day, or today, and then drives the same ValueChanged
 * path the calendar uses. Every add or remove in the details panel re-sorts the items and
 * recomputes ExpandedHeight from the fixed parts plus the item heights, so the inherited collapse
 * behaviour restores exactly the space the listed items need.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinSchedule;
using SybeVan.ImageManager.Client.Properties;
using SybeVan.ImageManager.Client.Support;
using SybeVan.ImageManager.Interface;

namespace SybeVan.ImageManager.Client.Controls
{
    public class BackupsGroupBox : CollapsibleGroupBox
    {
        /// <summary>
        /// Null until RefreshContents(service) runs; until then every lookup yields an empty list
        /// instead of calling the service.
        /// </summary>
        private IVolumeImagingService m_service;
        private IContainer components;
        private UltraCalendarCombo CalendarComboEditor;
        private TimelineControl BackupsTimeline;
        private UltraLabel NoBackupsLabel;
        private UltraLabel SpacerLabel;
        private DoubleBufferedPanel DetailsPanel;

        public BackupsGroupBox()
        {
            InitializeComponent();
            LocalizeComponent();
        }

        /// <summary>
        /// Collects only the BackupsSnapshotSetItem children, in the panel's current z-order.
        /// </summary>
        public BackupsSnapshotSetItem[] Items
        {
            get
            {
                List<BackupsSnapshotSetItem> items = new List<BackupsSnapshotSetItem>();
                foreach (Control item in DetailsPanel.Controls)
                    if (item is BackupsSnapshotSetItem) items.Add((BackupsSnapshotSetItem)item);
                return items.ToArray();
            }
        }

        public void RefreshContents(IVolumeImagingService service)
        {
            m_service = service;
            RefreshContents();
        }

        public void RefreshContents()
        {
            DateTime selectDate = m_service != null ? m_service.LatestBackupTime.Date : DateTime.Today;
            // A latest backup time that falls on DateTime.MinValue's date falls back to today.
            if (selectDate.Date == DateTime.MinValue.Date)
                selectDate = DateTime.Today;

            // When the day is unchanged, the handler is called directly so that day is reloaded;
            // otherwise assigning Value reaches it through ValueChanged.
            if (CalendarComboEditor.Value != null && selectDate.Date == ((DateTime)CalendarComboEditor.Value).Date)
                CalendarComboEditor_ValueChanged(this, EventArgs.Empty);
            else CalendarComboEditor.Value = selectDate;

            // Recomputes the expanded height even when the reload added or removed no items.
            DetailsPanel_ControlsChanged(this, null);
        }

        private void ContentPanel_Resize(object sender, EventArgs e)
        {
            // Centers the calendar over the control's width; e.g. a width of 616 and a combo width
            // of 239 give 308 - 119 = 189.
            CalendarComboEditor.Left = Width / 2 - CalendarComboEditor.Width / 2;
        }

        private void CalendarComboEditor_ValueChanged(object sender, EventArgs e)
        {
            HandleExceptions(() =>
            {
                using (new RedrawOptimizer((ScrollableControl)Parent))
                {
                    // Empty calendar text is treated like a missing service: no lookup, and the
                    // day shows as empty.
                    List<VolumeSnapshotSet> snapshotSets = (m_service != null && !string.IsNullOrEmpty(CalendarComboEditor.Text)) ? m_service.FindAllSnapshotSetsOn((DateTime)CalendarComboEditor.Value) : new List<VolumeSnapshotSet>();
                    NoBackupsLabel.Visible = snapshotSets.Count == 0;
                    BackupsTimeline.Visible = snapshotSets.Count > 0;
                    BackupsTimeline.Clear();
                    DetailsPanel.Controls.Clear();
                    // Sets that share a snapshot time land in the same segment, which is indexed
                    // by that time.
                    snapshotSets.ForEach(s => BackupsTimeline.Segments[s.SnapshotTime].Items.Add(new BackupsTimelineItem(s)));
                    if (snapshotSets.Count > 0)
                    {
                        // Auto-scroll is turned on only for this programmatic selection of the
                        // first populated segment, then turned back off.
                        BackupsTimeline.SelectionAutoScroll = true;
                        BackupsTimeline.SelectedSegment = BackupsTimeline.PopulatedSegments[0];
                        BackupsTimeline.SelectionAutoScroll = false;
                    }
                }
            });
        }

        private void BackupsTimeline_SelectionChanged(object sender, TimelineSegmentEventArgs e)
        {
            using (new RedrawOptimizer((ScrollableControl)Parent))
            {
                // Each timeline item is unwrapped back to the snapshot set it was built from.
                List<VolumeSnapshotSet> snapshots = (m_service != null) ? e.Segment.Items.ConvertAll<VolumeSnapshotSet>(i => ((BackupsTimelineItem)i).SnapshotSet) : new List<VolumeSnapshotSet>();
                DetailsPanel.Controls.Clear();
                // AddRange adds the items one at a time, raising ControlAdded for each, so the
                // height is recomputed after every addition.
                DetailsPanel.Controls.AddRange(snapshots.ConvertAll<BackupsSnapshotSetItem>(s => new BackupsSnapshotSetItem(s)).ToArray());
            }
        }

        private void DetailsPanel_ControlsChanged(object sender, ControlEventArgs e)
        {
            int itemHeights = 0;
            List<BackupsSnapshotSetItem> items = new List<BackupsSnapshotSetItem>(Items);
            // Sorting relies on the items' own comparison, and bringing each item to the front in
            // sorted order makes the z-order match the sort.
            items.Sort();
            items.ForEach(i => i.BringToFront());
            items.ForEach(i => itemHeights += i.Height);
            HeaderText = Strings.BackupsGroupBox_Title;
            // Example: header 41, top padding 26, timeline 44, spacer 8 and two items of 39 each
            // give 41 + 26 + 44 + 8 + 78 + 5 = 202.
            ExpandedHeight = HeaderHeight + ContentPanel.Padding.Top + BackupsTimeline.Height + SpacerLabel.Height + itemHeights + 5;
        }

        private void DetailsPanel_ControlRemoved(object sender, ControlEventArgs e)
        {
            // A removed item is disposed after the height is recomputed, because Controls.Clear
            // removes children without disposing them.
            using (e.Control) DetailsPanel_ControlsChanged(sender, e);
        }

        #region Auto-Generated

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void LocalizeComponent()
        {
            var localizer = new Localizer();
            localizer.Localize(NoBackupsLabel, "BackupsGroupBox_NoBackups");
            // The first date button is the Today button added in InitializeComponent.
            localizer.Localize(CalendarComboEditor.DateButtons[0], "BackupsGroupBox_Today");
        }

        private void InitializeComponent()
        {
            Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton backupsTodayButton = new Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton();
            Infragistics.Win.Appearance noBackupsLabel_Appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance spacerLabel_Appearance = new Infragistics.Win.Appearance();
            this.CalendarComboEditor = new Infragistics.Win.UltraWinSchedule.UltraCalendarCombo();
            this.BackupsTimeline = new TimelineControl();
            this.NoBackupsLabel = new Infragistics.Win.Misc.UltraLabel();
            this.SpacerLabel = new Infragistics.Win.Misc.UltraLabel();
            this.DetailsPanel = new DoubleBufferedPanel();
            this.ContentPanel.SuspendLayout();
            ((ISupportInitialize)(this.CalendarComboEditor)).BeginInit();
            this.SuspendLayout();
            this.ContentPanel.Controls.Add(this.DetailsPanel);
            this.ContentPanel.Controls.Add(this.NoBackupsLabel);
            this.ContentPanel.Controls.Add(this.CalendarComboEditor);
            this.ContentPanel.Controls.Add(this.SpacerLabel);
            this.ContentPanel.Controls.Add(this.BackupsTimeline);
            this.ContentPanel.Padding = new System.Windows.Forms.Padding(48, 26, 10, 0);
            this.ContentPanel.Size = new System.Drawing.Size(616, 161);
            this.ContentPanel.Resize += new System.EventHandler(this.ContentPanel_Resize);
            this.CalendarComboEditor.AutoSelectionUpdate = true;
            this.CalendarComboEditor.BackColor = System.Drawing.Color.White;
            this.CalendarComboEditor.DateButtons.Add(backupsTodayButton);
            this.CalendarComboEditor.Format = "D";
            this.CalendarComboEditor.Location = new System.Drawing.Point(208, 0);
            this.CalendarComboEditor.Name = "CalendarComboEditor";
            this.CalendarComboEditor.NonAutoSizeHeight = 21;
            this.CalendarComboEditor.Size = new System.Drawing.Size(239, 21);
            this.CalendarComboEditor.SpinButtonsVisible = true;
            this.CalendarComboEditor.StyleSetName = "CalendarCombo_Backups";
            this.CalendarComboEditor.TabIndex = 1;
            this.CalendarComboEditor.ValueChanged += new System.EventHandler(this.CalendarComboEditor_ValueChanged);
            this.BackupsTimeline.BackColor = System.Drawing.Color.Transparent;
            this.BackupsTimeline.Dock = System.Windows.Forms.DockStyle.Top;
            this.BackupsTimeline.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.BackupsTimeline.Location = new System.Drawing.Point(48, 26);
            this.BackupsTimeline.MaximumSize = new System.Drawing.Size(1440, 44);
            this.BackupsTimeline.MinimumSize = new System.Drawing.Size(240, 44);
            this.BackupsTimeline.Name = "BackupsTimeline";
            this.BackupsTimeline.SegmentImage = SybeVan.ImageManager.Client.Properties.Resources.Backups_Point_12x12;
            this.BackupsTimeline.SelectedSegment = null;
            this.BackupsTimeline.Size = new System.Drawing.Size(558, 44);
            this.BackupsTimeline.TabIndex = 2;
            this.BackupsTimeline.SelectionChanged += new System.EventHandler<SybeVan.ImageManager.Client.Controls.TimelineSegmentEventArgs>(this.BackupsTimeline_SelectionChanged);
            noBackupsLabel_Appearance.ForeColor = System.Drawing.Color.DimGray;
            noBackupsLabel_Appearance.TextHAlignAsString = "Center";
            noBackupsLabel_Appearance.TextVAlignAsString = "Middle";
            this.NoBackupsLabel.Appearance = noBackupsLabel_Appearance;
            this.NoBackupsLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.NoBackupsLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.NoBackupsLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.NoBackupsLabel.Location = new System.Drawing.Point(48, 78);
            this.NoBackupsLabel.Name = "NoBackupsLabel";
            this.NoBackupsLabel.Size = new System.Drawing.Size(558, 44);
            this.NoBackupsLabel.TabIndex = 132;
            this.NoBackupsLabel.Text = "No backup images were created on this day.";
            this.NoBackupsLabel.UseAppStyling = false;
            this.NoBackupsLabel.Visible = false;
            spacerLabel_Appearance.ForeColor = System.Drawing.Color.DimGray;
            spacerLabel_Appearance.TextHAlignAsString = "Center";
            spacerLabel_Appearance.TextVAlignAsString = "Middle";
            this.SpacerLabel.Appearance = spacerLabel_Appearance;
            this.SpacerLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.SpacerLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.SpacerLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.SpacerLabel.Location = new System.Drawing.Point(48, 70);
            this.SpacerLabel.Name = "SpacerLabel";
            this.SpacerLabel.Size = new System.Drawing.Size(558, 8);
            this.SpacerLabel.TabIndex = 133;
            this.SpacerLabel.UseAppStyling = false;
            this.DetailsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DetailsPanel.Location = new System.Drawing.Point(48, 122);
            this.DetailsPanel.Name = "DetailsPanel";
            this.DetailsPanel.Size = new System.Drawing.Size(558, 39);
            this.DetailsPanel.TabIndex = 134;
            this.DetailsPanel.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.DetailsPanel_ControlsChanged);
            this.DetailsPanel.ControlRemoved += new System.Windows.Forms.ControlEventHandler(DetailsPanel_ControlRemoved);
            this.ExpandedHeight = 201;
            this.HeaderIcon = SybeVan.ImageManager.Client.Properties.Resources.Backups_32x32;
            this.HeaderText = "Backup Image Files";
            this.HeaderTextColor = System.Drawing.Color.FromArgb(39, 94, 169);
            this.Name = "BackupsGroupBox";
            this.Size = new System.Drawing.Size(616, 201);
            this.ContentPanel.ResumeLayout(false);
            this.ContentPanel.PerformLayout();
            ((ISupportInitialize)(this.CalendarComboEditor)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
