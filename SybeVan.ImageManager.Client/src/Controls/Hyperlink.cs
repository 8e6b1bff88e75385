/*
 * A link label that opens its Url through the shell when clicked and reports any failure to start
 * it in an error box.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using SybeVan.ImageManager.Client.Support;
using Strings = SybeVan.ImageManager.Client.Properties.Strings;

namespace SybeVan.ImageManager.Client.Controls
{
    public class Hyperlink : LinkLabel
    {
        private string m_url = String.Empty;

        public Hyperlink()
        {
            InitializeComponent();

            this.Font = new Font(
                StyleLibrary.Instance.BaseFont.Name,
                this.Font.Size,
                this.Font.Style);
        }

        [DefaultValue("")]
        public string Url
        {
            get
            {
                return m_url;
            }
            set
            {
                // Text follows the URL only while it still mirrors the old URL or is empty: with
                // Text empty, Url = "a" makes Text "a", but after Text is set to "Help", Url = "b"
                // keeps "Help".
                if (m_url == this.Text || String.IsNullOrEmpty(this.Text))
                {
                    m_url = value;
                    this.Text = value;
                }
                else
                {
                    m_url = value;
                }
            }
        }

        protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
        {
            // The base call runs first so LinkClicked handlers fire before the URL is started; an
            // empty or null Url opens nothing.
            base.OnLinkClicked(e);

            if (! String.IsNullOrEmpty(m_url))
            {
                try
                {
                    Process.Start(new ProcessStartInfo(m_url));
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
