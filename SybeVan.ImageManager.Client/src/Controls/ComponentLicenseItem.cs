using System;
using System.ComponentModel;
using System.Windows.Forms;
using SybeVan.ImageManager.Client.Properties;
using SybeVan.ImageManager.Interface;

namespace SybeVan.ImageManager.Client.Controls
{
    /// <summary>
    /// One row of the job licence table: the component's name, the jobs still available, the jobs
    /// assigned to the agent (editable, between the jobs in use and the assigned plus available
    /// ones) and the jobs in use. The fields sit in 78 pixel columns after the name field, each
    /// narrowed by its padding.
    /// </summary>
    public class ComponentLicenseItem : UserControl
    {
        private const int ColumnWidth = 78;

        private ComponentLicense m_license;
        private int m_nameFieldWidth = 190;
        private int m_jobsAssignedFieldPadding;
        private int m_jobsInUseFieldPadding;

        private Label NameLabel;
        private Label AvailableLabel;
        private NumericUpDown AssignedEditor;
        private Label InUseLabel;

        public ComponentLicenseItem()
        {
            InitializeComponent();
            LayoutFields();
            RefreshContents();
        }

        /// <summary>
        /// The licence shown; setting it resets JobsAssigned to the licence's value.
        /// </summary>
        [DefaultValue(null)]
        public ComponentLicense ComponentLicense
        {
            get { return m_license; }
            set
            {
                m_license = value;
                RefreshContents();
            }
        }

        /// <summary>
        /// The jobs assigned to the agent as the user has set them.
        /// </summary>
        public int JobsAssigned
        {
            get { return (int)AssignedEditor.Value; }
            set { AssignedEditor.Value = Math.Max(AssignedEditor.Minimum, Math.Min(AssignedEditor.Maximum, value)); }
        }

        /// <summary>
        /// True when the user has changed the jobs assigned from the licence's value.
        /// </summary>
        public bool IsModified
        {
            get { return m_license != null && JobsAssigned != m_license.JobsAssigned; }
        }

        public int NameFieldWidth
        {
            get { return m_nameFieldWidth; }
            set { m_nameFieldWidth = value; LayoutFields(); }
        }

        public int JobsAssignedFieldPadding
        {
            get { return m_jobsAssignedFieldPadding; }
            set { m_jobsAssignedFieldPadding = value; LayoutFields(); }
        }

        public int JobsInUseFieldPadding
        {
            get { return m_jobsInUseFieldPadding; }
            set { m_jobsInUseFieldPadding = value; LayoutFields(); }
        }

        private void RefreshContents()
        {
            if (m_license == null)
            {
                NameLabel.Text = string.Empty;
                AssignedEditor.Minimum = 0;
                AssignedEditor.Maximum = 0;
                AssignedEditor.Enabled = false;
                InUseLabel.Text = "0";
            }
            else
            {
                NameLabel.Text = m_license.ComponentName;
                AssignedEditor.Minimum = 0;
                AssignedEditor.Maximum = Math.Max(0, m_license.JobsAssigned + m_license.JobsAvailable);
                AssignedEditor.Minimum = Math.Min(m_license.JobsInUse, AssignedEditor.Maximum);
                AssignedEditor.Enabled = true;
                JobsAssigned = m_license.JobsAssigned;
                InUseLabel.Text = m_license.JobsInUse.ToString();
            }
            RefreshAvailable();
        }

        private void RefreshAvailable()
        {
            AvailableLabel.Text = (m_license == null) ? "0" : (m_license.JobsAvailable - (JobsAssigned - m_license.JobsAssigned)).ToString();
        }

        private void LayoutFields()
        {
            NameLabel.SetBounds(0, 0, m_nameFieldWidth, Height);
            AvailableLabel.SetBounds(m_nameFieldWidth + m_jobsInUseFieldPadding / 2, 0, ColumnWidth - m_jobsInUseFieldPadding, Height);
            AssignedEditor.SetBounds(m_nameFieldWidth + ColumnWidth + m_jobsAssignedFieldPadding / 2, 0, ColumnWidth - m_jobsAssignedFieldPadding, Height);
            InUseLabel.SetBounds(m_nameFieldWidth + 2 * ColumnWidth + m_jobsInUseFieldPadding / 2, 0, ColumnWidth - m_jobsInUseFieldPadding, Height);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            LayoutFields();
        }

        private void AssignedEditor_ValueChanged(object sender, EventArgs e)
        {
            RefreshAvailable();
        }

        private void InitializeComponent()
        {
            this.NameLabel = new System.Windows.Forms.Label();
            this.AvailableLabel = new System.Windows.Forms.Label();
            this.AssignedEditor = new System.Windows.Forms.NumericUpDown();
            this.InUseLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.AssignedEditor)).BeginInit();
            this.SuspendLayout();
            // 
            // NameLabel
            // 
            this.NameLabel.AutoEllipsis = true;
            this.NameLabel.Image = Resources.Agent_ComponentLicense_16x16;
            this.NameLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.NameLabel.Name = "NameLabel";
            this.NameLabel.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.NameLabel.TabIndex = 0;
            this.NameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AvailableLabel
            // 
            this.AvailableLabel.Name = "AvailableLabel";
            this.AvailableLabel.TabIndex = 1;
            this.AvailableLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // AssignedEditor
            // 
            this.AssignedEditor.Name = "AssignedEditor";
            this.AssignedEditor.TabIndex = 2;
            this.AssignedEditor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.AssignedEditor.ValueChanged += new System.EventHandler(this.AssignedEditor_ValueChanged);
            // 
            // InUseLabel
            // 
            this.InUseLabel.Name = "InUseLabel";
            this.InUseLabel.TabIndex = 3;
            this.InUseLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ComponentLicenseItem
            // 
            this.Controls.Add(this.NameLabel);
            this.Controls.Add(this.AvailableLabel);
            this.Controls.Add(this.AssignedEditor);
            this.Controls.Add(this.InUseLabel);
            this.Name = "ComponentLicenseItem";
            this.Size = new System.Drawing.Size(428, 20);
            ((System.ComponentModel.ISupportInitialize)(this.AssignedEditor)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
