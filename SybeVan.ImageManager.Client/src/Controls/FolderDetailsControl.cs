/*
 * Shows the details pane for one managed folder from the folder tree, with the icon on the left
 * and, on the right, one page of a tab control whose headers are hidden. The constructor builds
 * and localizes the controls, sets a default seven-day date range, wires the event handlers and
 * then calls Update, which the owner can call again later to refresh. Update picks the page from
 * the folder's state and type. A store parent gets totals summed over its child folder nodes, and
 * any other folder gets a date-filtered snapshot list. A warnings list is also filled from the
 * agent, and a toolbar switches between that list and the main page. Right-clicking a snapshot row
 * records it in clickedItem, and the context-menu handlers act on that record: viewing the chain
 * or verifying.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SybeVan.ImageManager.Client.Forms;
using SybeVan.ImageManager.Client.Support;
using SybeVan.ImageManager.Interface;
using Infragistics.Win.Misc;
using SybeVan.ImageManager.Client.Properties;

namespace SybeVan.ImageManager.Client.Controls
{
    /// <summary>
    /// A user control whose state comes from the last Update call, with layout built by
    /// InitializeComponent and texts applied by LocalizeComponent.
    /// </summary>
    public class FolderDetailsControl : UserControl
    {
        /// <summary>
        /// Set only when a snapshot row is right-clicked and never cleared, so the menu handlers
        /// act on the most recently right-clicked snapshot even after the list is reloaded.
        /// </summary>
        SnapshotListViewItem clickedItem = null;

        ManagedFolderTree.FolderNode m_folderNode;
        ManagedFolder m_folder;
        ManagedFolderIcon m_currentIcon;
        /// <summary>
        /// Snapshot queries go through this service, and the agent that supplies issues is reached
        /// from it.
        /// </summary>
        IVolumeImagingService m_service;
        /// <summary>
        /// Copied from the node's HasRunningActivities on each Update and not refreshed between
        /// calls.
        /// </summary>
        bool m_isInRunningState;

        /// <summary>
        /// InitializeComponent must run first because LocalizeComponent and the font assignment
        /// below refer to controls it creates.
        /// </summary>
        public FolderDetailsControl(ManagedFolderTree.FolderNode folderNode)
        {
            InitializeComponent();
            LocalizeComponent();

            //Workaround for NETCP-256: The OfflineLabel should be using a custom theme taken from the standard Infragistics library.  
            //However, that theme (which uses the "Microsoft Sans Serif" font at a certain size) might not be installed.  If this is
            //the case, Infragistics will change the default font to one which is known to work (this is a fallback mechanism that 
            //essentially consists of randomly replacing font names with valid ones).  We must first eliminate the "Microsoft Sans
            //Serif" reference from the foreground label.
            OfflineLabel.Appearance.FontData.Name = StyleLibrary.Instance.BaseFont.Name;

            // Get date range defaults
            var folder = folderNode.Folder;
            // The service is looked up by folder id on the folder's agent, then passed to Update
            // so that both use the same instance.
            var service = folder.Agent.Services.Find<IVolumeImagingService>(folder.Id);
            DateTime endDate = service.LatestBackupTime.Date;
            // A LatestBackupTime whose date is at or before DateTime.MinValue means no backup has
            // been recorded, so the range ends today. For example, a latest backup at 14:30 on day
            // D gives an end date of day D with the time removed.
            if (endDate <= DateTime.MinValue.Date)
            {
                endDate = DateTime.Today;
            }
            // The start is seven days earlier. Because the snapshot query treats both ends as
            // inclusive, the default range covers eight calendar days.
            DateTime startDate = endDate.AddDays(-7);

            // Set date range defaults
            StartDateEditor.Value = startDate;
            // Each handler is attached after its editor's value is set, so the initial assignment
            // does not trigger a query. DateEditor_ValueChanged also ignores changes while
            // m_folder is still null, that is, before Update has run.
            StartDateEditor.ValueChanged += DateEditor_ValueChanged;
            
            EndDateEditor.Value = endDate;
            EndDateEditor.ValueChanged += DateEditor_ValueChanged;

            // The toolbar selection is set before the subscription, so this default does not
            // switch tabs.
            WarningsToolbar.SelectedItem = FolderDetailsSelectedItem.Folder;
            WarningsToolbar.SelectionChanged += WarningsToolbar_SelectionChanged;

            SnapshotsListView.MouseClick += SnapshotListView_MouseClick;
            viewChainShortestPathToolStripMenuItem.Click += ChainShortestPath_Click;
            verifyNowToolStripMenuItem.Click += VerifyNow_Click;
            verifyChainNowToolStripMenuItem.Click += VerifyChainNow_Click;

            // Performs the first full refresh: icon, page, snapshot or store totals, and warnings.
            Update(folderNode, service);
        }

        /// <summary>
        /// True if the folder node reported running activities at the last Update.
        /// </summary>
        public bool IsInRunningState
        {
            get { return m_isInRunningState; }
        }

        /// <summary>
        /// Refreshes every part of the pane from the node and service. It is safe to call
        /// repeatedly, because the icon is replaced only when its resource changes and both lists
        /// are cleared before they are refilled.
        /// </summary>
        public void Update(ManagedFolderTree.FolderNode folderNode, IVolumeImagingService service)
        {
            m_folderNode = folderNode;
            m_folder = folderNode.Folder;
            m_service = service;
            m_isInRunningState = folderNode.HasRunningActivities;

            var icon = new ManagedFolderIcon(folderNode, ManagedFolderIconResolution._48x48);
            // Rebuilding the image on every refresh is avoided. The previous Image is disposed
            // only when a different icon resource is needed, and on the first call this also
            // releases the designer's placeholder image.
            if (m_currentIcon == null || m_currentIcon.ResourceId != icon.ResourceId)
            {
                // Free up unmanaged memory if they change
                if (IconLabel.Image != null)
                {
                    IconLabel.Image.Dispose();
                }

                IconLabel.Image = icon.GetImage();

                m_currentIcon = icon;
            }

            // Hidden before the branches, so the Syncing and Offline pages, which return early,
            // never show the toolbar and leave the warnings list untouched.
            WarningsToolbar.Visible = false;

            if (m_folder.State == FolderState.Syncing)
            {
                FolderDetailsTabControl.SelectedTab = SyncingTabPage;
                return;
            }
            else if (m_folder.State == FolderState.Offline)
            {
                FolderDetailsTabControl.SelectedTab = OfflineTabPage;
                return;
            }
            else if (m_folder.FolderType == FolderType.StoreParent)
            {
                // The totals are summed over every node that FindAllChildFolderNodes returns, and
                // the space is kept in megabytes as a double for ByteSize.
                long imageFileCount = 0;
                double folderUsedSpace = 0;

                List<ManagedFolderTree.FolderNode> descendantNodes = m_folderNode.FindAllChildFolderNodes();
                foreach (var descendantNode in descendantNodes)
                {
                    imageFileCount += descendantNode.Folder.ImageFileCount;
                    folderUsedSpace += descendantNode.Folder.FolderUsedSpaceMB;
                }

                StoreParentHeaderLabel.Text = Properties.Strings.FolderDetailsControl_StoreParent;
                // When auto-management of child folders is off, a localized suffix in parentheses
                // is appended to the header that was just reset.
                if (!m_folder.AutoManageChildFolders)
                {
                    StoreParentHeaderLabel.Text += string.Format("  ({0})", Properties.Strings.FolderNameMultilineControl_AutoManageOff);
                }

                // A folder is counted by its State only, so a folder counts toward errors
                // (Failure) or warnings (Warning), never both.
                int foldersWithErrorsCount = descendantNodes.FindAll(n => n.Folder.State == FolderState.Failure).Count;
                int foldersWithWarningsCount = descendantNodes.FindAll(n => n.Folder.State == FolderState.Warning).Count;

                SubfoldersCountLabel.Text = descendantNodes.Count.ToString();
                SubfoldersWithErrorsLabel.Text = foldersWithErrorsCount.ToString();
                // A count is shown in bold only when it is nonzero, so a value of 0 stays at
                // normal weight.
                SubfoldersWithErrorsLabel.Appearance.FontData.Bold = foldersWithErrorsCount > 0 ? Infragistics.Win.DefaultableBoolean.True : Infragistics.Win.DefaultableBoolean.False;
                SubfoldersWithWarningsLabel.Text = foldersWithWarningsCount.ToString();
                SubfoldersWithWarningsLabel.Appearance.FontData.Bold = foldersWithWarningsCount > 0 ? Infragistics.Win.DefaultableBoolean.True : Infragistics.Win.DefaultableBoolean.False;
                StoreImageCountLabel.Text = imageFileCount.ToString();
                StoreImageSpaceLabel.Text = new ByteSize(folderUsedSpace, ByteUnit.MB).ToString();
            }
            else
            {
                // Not a store parent: reloads the snapshot rows for the dates currently shown in
                // the editors.
                UpdateSnapshotsList();
            }

            UpdateWarningsList();

            // The toolbar is the only way back to the warnings page, so it appears only when at
            // least one issue is listed.
            WarningsToolbar.Visible = (WarningsListView.Items.Count > 0);

            // The warnings page stays only while it lists issues, since the toolbar that leads back is hidden with none.
            if ((m_folder.FolderType == FolderType.StoreParent && FolderDetailsTabControl.SelectedTab != StoreTabPage && (FolderDetailsTabControl.SelectedTab != WarningsTabPage || WarningsListView.Items.Count == 0))
                || (m_folder.FolderType != FolderType.StoreParent && FolderDetailsTabControl.SelectedTab != NonStoreTabPage && (FolderDetailsTabControl.SelectedTab != WarningsTabPage || WarningsListView.Items.Count == 0))
                )
            {
                // Warnings are chosen when the folder is in the Warning state, or in Failure with
                // at least one issue listed, and the main page is chosen otherwise. For example, a
                // Failure folder with 0 issues goes to the store or non-store page.
                WarningsToolbar.SelectedItem = (m_folder.State == FolderState.Warning || (m_folder.State == FolderState.Failure && WarningsListView.Items.Count > 0))
                                                   ? FolderDetailsSelectedItem.Warning
                                                   : FolderDetailsSelectedItem.Folder;

                // The handler is called directly so the chosen page is applied to the tab control
                // now, inside the branch that already decided a change of page is needed.
                WarningsToolbar_SelectionChanged(WarningsToolbar, new FolderDetailsToolbarEventArgs(WarningsToolbar.SelectedItem));
            }
        }

        /// <summary>
        /// Fills the snapshot list with every snapshot whose set falls between the start and end
        /// dates, both inclusive, newest set first.
        /// </summary>
        private void UpdateSnapshotsList()
        {
            // Query snapshot set list
            DateTime startDate;
            DateTime endDate;
            List<VolumeSnapshotSet> snapshotSets;

            using (new HourglassCursor())
            {
                // Both editors are assumed to hold DateTime values. The time part is dropped so
                // that the comparison is by whole days.
                startDate = ((DateTime) StartDateEditor.Value).Date;
                endDate = ((DateTime) EndDateEditor.Value).Date;

                // Agents whose service also implements IVolumeImagingService2 answer the whole
                // range in one call, and others are queried one day at a time.
                IVolumeImagingService2 service2 = m_service as IVolumeImagingService2;

                if (null != service2)
                {
                    // Use optimized query method
                    snapshotSets = service2.FindAllSnapshotSetsInRange(startDate, endDate);
                }
                else
                {
                    // Use old query method
                    snapshotSets = new List<VolumeSnapshotSet>();
                    // Each day is queried separately. For example, a range from day 1 to day 3
                    // makes three calls, with the results appended in date order before the sort.
                    for (DateTime date = startDate; date <= endDate; date = date.AddDays(1))
                    {
                        snapshotSets.AddRange(m_service.FindAllSnapshotSetsOn(date));
                    }
                }

                // Sorting the unsorted UltraListViewItemsCollection is expensive, so we'll pre-sort
                snapshotSets.Sort((s1, s2) => s2.SnapshotTime.CompareTo(s1.SnapshotTime));
            }
        
            // The list is cleared only after the query has finished. If the query throws, the old
            // rows stay and the caller's error handling reports the exception.
            SnapshotsListView.Items.Clear();
            foreach (var snapshotSet in snapshotSets)
            {
                foreach (var snapshot in snapshotSet.Snapshots)
                {
                    // The sets are flattened into one row per snapshot, keeping the newest-first
                    // order of the sets.
                    SnapshotsListView.Items.Add(new SnapshotListViewItem(snapshot));
                }
            }
        }

        /// <summary>
        /// Rebuilds the warnings list from the agent's issues for this folder. If the agent does
        /// not implement IAgent5, the list ends up empty and no notification settings are passed.
        /// </summary>
        private void UpdateWarningsList()
        {
            var issues = new List<ManagedFolderIssue>();

            NotificationSettings notificationSettings = null;

            using (new HourglassCursor())
            {
                var agent5 = m_service.Agent as IAgent5;
                if (agent5 != null)
                {
                    issues.AddRange(agent5.FindAllIssues(m_folder.Id));
                    notificationSettings = agent5.NotificationSettings;
                }
            }

            WarningsListView.Items.Clear();

            foreach (var issue in issues)
            {
                // Each row receives the folder and the notification settings as well as the issue
                // itself.
                WarningsListView.Items.Add(new FolderIssuesListViewItem(m_folder, issue, notificationSettings));
            }
        }

        void DateEditor_ValueChanged(object sender, EventArgs e)
        {
            // Errors from a changed date range are logged and shown in a message box instead of
            // escaping the event handler.
            HandleExceptions(() => { if (m_folder != null) UpdateSnapshotsList(); });
        }

        void WarningsToolbar_SelectionChanged(object sender, FolderDetailsToolbarEventArgs e)
        {
            // RedrawOptimizer wraps the page switch, and disposing it ends that scope.
            using (new RedrawOptimizer(this))
            {
                if (e.SelectedItem == FolderDetailsSelectedItem.Warning)
                {
                    FolderDetailsTabControl.SelectedTab = WarningsTabPage;
                }
                else
                {
                    // Any selection other than Warning leads back to the main page for this
                    // folder's type.
                    FolderDetailsTabControl.SelectedTab = (m_folder.FolderType == FolderType.StoreParent ? StoreTabPage : NonStoreTabPage);
                }
            }
        }

        private void SnapshotListView_MouseClick(object sender, MouseEventArgs e)
        {
            // Only a right-click on a snapshot row records the item and opens the menu. Clicks on
            // empty space or on other item types are ignored.
            if (e.Button == MouseButtons.Right)
            {
                Infragistics.Win.UltraWinListView.UltraListViewItem item = SnapshotsListView.ItemFromPoint(e.Location);
                if (item != null)
                {
                    SnapshotListViewItem snapshotListViewItem = item as SnapshotListViewItem;
                    if (snapshotListViewItem != null)
                    {
                        clickedItem = snapshotListViewItem;
                        // The menu opens at the screen cursor position, and its Opening handler
                        // then adjusts which items are visible for the recorded snapshot.
                        contextMenuStrip1.Show(Cursor.Position);
                    }
                }
            }
        }

        private void ChainShortestPath_Click(object sender, EventArgs e)
        {
            if (clickedItem != null)
            {
                // Passing true to ChainForm selects the shortest-path view. The form is shown
                // centered on the first open application form.
                HandleExceptions(delegate()
                {
                    ChainForm chainForm;
                    using (new HourglassCursor())
                    {
                        chainForm = new ChainForm(m_folder, true) {Snapshot = clickedItem.Snapshot};
                        chainForm.ShowCentered(Application.OpenForms[0]);
                    }
                });
            }
        }

        private void VerifyNow_Click(object sender, EventArgs e)
        {
            ProcessVerify(false);
        }

        private void VerifyChainNow_Click(object sender, EventArgs e)
        {
            ProcessVerify(true);
        }

        /// <summary>
        /// Verifies the recorded snapshot alone or its whole chain. The folder's tree node is
        /// expanded only if the call returns without throwing.
        /// </summary>
        private void ProcessVerify(bool includeChain)
        {
            if (clickedItem == null) return;

            HandleExceptions(() =>
                {
                    // The verification service is resolved from the folder on each request rather
                    // than kept in a field.
                    var verificationService = m_folder.FindService<IVerificationService3>();
                    if (includeChain)
                    {
                        verificationService.VerifyChain(clickedItem.Snapshot);
                    }
                    else
                    {
                        verificationService.VerifyImages(new List<VolumeSnapshot>{ clickedItem.Snapshot });
                    }
                    m_folderNode.Expanded = true;
                });
        }

        /// <summary>
        /// Runs an action and catches every exception, writing it to the tracer and showing its
        /// message in an error box owned by this control.
        /// </summary>
        protected void HandleExceptions(MethodInvoker action)
        {
            try
            {
                action();
            }
            catch (Exception exception)
            {
                Tracer.Instance.Write("FolderDetailsControl.HandleExceptions:", exception);
                Forms.MessageBox.ShowError(this, exception.Message, Properties.Strings.Error_Error);
            }
        }

        /// <summary>
        /// The same as the shortest-path view but with false passed to ChainForm. It is attached in
        /// InitializeComponent rather than in the constructor.
        /// </summary>
        private void viewChainUnusedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (clickedItem != null)
            {
                HandleExceptions(delegate()
                {
                    ChainForm chainForm;
                    using (new HourglassCursor())
                    {
                        chainForm = new ChainForm(m_folder, false) {Snapshot = clickedItem.Snapshot};
                        chainForm.ShowCentered(Application.OpenForms[0]);
                    }
                });
            }
        }

        /// <summary>
        /// Any exception from IsLatestConnectedImage is turned into false, which only hides the
        /// redundant-images item instead of failing while the menu opens.
        /// </summary>
        private bool IsLatestConnectedImage_Safe(VolumeSnapshot snapshot)
        {
            try
            {
                return snapshot.IsLatestConnectedImage();
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// A base image hides both chain-view items, chain verification and the separator, leaving
        /// only Verify. The redundant-images item additionally requires the latest connected image.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            viewChainShortestPathToolStripMenuItem.Visible = !clickedItem.Snapshot.IsBaseImage;
            viewChainUnusedToolStripMenuItem.Visible =
                !clickedItem.Snapshot.IsBaseImage && IsLatestConnectedImage_Safe(clickedItem.Snapshot);
            verifyChainNowToolStripMenuItem.Visible = !clickedItem.Snapshot.IsBaseImage;
            toolStripSeparator1.Visible = !clickedItem.Snapshot.IsBaseImage;
        }

        /// <summary>
        /// The icon image is disposed whatever the disposing flag is, and the reference is set to
        /// null, before the designer's components container is disposed.
        /// </summary>
        protected override void Dispose( bool disposing )
        {

            // Free up unmanaged memory; icon Image instances must be disposed
            if (IconLabel.Image != null)
            {
                IconLabel.Image.Dispose();
                IconLabel.Image = null;
            }

            if( disposing )
            {
                if ( components != null )
                {
                    components.Dispose();
                }
            }

            base.Dispose( disposing );
        }
        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void LocalizeComponent()
        {
            // Applies localized text by resource key to controls that InitializeComponent has
            // already created. The column keys used here must match the keys given to those
            // columns there.
            Properties.Localizer localizer = new Properties.Localizer();

            localizer.Localize(SyncingWaitControl, "FolderDetailsControl_Syncing");
            localizer.Localize(OfflineLabel, "FolderDetailsControl_Offline");

            localizer.Localize(StoreParentHeaderLabel, "FolderDetailsControl_StoreParent");
            localizer.Localize(SubfoldersPromptLabel, "FolderDetailsControl_TotalSubfolders");
            localizer.Localize(SubfoldersWithErrorsPromptLabel, "FolderDetailsControl_SubfoldersWithErrors");
            localizer.Localize(SubfoldersWithWarningsPromptLabel, "FolderDetailsControl_SubfoldersWithWarnings");
            localizer.Localize(StoreImageCountPromptLabel, "FolderDetailsControl_TotalImageCount");
            localizer.Localize(StoreImageSpacePromptLabel, "FolderDetailsControl_TotalImageSpace");

            localizer.Localize(SnapshotsHeaderLabel, "FolderDetailsControl_ImageDateRange_Header");
            localizer.Localize(EndDateToLabel, "FolderDetailsControl_ImageDateRange_To");
            localizer.Localize(verifyChainNowToolStripMenuItem, "FolderDetailsControl_ContextMenu_VerifyChainNow");
            localizer.Localize(verifyNowToolStripMenuItem, "FolderDetailsControl_ContextMenu_VerifyNow");
            localizer.Localize(viewChainUnusedToolStripMenuItem, "FolderDetailsControl_ContextMenu_ViewChainUnused");
            localizer.Localize(viewChainShortestPathToolStripMenuItem, "FolderDetailsControl_ContextMenu_ViewChainShortestPath");

            localizer.Localize(SnapshotsListView.MainColumn, "FolderDetailsControl_Column_PointInTime");
            localizer.Localize(SnapshotsListView.SubItemColumns["Volume"], "FolderDetailsControl_Column_Volume");
            localizer.Localize(SnapshotsListView.SubItemColumns["VolumeSize"], "FolderDetailsControl_Column_VolumeSize");
            localizer.Localize(SnapshotsListView.SubItemColumns["Filename"], "FolderDetailsControl_Column_Filename");
            localizer.Localize(SnapshotsListView.SubItemColumns["FileSize"], "FolderDetailsControl_Column_FileSize");

            localizer.Localize(WarningsHeaderLabel, "FolderDetailsControl_Warnings_Header");
            localizer.Localize(WarningsListView.MainColumn, "FolderDetailsControl_Warnings_Column_Issue");
            localizer.Localize(WarningsListView.SubItemColumns["Time"], "FolderDetailsControl_Warnings_Column_IssueTime");

            // Both date editors are localized with the same key.
            localizer.Localize(StartDateEditor, "BackupsGroupBox_Today");
            localizer.Localize(EndDateEditor, "BackupsGroupBox_Today");
        }

        /// <summary>
        /// Builds the controls, nests the pages in the tab control and wires the context menu's
        /// Opening event and the redundant-images item. The date values and texts set here are
        /// replaced by the constructor and by LocalizeComponent.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn ultraListViewSubItemColumn1 = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("Time");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn ultraListViewSubItemColumn2 = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("Filename");
            Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn ultraListViewSubItemColumn3 = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("Volume");
            Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn ultraListViewSubItemColumn4 = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("VolumeSize");
            Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn ultraListViewSubItemColumn5 = new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn("FileSize");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton dateButton1 = new Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton dateButton2 = new Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton();
            IconLabel = new System.Windows.Forms.Label();
            WarningsToolbar = new FolderDetailsToolbar();
            this.FolderDetailsTabControl = new FolderDetailsTabControl();
            SyncingTabPage = new System.Windows.Forms.TabPage();
            SyncingWaitControl = new AgentWaitControl();
            OfflineTabPage = new System.Windows.Forms.TabPage();
            OfflineLabel = new Infragistics.Win.Misc.UltraLabel();
            WarningsTabPage = new System.Windows.Forms.TabPage();
            WarningsListView = new ListView();
            WarningsHeaderPanel = new System.Windows.Forms.Panel();
            WarningsHeaderLabel = new Infragistics.Win.Misc.UltraLabel();
            StoreTabPage = new System.Windows.Forms.TabPage();
            SubfoldersWithWarningsLabel = new Infragistics.Win.Misc.UltraLabel();
            SubfoldersWithWarningsPromptLabel = new Infragistics.Win.Misc.UltraLabel();
            SubfoldersWithErrorsLabel = new Infragistics.Win.Misc.UltraLabel();
            SubfoldersWithErrorsPromptLabel = new Infragistics.Win.Misc.UltraLabel();
            StoreImageSpaceLabel = new Infragistics.Win.Misc.UltraLabel();
            StoreParentHeaderLabel = new Infragistics.Win.Misc.UltraLabel();
            StoreImageCountLabel = new Infragistics.Win.Misc.UltraLabel();
            SubfoldersPromptLabel = new Infragistics.Win.Misc.UltraLabel();
            StoreImageSpacePromptLabel = new Infragistics.Win.Misc.UltraLabel();
            SubfoldersCountLabel = new Infragistics.Win.Misc.UltraLabel();
            StoreImageCountPromptLabel = new Infragistics.Win.Misc.UltraLabel();
            NonStoreTabPage = new System.Windows.Forms.TabPage();
            SnapshotsListView = new ListView();
            DateRangePanel = new System.Windows.Forms.Panel();
            EndDateEditor = new Infragistics.Win.UltraWinSchedule.UltraCalendarCombo();
            EndDateToLabel = new Infragistics.Win.Misc.UltraLabel();
            StartDateEditor = new Infragistics.Win.UltraWinSchedule.UltraCalendarCombo();
            SnapshotsHeaderLabel = new Infragistics.Win.Misc.UltraLabel();
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            viewChainShortestPathToolStripMenuItem = new ToolStripMenuItem();
            verifyNowToolStripMenuItem = new ToolStripMenuItem();
            verifyChainNowToolStripMenuItem = new ToolStripMenuItem();
            viewChainUnusedToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            this.FolderDetailsTabControl.SuspendLayout();
            this.SyncingTabPage.SuspendLayout();
            this.OfflineTabPage.SuspendLayout();
            this.WarningsTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(WarningsListView)).BeginInit();
            this.WarningsHeaderPanel.SuspendLayout();
            this.StoreTabPage.SuspendLayout();
            this.NonStoreTabPage.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SnapshotsListView)).BeginInit();
            this.DateRangePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EndDateEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StartDateEditor)).BeginInit();
            this.SuspendLayout();
            // 
            // IconLabel
            // 
            this.IconLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.IconLabel.Image = Properties.Resources.Folder_48x48;
            this.IconLabel.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.IconLabel.Location = new System.Drawing.Point(0, 4);
            this.IconLabel.Name = "IconLabel";
            this.IconLabel.Size = new System.Drawing.Size(64, 162);
            this.IconLabel.TabIndex = 23;
            // 
            // WarningsToolbar
            // 
            this.WarningsToolbar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.WarningsToolbar.BackColor = System.Drawing.Color.Transparent;
            this.WarningsToolbar.Location = new System.Drawing.Point(681, 6);
            this.WarningsToolbar.Name = "WarningsToolbar";
            this.WarningsToolbar.SelectedItem = FolderDetailsSelectedItem.Folder;
            this.WarningsToolbar.Size = new System.Drawing.Size(50, 24);
            this.WarningsToolbar.TabIndex = 138;
            // 
            // FolderDetailsTabControl
            // 
            this.FolderDetailsTabControl.Controls.Add(this.SyncingTabPage);
            this.FolderDetailsTabControl.Controls.Add(this.OfflineTabPage);
            this.FolderDetailsTabControl.Controls.Add(this.WarningsTabPage);
            this.FolderDetailsTabControl.Controls.Add(this.StoreTabPage);
            this.FolderDetailsTabControl.Controls.Add(this.NonStoreTabPage);
            this.FolderDetailsTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FolderDetailsTabControl.Location = new System.Drawing.Point(64, 4);
            this.FolderDetailsTabControl.Name = "FolderDetailsTabControl";
            this.FolderDetailsTabControl.Padding = new System.Drawing.Point(0, 0);
            this.FolderDetailsTabControl.SelectedIndex = 0;
            this.FolderDetailsTabControl.Size = new System.Drawing.Size(667, 162);
            this.FolderDetailsTabControl.TabHeadersVisible = false;
            this.FolderDetailsTabControl.TabIndex = 137;
            this.FolderDetailsTabControl.TabPagesBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(245)))), ((int)(((byte)(251)))));
            // 
            // SyncingTabPage
            // 
            this.SyncingTabPage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(245)))), ((int)(((byte)(251)))));
            this.SyncingTabPage.Controls.Add(this.SyncingWaitControl);
            this.SyncingTabPage.Location = new System.Drawing.Point(4, 22);
            this.SyncingTabPage.Name = "SyncingTabPage";
            this.SyncingTabPage.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.SyncingTabPage.Size = new System.Drawing.Size(659, 136);
            this.SyncingTabPage.TabIndex = 0;
            this.SyncingTabPage.Text = "Syncing";
            // 
            // SyncingWaitControl
            // 
            this.SyncingWaitControl.BackColor = System.Drawing.Color.Transparent;
            this.SyncingWaitControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.SyncingWaitControl.Location = new System.Drawing.Point(5, 0);
            this.SyncingWaitControl.MinimumSize = new System.Drawing.Size(232, 70);
            this.SyncingWaitControl.Name = "SyncingWaitControl";
            this.SyncingWaitControl.Padding = new System.Windows.Forms.Padding(6, 2, 6, 7);
            this.SyncingWaitControl.Size = new System.Drawing.Size(654, 70);
            this.SyncingWaitControl.TabIndex = 132;
            this.SyncingWaitControl.Text = "Synchronizing - This may take several minutes.";
            // 
            // OfflineTabPage
            // 
            this.OfflineTabPage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(245)))), ((int)(((byte)(251)))));
            this.OfflineTabPage.Controls.Add(this.OfflineLabel);
            this.OfflineTabPage.Location = new System.Drawing.Point(4, 22);
            this.OfflineTabPage.Name = "OfflineTabPage";
            this.OfflineTabPage.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.OfflineTabPage.Size = new System.Drawing.Size(659, 136);
            this.OfflineTabPage.TabIndex = 1;
            this.OfflineTabPage.Text = "Offline";
            // 
            // OfflineLabel
            // 
            appearance2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(101)))), ((int)(((byte)(135)))));
            appearance2.TextHAlignAsString = "Center";
            appearance2.TextVAlignAsString = "Middle";
            this.OfflineLabel.Appearance = appearance2;
            this.OfflineLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.OfflineLabel.Location = new System.Drawing.Point(5, 0);
            this.OfflineLabel.Name = "OfflineLabel";
            this.OfflineLabel.Size = new System.Drawing.Size(654, 70);
            this.OfflineLabel.StyleSetName = "Label_Footer_Data";
            this.OfflineLabel.TabIndex = 131;
            this.OfflineLabel.Text = "This folder is currently unavailable.\n\nVerify the folder\'s credentials, and make s" +
    "ure you can access the computer where this folder resides.";
            this.OfflineLabel.UseAppStyling = false;
            this.OfflineLabel.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // WarningsTabPage
            // 
            this.WarningsTabPage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(245)))), ((int)(((byte)(251)))));
            this.WarningsTabPage.Controls.Add(this.WarningsListView);
            this.WarningsTabPage.Controls.Add(this.WarningsHeaderPanel);
            this.WarningsTabPage.Location = new System.Drawing.Point(4, 22);
            this.WarningsTabPage.Name = "WarningsTabPage";
            this.WarningsTabPage.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.WarningsTabPage.Size = new System.Drawing.Size(659, 136);
            this.WarningsTabPage.TabIndex = 2;
            this.WarningsTabPage.Text = "Warnings";
            // 
            // WarningsListView
            // 
            appearance4.BackColor = System.Drawing.Color.Transparent;
            this.WarningsListView.Appearance = appearance4;
            this.WarningsListView.AutoSizedColumn = this.WarningsListView.MainColumn;
            this.WarningsListView.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.WarningsListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WarningsListView.HotTrackColumnHeaders = false;
            this.WarningsListView.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            this.WarningsListView.ItemSettings.HideSelection = false;
            this.WarningsListView.ItemSettings.HotTracking = true;
            this.WarningsListView.ItemSettings.SelectionType = Infragistics.Win.UltraWinListView.SelectionType.None;
            this.WarningsListView.Location = new System.Drawing.Point(5, 28);
            this.WarningsListView.MainColumn.Key = "Issue";
            this.WarningsListView.MainColumn.Text = "Issue";
            this.WarningsListView.MainColumn.Width = 266;
            this.WarningsListView.Margin = new System.Windows.Forms.Padding(3, 2, 3, 3);
            this.WarningsListView.Name = "WarningsListView";
            this.WarningsListView.Size = new System.Drawing.Size(654, 108);
            ultraListViewSubItemColumn1.Key = "Time";
            ultraListViewSubItemColumn1.Text = "Issue Time";
            ultraListViewSubItemColumn1.Width = 140;
            this.WarningsListView.SubItemColumns.AddRange(new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn[] {
            ultraListViewSubItemColumn1});
            this.WarningsListView.TabIndex = 24;
            this.WarningsListView.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.WarningsListView.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.Details;
            this.WarningsListView.ViewSettingsDetails.AllowColumnMoving = false;
            this.WarningsListView.ViewSettingsDetails.AllowColumnSorting = false;
            this.WarningsListView.ViewSettingsDetails.AutoFitColumns = Infragistics.Win.UltraWinListView.AutoFitColumns.ResizeAllColumns;
            this.WarningsListView.ViewSettingsDetails.ColumnAutoSizeMode = Infragistics.Win.UltraWinListView.ColumnAutoSizeMode.VisibleItemsAndHeader;
            this.WarningsListView.ViewSettingsDetails.ColumnsShowSortIndicators = false;
            this.WarningsListView.ViewSettingsDetails.FullRowSelect = true;
            // 
            // WarningsHeaderPanel
            // 
            this.WarningsHeaderPanel.Controls.Add(this.WarningsHeaderLabel);
            this.WarningsHeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.WarningsHeaderPanel.Location = new System.Drawing.Point(5, 0);
            this.WarningsHeaderPanel.Name = "WarningsHeaderPanel";
            this.WarningsHeaderPanel.Padding = new System.Windows.Forms.Padding(1, 4, 5, 5);
            this.WarningsHeaderPanel.Size = new System.Drawing.Size(654, 28);
            this.WarningsHeaderPanel.TabIndex = 25;
            // 
            // WarningsHeaderLabel
            // 
            this.WarningsHeaderLabel.AutoSize = true;
            this.WarningsHeaderLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.WarningsHeaderLabel.Location = new System.Drawing.Point(1, 4);
            this.WarningsHeaderLabel.Name = "WarningsHeaderLabel";
            this.WarningsHeaderLabel.Size = new System.Drawing.Size(345, 19);
            this.WarningsHeaderLabel.StyleSetName = "Label_Footer_Data";
            this.WarningsHeaderLabel.TabIndex = 9;
            this.WarningsHeaderLabel.Text = "This folder has issues that may cause other problems if not resolved:";
            // 
            // StoreTabPage
            // 
            this.StoreTabPage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(245)))), ((int)(((byte)(251)))));
            this.StoreTabPage.Controls.Add(this.SubfoldersWithWarningsLabel);
            this.StoreTabPage.Controls.Add(this.SubfoldersWithWarningsPromptLabel);
            this.StoreTabPage.Controls.Add(this.SubfoldersWithErrorsLabel);
            this.StoreTabPage.Controls.Add(this.SubfoldersWithErrorsPromptLabel);
            this.StoreTabPage.Controls.Add(this.StoreImageSpaceLabel);
            this.StoreTabPage.Controls.Add(this.StoreParentHeaderLabel);
            this.StoreTabPage.Controls.Add(this.StoreImageCountLabel);
            this.StoreTabPage.Controls.Add(this.SubfoldersPromptLabel);
            this.StoreTabPage.Controls.Add(this.StoreImageSpacePromptLabel);
            this.StoreTabPage.Controls.Add(this.SubfoldersCountLabel);
            this.StoreTabPage.Controls.Add(this.StoreImageCountPromptLabel);
            this.StoreTabPage.Location = new System.Drawing.Point(4, 22);
            this.StoreTabPage.Name = "StoreTabPage";
            this.StoreTabPage.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.StoreTabPage.Size = new System.Drawing.Size(659, 136);
            this.StoreTabPage.TabIndex = 3;
            this.StoreTabPage.Text = "Store";
            // 
            // SubfoldersWithWarningsLabel
            // 
            this.SubfoldersWithWarningsLabel.Location = new System.Drawing.Point(230, 69);
            this.SubfoldersWithWarningsLabel.Name = "SubfoldersWithWarningsLabel";
            this.SubfoldersWithWarningsLabel.Size = new System.Drawing.Size(120, 18);
            this.SubfoldersWithWarningsLabel.StyleSetName = "Label_Footer_Data";
            this.SubfoldersWithWarningsLabel.TabIndex = 19;
            this.SubfoldersWithWarningsLabel.AutoSize = true;
            this.SubfoldersWithWarningsLabel.Text = "[Count]";
            // 
            // SubfoldersWithWarningsPromptLabel
            // 
            this.SubfoldersWithWarningsPromptLabel.Location = new System.Drawing.Point(3, 69);
            this.SubfoldersWithWarningsPromptLabel.Name = "SubfoldersWithWarningsPromptLabel";
            this.SubfoldersWithWarningsPromptLabel.Size = new System.Drawing.Size(202, 18);
            this.SubfoldersWithWarningsPromptLabel.StyleSetName = "Label_Footer_Data";
            this.SubfoldersWithWarningsPromptLabel.TabIndex = 18;
            this.SubfoldersWithWarningsPromptLabel.AutoSize = true;
            this.SubfoldersWithWarningsPromptLabel.Text = "Subfolders With Warnings:";
            // 
            // SubfoldersWithErrorsLabel
            // 
            this.SubfoldersWithErrorsLabel.Location = new System.Drawing.Point(230, 48);
            this.SubfoldersWithErrorsLabel.Name = "SubfoldersWithErrorsLabel";
            this.SubfoldersWithErrorsLabel.Size = new System.Drawing.Size(120, 18);
            this.SubfoldersWithErrorsLabel.StyleSetName = "Label_Footer_Data";
            this.SubfoldersWithErrorsLabel.TabIndex = 17;
            this.SubfoldersWithErrorsLabel.AutoSize = true;
            this.SubfoldersWithErrorsLabel.Text = "[Count]";
            // 
            // SubfoldersWithErrorsPromptLabel
            // 
            this.SubfoldersWithErrorsPromptLabel.Location = new System.Drawing.Point(3, 48);
            this.SubfoldersWithErrorsPromptLabel.Name = "SubfoldersWithErrorsPromptLabel";
            this.SubfoldersWithErrorsPromptLabel.Size = new System.Drawing.Size(178, 18);
            this.SubfoldersWithErrorsPromptLabel.StyleSetName = "Label_Footer_Data";
            this.SubfoldersWithErrorsPromptLabel.TabIndex = 16;
            this.SubfoldersWithErrorsPromptLabel.AutoSize = true;
            this.SubfoldersWithErrorsPromptLabel.Text = "Subfolders With Errors:";
            // 
            // StoreImageSpaceLabel
            // 
            this.StoreImageSpaceLabel.Location = new System.Drawing.Point(230, 111);
            this.StoreImageSpaceLabel.Name = "StoreImageSpaceLabel";
            this.StoreImageSpaceLabel.Size = new System.Drawing.Size(120, 18);
            this.StoreImageSpaceLabel.StyleSetName = "Label_Footer_Data";
            this.StoreImageSpaceLabel.TabIndex = 15;
            this.StoreImageSpaceLabel.AutoSize = true;
            this.StoreImageSpaceLabel.Text = "[Size]";
            // 
            // StoreParentHeaderLabel
            // 
            this.StoreParentHeaderLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.StoreParentHeaderLabel.Location = new System.Drawing.Point(3, 5);
            this.StoreParentHeaderLabel.Name = "StoreParentHeaderLabel";
            this.StoreParentHeaderLabel.Size = new System.Drawing.Size(250, 18);
            this.StoreParentHeaderLabel.StyleSetName = "Label_Footer_Data";
            this.StoreParentHeaderLabel.TabIndex = 9;
            this.StoreParentHeaderLabel.AutoSize = true;
            this.StoreParentHeaderLabel.Text = "Backup Store Folder";
            // 
            // StoreImageCountLabel
            // 
            this.StoreImageCountLabel.Location = new System.Drawing.Point(230, 90);
            this.StoreImageCountLabel.Name = "StoreImageCountLabel";
            this.StoreImageCountLabel.Size = new System.Drawing.Size(120, 18);
            this.StoreImageCountLabel.StyleSetName = "Label_Footer_Data";
            this.StoreImageCountLabel.TabIndex = 14;
            this.StoreImageCountLabel.AutoSize = true;
            this.StoreImageCountLabel.Text = "[Count]";
            // 
            // SubfoldersPromptLabel
            // 
            this.SubfoldersPromptLabel.Location = new System.Drawing.Point(3, 27);
            this.SubfoldersPromptLabel.Name = "SubfoldersPromptLabel";
            this.SubfoldersPromptLabel.Size = new System.Drawing.Size(169, 18);
            this.SubfoldersPromptLabel.StyleSetName = "Label_Footer_Data";
            this.SubfoldersPromptLabel.TabIndex = 10;
            this.SubfoldersPromptLabel.AutoSize = true;
            this.SubfoldersPromptLabel.Text = "Total Subfolders:";
            // 
            // StoreImageSpacePromptLabel
            // 
            this.StoreImageSpacePromptLabel.Location = new System.Drawing.Point(3, 111);
            this.StoreImageSpacePromptLabel.Name = "StoreImageSpacePromptLabel";
            this.StoreImageSpacePromptLabel.Size = new System.Drawing.Size(169, 18);
            this.StoreImageSpacePromptLabel.StyleSetName = "Label_Footer_Data";
            this.StoreImageSpacePromptLabel.TabIndex = 12;
            this.StoreImageSpacePromptLabel.AutoSize = true;
            this.StoreImageSpacePromptLabel.Text = "Total Used Space:";
            // 
            // SubfoldersCountLabel
            // 
            this.SubfoldersCountLabel.Location = new System.Drawing.Point(230, 27);
            this.SubfoldersCountLabel.Name = "SubfoldersCountLabel";
            this.SubfoldersCountLabel.Size = new System.Drawing.Size(120, 18);
            this.SubfoldersCountLabel.StyleSetName = "Label_Footer_Data";
            this.SubfoldersCountLabel.TabIndex = 13;
            this.SubfoldersCountLabel.AutoSize = true;
            this.SubfoldersCountLabel.Text = "[Count]";
            // 
            // StoreImageCountPromptLabel
            // 
            this.StoreImageCountPromptLabel.Location = new System.Drawing.Point(3, 90);
            this.StoreImageCountPromptLabel.Name = "StoreImageCountPromptLabel";
            this.StoreImageCountPromptLabel.Size = new System.Drawing.Size(169, 18);
            this.StoreImageCountPromptLabel.StyleSetName = "Label_Footer_Data";
            this.StoreImageCountPromptLabel.TabIndex = 11;
            this.StoreImageCountPromptLabel.AutoSize = true;
            this.StoreImageCountPromptLabel.Text = "Total Backup Images:";
            // 
            // NonStoreTabPage
            // 
            this.NonStoreTabPage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(245)))), ((int)(((byte)(251)))));
            this.NonStoreTabPage.Controls.Add(this.SnapshotsListView);
            this.NonStoreTabPage.Controls.Add(this.DateRangePanel);
            this.NonStoreTabPage.Location = new System.Drawing.Point(4, 22);
            this.NonStoreTabPage.Name = "NonStoreTabPage";
            this.NonStoreTabPage.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.NonStoreTabPage.Size = new System.Drawing.Size(659, 136);
            this.NonStoreTabPage.TabIndex = 4;
            this.NonStoreTabPage.Text = "NonStore";
            // 
            // SnapshotsListView
            // 
            appearance1.BackColor = System.Drawing.Color.Transparent;
            this.SnapshotsListView.Appearance = appearance1;
            ultraListViewSubItemColumn2.DataType = typeof(string);
            ultraListViewSubItemColumn2.Key = "Filename";
            ultraListViewSubItemColumn2.Text = "Filename";
            ultraListViewSubItemColumn2.Width = 100;
            this.SnapshotsListView.AutoSizedColumn = ultraListViewSubItemColumn2;
            this.SnapshotsListView.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.SnapshotsListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SnapshotsListView.HotTrackColumnHeaders = false;
            this.SnapshotsListView.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            this.SnapshotsListView.ItemSettings.HideSelection = false;
            this.SnapshotsListView.ItemSettings.HotTracking = true;
            this.SnapshotsListView.ItemSettings.SelectionType = Infragistics.Win.UltraWinListView.SelectionType.None;
            this.SnapshotsListView.Location = new System.Drawing.Point(5, 28);
            this.SnapshotsListView.MainColumn.DataType = typeof(string);
            this.SnapshotsListView.MainColumn.Key = "PointInTime";
            this.SnapshotsListView.MainColumn.Text = "Point in Time";
            this.SnapshotsListView.MainColumn.Width = 150;
            this.SnapshotsListView.Margin = new System.Windows.Forms.Padding(3, 2, 3, 3);
            this.SnapshotsListView.Name = "SnapshotsListView";
            this.SnapshotsListView.Size = new System.Drawing.Size(654, 108);
            ultraListViewSubItemColumn3.DataType = typeof(string);
            ultraListViewSubItemColumn3.Key = "Volume";
            ultraListViewSubItemColumn3.Text = "Volume";
            ultraListViewSubItemColumn3.Width = 60;
            ultraListViewSubItemColumn4.DataType = typeof(string);
            ultraListViewSubItemColumn4.Key = "VolumeSize";
            ultraListViewSubItemColumn4.Text = "Volume Size";
            ultraListViewSubItemColumn4.Width = 100;
            ultraListViewSubItemColumn5.DataType = typeof(string);
            ultraListViewSubItemColumn5.Key = "FileSize";
            ultraListViewSubItemColumn5.Text = "File Size";
            ultraListViewSubItemColumn5.Width = 100;
            this.SnapshotsListView.SubItemColumns.AddRange(new Infragistics.Win.UltraWinListView.UltraListViewSubItemColumn[] {
            ultraListViewSubItemColumn3,
            ultraListViewSubItemColumn4,
            ultraListViewSubItemColumn2,
            ultraListViewSubItemColumn5});
            this.SnapshotsListView.TabIndex = 19;
            this.SnapshotsListView.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.SnapshotsListView.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.Details;
            this.SnapshotsListView.ViewSettingsDetails.AllowColumnMoving = false;
            this.SnapshotsListView.ViewSettingsDetails.AllowColumnSorting = false;
            this.SnapshotsListView.ViewSettingsDetails.AutoFitColumns = Infragistics.Win.UltraWinListView.AutoFitColumns.ResizeAllColumns;
            this.SnapshotsListView.ViewSettingsDetails.ColumnAutoSizeMode = Infragistics.Win.UltraWinListView.ColumnAutoSizeMode.VisibleItemsAndHeader;
            this.SnapshotsListView.ViewSettingsDetails.ColumnsShowSortIndicators = false;
            this.SnapshotsListView.ViewSettingsDetails.FullRowSelect = true;
            // 
            // DateRangePanel
            // 
            this.DateRangePanel.BackColor = System.Drawing.Color.Transparent;
            this.DateRangePanel.Controls.Add(this.EndDateEditor);
            this.DateRangePanel.Controls.Add(this.EndDateToLabel);
            this.DateRangePanel.Controls.Add(this.StartDateEditor);
            this.DateRangePanel.Controls.Add(this.SnapshotsHeaderLabel);
            this.DateRangePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.DateRangePanel.Location = new System.Drawing.Point(5, 0);
            this.DateRangePanel.Name = "DateRangePanel";
            this.DateRangePanel.Padding = new System.Windows.Forms.Padding(1, 4, 5, 5);
            this.DateRangePanel.Size = new System.Drawing.Size(654, 28);
            this.DateRangePanel.TabIndex = 130;
            // 
            // EndDateEditor
            // 
            appearance3.BackColor = System.Drawing.Color.Transparent;
            this.EndDateEditor.Appearance = appearance3;
            this.EndDateEditor.AutoSelectionUpdate = true;
            this.EndDateEditor.BackColor = System.Drawing.Color.Transparent;
            this.EndDateEditor.DateButtons.Add(dateButton1);
            this.EndDateEditor.Dock = System.Windows.Forms.DockStyle.Left;
            this.EndDateEditor.Location = new System.Drawing.Point(288, 4);
            this.EndDateEditor.Name = "EndDateEditor";
            this.EndDateEditor.NonAutoSizeHeight = 22;
            this.EndDateEditor.Size = new System.Drawing.Size(121, 19);
            this.EndDateEditor.SpinButtonsVisible = true;
            this.EndDateEditor.TabIndex = 3;
            this.EndDateEditor.Value = new System.DateTime(2015, 12, 30, 0, 0, 0, 0);
            // 
            // EndDateToLabel
            // 
            appearance5.TextHAlignAsString = "Center";
            appearance5.TextVAlignAsString = "Middle";
            this.EndDateToLabel.Appearance = appearance5;
            this.EndDateToLabel.AutoSize = true;
            this.EndDateToLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.EndDateToLabel.Location = new System.Drawing.Point(269, 4);
            this.EndDateToLabel.Name = "EndDateToLabel";
            this.EndDateToLabel.Padding = new System.Drawing.Size(2, 0);
            this.EndDateToLabel.Size = new System.Drawing.Size(19, 19);
            this.EndDateToLabel.StyleSetName = "Label_Footer_Data";
            this.EndDateToLabel.TabIndex = 5;
            this.EndDateToLabel.Text = "to";
            // 
            // StartDateEditor
            // 
            appearance6.BackColor = System.Drawing.Color.Transparent;
            this.StartDateEditor.Appearance = appearance6;
            this.StartDateEditor.AutoSelectionUpdate = true;
            this.StartDateEditor.BackColor = System.Drawing.Color.Transparent;
            this.StartDateEditor.DateButtons.Add(dateButton2);
            this.StartDateEditor.Dock = System.Windows.Forms.DockStyle.Left;
            this.StartDateEditor.Location = new System.Drawing.Point(148, 4);
            this.StartDateEditor.Name = "StartDateEditor";
            this.StartDateEditor.NonAutoSizeHeight = 22;
            this.StartDateEditor.Size = new System.Drawing.Size(121, 19);
            this.StartDateEditor.SpinButtonsVisible = true;
            this.StartDateEditor.TabIndex = 2;
            this.StartDateEditor.Value = new System.DateTime(2015, 12, 30, 0, 0, 0, 0);
            // 
            // SnapshotsHeaderLabel
            // 
            this.SnapshotsHeaderLabel.AutoSize = true;
            this.SnapshotsHeaderLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.SnapshotsHeaderLabel.Location = new System.Drawing.Point(1, 4);
            this.SnapshotsHeaderLabel.Name = "SnapshotsHeaderLabel";
            this.SnapshotsHeaderLabel.Size = new System.Drawing.Size(147, 19);
            this.SnapshotsHeaderLabel.StyleSetName = "Label_Footer_Data";
            this.SnapshotsHeaderLabel.TabIndex = 8;
            this.SnapshotsHeaderLabel.Text = "Backup images created from";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.verifyNowToolStripMenuItem,
            this.verifyChainNowToolStripMenuItem,
            this.toolStripSeparator1,
            this.viewChainShortestPathToolStripMenuItem,
            this.viewChainUnusedToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(236, 120);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // viewChainShortestPathToolStripMenuItem
            // 
            this.viewChainShortestPathToolStripMenuItem.Name = "viewChainShortestPathToolStripMenuItem";
            this.viewChainShortestPathToolStripMenuItem.Size = new System.Drawing.Size(235, 22);
            this.viewChainShortestPathToolStripMenuItem.Text = "View Chain Shortest Path";
            // 
            // verifyNowToolStripMenuItem
            // 
            this.verifyNowToolStripMenuItem.Name = "verifyNowToolStripMenuItem";
            this.verifyNowToolStripMenuItem.Size = new System.Drawing.Size(235, 22);
            this.verifyNowToolStripMenuItem.Text = "Verify";
            this.verifyNowToolStripMenuItem.Image = Properties.Resources.Activity_Verification_16x16;
            // 
            // verifyChainNowToolStripMenuItem
            // 
            this.verifyChainNowToolStripMenuItem.Name = "verifyChainNowToolStripMenuItem";
            this.verifyChainNowToolStripMenuItem.Size = new System.Drawing.Size(235, 22);
            this.verifyChainNowToolStripMenuItem.Text = "Verify Chain";
            this.verifyChainNowToolStripMenuItem.Image = Properties.Resources.Activity_Verification_16x16;
            // 
            // viewChainUnusedToolStripMenuItem
            // 
            this.viewChainUnusedToolStripMenuItem.Name = "viewChainUnusedToolStripMenuItem";
            this.viewChainUnusedToolStripMenuItem.Size = new System.Drawing.Size(235, 22);
            this.viewChainUnusedToolStripMenuItem.Text = "View Chain Redundant Images";
            this.viewChainUnusedToolStripMenuItem.Click += new System.EventHandler(this.viewChainUnusedToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(232, 6);
            // 
            // FolderDetailsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.WarningsToolbar);
            this.Controls.Add(this.FolderDetailsTabControl);
            this.Controls.Add(this.IconLabel);
            this.MinimumSize = new System.Drawing.Size(0, 150);
            this.Name = "FolderDetailsControl";
            this.Padding = new System.Windows.Forms.Padding(0, 4, 4, 5);
            this.Size = new System.Drawing.Size(735, 171);
            this.FolderDetailsTabControl.ResumeLayout(false);
            this.SyncingTabPage.ResumeLayout(false);
            this.OfflineTabPage.ResumeLayout(false);
            this.WarningsTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(WarningsListView)).EndInit();
            this.WarningsHeaderPanel.ResumeLayout(false);
            this.WarningsHeaderPanel.PerformLayout();
            this.StoreTabPage.ResumeLayout(false);
            this.NonStoreTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SnapshotsListView)).EndInit();
            this.DateRangePanel.ResumeLayout(false);
            this.DateRangePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EndDateEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StartDateEditor)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Owns the context menu strip, which is released through this container in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label IconLabel;
        private System.Windows.Forms.Panel DateRangePanel;
        private Infragistics.Win.Misc.UltraLabel OfflineLabel;
        private Infragistics.Win.UltraWinSchedule.UltraCalendarCombo StartDateEditor;
        private Infragistics.Win.UltraWinSchedule.UltraCalendarCombo EndDateEditor;
        private AgentWaitControl SyncingWaitControl;
        private ListView SnapshotsListView;
        private Infragistics.Win.Misc.UltraLabel EndDateToLabel;
        private Infragistics.Win.Misc.UltraLabel SnapshotsHeaderLabel;
        private Infragistics.Win.Misc.UltraLabel StoreParentHeaderLabel;
        private Infragistics.Win.Misc.UltraLabel StoreImageSpacePromptLabel;
        private Infragistics.Win.Misc.UltraLabel StoreImageCountPromptLabel;
        private Infragistics.Win.Misc.UltraLabel SubfoldersPromptLabel;
        private Infragistics.Win.Misc.UltraLabel StoreImageSpaceLabel;
        private Infragistics.Win.Misc.UltraLabel StoreImageCountLabel;
        private Infragistics.Win.Misc.UltraLabel SubfoldersCountLabel;
        private ListView WarningsListView;
        /// <summary>
        /// Its tab headers are hidden, so pages change only through Update and the toolbar handler.
        /// </summary>
        private FolderDetailsTabControl FolderDetailsTabControl;
        private System.Windows.Forms.TabPage SyncingTabPage;
        private System.Windows.Forms.TabPage OfflineTabPage;
        private System.Windows.Forms.TabPage WarningsTabPage;
        private System.Windows.Forms.TabPage StoreTabPage;
        private System.Windows.Forms.TabPage NonStoreTabPage;
        private System.Windows.Forms.Panel WarningsHeaderPanel;
        private Infragistics.Win.Misc.UltraLabel WarningsHeaderLabel;
        private FolderDetailsToolbar WarningsToolbar;
        private Infragistics.Win.Misc.UltraLabel SubfoldersWithErrorsLabel;
        private Infragistics.Win.Misc.UltraLabel SubfoldersWithErrorsPromptLabel;
        private Infragistics.Win.Misc.UltraLabel SubfoldersWithWarningsLabel;
        private Infragistics.Win.Misc.UltraLabel SubfoldersWithWarningsPromptLabel;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem viewChainShortestPathToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem verifyNowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem verifyChainNowToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem viewChainUnusedToolStripMenuItem;
    }
}
