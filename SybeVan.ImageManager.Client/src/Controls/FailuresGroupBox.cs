/*
 * Shows every verification failure, consolidation failure and retention issue from up to three
 * services as a stack of FailuresGroupItem controls in the collapsible group's content panel.
 * RefreshContents with arguments stores the services. The parameterless overload clears the panel
 * and builds one item per failure or issue from each service that is not null. Each add to or
 * remove from the panel runs the ControlsChanged handler, which re-sorts the items newest first
 * and updates the header icon, count text and expanded height. Removed items are disposed, and the
 * group hides itself when nothing is left to show.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using SybeVan.ImageManager.Client.Controls;
using SybeVan.ImageManager.Client.Properties;
using SybeVan.ImageManager.Client.Support;
using SybeVan.ImageManager.Interface;

namespace SybeVan.ImageManager.Client.Controls
{
    /// <summary>
    /// Represents a collection of failures and issues.
    /// </summary>
    public partial class FailuresGroupBox : CollapsibleGroupBox
    {
        /// <summary>
        /// Backing field for image verification service.
        /// </summary>
        private IVerificationService m_verificationService;

        /// <summary>
        /// Backing field for image consolidation service.
        /// </summary>
        private IConsolidationService m_consolidationService;

        /// <summary>
        /// Backing field for retention service.
        /// </summary>
        private IRetentionService m_retentionService;
        
        /// <summary>
        /// Instantiates a new instance of this control.
        /// </summary>
        public FailuresGroupBox()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets an array of the currently displayed failure and issue items.
        /// </summary>
        public FailuresGroupItem[] Items
        {
            get
            {
                // Every control in the content panel is cast to FailuresGroupItem, so the panel
                // must hold nothing else or this getter throws InvalidCastException. The result is
                // a fresh array in panel order.
                System.Collections.Generic.List<FailuresGroupItem> items = new System.Collections.Generic.List<FailuresGroupItem>();
                foreach (System.Windows.Forms.Control control in this.ContentPanel.Controls)
                {
                    items.Add((FailuresGroupItem)control);
                }
                return items.ToArray();
            }
        }

        /// <summary>
        /// Reads all failures and issues from the specified services and refreshes the display.
        /// </summary>
        /// <param name="verificationService">The image verification service to display verification failures from.</param>
        /// <param name="consolidationService">The image consolidation service to display consolidation failures from.</param>
        /// <param name="retentionService">The retention service to display retention issues from.</param>
        public void RefreshContents(IVerificationService verificationService, IConsolidationService consolidationService, IRetentionService retentionService)
        {
            // Passing null for any service leaves that kind of failure out of this refresh and
            // every later parameterless refresh.
            this.m_verificationService = verificationService;
            this.m_consolidationService = consolidationService;
            this.m_retentionService = retentionService;
            this.RefreshContents();
        }

        /// <summary>
        /// Refreshes the display based on the existing set of failures and issues.
        /// </summary>
        public void RefreshContents()
        {
            // Clearing the panel inside this block raises ControlRemoved for each old item, and
            // that handler disposes it, so items from an earlier refresh are never reused.
            using (new RedrawOptimizer(this.ContentPanel))
            {
                // Clear existing items
                this.ContentPanel.Controls.Clear();

                // Add new items
                if (this.m_verificationService != null)
                {
                    // Each AddRange raises ControlAdded once per item, so the sort and header
                    // update in ContentPanel_ControlsChanged run once for every added item.
                    this.ContentPanel.Controls.AddRange(this.m_verificationService.Failures.ConvertAll<FailuresGroupItem>(f => new FailuresGroupItem(f)).ToArray());
                }

                if (this.m_consolidationService != null)
                {
                    this.ContentPanel.Controls.AddRange(this.m_consolidationService.Failures.ConvertAll<FailuresGroupItem>(f => new FailuresGroupItem(f)).ToArray());
                }

                if (this.m_retentionService != null)
                {
                    this.ContentPanel.Controls.AddRange(this.m_retentionService.Issues.ConvertAll<FailuresGroupItem>(i => new FailuresGroupItem(i)).ToArray());
                }

                // Hide control if no items
                this.Visible = this.Items.Length > 0;
            }
        }

        /// <summary>
        /// Sorts display items and modifies the control height.
        /// </summary>
        private void ContentPanel_ControlsChanged(object sender, System.Windows.Forms.ControlEventArgs e)
        {
            // Sort uses FailuresGroupItem.CompareTo, which puts the newest first. Bringing each
            // item to the front in that order leaves the oldest frontmost. Top-docked controls are
            // laid out from the back of the z-order, so the newest lands at the top of the panel.
            System.Collections.Generic.List<FailuresGroupItem> items = new System.Collections.Generic.List<FailuresGroupItem>(this.Items);
            items.Sort();
            items.ForEach(t => t.BringToFront());

            // With no items left, the header keeps its last icon, text and height; RefreshContents
            // hides the control in that case instead.
            if (items.Count > 0)
            {
                // One error among any number of warnings is enough to show the failure icon.
                this.HeaderIcon = items.Exists(item => item.IsError) ? Resources.Failure_32x32 : Resources.Warning_32x32;
                this.HeaderText = string.Format(Strings.FailuresGroupBox_Title, items.Count);
                // The height assumes every item is as tall as the first: for example, three
                // 38-pixel items give HeaderHeight + 114 + 10.
                this.ExpandedHeight = this.HeaderHeight + items[0].Height * items.Count + 10;
            }
        }

        /// <summary>
        /// Disposes the removed item, then sorts display items and modifies the control height.
        /// </summary>
        private void ContentPanel_ControlRemoved(object sender, System.Windows.Forms.ControlEventArgs e)
        {
            // By the time ControlRemoved fires, the control is already out of the panel, so the
            // re-sort sees only the remaining items. The using block then disposes the removed
            // item.
            using (e.Control)
            {
                this.ContentPanel_ControlsChanged(sender, e);
            }
        }
    }
}
