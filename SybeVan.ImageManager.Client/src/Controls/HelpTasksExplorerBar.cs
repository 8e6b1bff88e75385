/*
 * Adds one Help group with a single Contents item, as built by InitializeComponent, and localizes
 * both. The group and item are found by the keys "Help" and "Contents", so those keys must stay in
 * step with the designer code.
 */
using SybeVan.ImageManager.Client.Properties;

using Infragistics.Win.UltraWinExplorerBar;

namespace SybeVan.ImageManager.Client.Controls
{
    public partial class HelpTasksExplorerBar : TasksExplorerBar
    {
        public HelpTasksExplorerBar()
        {
            InitializeComponent();
            LocalizeComponent();
        }

        #region Properties

        public UltraExplorerBarItem ContentsItem
        {
            // Renaming either key in the designer would break this lookup.
            get { return Groups["Help"].Items["Contents"]; }
        }

        #endregion // Properties

        private void LocalizeComponent()
        {
            Localizer localizer = new Localizer();
            localizer.Localize(this.Groups["Help"], "HelpTasksExplorerBar_Title");
            // Sets both the item text and its tooltip from two separate string keys.
            localizer.Localize(this.Groups["Help"].Items["Contents"], "HelpTasksExplorerBar_Help", "HelpTasksExplorerBar_Help_Tooltip");
        }
    }
}
