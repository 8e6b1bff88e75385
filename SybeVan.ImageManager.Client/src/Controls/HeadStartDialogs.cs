/*
 * Provides the WinForms pieces for HeadStart restore: a list-view group per snapshot set,
 * HsrContext as the per-snapshot model of whether it can be chosen, whether it is chosen, why not,
 * and its target, a list-view item built from that model, a details control that shows one
 * HeadStart job for an activity, and a "Latest" tree node. Data flows from HsrContext into
 * HeadStartBaseImageListViewItem, while the details control looks up a job through the service and
 * passes it to its targets view. Every class that places an image on itself disposes and nulls
 * that image before calling its base Dispose.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;

using Infragistics.Win.UltraWinListView;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTree;

using SybeVan.ImageManager.Client;
using SybeVan.ImageManager.Client.Controls;
using SybeVan.ImageManager.Interface;
using SybeVan.ImageManager.Client.Support;

namespace SybeVan.ImageManager.Client.Controls
{
    /// <summary>
    /// A group for one snapshot set, keyed by the set's Id string so a set's group can be looked up
    /// by that id.
    /// </summary>
    public class HeadStartBaseImageListViewGroup : UltraListViewGroup
    {
        private DateTime m_snapshotTime;
        
        public HeadStartBaseImageListViewGroup(VolumeSnapshotSet set)
        {
            Key = set.Id.ToString();
            // The caption is a single leading space followed by the resource format filled with
            // the computer name and the fully formatted snapshot time.
            Text = @" " + string.Format(Properties.Strings.HeadStartBaseImagesForm_Group, set.ComputerName, Support.DateTimeFormatter.FormatFull(set.SnapshotTime));
            // The raw time is kept so callers can read it through SnapshotTime without parsing the
            // caption.
            m_snapshotTime = set.SnapshotTime;
        }
        public DateTime SnapshotTime
        { get { return m_snapshotTime; } }
    }

    // UI model class representing an original snapshot that can be converted to a
    // HeadStart target.  This class is used so that we can pass a reason back when
    // the target is not selectable.
    public class HsrContext
    {
        // Constructors
        // ------------
        // defaults work ok
        
        // Properties / Functions
        // --------
        public VolumeSnapshot Snapshot { get; set; }
        public bool Enabled { get; set; }
        public bool Selected { get; set; }
        public string Reason { get; set; }
        
        /// <summary>
        /// Builds "filename (volume: TYPE size)", with the volume type's enum name upper-cased and
        /// the size given by ByteSize's string form of VolumeSizeMB; this throws if Snapshot is
        /// null.
        /// </summary>
        public string SourceString
        {
            get
            {
                return string.Format(
                    "{0} ({1}: {2} {3})",
                    Snapshot.Filename,
                    Snapshot.Volume,
                    Snapshot.VolumeType.ToString().ToUpper(),
                    new ByteSize(Snapshot.VolumeSizeMB, ByteUnit.MB)
                    );
            }
        }
        public HeadStartTarget Target { get; set; }
        /// <summary>
        /// Tracks enablement changes. Going from disabled to enabled checks the snapshot by
        /// default. Staying enabled keeps the current Selected value. Disabling unchecks it and
        /// stores the reason. Enabled is assigned last because the test below needs its previous
        /// value.
        /// </summary>
        public void Update(bool enabled, string reason)
        {
            // if the base snapshot is enabled, it's safe to default the value to checked,
            // because the text box is empty so it can't already be checked.
            if (enabled)
            {
                if (!Enabled)
                {
                    // The snapshot wasn't enabled when last checked.
                    Selected = true;
                }
                Reason = string.Empty;
            }
            else
            {
                Selected = false;
                Reason = reason;
            }
            Enabled = enabled;
        }
        /// <summary>
        /// With no target there is nothing to check and the method returns quietly. Otherwise it
        /// throws ApplicationException, naming the source filename, on the first failed rule.
        /// </summary>
        public void ValidateTarget()
        {
            if (Target == null)
            {
                return;
            }
            // make sure destination is set
            if (string.IsNullOrEmpty(Target.DestinationPath))
            {
                throw new ApplicationException(
                    string.Format(
                    Properties.Strings.HeadStartTargetListViewItem_Error_DestinationRequired,
                    Target.SourceSnapshot.Filename)
                    );
            }
            if (Target.SourceSnapshot.IsEncrypted)
            {
                if (string.IsNullOrEmpty(Target.SourceSnapshotPassword))
                {
                    throw new ApplicationException(
                        string.Format(
                        Properties.Strings.HeadStartTargetListViewItem_Error_PasswordRequired,
                        Target.SourceSnapshot.Filename
                        )
                        );
                }
            }
        }
    }

    /// <summary>
    /// A list row for one snapshot, holding the HsrContext it was built from so callers can read it
    /// back through Context.
    /// </summary>
    public class HeadStartBaseImageListViewItem : UltraListViewItem
    {
        HsrContext m_context;
        /// <summary>
        /// The row key is the snapshot's volume passed through DriveLetterFormatter. The subitems
        /// follow in the order filename, type, volume size, file size.
        /// </summary>
        public HeadStartBaseImageListViewItem(HsrContext context)
            : base(
            // key 
            DriveLetterFormatter.Format(context.Snapshot.Volume),
            // subitems
            new UltraListViewSubItem[] {
                new FilenameSubItem(context.Snapshot), 
                new TypeSubItem(context.Snapshot), 
                new VolumeSizeSubItem(context.Snapshot), 
                new FileSizeSubItem(context.Snapshot) }
            )
        {
            m_context = context;
            // Enabled and check state are copied once from the context. A later HsrContext.Update
            // does not change this item unless it is rebuilt.
            Enabled = context.Enabled;
            CheckState = context.Selected ? CheckState.Checked : CheckState.Unchecked;

            Appearance.Image = ImageManager.Client.Properties.Resources.Volume_16x16;
        }
        /// <summary>
        /// Shows the volume type as its upper-cased enum name.
        /// </summary>
        class TypeSubItem : UltraListViewSubItem
        {
            public TypeSubItem(VolumeSnapshot snapshot)
                : base(snapshot.VolumeType.ToString().ToUpper(), null)
            {
            }
        }

        class FilenameSubItem : UltraListViewSubItem
        {
            public FilenameSubItem(VolumeSnapshot snapshot)
                : base(snapshot.Filename, null)
            {
                // The subitem owns this icon and releases it in Dispose below.
                Appearance.Image = new BackupImageIcon(snapshot).Image;
            }
            public override void Dispose()
            {
                // The image is nulled after disposal so the base Dispose and any later reader
                // never see a disposed image.
                if (null != Appearance.Image)
                {
                    ((Image)Appearance.Image).Dispose();
                    Appearance.Image = null;
                }
                base.Dispose();
            }
        }
        class FileSizeSubItem : UltraListViewSubItem
        {
            public FileSizeSubItem(VolumeSnapshot snapshot)
                : base(new ByteSize(snapshot.FileSizeMB, ByteUnit.MB), null)
            {
            }
        }

        class VolumeSizeSubItem : UltraListViewSubItem
        {
            public VolumeSizeSubItem(VolumeSnapshot snapshot)
                : base(new ByteSize(snapshot.VolumeSizeMB, ByteUnit.MB), null)
            {
            }
        }
        /// <summary>
        /// Releases the row's volume icon the same way the filename subitem releases its own.
        /// </summary>
        public override void Dispose()
        {
            if (null != Appearance.Image)
            {
                ((Image)Appearance.Image).Dispose();
                Appearance.Image = null;
            }
            base.Dispose();
        }
        public HsrContext Context { get {return m_context; } }
    }
}

namespace SybeVan.ImageManager.Client.Controls
{
    public class HeadStartDetailsControl : UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Designer controls must exist before Update fills them. Update can be called again later
        /// to refresh the same control.
        /// </summary>
        public HeadStartDetailsControl(IHeadStartService service, Activity activity)
        {
            InitializeComponent();
            Update(service, activity);
        }

        public void Update(IHeadStartService service, Activity activity)
        {
            // Services that implement IHeadStartService2 look the job up directly. Others fall
            // back to scanning every job for a matching id.
            IHeadStartService2 svc2 = service as IHeadStartService2;

            HeadStartJob job;
            if (svc2 != null)
                job = svc2.FindJob(activity.Id);
            else
                job = service.FindAllJobs().Find(
                    delegate(HeadStartJob j)
                    {
                        return j.Id == activity.Id;
                    }
                    );
            
            // If neither lookup yields a job, an InvalidOperationException naming the activity id
            // is thrown before any control is changed.
            if (null == job)
            {
                throw new InvalidOperationException(@"Cannot find job: " + activity.Id.ToString());
            }
            Update(job, activity);
        }

        public void Update(HeadStartJob job, Activity activity)
        {
            // Validate the state of the activity.
            if (activity.ActivityType != ActivityType.HeadStart)
            {
                throw new ArgumentException(
                    this.GetType().Name + @"." + MethodBase.GetCurrentMethod().Name
                    + @"(activity)");
            }
            IconLabel.Image = new ActivityIcon(activity, ActivityIconResolution._48x48).Image;
            TypeLabel.Text = job.Type.ToString().ToUpper();
            // The verbose type text comes from a resource key built from the job type's name, so a
            // type named X reads "HeadStartJobItem_Type_X". When a destination exists, the second
            // format also inserts its Location.
            if (job.Destination == null)
                HeaderLabel.Text = string.Format(Properties.Strings.HeadStartJobItem_Description, Properties.Strings.ResourceManager.GetString(string.Format(@"HeadStartJobItem_Type_{0}", job.Type)));
            else
                HeaderLabel.Text = string.Format(Properties.Strings.HeadStartJobItem_Description_WithPath, Properties.Strings.ResourceManager.GetString(string.Format(@"HeadStartJobItem_Type_{0}", job.Type)), job.Destination.Location);
            // The target list is filled from the same job, after the header.
            TargetsView.Update(job);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The activity icon is disposed whether or not disposing is true, ahead of the
            // designer components.
            if (null != IconLabel.Image)
            {
                IconLabel.Image.Dispose();
                IconLabel.Image = null;
            }
            if (disposing && (components != null)) {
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
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            this.IconLabel = new System.Windows.Forms.Label();
            this.IconPanel = new System.Windows.Forms.Panel();
            this.TypeLabel = new Infragistics.Win.Misc.UltraLabel();
            this.DetailsPanel = new System.Windows.Forms.Panel();
            this.TargetsSpacerLabel = new System.Windows.Forms.Label();
            this.HeaderLabel = new Infragistics.Win.Misc.UltraLabel();
            this.TargetsView = new SybeVan.ImageManager.Client.Controls.HeadStartTargetView();
            this.IconPanel.SuspendLayout();
            this.DetailsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // IconLabel
            // 
            this.IconLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.IconLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.IconLabel.Image = global::SybeVan.ImageManager.Client.Properties.Resources.Activity_HeadStart_48x48;
            this.IconLabel.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.IconLabel.Location = new System.Drawing.Point(0, 0);
            this.IconLabel.Name = "IconLabel";
            this.IconLabel.Size = new System.Drawing.Size(64, 54);
            this.IconLabel.TabIndex = 23;
            // 
            // IconPanel
            // 
            this.IconPanel.Controls.Add(this.TypeLabel);
            this.IconPanel.Controls.Add(this.IconLabel);
            this.IconPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.IconPanel.Location = new System.Drawing.Point(0, 4);
            this.IconPanel.Name = "IconPanel";
            this.IconPanel.Size = new System.Drawing.Size(64, 147);
            this.IconPanel.TabIndex = 30;
            // 
            // TypeLabel
            // 
            appearance1.TextHAlignAsString = "Center";
            appearance1.TextVAlignAsString = "Middle";
            this.TypeLabel.Appearance = appearance1;
            this.TypeLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TypeLabel.Location = new System.Drawing.Point(0, 54);
            this.TypeLabel.Name = "TypeLabel";
            this.TypeLabel.Size = new System.Drawing.Size(64, 20);
            this.TypeLabel.StyleSetName = "Label_Footer_Prompt";
            this.TypeLabel.TabIndex = 24;
            this.TypeLabel.Text = "[Type]";
            // 
            // DetailsPanel
            // 
            this.DetailsPanel.Controls.Add(this.TargetsView);
            this.DetailsPanel.Controls.Add(this.TargetsSpacerLabel);
            this.DetailsPanel.Controls.Add(this.HeaderLabel);
            this.DetailsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DetailsPanel.Location = new System.Drawing.Point(64, 4);
            this.DetailsPanel.Name = "DetailsPanel";
            this.DetailsPanel.Padding = new System.Windows.Forms.Padding(10, 4, 0, 0);
            this.DetailsPanel.Size = new System.Drawing.Size(667, 147);
            this.DetailsPanel.TabIndex = 31;
            // 
            // TargetsSpacerLabel
            // 
            this.TargetsSpacerLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TargetsSpacerLabel.Location = new System.Drawing.Point(10, 22);
            this.TargetsSpacerLabel.Name = "TargetsSpacerLabel";
            this.TargetsSpacerLabel.Size = new System.Drawing.Size(657, 5);
            this.TargetsSpacerLabel.TabIndex = 21;
            // 
            // HeaderLabel
            // 
            appearance11.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.HeaderLabel.Appearance = appearance11;
            this.HeaderLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.HeaderLabel.Location = new System.Drawing.Point(10, 4);
            this.HeaderLabel.Name = "HeaderLabel";
            this.HeaderLabel.Size = new System.Drawing.Size(657, 18);
            this.HeaderLabel.StyleSetName = "Label_Footer_Data";
            this.HeaderLabel.TabIndex = 28;
            this.HeaderLabel.Text = "Restore to [Verbose JobType] targets at [LocationPath]:";
            this.HeaderLabel.WrapText = false;
            // 
            // TargetsView
            // 
            this.TargetsView.BackColor = System.Drawing.Color.Transparent;
            this.TargetsView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TargetsView.Location = new System.Drawing.Point(10, 27);
            this.TargetsView.Name = "TargetsView";
            this.TargetsView.Size = new System.Drawing.Size(657, 120);
            this.TargetsView.TabIndex = 27;
            // 
            // HeadStartDetailsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.DetailsPanel);
            this.Controls.Add(this.IconPanel);
            this.MinimumSize = new System.Drawing.Size(0, 150);
            this.Name = "HeadStartDetailsControl";
            this.Padding = new System.Windows.Forms.Padding(0, 4, 4, 4);
            this.Size = new System.Drawing.Size(735, 155);
            this.IconPanel.ResumeLayout(false);
            this.DetailsPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Label IconLabel;
        private Panel IconPanel;
        private Panel DetailsPanel;
        private HeadStartTargetView TargetsView;
        private Label TargetsSpacerLabel;
        private UltraLabel HeaderLabel;
        private UltraLabel TypeLabel;


    }

    /// <summary>
    /// A fixed tree node with key "Latest" and a localized caption. It never shows an expansion
    /// indicator, and it releases its own 16x16 image when disposed.
    /// </summary>
    public class HeadStartLatestTreeNode : UltraTreeNode
    {
        public HeadStartLatestTreeNode()
            : base(@"Latest", Properties.Strings.HeadStartFinalizeTreeNode_Latest)
        {
            this.Override.NodeAppearance.Image = ImageManager.Client.Properties.Resources.Backups_Point_16x16;
            this.Override.ShowExpansionIndicator = ShowExpansionIndicator.Never;
        }
        public override void Dispose()
        {
            if (null != this.Override.NodeAppearance.Image)
            {
                ((Image)this.Override.NodeAppearance.Image).Dispose();
                this.Override.NodeAppearance.Image = null;
            }
            base.Dispose();
        }
    }
}
