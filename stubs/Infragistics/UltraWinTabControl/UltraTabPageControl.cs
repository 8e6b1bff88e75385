// Stand-in for the Infragistics UltraTabPageControl and UltraTab, written from the client's calls: a tab page
// (hosted by a Windows Forms TabControl) whose Tab carries an Appearance; the appearance's image shows on the tab.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabControl
{
    public class UltraTabPageControl : TabPage
    {
        private readonly UltraTab tab;

        public UltraTabPageControl()
        {
            tab = new UltraTab(this);
        }

        /// <summary>The tab that shows this page.</summary>
        public UltraTab Tab
        {
            get { return tab; }
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            tab.ShowImage();
        }
    }

    public class UltraTab
    {
        private readonly UltraTabPageControl page;
        private readonly AppearanceSlot appearance;

        internal UltraTab(UltraTabPageControl page)
        {
            this.page = page;
            appearance = new AppearanceSlot(OnAppearanceChanged);
        }

        public Appearance Appearance
        {
            get { return (Appearance)appearance.Get(); }
            set { appearance.Set(value); }
        }

        private void OnAppearanceChanged(object sender, EventArgs e)
        {
            ShowImage();
        }

        /// <summary>Puts the appearance's image in the hosting TabControl's image list and on the page's tab.</summary>
        internal void ShowImage()
        {
            TabControl control = page.Parent as TabControl;
            Image image = appearance.Value == null ? null : appearance.Value.Image as Image;
            if (control == null)
            {
                return;
            }
            if (image == null)
            {
                if (control.ImageList != null)
                {
                    page.ImageIndex = -1;
                }
                return;
            }
            if (control.ImageList == null)
            {
                control.ImageList = new ImageList();
                control.ImageList.ColorDepth = ColorDepth.Depth32Bit;
            }
            string key = "img" + image.GetHashCode();
            if (!control.ImageList.Images.ContainsKey(key))
            {
                control.ImageList.Images.Add(key, image);
            }
            page.ImageIndex = control.ImageList.Images.IndexOfKey(key);
        }
    }
}
