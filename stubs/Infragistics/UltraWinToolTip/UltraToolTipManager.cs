// Stand-in for the Infragistics UltraToolTipManager and UltraToolTipInfo, written from the client's calls: shows
// a titled tooltip over the controls given one (a Windows Forms ToolTip per control, as each has its own title).
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolTip
{
    public class UltraToolTipInfo
    {
        public UltraToolTipInfo(string toolTipText, ToolTipImage toolTipImage, string toolTipTitle, DefaultableBoolean enabled)
        {
            ToolTipText = toolTipText;
            ToolTipImage = toolTipImage;
            ToolTipTitle = toolTipTitle;
            Enabled = enabled;
        }

        public string ToolTipText { get; set; }

        public ToolTipImage ToolTipImage { get; set; }

        public string ToolTipTitle { get; set; }

        public DefaultableBoolean Enabled { get; set; }
    }

    public class UltraToolTipManager : Component
    {
        private readonly Dictionary<Control, ToolTip> toolTips = new Dictionary<Control, ToolTip>();
        private int autoPopDelay = 5000;
        private int initialDelay = 500;

        public UltraToolTipManager(IContainer container)
        {
            if (container != null)
            {
                container.Add(this);
            }
        }

        /// <summary>The control the tooltips belong to; they go when the manager is disposed with it.</summary>
        public Control ContainingControl { get; set; }

        public int AutoPopDelay
        {
            get { return autoPopDelay; }
            set
            {
                autoPopDelay = value;
                foreach (ToolTip toolTip in toolTips.Values) toolTip.AutoPopDelay = value;
            }
        }

        public int InitialDelay
        {
            get { return initialDelay; }
            set
            {
                initialDelay = value;
                foreach (ToolTip toolTip in toolTips.Values) toolTip.InitialDelay = value;
            }
        }

        /// <summary>Gives the control this tooltip (replacing an earlier one); a disabled or null info removes it.</summary>
        public void SetUltraToolTip(Control control, UltraToolTipInfo info)
        {
            ToolTip toolTip;
            if (!toolTips.TryGetValue(control, out toolTip))
            {
                toolTip = new ToolTip();
                toolTip.AutoPopDelay = autoPopDelay;
                toolTip.InitialDelay = initialDelay;
                toolTips.Add(control, toolTip);
            }
            bool enabled = info != null && info.Enabled != DefaultableBoolean.False;
            toolTip.ToolTipTitle = enabled ? info.ToolTipTitle ?? string.Empty : string.Empty;
            toolTip.SetToolTip(control, enabled ? info.ToolTipText : null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (ToolTip toolTip in toolTips.Values)
                {
                    toolTip.Dispose();
                }
                toolTips.Clear();
            }
            base.Dispose(disposing);
        }
    }
}
