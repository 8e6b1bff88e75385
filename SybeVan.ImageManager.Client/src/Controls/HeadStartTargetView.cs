/*
 * Shows a HeadStart job's targets as a scrolling stack of HeadStartTargetItem rows below a fixed
 * Volume, Point in Time and Status header. The constructor builds the layout, localizes the header
 * and empties the row panel. Update replaces all rows for a job, while Add and AddRange append
 * rows built with the given job type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SybeVan.ImageManager.Client.Support;
using SybeVan.ImageManager.Interface;

namespace SybeVan.ImageManager.Client.Controls
{
    public class HeadStartTargetView : UserControl
    {
        #region --Constructor & destructor--
        /// <summary>
        /// InitializeComponent must run first, because LocalizeComponent and the clearing step both
        /// use the labels and TargetsPanel that it creates. Calling them earlier would meet null
        /// fields.
        /// </summary>
        public HeadStartTargetView()
        {
            InitializeComponent();
            LocalizeComponent();

            // InitializeComponent put two sample HeadStartTargetItem rows into TargetsPanel, and
            // they are cleared here so a fresh view shows no rows.
            this.TargetsPanel.Controls.DestroyAll();
        }
        #endregion
        #region --Public methods--
        /// <summary>
        /// Throws if job or job.Targets is null; rows from the previous job are cleared first so
        /// repeated calls do not accumulate them.
        /// </summary>
        public void Update(HeadStartJob job)
        {
            this.TargetsPanel.Controls.DestroyAll();
            // Every row of the job gets the same job.Type. A job with no targets leaves only the
            // header showing.
            this.AddRange(job.Type, job.Targets);
        }

        public void Add(HeadStartJobType jobType, HeadStartTarget target)
        {
            using (new RedrawOptimizer(this.TargetsPanel))
            {
                var item = new HeadStartTargetItem(jobType, target);
                item.Dock = DockStyle.Top;
                this.TargetsPanel.Controls.Add(item);
                // WinForms docks controls from the back of the z-order to the front, so the
                // front-most Top-docked control ends up lowest. Bringing each new row to the front
                // therefore stacks rows in call order: adding A and then B shows A above B.
                item.BringToFront();
            }
        }

        public void AddRange(HeadStartJobType jobType, IEnumerable<HeadStartTarget> targets)
        {
            // One RedrawOptimizer spans the whole loop and is disposed only after the last row is
            // added, instead of once per row as repeated Add calls would do.
            using (new RedrawOptimizer(this.TargetsPanel))
            {
                // targets is enumerated once, inside the optimizer. A null sequence throws before
                // any row is added, and an empty one adds nothing.
                foreach (var target in targets)
                {
                    var item = new HeadStartTargetItem(jobType, target);
                    item.Dock = DockStyle.Top;
                    this.TargetsPanel.Controls.Add(item);
                    item.BringToFront();
                }
            }
        }
        #endregion
        #region --Private methods--
        /// <summary>
        /// components is disposed only on an explicit Dispose, not during finalization.
        /// base.Dispose then disposes the child controls, including any rows still in TargetsPanel.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void LocalizeComponent()
        {
            // This runs after InitializeComponent, so Localize receives each label with its
            // designer text, such as "HeadStart Volume", along with that label's resource key.
            var localizer = new Properties.Localizer();
            localizer.Localize(this.VolumeColumnLabel, "HeadStartTargetView_Column_Volume");
            localizer.Localize(this.PointInTimeColumnLabel, "HeadStartTargetView_Column_PointInTime");
            localizer.Localize(this.StatusColumnLabel, "HeadStartTargetView_Column_Status");
        }
        #endregion
        #region --Component Designer generated code--
        /// <summary>
        /// Fixed pixel layout at 653 wide: the header is 22 high, a 3-pixel spacer follows, and
        /// TargetsPanel fills the remaining 93 of 118; header columns span 0–350, 350–493, and the
        /// last 160.
        /// </summary>
        private void InitializeComponent()
        {
            var ColumnHeaderPanel_Fill_Panel_ClientArea_Appearance = new Infragistics.Win.Appearance();
            var PointInTimeColumnLabel_Appearance = new Infragistics.Win.Appearance();
            var VolumeColumnLabel_Appearance = new Infragistics.Win.Appearance();
            this.ColumnHeaderPanel = new System.Windows.Forms.Panel();
            this.StatusColumnLabel = new Infragistics.Win.Misc.UltraLabel();
            this.PointInTimeColumnLabel = new Infragistics.Win.Misc.UltraLabel();
            this.VolumeColumnLabel = new Infragistics.Win.Misc.UltraLabel();
            this.TargetsPanel = new System.Windows.Forms.Panel();
            this.headStartTargetItem2 = new HeadStartTargetItem();
            this.headStartTargetItem1 = new HeadStartTargetItem();
            this.ColumnHeaderSpacerLabel = new System.Windows.Forms.Label();
            this.ColumnHeaderPanel.SuspendLayout();
            this.TargetsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ColumnHeaderPanel
            // 
            this.ColumnHeaderPanel.Controls.Add(this.StatusColumnLabel);
            this.ColumnHeaderPanel.Controls.Add(this.PointInTimeColumnLabel);
            this.ColumnHeaderPanel.Controls.Add(this.VolumeColumnLabel);
            this.ColumnHeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.ColumnHeaderPanel.Location = new System.Drawing.Point(0, 0);
            this.ColumnHeaderPanel.Name = "ColumnHeaderPanel";
            this.ColumnHeaderPanel.Size = new System.Drawing.Size(653, 22);
            this.ColumnHeaderPanel.TabIndex = 1;
            // 
            // StatusColumnLabel
            // 
            ColumnHeaderPanel_Fill_Panel_ClientArea_Appearance.TextVAlignAsString = "Middle";
            this.StatusColumnLabel.Appearance = ColumnHeaderPanel_Fill_Panel_ClientArea_Appearance;
            this.StatusColumnLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.StatusColumnLabel.Location = new System.Drawing.Point(493, 0);
            this.StatusColumnLabel.Name = "StatusColumnLabel";
            this.StatusColumnLabel.Size = new System.Drawing.Size(160, 22);
            this.StatusColumnLabel.StyleSetName = "Label_Column";
            this.StatusColumnLabel.TabIndex = 2;
            this.StatusColumnLabel.Text = "Status";
            this.StatusColumnLabel.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // PointInTimeColumnLabel
            // 
            PointInTimeColumnLabel_Appearance.TextVAlignAsString = "Middle";
            this.PointInTimeColumnLabel.Appearance = PointInTimeColumnLabel_Appearance;
            this.PointInTimeColumnLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.PointInTimeColumnLabel.Location = new System.Drawing.Point(350, 0);
            this.PointInTimeColumnLabel.Name = "PointInTimeColumnLabel";
            this.PointInTimeColumnLabel.Size = new System.Drawing.Size(143, 22);
            this.PointInTimeColumnLabel.StyleSetName = "Label_Column";
            this.PointInTimeColumnLabel.TabIndex = 1;
            this.PointInTimeColumnLabel.Text = "Point in Time";
            this.PointInTimeColumnLabel.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // VolumeColumnLabel
            // 
            VolumeColumnLabel_Appearance.TextVAlignAsString = "Middle";
            this.VolumeColumnLabel.Appearance = VolumeColumnLabel_Appearance;
            this.VolumeColumnLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.VolumeColumnLabel.Location = new System.Drawing.Point(0, 0);
            this.VolumeColumnLabel.Name = "VolumeColumnLabel";
            this.VolumeColumnLabel.Size = new System.Drawing.Size(350, 22);
            this.VolumeColumnLabel.StyleSetName = "Label_Column";
            this.VolumeColumnLabel.TabIndex = 0;
            this.VolumeColumnLabel.Text = "HeadStart Volume";
            this.VolumeColumnLabel.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // TargetsPanel
            // 
            this.TargetsPanel.AutoScroll = true;
            this.TargetsPanel.Controls.Add(this.headStartTargetItem2);
            this.TargetsPanel.Controls.Add(this.headStartTargetItem1);
            this.TargetsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TargetsPanel.Location = new System.Drawing.Point(0, 25);
            this.TargetsPanel.Name = "TargetsPanel";
            this.TargetsPanel.Size = new System.Drawing.Size(653, 93);
            this.TargetsPanel.TabIndex = 2;
            // 
            // headStartTargetItem2
            // 
            this.headStartTargetItem2.BackColor = System.Drawing.Color.Transparent;
            this.headStartTargetItem2.Dock = System.Windows.Forms.DockStyle.Top;
            this.headStartTargetItem2.Location = new System.Drawing.Point(0, 45);
            this.headStartTargetItem2.Name = "headStartTargetItem2";
            this.headStartTargetItem2.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.headStartTargetItem2.Size = new System.Drawing.Size(653, 45);
            this.headStartTargetItem2.TabIndex = 1;
            // 
            // headStartTargetItem1
            // 
            this.headStartTargetItem1.BackColor = System.Drawing.Color.Transparent;
            this.headStartTargetItem1.Dock = System.Windows.Forms.DockStyle.Top;
            this.headStartTargetItem1.Location = new System.Drawing.Point(0, 0);
            this.headStartTargetItem1.Name = "headStartTargetItem1";
            this.headStartTargetItem1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.headStartTargetItem1.Size = new System.Drawing.Size(653, 45);
            this.headStartTargetItem1.TabIndex = 0;
            // 
            // ColumnHeaderSpacerLabel
            // 
            this.ColumnHeaderSpacerLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.ColumnHeaderSpacerLabel.Location = new System.Drawing.Point(0, 22);
            this.ColumnHeaderSpacerLabel.Name = "ColumnHeaderSpacerLabel";
            this.ColumnHeaderSpacerLabel.Size = new System.Drawing.Size(653, 3);
            this.ColumnHeaderSpacerLabel.TabIndex = 3;
            // 
            // HeadStartTargetView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.TargetsPanel);
            this.Controls.Add(this.ColumnHeaderSpacerLabel);
            this.Controls.Add(this.ColumnHeaderPanel);
            this.Name = "HeadStartTargetView";
            this.Size = new System.Drawing.Size(653, 118);
            this.ColumnHeaderPanel.ResumeLayout(false);
            this.TargetsPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private IContainer components;
        private Panel ColumnHeaderPanel;
        private Infragistics.Win.Misc.UltraLabel VolumeColumnLabel;
        private Infragistics.Win.Misc.UltraLabel StatusColumnLabel;
        private Infragistics.Win.Misc.UltraLabel PointInTimeColumnLabel;
        /// <summary>
        /// After construction, its rows are only those added by Add or AddRange. AutoScroll brings
        /// in a scrollbar once their stacked height is more than the panel can show.
        /// </summary>
        private Panel TargetsPanel;
        private Label ColumnHeaderSpacerLabel;
        private HeadStartTargetItem headStartTargetItem2;
        private HeadStartTargetItem headStartTargetItem1;
        #endregion
    }
}
