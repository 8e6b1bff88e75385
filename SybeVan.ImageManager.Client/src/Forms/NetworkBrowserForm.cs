using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using SybeVan.ImageManager.Client.Properties;

namespace SybeVan.ImageManager.Client.Forms
{
    /// <summary>
    /// Lets the user pick the computer an agent runs on: this computer and the computers named in
    /// this computer's hosts file. The caller reads SelectedItem.Name once the form closes with OK.
    /// </summary>
    public class NetworkBrowserForm : SettingsForm
    {
        private System.Windows.Forms.ListView ComputersListView;
        private ImageList ComputerImageList;

        public NetworkBrowserForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The chosen computer, or null.
        /// </summary>
        public ListViewItem SelectedItem
        {
            get { return ComputersListView.SelectedItems.Count > 0 ? ComputersListView.SelectedItems[0] : null; }
        }

        private void NetworkBrowserForm_LoadSettings(object sender, EventArgs e)
        {
            List<string> names = new List<string>();
            names.Add(Environment.MachineName);
            names.AddRange(ReadHostsFile());

            ComputersListView.Items.Clear();
            foreach (string name in names)
            {
                if (!ComputersListView.Items.ContainsKey(name))
                {
                    ComputersListView.Items.Add(name, name, name == Environment.MachineName ? 0 : 1);
                }
            }
            ComputersListView.Items[0].Selected = true;
        }

        /// <summary>
        /// The host names of the hosts file, without comments.
        /// </summary>
        private static IEnumerable<string> ReadHostsFile()
        {
            string path = (Environment.OSVersion.Platform == PlatformID.Win32NT)
                ? Path.Combine(Environment.SystemDirectory, @"drivers\etc\hosts")
                : "/etc/hosts";
            List<string> names = new List<string>();
            if (!File.Exists(path))
            {
                return names;
            }

            foreach (string line in File.ReadAllLines(path))
            {
                string entry = line.Split('#')[0];
                string[] fields = entry.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 1; i < fields.Length; i++)
                {
                    names.Add(fields[i]);
                }
            }
            return names;
        }

        private void NetworkBrowserForm_ValidateSettings(object sender, EventArgs e)
        {
            if (SelectedItem == null)
            {
                throw new ApplicationException("Select a computer.");
            }
        }

        private void ComputersListView_DoubleClick(object sender, EventArgs e)
        {
            OkButton.PerformClick();
        }

        private void InitializeComponent()
        {
            this.ComputersListView = new System.Windows.Forms.ListView();
            this.ComputerImageList = new System.Windows.Forms.ImageList();
            this.SuspendLayout();
            // 
            // ComputerImageList
            // 
            this.ComputerImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.ComputerImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.ComputerImageList.Images.Add(Resources.Computer_16x16);
            this.ComputerImageList.Images.Add(Resources.Computer_Networked_16x16);
            // 
            // ComputersListView
            // 
            this.ComputersListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ComputersListView.HideSelection = false;
            this.ComputersListView.MultiSelect = false;
            this.ComputersListView.Name = "ComputersListView";
            this.ComputersListView.SmallImageList = this.ComputerImageList;
            this.ComputersListView.TabIndex = 0;
            this.ComputersListView.View = System.Windows.Forms.View.List;
            this.ComputersListView.DoubleClick += new System.EventHandler(this.ComputersListView_DoubleClick);
            // 
            // NetworkBrowserForm
            // 
            this.ClientSize = new System.Drawing.Size(340, 300);
            // The button panel takes its docked width first, so the buttons keep where they are put.
            this.ButtonPanel.Width = this.ClientSize.Width - this.Padding.Horizontal;
            this.OkButton.Location = new System.Drawing.Point(164, 12);
            this.CancelButton_.Location = new System.Drawing.Point(245, 12);
            this.Controls.Add(this.ComputersListView);
            this.Name = "NetworkBrowserForm";
            this.Text = "Find Computer";
            this.LoadSettings += new System.EventHandler(this.NetworkBrowserForm_LoadSettings);
            this.ValidateSettings += new System.EventHandler(this.NetworkBrowserForm_ValidateSettings);
            this.Controls.SetChildIndex(this.ComputersListView, 0);
            this.ResumeLayout(false);
        }
    }
}
