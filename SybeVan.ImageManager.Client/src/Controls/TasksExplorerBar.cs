/*
 * Sets up an UltraExplorerBar as a bottom-docked listbar of fixed, non-editable, non-draggable
 * small-image items, applying every setting between BeginInit/EndInit and suspended layout.
 */
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win;

namespace SybeVan.ImageManager.Client.Controls
{
    /// <summary>
    /// This custom control derives from Infragistic's UltraExplorerBar and sets up its layout,
    /// item behaviour and style set for the tasks list
    /// </summary>
    public class TasksExplorerBar : UltraExplorerBar
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public TasksExplorerBar()
        {
            // Runs at construction, so each instance starts with this layout and any caller
            // settings override it.
            InitializeComponent();
        }

        /// <summary>
        /// Setup all UI components for this control
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance anAppearance;

            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // ucExplorerBarTasks
            // 
            this.AcceptsFocus = Infragistics.Win.DefaultableBoolean.True;
            this.Dock = System.Windows.Forms.DockStyle.Bottom;
            anAppearance = new Infragistics.Win.Appearance();
            anAppearance.TextHAlignAsString = "Left";
            this.GroupSettings.AppearancesSmall.HeaderAppearance = anAppearance;
            this.GroupSettings.ItemAreaOuterMargins.Top = 0;
            this.GroupSettings.Style = Infragistics.Win.UltraWinExplorerBar.GroupStyle.SmallImagesWithText;
            this.ItemSettings.AllowDragCopy = Infragistics.Win.UltraWinExplorerBar.ItemDragStyle.None;
            this.ItemSettings.AllowDragMove = Infragistics.Win.UltraWinExplorerBar.ItemDragStyle.None;
            this.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
            this.ItemSettings.Height = 22;
            this.ItemSettings.HotTrackStyle = Infragistics.Win.UltraWinExplorerBar.ItemHotTrackStyle.HighlightEntireItem;
            this.ItemSettings.Indent = 0;
            this.ShowDefaultContextMenu = false;
            this.Size = new System.Drawing.Size(123, 175);
            this.Style = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarStyle.Listbar;
            this.StyleSetName = "ExplorerBar_AgentTasks";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
