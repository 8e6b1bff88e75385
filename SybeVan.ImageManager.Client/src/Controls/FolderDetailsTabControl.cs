/*
 * A TabControl that can hide its tab headers at run time by handling TCM_ADJUSTRECT itself, and
 * that applies one background color to all of its tab pages.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;


namespace SybeVan.ImageManager.Client.Controls
{
    class FolderDetailsTabControl : TabControl
    {
        private Color m_tabPagesBackColor = Color.Transparent;


        [DefaultValue(true)]
        [Description("Gets or sets a value indicating whether the tab headers are visible.")]
        public bool TabHeadersVisible { get; set; } = true;


        [Description("Gets or sets the background color of all tab pages.")]
        [DefaultValue(typeof(Color), "Transparent")]
        public Color TabPagesBackColor
        {
            get { return m_tabPagesBackColor; }
            set {
                m_tabPagesBackColor = value;
                // Only pages present when the setter runs are recolored; pages added later keep
                // their own BackColor.
                foreach (TabPage tabPage in TabPages)
                {
                    tabPage.BackColor = m_tabPagesBackColor;
                }
            }
        }


        protected override void WndProc(ref Message m)
        {
            // Hides the tab headers on TabControl
            const int TCM_ADJUSTRECT = 0x1328;

            // Returning a nonzero result without calling the base handler leaves the display
            // rectangle unadjusted, so no header space is reserved. In the designer the headers
            // always show.
            if ((!DesignMode && !TabHeadersVisible) && m.Msg == TCM_ADJUSTRECT)
            {
                m.Result = (IntPtr)1;
                return;
            }

            base.WndProc(ref m);
        }
    }
}
