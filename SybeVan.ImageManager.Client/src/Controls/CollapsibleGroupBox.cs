/*
 * Hosts content in a panel beneath a docked header strip, and collapses the whole control to the
 * header's height or restores a remembered expanded height when the header button is clicked.
 * Collapsed state is not stored; it is read from whether Height equals the header height.
 * OnSizeChanged records each height change as the new expanded height, except while the Collapsed
 * setter itself is resizing, which the m_collapsing and m_expanding flags signal. The header text
 * and a top rule line are painted by hand in the header panel's Paint handler. Derived panels can
 * run work through HandleExceptions so that failures are reported through the ThreadException
 * event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using SybeVan.ImageManager.Client.Properties;
using SybeVan.ImageManager.Client.Support;

namespace SybeVan.ImageManager.Client.Controls
{
    [Designer("System.Windows.Forms.Design.ParentControlDesigner, System.Design")]
    public class CollapsibleGroupBox : UserControl
    {
        /// <summary>
        /// Backing delegate for ThreadException; the add and remove accessors are synchronized on
        /// the instance, so subscribers can be changed from any thread.
        /// </summary>
        private ThreadExceptionEventHandler m_threadException;
        private Color m_headerTextColor;
        private Color m_headerLineColor;
        /// <summary>
        /// Height restored on expand, kept current by OnSizeChanged and by the ExpandedHeight
        /// setter.
        /// </summary>
        private int m_expandedHeight;
        /// <summary>
        /// Set only while the Collapsed setter is resizing, so that OnSizeChanged does not store
        /// the transient height as the expanded height.
        /// </summary>
        private bool m_collapsing;
        private bool m_expanding;
        private IContainer components;
        private DoubleBufferedPanel HeaderPanel;
        private Label HeaderIconLabel;
        private Infragistics.Win.Misc.UltraButton HeaderButton;
        protected Panel ContentPanel;

        public event ThreadExceptionEventHandler ThreadException
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_threadException += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_threadException -= value; }
        }

        public CollapsibleGroupBox()
        {
            InitializeComponent();
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            ForeColor = Color.FromArgb(39, 94, 169);
            m_headerTextColor = Color.FromArgb(39, 94, 169);
            m_headerLineColor = Color.FromArgb(204, 204, 204);
            // Starts as the designer size; derived controls then set ExpandedHeight themselves.
            m_expandedHeight = Height;
        }

        public Image HeaderIcon
        {
            get { return HeaderIconLabel.Image; }
            set { HeaderIconLabel.Image = value; }
        }

        public String HeaderText
        {
            get { return base.Text; }
            set { base.Text = value; HeaderPanel.Invalidate(); }
        }

        [DefaultValue(typeof(Color), "39, 94, 169")]
        public Color HeaderTextColor
        {
            get { return m_headerTextColor; }
            set { m_headerTextColor = value; HeaderPanel.Invalidate(); }
        }

        [DefaultValue(typeof(Color), "204, 204, 204")]
        public Color HeaderLineColor
        {
            get { return m_headerLineColor; }
            set { m_headerLineColor = value; HeaderPanel.Invalidate(); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override Color ForeColor
        {
            get { return base.ForeColor; }
            set { base.ForeColor = value; }
        }

        public Font HeaderFont
        {
            get { return HeaderPanel.Font; }
            set { HeaderPanel.Font = value; }
        }

        public int HeaderHeight
        {
            get { return HeaderPanel.Height; }
            set { HeaderPanel.Height = value; }
        }

        public int ExpandedHeight
        {
            get { return m_expandedHeight; }
            // While collapsed, the new value is only remembered and is applied on the next expand.
            set { m_expandedHeight = value; if (!Collapsed) Height = m_expandedHeight; }
        }

        public bool Collapsed
        {
            // Derived from geometry, so any resize that lands exactly on the header height counts
            // as collapsed, e.g. Height 41 with the 41-pixel header.
            get { return Height == HeaderPanel.Height; }
            set
            {
                if (value)
                {
                    try
                    {
                        // Set before Height changes, because the resize raises OnSizeChanged
                        // inside the assignment.
                        m_collapsing = true;
                        using (new RedrawOptimizer(ContentPanel))
                            Height = HeaderPanel.Height;        // The HeaderPanel is docked, so the HeaderPanel.Height is the total header height
                        // The arrow images show what the next click will do: down to expand here,
                        // and up to collapse in the expand branch.
                        HeaderButton.Appearance.Image = Resources.Arrow_Down_Normal_19x19;
                        HeaderButton.HotTrackAppearance.Image = Resources.Arrow_Down_Hot_19x19;
                        HeaderButton.PressedAppearance.Image = Resources.Arrow_Down_Pressed_19x19;
                    }
                    finally { m_collapsing = false; }
                }
                else
                {
                    try
                    {
                        m_expanding = true;
                        using (new RedrawOptimizer(ContentPanel))
                            Height = m_expandedHeight;
                        HeaderButton.Appearance.Image = Resources.Arrow_Up_Normal_19x19;
                        HeaderButton.HotTrackAppearance.Image = Resources.Arrow_Up_Hot_19x19;
                        HeaderButton.PressedAppearance.Image = Resources.Arrow_Up_Pressed_19x19;
                    }
                    finally { m_expanding = false; }
                }
            }
        }

        protected void HandleExceptions(MethodInvoker action)
        {
            try { action(); }
            catch (Exception e)
            {
                Tracer.Instance.Write("ServicePanel.HandleExceptions", e);
                // With no subscriber the caught exception is rethrown with its stack intact;
                // otherwise it is swallowed here and handed to the subscribers.
                if (m_threadException == null) throw; m_threadException(this, new ThreadExceptionEventArgs(e));
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Only a resize of an expanded control from outside the setter updates the remembered
            // height; e.g. layout stretching it to 300 makes 300 the height restored after a later
            // collapse.
            if (!Collapsed && !m_collapsing && !m_expanding)
                m_expandedHeight = Height;
        }

        private void HeaderButton_Click(object sender, EventArgs e)
        {
            // Toggles through the property, so collapse and expand both go through the same flag
            // and image logic.
            Collapsed = !Collapsed;
        }

        private void HeaderPanel_Paint(Object sender, PaintEventArgs e)
        {
            // The text starts just after the icon label and spans the full header height, so
            // centered line alignment places it vertically in the middle; the measured width gets
            // one pixel of slack.
            Rectangle labelBounds = new Rectangle(HeaderIconLabel.Width, 0, (Int32)e.Graphics.MeasureString(Text, HeaderFont).Width + 1, HeaderHeight);
            using (var headerTextBrush = new SolidBrush(m_headerTextColor))
            using (var headerTextFormatter = new StringFormat())
            {
                headerTextFormatter.Alignment = StringAlignment.Near;
                headerTextFormatter.LineAlignment = StringAlignment.Center;
                e.Graphics.DrawString(Text, HeaderFont, headerTextBrush, labelBounds, headerTextFormatter);
            }
            using (var headerLinePen = new Pen(m_headerLineColor))
                e.Graphics.DrawLine(headerLinePen, 1, 0, Right - 1, 0);
        }
        #region Auto-Generated

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.HeaderPanel = new SybeVan.ImageManager.Client.Controls.DoubleBufferedPanel();
            this.HeaderButton = new Infragistics.Win.Misc.UltraButton();
            this.HeaderIconLabel = new System.Windows.Forms.Label();
            this.ContentPanel = new System.Windows.Forms.Panel();
            this.HeaderPanel.SuspendLayout();
            this.SuspendLayout();
            Infragistics.Win.Appearance headerButtonAppearance = new Infragistics.Win.Appearance();
            this.HeaderPanel.BackColor = System.Drawing.SystemColors.Window;
            this.HeaderPanel.Controls.Add(this.HeaderButton);
            this.HeaderPanel.Controls.Add(this.HeaderIconLabel);
            this.HeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.HeaderPanel.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.HeaderPanel.Location = new System.Drawing.Point(0, 0);
            this.HeaderPanel.Name = "HeaderPanel";
            this.HeaderPanel.Padding = new System.Windows.Forms.Padding(4, 5, 0, 4);
            this.HeaderPanel.Size = new System.Drawing.Size(650, 41);
            this.HeaderPanel.TabIndex = 1;
            this.HeaderPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.HeaderPanel_Paint);
            headerButtonAppearance.Image = SybeVan.ImageManager.Client.Properties.Resources.Arrow_Up_Normal_19x19;
            headerButtonAppearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            headerButtonAppearance.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.HeaderButton.Appearance = headerButtonAppearance;
            this.HeaderButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
            this.HeaderButton.Dock = System.Windows.Forms.DockStyle.Right;
            Infragistics.Win.Appearance hotTrackAppearance = new Infragistics.Win.Appearance();
            hotTrackAppearance.Image = SybeVan.ImageManager.Client.Properties.Resources.Arrow_Up_Hot_19x19;
            hotTrackAppearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            hotTrackAppearance.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.HeaderButton.HotTrackAppearance = hotTrackAppearance;
            this.HeaderButton.ImageSize = new System.Drawing.Size(19, 19);
            this.HeaderButton.Location = new System.Drawing.Point(602, 5);
            this.HeaderButton.Name = "HeaderButton";
            Infragistics.Win.Appearance pressedAppearance = new Infragistics.Win.Appearance();
            pressedAppearance.Image = SybeVan.ImageManager.Client.Properties.Resources.Arrow_Up_Pressed_19x19;
            pressedAppearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            pressedAppearance.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.HeaderButton.PressedAppearance = pressedAppearance;
            this.HeaderButton.ShowFocusRect = false;
            this.HeaderButton.ShowOutline = false;
            this.HeaderButton.Size = new System.Drawing.Size(48, 32);
            this.HeaderButton.TabIndex = 3;
            this.HeaderButton.UseAppStyling = false;
            this.HeaderButton.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
            this.HeaderButton.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.HeaderButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.HeaderButton.Click += new System.EventHandler(this.HeaderButton_Click);
            this.HeaderIconLabel.BackColor = System.Drawing.Color.Transparent;
            this.HeaderIconLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.HeaderIconLabel.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HeaderIconLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(50)))), ((int)(((byte)(135)))));
            this.HeaderIconLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.HeaderIconLabel.Location = new System.Drawing.Point(4, 5);
            this.HeaderIconLabel.Name = "HeaderIconLabel";
            this.HeaderIconLabel.Size = new System.Drawing.Size(46, 32);
            this.HeaderIconLabel.TabIndex = 1;
            this.ContentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ContentPanel.Location = new System.Drawing.Point(0, 41);
            this.ContentPanel.Name = "ContentPanel";
            this.ContentPanel.Size = new System.Drawing.Size(650, 176);
            this.ContentPanel.TabIndex = 2;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.ContentPanel);
            this.Controls.Add(this.HeaderPanel);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.Name = "CollapsibleGroupBox";
            this.Size = new System.Drawing.Size(650, 217);
            this.HeaderPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
