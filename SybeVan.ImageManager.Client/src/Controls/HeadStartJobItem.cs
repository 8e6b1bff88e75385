/*
 * Shows one replication job as a list row: a state icon, a clickable name with a status suffix, a
 * description line, pause/resume, finalize and remove buttons, and a panel with one child item per
 * target. Setting Job calls RefreshContents, which rebuilds the header text and button layout from
 * the job and reconciles the target items by Id. Adding or removing target items fires the panel
 * handlers, which re-sort them and resize this control. Button and name clicks raise events with
 * this item as sender, so the owner reads Job to act on them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using SybeVan.ImageManager.Client;
using SybeVan.ImageManager.Interface;
using Padding = System.Windows.Forms.Padding;

namespace SybeVan.ImageManager.Client.Controls
{
    public class HeadStartJobItem : UserControl, IComparable<HeadStartJobItem>
    {
        private const int NAME_BUTTON_PADDING = 6; 

        /// <summary>
        /// Raised with this item as sender and empty args; the icon click raises it too.
        /// </summary>
        public event EventHandler EditButtonClicked;
        public event EventHandler DisableButtonClicked;
        public event EventHandler EnableButtonClicked;
        public event EventHandler FinalizeButtonClicked;
        public event EventHandler RemoveButtonClicked;

        private IContainer components;
        private Panel ContentPanel;
        private UltraButton RemoveButton;
        private UltraButton FinalizeButton;
        private UltraButton EnableDisableButton;
        private Hyperlink NameHyperlink;
        private ToolTip ToolTip;
        private UltraLabel DescriptionLabel;
        private Label IconLabel;

        private HeadStartJob m_job;

        /// <summary>
        /// InitializeComponent must run before Job is set, because the setter's refresh writes to
        /// the child controls.
        /// </summary>
        public HeadStartJobItem(HeadStartJob job)
        {
            InitializeComponent();
            Dock = DockStyle.Top;
            Job = job;
        }

        #region Properties
        public HeadStartJob Job
        {
            get { return m_job; }
            set
            {
                m_job = value;
                RefreshContents();
            }
        }

        /// <summary>
        /// Every control in ContentPanel must be a HeadStartTargetItem; any other control makes the
        /// cast in the loop throw.
        /// </summary>
        public HeadStartTargetItem[] TargetItems
        {
            get
            {
                var retVal = new List<HeadStartTargetItem>();

                foreach (HeadStartTargetItem targetItem in ContentPanel.Controls)
                {
                    retVal.Add(targetItem);
                }

                return retVal.ToArray();
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Requires a non-null job, since m_job.State is read first. CreateGraphics creates the
        /// window handle if there is none yet.
        /// </summary>
        public void RefreshContents()
        {
            HeadStartState state = m_job.State;

            using (Graphics g = CreateGraphics())
            {
                // The image key is built from the job's type and state; if no resource has that
                // name, GetObject returns null and the icon is left blank.
                IconLabel.Image = (Image)Properties.Resources.ResourceManager.GetObject($"HeadStart_Job_{m_job.Type}_{m_job.State}_24x24");
                
                NameHyperlink.Text = m_job.Name;
                NameHyperlink.LinkColor = m_job.IsEnabled ? NameHyperlink.ActiveLinkColor : NameHyperlink.DisabledLinkColor;
                // Disabled wins over the state suffixes, so a disabled finalizing job shows only
                // the disabled text.
                if (!m_job.IsEnabled)
                {
                    NameHyperlink.Text += "  " + Properties.Strings.HeadStartJobItem_Title_Disabled;
                }
                else if (state == HeadStartState.Finalizing)
                {
                    NameHyperlink.Text += "  " + Properties.Strings.HeadStartJobItem_Title_Finalizing;
                }
                else if (state == HeadStartState.Finalized)
                {
                    NameHyperlink.Text += "  " + Properties.Strings.HeadStartJobItem_Title_Finalized;
                }

                SizeF titleSize = g.MeasureString(NameHyperlink.Text, NameHyperlink.Font);
                // This is the width left for the title after its left offset, the three buttons
                // with the pixel before each, and the padding. At the designer width, 666 - 36 -
                // 3×19 - 6 = 567.
                int availableWidth = Width - NameHyperlink.Left - EnableDisableButton.Width - FinalizeButton.Width - RemoveButton.Width - 3 - NAME_BUTTON_PADDING;
                // A length of -1 makes the link cover the whole text, including any suffix
                // appended above.
                NameHyperlink.LinkArea = new LinkArea(0, -1);
                // A title that fits auto-sizes so the buttons follow it closely; a longer one
                // keeps the fixed width, where AutoEllipsis trims it.
                NameHyperlink.AutoSize = titleSize.Width < availableWidth;
                NameHyperlink.Width = availableWidth;
            }

            EnableDisableButton.Appearance.Image = m_job.IsEnabled ? Properties.Resources.Toolbar_Pause : Properties.Resources.Toolbar_Play;
            // Each button is placed right after the previous visible one. When pause/resume is
            // hidden, Finalize takes its Left, and Remove then follows Finalize or takes its slot.
            EnableDisableButton.Left = NameHyperlink.Right + 1 + NAME_BUTTON_PADDING;
            EnableDisableButton.Visible = state != HeadStartState.Finalizing && state != HeadStartState.Finalized;
            FinalizeButton.Left = EnableDisableButton.Visible ? EnableDisableButton.Right + 1 : EnableDisableButton.Left;
            // Finalize is offered only for enabled jobs, and it stays visible while the job is
            // still finalizing.
            FinalizeButton.Visible = m_job.IsEnabled && state != HeadStartState.Finalized;
            RemoveButton.Left = FinalizeButton.Visible ? FinalizeButton.Right + 1 : FinalizeButton.Left;

            if (m_job.Destination == null)
            {
                DescriptionLabel.Text = string.Format(Client.Properties.Strings.HeadStartJobItem_Description, Properties.Strings.ResourceManager.GetString($"HeadStartJobItem_Type_{m_job.Type}"));
            }
            else
            {
                DescriptionLabel.Text = string.Format(Client.Properties.Strings.HeadStartJobItem_Description_WithPath, Properties.Strings.ResourceManager.GetString($"HeadStartJobItem_Type_{m_job.Type}"), m_job.Destination.Location);
            }

            ToolTip.SetToolTip(NameHyperlink, string.Format(Properties.Strings.HeadStartJobItem_Edit_Tooltip, m_job.Name));
            ToolTip.SetToolTip(EnableDisableButton, m_job.IsEnabled ? string.Format(Properties.Strings.HeadStartJobItem_Disable_Tooltip, m_job.Name) : string.Format(Properties.Strings.HeadStartJobItem_Enable_Tooltip, m_job.Name));
            ToolTip.SetToolTip(FinalizeButton, string.Format(Properties.Strings.HeadStartJobItem_Finalize_Tooltip, m_job.Name));
            ToolTip.SetToolTip(RemoveButton, string.Format(Properties.Strings.HeadStartJobItem_Remove_Tooltip, m_job.Name));

            using (new Support.RedrawOptimizer(ContentPanel))
            {
                // This snapshot is needed because removing a control below changes
                // ContentPanel.Controls, and because removal disposes the item.
                var items = new List<HeadStartTargetItem>(TargetItems);
                List<HeadStartTarget> targets = m_job.Targets;

                // Update existing items and remove stale ones.
                foreach (HeadStartTargetItem item in items)
                {
                    // Items are matched by target Id, so a kept item gets the new target object
                    // without being recreated.
                    HeadStartTarget target = targets.Find(t => t.Id == item.Target.Id);
                    if (target != null)
                    {
                        item.Target = target;
                    }
                    else
                    {
                        ContentPanel.Controls.Remove(item);
                    }
                }

                // Add controls for new targets
                foreach (HeadStartTarget target in targets)
                {
                    // The check runs against the snapshot; removed items are still in it, but
                    // their Ids are not in targets, so they never block an add.
                    if (!items.Exists(i => i.Target.Id == target.Id))
                    {
                        ContentPanel.Controls.Add(new HeadStartTargetItem(m_job.Type, target));
                    }
                }
            }
        }

        /// <summary>
        /// Updates only each existing target item's status; unlike RefreshContents, it does not add
        /// or remove items.
        /// </summary>
        public void RefreshStatus()
        {
            Array.ForEach(TargetItems, i => i.RefreshStatus());
        }
        #endregion

        #region IComparable<HeadStartJobItem> Members
        public int CompareTo(HeadStartJobItem other)
        {
            // Uses the current culture's string comparison on the job names; a null other or a
            // null name throws.
            return m_job.Name.CompareTo(other.Job.Name);
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Sorts items by their own comparison and brings each to the front in that order, so
        /// z-order follows the sort. Height assumes all items are as tall as the first: with
        /// padding 39+3 and three items of 20, it is 42 + 60 = 102.
        /// </summary>
        private void ContentPanel_ControlsChanged(object sender, ControlEventArgs e)
        {
            var items = new List<HeadStartTargetItem>(TargetItems);
            items.Sort();
            items.ForEach(t => t.BringToFront());
            Height = Padding.Vertical + (items.Count == 0 ? 0 : items[0].Height * items.Count);
        }

        private void ContentPanel_ControlRemoved(object sender, ControlEventArgs e)
        {
            // The panel owns its items, so a removed item is disposed here after the layout update
            // and cannot be added again.
            using (e.Control)
            {
                ContentPanel_ControlsChanged(sender, e);
            }
        }

        private void IconLabel_Click(object sender, EventArgs e)
        {
            // Passes a blank link so icon clicks follow the same edit path as name clicks.
            NameHyperlink_LinkClicked(sender, new LinkLabelLinkClickedEventArgs(new LinkLabel.Link()));
        }

        private void NameHyperlink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (EditButtonClicked != null)
            {
                EditButtonClicked.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The event raised depends on IsEnabled at click time, matching the pause or play image
        /// set in RefreshContents.
        /// </summary>
        private void EnableDisableButton_Click(object sender, EventArgs e)
        {
            if (m_job.IsEnabled)
            {
                if (DisableButtonClicked != null)
                {
                    DisableButtonClicked.Invoke(this, EventArgs.Empty);
                }
            }
            else
            {
                if (EnableButtonClicked != null)
                {
                    EnableButtonClicked.Invoke(this, EventArgs.Empty);
                }
            }
        }

        private void FinalizeButton_Click(object sender, EventArgs e)
        {
            if (FinalizeButtonClicked != null)
            {
                FinalizeButtonClicked.Invoke(this, EventArgs.Empty);
            }
        }

        private void RemoveButton_Click(object sender, EventArgs e)
        {
            if (RemoveButtonClicked != null)
            {
                RemoveButtonClicked.Invoke(this, EventArgs.Empty);
            }
        }
        #endregion

        #region Form Controls Code
        protected override void Dispose(bool disposing)
        {
            // components holds only the ToolTip; the child controls are disposed by the base
            // class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The panel's add and remove handlers are wired here, so target items can only be added
        /// after this has run.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            Infragistics.Win.Appearance removeButtonAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance finalizeButtonAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance enableDisableButtonAppearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance descriptionAppearance = new Infragistics.Win.Appearance();
            ContentPanel = new Panel();
            RemoveButton = new UltraButton();
            FinalizeButton = new UltraButton();
            EnableDisableButton = new UltraButton();
            ToolTip = new ToolTip(components);
            DescriptionLabel = new UltraLabel();
            IconLabel = new Label();
            NameHyperlink = new SybeVan.ImageManager.Client.Controls.Hyperlink();
            SuspendLayout();
            // 
            // ContentPanel
            // 
            ContentPanel.Dock = DockStyle.Fill;
            ContentPanel.Location = new System.Drawing.Point(26, 39);
            ContentPanel.Name = "ContentPanel";
            ContentPanel.Padding = new Padding(10, 0, 0, 0);
            ContentPanel.Size = new System.Drawing.Size(640, 58);
            ContentPanel.TabIndex = 25;
            ContentPanel.ControlAdded += ContentPanel_ControlsChanged;
            ContentPanel.ControlRemoved += ContentPanel_ControlRemoved;
            // 
            // RemoveButton
            // 
            removeButtonAppearance.Image = Properties.Resources.Toolbar_Delete;
            removeButtonAppearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            removeButtonAppearance.ImageVAlign = Infragistics.Win.VAlign.Middle;
            RemoveButton.Appearance = removeButtonAppearance;
            RemoveButton.Location = new System.Drawing.Point(148, 0);
            RemoveButton.Name = "RemoveButton";
            RemoveButton.ShowFocusRect = false;
            RemoveButton.Size = new System.Drawing.Size(18, 18);
            RemoveButton.StyleSetName = "Button_ToolButton";
            RemoveButton.TabIndex = 36;
            RemoveButton.Click += RemoveButton_Click;
            // 
            // FinalizeButton
            // 
            finalizeButtonAppearance.Image = Properties.Resources.Toolbar_Check;
            finalizeButtonAppearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            finalizeButtonAppearance.ImageVAlign = Infragistics.Win.VAlign.Middle;
            FinalizeButton.Appearance = finalizeButtonAppearance;
            FinalizeButton.Location = new System.Drawing.Point(130, 0);
            FinalizeButton.Name = "FinalizeButton";
            FinalizeButton.ShowFocusRect = false;
            FinalizeButton.Size = new System.Drawing.Size(18, 18);
            FinalizeButton.StyleSetName = "Button_ToolButton";
            FinalizeButton.TabIndex = 37;
            FinalizeButton.Click += FinalizeButton_Click;
            // 
            // EnableDisableButton
            // 
            enableDisableButtonAppearance.Image = Properties.Resources.Toolbar_Pause;
            enableDisableButtonAppearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            enableDisableButtonAppearance.ImageVAlign = Infragistics.Win.VAlign.Middle;
            EnableDisableButton.Appearance = enableDisableButtonAppearance;
            EnableDisableButton.Location = new System.Drawing.Point(112, 0);
            EnableDisableButton.Name = "EnableDisableButton";
            EnableDisableButton.ShowFocusRect = false;
            EnableDisableButton.Size = new System.Drawing.Size(18, 18);
            EnableDisableButton.StyleSetName = "Button_ToolButton";
            EnableDisableButton.TabIndex = 38;
            EnableDisableButton.Click += EnableDisableButton_Click;
            // 
            // ToolTip
            // 
            ToolTip.AutoPopDelay = 5000;
            ToolTip.InitialDelay = 250;
            ToolTip.ReshowDelay = 100;
            // 
            // DescriptionLabel
            // 
            DescriptionLabel.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            descriptionAppearance.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            descriptionAppearance.TextVAlignAsString = "Middle";
            DescriptionLabel.Appearance = descriptionAppearance;
            DescriptionLabel.Location = new System.Drawing.Point(37, 18);
            DescriptionLabel.Name = "DescriptionLabel";
            DescriptionLabel.Size = new System.Drawing.Size(629, 16);
            DescriptionLabel.TabIndex = 40;
            DescriptionLabel.Text = "[Description]";
            // 
            // IconLabel
            // 
            IconLabel.BackColor = Color.Transparent;
            IconLabel.Cursor = Cursors.Hand;
            IconLabel.ImageAlign = ContentAlignment.MiddleLeft;
            IconLabel.Location = new System.Drawing.Point(0, 0);
            IconLabel.Name = "IconLabel";
            IconLabel.Size = new System.Drawing.Size(36, 38);
            IconLabel.TabIndex = 41;
            IconLabel.Click += IconLabel_Click;
            // 
            // NameHyperlink
            // 
            NameHyperlink.ActiveLinkColor = Color.FromArgb(0x00, 0x66, 0xCC);
            NameHyperlink.AutoEllipsis = true;
            NameHyperlink.BackColor = Color.Transparent;
            NameHyperlink.Font = new System.Drawing.Font("Segoe UI", 8.25F, FontStyle.Bold);
            NameHyperlink.ImageAlign = ContentAlignment.MiddleLeft;
            NameHyperlink.LinkBehavior = LinkBehavior.HoverUnderline;
            NameHyperlink.LinkColor = Color.FromArgb(0x00, 0x66, 0xCC);
            NameHyperlink.Location = new System.Drawing.Point(36, 1);
            NameHyperlink.MaximumSize = new System.Drawing.Size(0, 16);
            NameHyperlink.MinimumSize = new System.Drawing.Size(0, 16);
            NameHyperlink.Name = "NameHyperlink";
            NameHyperlink.Padding = new Padding(0, 1, 0, 0);
            NameHyperlink.Size = new System.Drawing.Size(70, 16);
            NameHyperlink.TabIndex = 35;
            NameHyperlink.TabStop = true;
            NameHyperlink.Text = "[JobName]";
            NameHyperlink.VisitedLinkColor = Color.FromArgb(0x00, 0x66, 0xCC);
            NameHyperlink.LinkClicked += NameHyperlink_LinkClicked;
            // 
            // HeadStartJobItem
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.Transparent;
            Controls.Add(IconLabel);
            Controls.Add(DescriptionLabel);
            Controls.Add(ContentPanel);
            Controls.Add(RemoveButton);
            Controls.Add(FinalizeButton);
            Controls.Add(EnableDisableButton);
            Controls.Add(NameHyperlink);
            DoubleBuffered = true;
            Font = new System.Drawing.Font("Segoe UI", 8.25F);
            Name = "HeadStartJobItem";
            Padding = new Padding(26, 39, 0, 3);
            Size = new System.Drawing.Size(666, 100);
            ResumeLayout(false);
        }
        #endregion
    }
}
