using System;
using System.Windows.Forms;
using SybeVan.ImageManager.Client.Properties;

namespace SybeVan.ImageManager.Client.Controls
{
    /// <summary>
    /// Two toggle buttons switching a folder's details between the folder page and its warnings.
    /// A click raises SelectionChanged; setting SelectedItem in code only shows the new selection.
    /// </summary>
    public class FolderDetailsToolbar : UserControl
    {
        private FolderDetailsSelectedItem m_selectedItem = FolderDetailsSelectedItem.Folder;
        private CheckBox FolderButton;
        private CheckBox WarningButton;

        public event EventHandler<FolderDetailsToolbarEventArgs> SelectionChanged;

        public FolderDetailsToolbar()
        {
            InitializeComponent();
            ShowSelection();
        }

        public FolderDetailsSelectedItem SelectedItem
        {
            get { return m_selectedItem; }
            set
            {
                m_selectedItem = value;
                ShowSelection();
            }
        }

        private void ShowSelection()
        {
            FolderButton.Checked = (m_selectedItem == FolderDetailsSelectedItem.Folder);
            WarningButton.Checked = (m_selectedItem == FolderDetailsSelectedItem.Warning);
        }

        private void Button_Click(object sender, EventArgs e)
        {
            SelectedItem = (sender == WarningButton) ? FolderDetailsSelectedItem.Warning : FolderDetailsSelectedItem.Folder;

            if (SelectionChanged != null)
            {
                SelectionChanged(this, new FolderDetailsToolbarEventArgs(m_selectedItem));
            }
        }

        private void InitializeComponent()
        {
            this.FolderButton = new System.Windows.Forms.CheckBox();
            this.WarningButton = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // FolderButton
            // 
            this.FolderButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.FolderButton.AutoCheck = false;
            this.FolderButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.FolderButton.Image = Resources.Folder_Success_16x16;
            this.FolderButton.Location = new System.Drawing.Point(0, 0);
            this.FolderButton.Name = "FolderButton";
            this.FolderButton.Size = new System.Drawing.Size(24, 24);
            this.FolderButton.TabIndex = 0;
            this.FolderButton.Click += new System.EventHandler(this.Button_Click);
            // 
            // WarningButton
            // 
            this.WarningButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.WarningButton.AutoCheck = false;
            this.WarningButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.WarningButton.Image = Resources.Warning_16x16;
            this.WarningButton.Location = new System.Drawing.Point(26, 0);
            this.WarningButton.Name = "WarningButton";
            this.WarningButton.Size = new System.Drawing.Size(24, 24);
            this.WarningButton.TabIndex = 1;
            this.WarningButton.Click += new System.EventHandler(this.Button_Click);
            // 
            // FolderDetailsToolbar
            // 
            this.Controls.Add(this.FolderButton);
            this.Controls.Add(this.WarningButton);
            this.Name = "FolderDetailsToolbar";
            this.Size = new System.Drawing.Size(50, 24);
            this.ResumeLayout(false);
        }
    }
}
