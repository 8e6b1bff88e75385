/*
 * A link label whose clicks open the URL stored as the clicked link's LinkData, so one label can
 * hold several links to different targets.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using SybeVan.ImageManager.Client.Support;
using Strings = SybeVan.ImageManager.Client.Properties.Strings;

namespace SybeVan.ImageManager.Client.Controls
{
    public class Hyperlink2 : LinkLabel
    {
        public Hyperlink2()
        {
            InitializeComponent();

            this.Font = new Font(
                StyleLibrary.Instance.BaseFont.Name,
                this.Font.Size,
                this.Font.Style);
        }

        protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
        {
            base.OnLinkClicked(e);

            // LinkData that is missing or not a string becomes null here, so such a link opens
            // nothing; a launch failure shows the exception message with the label's parent as
            // owner.
            var link = e.Link.LinkData as String;

            if (! String.IsNullOrEmpty(link))
            {
                try
                {
                    Process.Start(new ProcessStartInfo(link));
                }
                catch (Exception exception)
                {
                    Forms.MessageBox.ShowError(this.Parent, exception.Message, Strings.Error_Error);
                }
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }
    }
}
